/*
 * Shows one picture enlarged, with its name and size, in a window that is hidden rather than
 * closed so the same instance can be reused. Refresh reads a local image scaled to 500 pixels wide
 * and turns it into the button's background brush, while web_big_pic loads the picture from an
 * absolute address instead. Clicking the picture or closing the window only hides it. Whenever
 * visibility changes with the pointer over the window, the window jumps to the other half of the
 * primary screen.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Interop;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Input;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// Логика взаимодействия для BIg_Pic_form.xaml
    /// </summary>
    
    public partial class BIg_Pic_form : Window
    {
        Bitmap bitmap2;
        public BIg_Pic_form()
        {
            InitializeComponent();
        }



        private Bitmap image_preview(string file)
        {
            Bitmap bitmap2;
            System.Drawing.Image Im = System.Drawing.Image.FromFile(file);

            int widht = 500;
            // Height keeps the aspect ratio at a width of 500, so a 2000 by 1000 image becomes 500
            // by 250, with integer division dropping any fraction.
            int height = (Im.Height * 500) / Im.Width;
            System.Drawing.Size size = new System.Drawing.Size(widht, height);

            bitmap2 = new Bitmap(Im, size);
            // The source is released once the resized copy exists, so the file is not held open.
            Im.Dispose();
            return bitmap2;
        }
        public void refresh_image(System.Windows.Media.Brush bitmap)
        {
            pic_btn.Background = bitmap;
        }



        public void Refresh(string path, string name, string main_path) 
        {

            if (File.Exists(path))
            {
                try
                {
                    // Cleared first, so a picture or size that cannot be read shows nothing rather
                    // than the previous item's.
                    pic_btn.Background = null;
                    label_Size.Content = "";
                    bitmap2 = image_preview(path);

                    // The GDI handle must be deleted after the WPF copy is made, or each refresh
                    // leaks one handle.
                    IntPtr hbitmap = bitmap2.GetHbitmap();
                    BitmapSource BMS = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        hbitmap,
                        IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    CALRALOR.Classes.Publics.DeleteObject(hbitmap);
                    bitmap2.Dispose();

                    ImageBrush brush = new ImageBrush(BMS);
                    brush.Stretch = Stretch.Uniform;
                    pic_btn.Background = brush;

                    // The size shown comes from main_path, not the previewed file: 3145728 bytes
                    // gives "3.00 MB".
                    double a = new System.IO.FileInfo(main_path).Length / 1048576.0f;
                    label_Size.Content = a.ToString("0.00") + " MB";
                    // Freezing the brush makes it read-only.
                    pic_btn.Background.Freeze();
                }
                catch
                { }
            }
            // The name is set even when the file is missing or loading failed.
            label_name.Content = name;

        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var pos = Mouse.GetPosition(this);
            double a = System.Windows.SystemParameters.PrimaryScreenWidth;
            // Only when the pointer is within 20 pixels of the window's width: on a 1920-wide
            // screen with a 400-wide window, Left 1000 becomes 280, otherwise 1240.
            if (pos.X > -20 && pos.X < (this.Width+20))
            {
                if (Left > a / 2)
                    Left = (a / 4) - (this.Width / 2);
                else
                    Left = ((3 * a) / 4) - (this.Width / 2);
            }

        }

        public void web_big_pic(string address, string name, string size)
        {
            ImageBrush brush = new ImageBrush();
            brush.Stretch = Stretch.Uniform;

            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // A relative address throws here.
            bitmapImage.UriSource = new Uri(address, UriKind.Absolute);
            bitmapImage.EndInit();

            brush.ImageSource = bitmapImage;

            pic_btn.Background = brush;
            label_name.Content = name;
            label_Size.Content = size;
        }

        private void pic_btn_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // A close request while visible becomes a hide; once hidden, closing goes ahead.
            if (Visibility == Visibility.Visible)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
