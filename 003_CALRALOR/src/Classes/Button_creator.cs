using System.IO;
using System.Windows;
using System.Windows.Controls;
using CALRALOR.Controlers;

namespace CALRALOR.Classes
{
    /// <summary>
    /// Fills the main window's mid panel with a Midd_button for each item (a file in File with its
    /// SmallPic thumbnail) of the current category folder. The fields are static and set by
    /// MainWindow's category menu, so a new Button_creator shows the same folder.
    /// </summary>
    class Button_creator
    {
        public static string vnpluginroot = "";
        public static string folder = "";
        public static WrapPanel mid_panel;
        public static WrapPanel download_panel;
        public static BIg_Pic_form big_pic;
        public static MainWindow main_form;

        public void Refresh_midd_panel()
        {
            // Nothing to show until the category menu has chosen a folder.
            if (mid_panel == null || !Directory.Exists(folder + "/File"))
                return;
            FileInfo[] files = new DirectoryInfo(folder + "/File").GetFiles();
            int count = 0;
            for (int i = 0; i < files.Length; i++)
            {
                string name = Path.GetFileNameWithoutExtension(files[i].Name);
                if (!File.Exists(folder + "/SmallPic/" + name + ".jpg"))
                    continue;
                Midd_button x;
                // Tiles are reused by position, as Search does.
                if (count < mid_panel.Children.Count)
                {
                    x = (Midd_button)mid_panel.Children[count];
                    x.Visibility = Visibility.Visible;
                }
                else
                {
                    x = new Midd_button();
                    mid_panel.Children.Add(x);
                }
                x.Width = 110;
                x.Height = 155;
                x.vnpluginroot = vnpluginroot;
                x.big_pic = big_pic;
                x.main_form = main_form;
                x.download_panel = download_panel;
                x.fullpath = folder.Substring(vnpluginroot.Length);
                x.image_path = folder + "/SmallPic/" + name + ".jpg";
                x.image_Big = folder + "/Pic/" + name + ".jpg";
                x.file_path = files[i].FullName;
                x.btn_name = files[i].Name;
                x.btn_num = (count + 1).ToString();
                x.refresh();
                count++;
            }
            for (int t = count; t < mid_panel.Children.Count; t++)
            {
                Midd_button x = (Midd_button)mid_panel.Children[t];
                x.Visibility = Visibility.Hidden;
                x.Width = 1;
                x.Height = 1;
            }
        }
    }
}
