/*
 * Lists every drive as a radio button with its free space, preselects the one with the most whole
 * gigabytes free, and creates a "seldevio" folder at the root of the checked drive.
 * found_directories fills drives_canvas, and create_pressed reads its children back by index, so
 * the canvas should hold only these radio buttons.
 */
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
            int space_biggest = 0;
            int found_index = 0;
            DriveInfo[] alldrives = DriveInfo.GetDrives();
            for (int i = 0; i < alldrives.Length; i++)
            {
                float free_space = 0;
                // If reading free space throws, for example on a drive that is not ready,
                // free_space stays 0 and the drive is still listed.
                try
                {
                    free_space = alldrives[i].TotalFreeSpace;
                }
                catch
                {
                }
                // The comparison uses whole gigabytes (10^9 bytes) with a strict greater-than, so
                // the first drive wins ties.
                if ((int)(free_space / 1000000000) > space_biggest)
                {
                    space_biggest = (int)(free_space / 1000000000);
                    found_index = i;  
                }

                RadioButton radioButton = new RadioButton();
                // The value is truncated to whole megabytes and shown in gigabytes, e.g.
                // 123,456,789,012 bytes gives 123456 MB, shown as 123.456.
                radioButton.Content = alldrives[i].ToString() + "         Free Space: " +
                    ((float)(int)(free_space / 1000000) / 1000) +
                    "  GB";

                radioButton.Height = 30;
                radioButton.Tag = alldrives[i].ToString();
                radioButton.Margin = new Thickness(10, (30 + i * 40), 0, 0);
                radioButton.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                radioButton.Foreground = Brushes.LightGray;
                // Under 15 GB is red, over 60 GB green, otherwise light gray.
                if (free_space / 1000000000 < 15)
                {
                    radioButton.Foreground = Brushes.Red;
                }
                if (free_space / 1000000000 > 60)
                {
                    radioButton.Foreground = Brushes.Green;
                }
                drives_canvas.Children.Add(radioButton);
            }

            try
            {
                // found_index matches a canvas child index only because buttons are added in drive
                // order; the catch covers an empty canvas.
                RadioButton preselected = (RadioButton)drives_canvas.Children[found_index];
                preselected.Foreground = Brushes.Green;
                preselected.IsChecked = true;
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
            string selected = "";
            for (int i = 0; i < drives_canvas.Children.Count; i++)
            {
                RadioButton radio = (RadioButton)drives_canvas.Children[i];
                if (radio.IsChecked == true)
                {
                    selected = radio.Tag.ToString();
                }

            }
            // Any failure shows the administrator message, and the dialog closes either way.
            try
            {
                Directory.CreateDirectory(selected + "\\seldevio");
            }
            catch
            {
                MessageBox.Show("Please run this program as administrator");
            }

            Close();
        }






    }
}
