using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// One dropped file in AddNewItems. ImagePath is the picture dropped on the tile (or the file
    /// itself for pictures); a file without one gets big_image, its name drawn on white.
    /// Image_Error holds the path of a texture that is in the library already.
    /// </summary>
    public partial class Add_Buttons : UserControl
    {
        public FileInfo MainFile;
        public string ImagePath = "";
        public string Image_Error = "";
        public bool allow_drop = true;
        public BIg_Pic_form big_pic;
        public Bitmap big_image;

        public Add_Buttons()
        {
            InitializeComponent();
        }

        public void refresh_me()
        {
            label_name.Content = MainFile.Name;
            AllowDrop = allow_drop;
            pic_btn.Background = null;
            if (ImagePath != "")
            {
                try
                {
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(ImagePath, UriKind.Absolute);
                    image.EndInit();
                    pic_btn.Background = new ImageBrush(image) { Stretch = Stretch.Uniform };
                }
                catch
                {
                    // Formats such as .hdr or .psd have no decoder; the tile keeps only its name.
                }
            }
            else
            {
                if (big_image == null) big_image = name_picture(Path.GetFileNameWithoutExtension(MainFile.Name));
                pic_btn.Background = brush(big_image);
            }
        }

        public void back_red()
        {
            main_grid.Background = System.Windows.Media.Brushes.Red;
        }

        ImageBrush brush(Bitmap bitmap)
        {
            BitmapSource source = Imaging.CreateBitmapSourceFromHBitmap(bitmap.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            return new ImageBrush(source) { Stretch = Stretch.Uniform };
        }

        /// <summary>
        /// The name in black on a white 500x500 square, as 001 makes a script's preview.
        /// </summary>
        Bitmap name_picture(string name)
        {
            Bitmap bmp = new Bitmap(500, 500);
            using (Graphics canvas = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 40))
            {
                canvas.Clear(System.Drawing.Color.White);
                SizeF size = canvas.MeasureString(name, font, 490);
                canvas.DrawString(name, font, System.Drawing.Brushes.Black, new RectangleF(5, (500 - size.Height) / 2, 490, size.Height));
            }
            return bmp;
        }

        /// <summary>
        /// A picture dropped on the tile becomes its ImagePath.
        /// </summary>
        private void tile_Drop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null || files.Length == 0)
                return;
            string extension = Path.GetExtension(files[0]).ToUpper();
            if (extension == ".JPG" || extension == ".PNG" || extension == ".BMP" || extension == ".TIF" || extension == ".GIF")
            {
                ImagePath = files[0];
                refresh_me();
            }
            e.Handled = true;
        }

        private void pic_btn_Click(object sender, RoutedEventArgs e)
        {
            if (ImagePath != "")
                big_pic.Refresh(ImagePath, MainFile.Name, MainFile.FullName);
            else
            {
                big_pic.refresh_image(pic_btn.Background);
                big_pic.Refresh("", MainFile.Name, MainFile.FullName);
            }
            big_pic.Show();
        }
    }
}
