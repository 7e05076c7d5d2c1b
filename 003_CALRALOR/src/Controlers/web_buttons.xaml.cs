using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALRALOR.Classes;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// A tile for an item on the server: a click previews it, ticking queues its download, a
    /// right-click opens its links.
    /// </summary>
    public partial class web_buttons : UserControl
    {
        public string vnpluginroot = "";
        public string fullpath = "";
        public string btn_name = "";
        public string btn_num = "";
        public BIg_Pic_form big_pic;
        public WrapPanel download_panel;
        public WrapPanel web_panel;
        Publics variables = new Publics();

        public web_buttons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The item's name without ".jpg", and its zip on the server without ".Zip".
        /// </summary>
        string item_name
        {
            get { return Path.GetFileNameWithoutExtension(btn_name); }
        }
        string item_url
        {
            get { return variables.Ftp1 + fullpath + "/" + item_name; }
        }

        public void refresh()
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(variables.Ftp1 + fullpath + "/SmallPic/" + btn_name, UriKind.Absolute);
            image.EndInit();
            pic_btn.Background = new ImageBrush(image) { Stretch = Stretch.Uniform };
            label_name.Content = btn_num + " - " + item_name;
        }

        private void pic_btn_Click(object sender, RoutedEventArgs e)
        {
            big_pic.web_big_pic(variables.Ftp1 + fullpath + "/Pic/" + btn_name, btn_name, "");
            big_pic.Show();
        }

        private void checher_Checked(object sender, RoutedEventArgs e)
        {
            Progress_3 row = new Progress_3();
            row.download_path = item_url;
            row.name = item_name;
            row.vnpluginroot = vnpluginroot;
            download_panel.Children.Add(row);
            row.refreshme();
            row.Download();
            pic_btn.Opacity = 0.3;
            IsEnabled = false;
        }

        private void pic_btn_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Copy_Address links = new Copy_Address();
            links.main_file = item_url + ".Zip";
            links.textures_list = item_url + ".txt";
            links.format_parts = new[] { variables.Ftp1 + fullpath, item_name };
            links.Ftp_Id = 1;
            links.Show();
        }
    }
}
