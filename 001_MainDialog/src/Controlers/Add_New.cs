using System.IO;
using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// "Add New Category": OK with a name creates MainPath\name with File, Pic and SmallPic and
    /// sets edited; an empty name or Cancel creates nothing.
    /// </summary>
    public partial class Add_New : Form
    {
        public string MainPath = "";
        public bool edited = false;

        public Add_New()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, System.EventArgs e)
        {
            if (name_box.Text.Trim() != "")
            {
                string folder = MainPath + "\\" + name_box.Text.Trim();
                Directory.CreateDirectory(folder + "\\File");
                Directory.CreateDirectory(folder + "\\Pic");
                Directory.CreateDirectory(folder + "\\SmallPic");
                edited = true;
            }
            Close();
        }
    }
}
