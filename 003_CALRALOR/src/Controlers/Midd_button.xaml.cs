using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// A tile for an item in the local library: a click previews it, a drag hands its file on as a
    /// file drop, so it can be dropped into 3ds Max.
    /// </summary>
    public partial class Midd_button : UserControl
    {
        public string vnpluginroot = "";
        public string image_path = "";
        public string image_Big = "";
        public string file_path = "";
        public string btn_name = "";
        public string fullpath = "";
        public string btn_num = "";
        public BIg_Pic_form big_pic;
        public MainWindow main_form;
        public WrapPanel download_panel;
        Point drag_start;

        public Midd_button()
        {
            InitializeComponent();
        }

        public void refresh()
        {
            pic_btn.Background = null;
            if (File.Exists(image_path))
            {
                // OnLoad reads the whole file now, so the thumbnail is not kept locked.
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(image_path, UriKind.Absolute);
                image.EndInit();
                pic_btn.Background = new ImageBrush(image) { Stretch = Stretch.Uniform };
            }
            label_name.Content = btn_num + " - " + Path.GetFileNameWithoutExtension(btn_name);
        }

        private void pic_btn_Click(object sender, RoutedEventArgs e)
        {
            big_pic.Refresh(image_Big, btn_name, file_path);
            big_pic.Show();
        }

        private void tile_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            drag_start = e.GetPosition(this);
        }

        private void tile_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Vector moved = e.GetPosition(this) - drag_start;
            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                DragDrop.DoDragDrop(this, new DataObject(DataFormats.FileDrop, new[] { file_path }), DragDropEffects.Copy);
            }
        }
    }
}
