using System.IO;
using System.Windows;

namespace VN_Web
{
    /// <summary>
    /// Finds the "VN Plugin" folder on a logical drive, asking for a drive when there is none,
    /// then clears read-only on its files and shows how many there are.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        string find_folder()
        {
            foreach (string drive in Directory.GetLogicalDrives())
            {
                if (Directory.Exists(drive + "VN Plugin"))
                    return drive + "VN Plugin";
            }
            return "";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string folder = find_folder();
            if (folder == "")
            {
                new select_directory().ShowDialog();
                folder = find_folder();
            }
            if (folder == "")
                return;
            files library = new files();
            library.clear_readonly(folder);
            label_folder.Content = folder + "   " + library.files_count(0, folder) + " files";
        }
    }
}
