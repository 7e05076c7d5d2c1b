using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;

namespace CALRALOR
{
    public partial class select_directory : Window
    {
        public select_directory()
        {
            InitializeComponent();
        }

        void found_directories(object sender, RoutedEventArgs e)
        {
            int gb = 0;
            int found_index = 0;
            string[] d = Directory.GetLogicalDrives();
            DriveInfo[] s = DriveInfo.GetDrives();
            for (int i = 0; i < s.Length; i++)
            {
                float tsz = 0;
                try
                {
                    // Drives that throw here, such as ones not ready, stay at 0.
                    tsz = s[i].TotalFreeSpace;
                }
                catch
                {
                }
                // Whole decimal gigabytes (10^9 bytes); strictly greater, so the first of equal
                // drives wins, and unreadable drives (0) are never preselected.
                if ((int)(tsz / 1000000000) > gb)
                {
                    gb = (int)(tsz / 1000000000);
                    found_index = i;  
                }

                RadioButton xx = new RadioButton();
                xx.Content = s[i].ToString() + "         Free Space: " +
                    ((float)(int)(tsz / 1000000) / 1000) +
                    "  GB";

                xx.Height = 30;
                xx.Tag = s[i].ToString();
                xx.Margin = new Thickness(10, (30 + i * 40), 0, 0);
                xx.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                xx.Foreground = Brushes.LightGray;
                // Between 15 and 60 GB the label stays light grey.
                if (tsz / 1000000000 < 15)
                {
                    xx.Foreground = Brushes.Red;
                }
                if (tsz / 1000000000 > 60)
                {
                    xx.Foreground = Brushes.Green;
                }
                canvas1.Children.Add(xx);
            }

            try
            {
                // Canvas child i is drive i only because exactly one button is added per drive, in
                // order; the catch covers an empty drive list.
                RadioButton temp_rd = (RadioButton)canvas1.Children[(int)found_index];
                temp_rd.Foreground = Brushes.Green;
                temp_rd.IsChecked = true;
            }
            catch
            {
            }

        }

        void close_dialog(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void create_pressed(object sender, RoutedEventArgs e)
        {
            string index = "";
            // Buttons sharing the canvas form one group, so at most one is checked.
            for (int i = 0; i < canvas1.Children.Count; i++)
            {
                RadioButton fs = (RadioButton)canvas1.Children[i];
                if (fs.IsChecked == true)
                {
                    index = fs.Tag.ToString();
                }

            }
            try
            {
                Directory.CreateDirectory(index + "\\seldevio");
            }
            catch
            {
                MessageBox.Show("Please run this program as administrator");
            }

            Close();
        }






    }
}
