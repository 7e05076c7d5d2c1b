using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CALRALOR.Classes;
using CALRALOR.Controlers;

namespace CALRALOR
{
    /// <summary>
    /// The host screen: it finds the library, runs the start-up checks, and opens the search,
    /// category, add-items, web-files, update, sign-in and activation windows.
    /// </summary>
    public partial class MainWindow : Window
    {
        string vnpluginroot = "";
        Search search = new Search();
        BIg_Pic_form big_pic;
        Publics variables = new Publics();
        Button_creator creator = new Button_creator();
        string category_path = "";

        public MainWindow()
        {
            InitializeComponent();
            big_pic = new BIg_Pic_form();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            VN_Root root = new VN_Root();
            vnpluginroot = root.FindRRoot();
            if (vnpluginroot == "")
            {
                new select_directory().ShowDialog();
                vnpluginroot = root.FindRRoot();
            }
            if (Properties.Settings.Default.update_me)
            {
                update_to_new update = new update_to_new();
                update.vnpluginroot = vnpluginroot;
                update.ShowDialog();
            }
            new Controlers.Login.Loading().checker();

            search.vnpluginroot = vnpluginroot;
            search.mid_panel = mid_panel;
            search.right_panel = right_panel;
            search.download_panel = download_panel;
            search.big_pic = big_pic;
            search.main_form = this;

            Button_creator.vnpluginroot = vnpluginroot;
            Button_creator.mid_panel = mid_panel;
            Button_creator.download_panel = download_panel;
            Button_creator.big_pic = big_pic;
            Button_creator.main_form = this;

            category_menu.Items.Clear();
            if (Directory.Exists(vnpluginroot + "/Files"))
                add_folders(null, vnpluginroot + "/Files", "");
        }

        /// <summary>
        /// Mirrors the folders under Files as menu items whose Tag is the path under Files, with
        /// '/' between the parts. A folder holding File or Pic is a leaf.
        /// </summary>
        void add_folders(MenuItem parent, string folder, string tag)
        {
            foreach (DirectoryInfo sub in new DirectoryInfo(folder).GetDirectories())
            {
                MenuItem item = new MenuItem { Header = sub.Name, Tag = tag + "/" + sub.Name };
                if (parent == null)
                    category_menu.Items.Add(item);
                else
                    parent.Items.Add(item);
                if (Directory.Exists(sub.FullName + "/File") || Directory.Exists(sub.FullName + "/Pic"))
                    item.Click += category_Click;
                else
                    add_folders(item, sub.FullName, tag + "/" + sub.Name);
            }
        }

        private void btn_categories_Click(object sender, RoutedEventArgs e)
        {
            category_menu.PlacementTarget = btn_categories;
            category_menu.IsOpen = true;
        }

        /// <summary>
        /// Shows a leaf folder in the mid panel.
        /// </summary>
        private void category_Click(object sender, RoutedEventArgs e)
        {
            category_path = ((MenuItem)sender).Tag.ToString();
            label_folder.Content = category_path;
            variables.Searched = false;
            Button_creator.folder = vnpluginroot + "/Files" + category_path;
            creator.Refresh_midd_panel();
        }

        private void search_box_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && search_box.Text.Length > 0)
            {
                variables.Searched = true;
                search.start_search(search_box.Text, offline_check.IsChecked == true, mid_panel);
            }
        }

        private void btn_color_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                variables.Searched = true;
                System.Drawing.Color col = dialog.Color;
                search.color_searcher(col, mid_panel, materials_check.IsChecked == true, textures_check.IsChecked == true, System.Windows.Media.Color.FromRgb(col.R, col.G, col.B));
            }
        }

        private void btn_login_Click(object sender, RoutedEventArgs e)
        {
            new Controlers.Login.Login_Form().ShowDialog();
        }

        private void btn_activation_Click(object sender, RoutedEventArgs e)
        {
            MyForm activation = new MyForm();
            activation.vnpluginroot = vnpluginroot;
            // The request is the signed-in account.
            activation.val = Properties.Settings.Default.PhoneNumber;
            activation.ShowDialog();
        }

        /// <summary>
        /// The chosen category is the top folder of the last leaf, numbered as Selection_Number.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            string[] categories = { "", "OBJECTS", "MATERIALS", "PICTURES", "BACKGROUND", "HDRI", "AUTOCAD", "LIGHTS", "EXTENDED", "TEXTURES" };
            int number = System.Array.IndexOf(categories, (category_path + "/").Split('/')[1].ToUpper());
            if (number > 0)
                variables.Selection_Number = number;
            AddNewItems add = new AddNewItems();
            add.VnpluginRoot = vnpluginroot;
            add.path = "/Files" + category_path;
            add.big_pic = big_pic;
            add.Refresh_me();
            add.ShowDialog();
            creator.Refresh_midd_panel();
        }

        private void btn_web_files_Click(object sender, RoutedEventArgs e)
        {
            WebFilesCreator web = new WebFilesCreator();
            web.vnpluginroot = vnpluginroot;
            web.path = "\\Files" + category_path.Replace('/', '\\');
            web.extention1 = ".max|.mat|.jpg|.png|.tif|.bmp|.hdr|.dwg|.ies|.ms|.mse";
            web.refresh();
            web.ShowDialog();
        }
    }
}
