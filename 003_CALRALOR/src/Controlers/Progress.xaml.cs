/*
 * Downloads one named zip with a shared WebClient, shows its progress and speed, then unpacks it
 * and copies two folders from it into vnpluginroot. The caller sets name, download_path and
 * vnpluginroot and calls refresh once before Download. Completed starts a BackgroundWorker for
 * extraction, and that worker's completion calls end only if the transfer reported progress and
 * the worker left no result. end disables and dims the control and sets delete_me. The download
 * button toggles between pausing through CancelAsync and starting a fresh transfer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALRALOR.Classes;
using CALRALOR.Properties;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for Progress.xaml
    /// </summary>
    public partial class Progress : UserControl
    {
        public string vnpluginroot = "";
        /// <summary>
        /// Single client reused for every attempt, so its event subscriptions from refresh carry
        /// over to each restart.
        /// </summary>
        public WebClient background = new WebClient();
        public string download_path;
        public string name;
        /// <summary>
        /// Set true by the first progress event, then read by the button to choose between pause
        /// and start, and by background_complete to accept a finished install.
        /// </summary>
        public bool start_download;
        public bool delete_me;
        /// <summary>
        /// Measures time since the latest start, which is the divisor for the speed shown.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Gets a new random suffix on each started download, so a restart writes a new file rather
        /// than resuming the old one.
        /// </summary>
        string local_name = "";
        /// <summary>
        /// Counts Download calls; past 20, the control ends itself.
        /// </summary>
        private int download_pressed_count;
        public Progress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run exactly once; a second call would subscribe the handlers again, and Completed
        /// would then start two extraction workers.
        /// </summary>
        public void refresh()
        {
            Label_name.Content = name + ".Zip";
            background.DownloadFileCompleted += Completed;
            background.DownloadProgressChanged += ProgressChanged;
        }

        /// <summary>
        /// Cancels any running transfer before starting. CancelAsync does not wait, so while the
        /// old transfer is still winding down IsBusy stays true and this call starts nothing.
        /// </summary>
        public void Download()
        {
            download_pressed_count++;
            start_download = false;
            try { background.CancelAsync(); }
            catch { }
            if (background.IsBusy == false)
            {
                sw.Reset();
                sw.Start();
                try
                {
                    // GetHbitmap creates a GDI handle that the copied BitmapSource does not own,
                    // so it is freed right after conversion.
                    IntPtr hbitmap = Properties.Resources.stop.GetHbitmap();
                    BitmapSource image = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    Publics.DeleteObject(hbitmap);
                    btn_download.Background = new ImageBrush(image);
                }
                catch { }
                Random rn = new Random((int)DateTime.Now.Ticks);
                // For example, name "Pack" gives a local_name like "Pack__4821", with the number
                // drawn from 1 to 9999.
                local_name = name + "__" + rn.Next(1, 10000).ToString();
                try { Directory.CreateDirectory(vnpluginroot + "/Download/"); }
                catch { }
                background.DownloadFileAsync(new Uri(download_path + ".Zip"), vnpluginroot + "/Download/" + local_name + ".Zip");
            }
            if (download_pressed_count > 20)
            {
                end();
            }
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            start_download = true;
            try
            {
                progressbar.Value = e.ProgressPercentage;
                // For example, 5,242,880 of 10,485,760 bytes reads "5.00 MB's / 10.00 MB's"; after
                // 2 seconds the speed is 5,242,880 / 1024 / 2 = "2560.00 kb/s".
                Label_Progress.Content = string.Format("{0} MB's / {1} MB's", (e.BytesReceived / 1024d / 1024d).ToString("0.00"), (e.TotalBytesToReceive / 1024d / 1024d).ToString("0.00"));
                Label_Progress.Content += "     " + string.Format("{0} kb/s", ((e.BytesReceived / 1024d / sw.Elapsed.TotalSeconds)).ToString("0.00"));
            }
            catch { }
        }

        /// <summary>
        /// A cancelled transfer skips installing. A transfer that ended with an error still reaches
        /// the worker, which reports a problem if no file was written.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled == false)
            {
                BackgroundWorker background = new BackgroundWorker();
                background.DoWork += background_work;
                background.RunWorkerCompleted += background_complete;
                background.RunWorkerAsync();
            }
           
        }

        /// <summary>
        /// A transfer that completed without raising any progress event leaves start_download
        /// false, so end is not called even if the install worked.
        /// </summary>
        private void background_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            // A download or install that failed sets a result and is not ended as done.
            if ((start_download == true) && (e.Cancelled == false) && e.Result == null) 
            {
                end();
            }
        }

        /// <summary>
        /// Runs on a worker thread. It extracts into a folder named after local_name, copies its
        /// "VN Plugin" and "SELDEVIO" subfolders into vnpluginroot, then removes both the extracted
        /// folder and the zip.
        /// </summary>
        private void background_work(object sender, DoWorkEventArgs e)
        {
            try { Directory.CreateDirectory(vnpluginroot + "/Download/"); }
            catch
            {
            }

            string filepath = vnpluginroot + "/Download/" + local_name + ".Zip";
            if (File.Exists(filepath))
            {

                try
                {
                    ZipFile.ExtractToDirectory(filepath, vnpluginroot + "/Download/" + local_name);
                    Copy_files cp = new Copy_files();
                    cp.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/VN Plugin", vnpluginroot);
                    cp.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/SELDEVIO", vnpluginroot);
                }
                catch
                {
                    // Any non-null Result tells background_complete not to end the control.
                    e.Result = false;
                    MessageBox.Show("Download Problem");
                }
                // Cleanup runs after both success and failure of extraction or copying.
                try { Directory.Delete(vnpluginroot + "/Download/" + local_name, true); }
                catch
                {
                }
                try { File.Delete(filepath); }
                catch { }
            }
            else
            {
                e.Result = false;
                MessageBox.Show("Download Problem");
            }
            
        }

        /// <summary>
        /// Acts as pause while progress has been seen, and otherwise as start.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (start_download == true)
            {
                start_download = false;
                delete_me = false;
                background.CancelAsync();
                IntPtr hbitmap = Properties.Resources.play.GetHbitmap();
                BitmapSource image = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                Publics.DeleteObject(hbitmap);
                btn_download.Background = new ImageBrush(image);
            }
            else
            {
                Download();
            }
        }

        /// <summary>
        /// Stops the client and marks the control finished through delete_me. When Publics reports
        /// no search in progress, the middle panel is rebuilt through Button_creator.
        /// </summary>
        private void end()
        {
            background.CancelAsync();
            delete_me = true;
            this.IsEnabled = false;
            this.Opacity = 0.2;
            Publics pb1 = new Publics();
            if (pb1.Searched == false)
            {
                Button_creator bc1 = new Button_creator();
                bc1.Refresh_midd_panel();
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
          
            end();
        }

    }
}
