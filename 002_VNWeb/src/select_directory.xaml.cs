/*
 * Dialog that lists each drive as a radio button showing its free space, preselects the drive with
 * the most whole gigabytes free, and on confirm creates a "VN Plugin" folder on the checked drive.
 * found_directories stores each drive name in the button's Tag, which create_pressed reads back.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace VN_Web
{
    /// <summary>
    /// Interaction logic for select_directory.xaml
    /// </summary>
    public partial class select_directory : Window
    {
        public select_directory()
        {
            InitializeComponent();
        }

        private void create_pressed(object sender, RoutedEventArgs e)
        {
            string selected = "";
            for(int i = 0; i < drives_canvas.Children.Count; i++)
            {
                // The cast relies on found_directories having put only radio buttons on the
                // canvas; if none is checked, selected stays empty.
                RadioButton radio = (RadioButton)drives_canvas.Children[i];
                if (radio.IsChecked == true)
                    selected = radio.Tag.ToString();
            }

            try
            {
                Directory.CreateDirectory(selected + "\\VN Plugin");
            }
            catch 
            {
                MessageBox.Show("Please run program as administrator");
            }
            
            // The dialog closes whether or not the folder was created.
            Close();
        }

        private void found_directories(object sender, RoutedEventArgs e)
        {
            int space_biggest = 0;
            int selected = 0;

            DriveInfo[] alldrives = DriveInfo.GetDrives();
            for(int i = 0; i < alldrives.Length; i++)
            {
                float free_space = 0;
                // Drives whose free space can't be read count as 0.
                try { free_space = alldrives[i].TotalFreeSpace; } catch { }
                // Whole gigabytes with strict greater-than: a tie keeps the earlier drive, and if
                // no drive reaches 1 GB the first one stays selected.
                if ((int)(free_space / 1000000000f) > space_biggest)
                {
                    space_biggest = (int)(free_space / 1000000000f);
                    selected = i;
                }


                RadioButton radioButton = new RadioButton();
                // Free space is cut to whole megabytes, then shown in GB; 123,456,789,012 bytes
                // gives 123456 / 1000 = 123.456 GB.
                radioButton.Content = alldrives[i].ToString() + "         Free Space: " + (int)(free_space / 1000000f) / 1000f + "  GB";
                radioButton.Height = 30;
                radioButton.Tag = alldrives[i].ToString();
                radioButton.Margin = new Thickness(10, 30 + i * 40, 0, 0);
                radioButton.VerticalAlignment = VerticalAlignment.Top;
                radioButton.Foreground = System.Windows.Media.Brushes.LightGray;
                // Under 15 GB shows red, over 60 GB green, anything between light gray.
                if (free_space / 1000000000f < 15)
                    radioButton.Foreground = System.Windows.Media.Brushes.Red;
                if (free_space / 1000000000f > 60)
                    radioButton.Foreground = System.Windows.Media.Brushes.Green;
                drives_canvas.Children.Add(radioButton);
            }
            // The preselected drive turns green even below 60 GB; the catch covers an empty canvas
            // when no drives were listed.
            try
            {
                RadioButton preselected = (RadioButton)drives_canvas.Children[selected];
                preselected.Foreground = System.Windows.Media.Brushes.Green;
                preselected.IsChecked = true;
            }
            catch
            {

            }
        }

        private void close_dialog(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
