/*
 * A WPF window that, once loaded, downloads a zip into the Programs folder under vnpluginroot
 * while showing progress, extracts it, then rewrites the extracted web_search_3.txt with today's
 * day and month followed by the lines it held after its first two, and closes itself. vnpluginroot
 * must be set before the window loads, and search_items holds the collected lines after closing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for search_update.xaml
    /// </summary>
    public partial class search_update : System.Windows.Window
    {
        /// <summary>
        /// Paths are built by appending "\Programs\..." straight onto this value, so the empty
        /// default points at the current drive root.
        /// </summary>
        public string vnpluginroot = "";
        public List<string> search_items = new List<string>();
        public search_update()
        {
            InitializeComponent();
        }

        private void loaded(object sender, RoutedEventArgs e)
        {
            // The attribute is reset first so a read-only file can still be deleted; failures are
            // ignored.
            try { System.IO.File.SetAttributes(vnpluginroot + "\\Programs\\web_search_3.zip", FileAttributes.Normal); } catch { }
            try { System.IO.File.Delete(vnpluginroot + "\\Programs\\web_search_3.zip"); } catch { }
            // The old text file must be gone because ExtractToDirectory without overwrite throws
            // if the file already exists.
            try { System.IO.File.SetAttributes(vnpluginroot + "\\Programs\\web_search_3.txt", FileAttributes.Normal); } catch { }
            try { System.IO.File.Delete(vnpluginroot + "\\Programs\\web_search_3.txt"); } catch { }
            WebClient client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            client.DownloadFileAsync(new Uri("https://dl.plugin-host.example/vn/files/INFO/web_search_3.zip"), vnpluginroot + "\\Programs\\web_search_3.zip");
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // The error is shown but processing continues; the existence checks below decide what
            // happens next.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            if (File.Exists(vnpluginroot + "\\Programs\\web_search_3.zip"))
            {
                try { ZipFile.ExtractToDirectory(vnpluginroot + "\\Programs\\web_search_3.zip", vnpluginroot + "\\Programs"); } catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
            if (File.Exists(vnpluginroot + "\\Programs\\web_search_3.txt"))
            {
                try
                {
                    System.IO.StreamReader txt_file = new System.IO.StreamReader(vnpluginroot + "\\Programs\\web_search_3.txt", System.Text.Encoding.UTF8);
                    // The first two lines are the day and month header written back further down.
                    txt_file.ReadLine();
                    txt_file.ReadLine();
                    while (!txt_file.EndOfStream)
                    {
                        search_items.Add(txt_file.ReadLine());
                    }
                    txt_file.Close();
                    txt_file.Dispose();
                }
                catch { }
                try
                {
                    // Overwrites the file; on 5 March it writes "5", then "3", then each item.
                    System.IO.StreamWriter txt_file = new System.IO.StreamWriter(vnpluginroot + "\\Programs\\web_search_3.txt", false, System.Text.Encoding.UTF8);
                    txt_file.WriteLine(DateTime.Now.Day + "");
                    txt_file.WriteLine(DateTime.Now.Month + "");
                    for (int i = 0; i < search_items.Count; i++)
                    {
                        txt_file.WriteLine(search_items[i]);
                    }
                    txt_file.Close();
                    txt_file.Dispose();
                }
                catch { }
            }
            ((WebClient)sender).Dispose();
            this.Close();
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100.
            this.progress.Value = e.ProgressPercentage;
        }
    }
}
