/*
 * Publics exposes instance properties that all read and write static fields, so every new
 * Publics() sees the same selected item, merge mode, merge scale, path and renderer, and a value
 * set through one instance shows through all the others. The defaults are merge scale 100 and
 * renderer 1.
 */
using System.Windows.Forms;
using Main_Dialog.Controlers;

namespace Main_Dialog.Classess
{
    class Publics
    {
      static int selectedItem = 0;
      static int mergMode = 0;
      static float mergeScale = 100;
      static string fullpath = "";
      static int renderer = 1;
        public int SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }
        public int MergMode
        {
            get { return mergMode; }
            set { mergMode = value; }
        }
        public float MergeScale
        {
            get { return mergeScale; }
            set { mergeScale = value; }
        }
        public string Fullpath
        {
            get { return fullpath; }
            set { fullpath = value; }
        }

        public int Renderer
        {
            get { return renderer; }
            set { renderer = value; }
        }
    }
}
