/*
 * Resumable version of the zip download. BW1 reads the file size from the server, BW2 appends 16
 * KB chunks to a partial file through HTTP range requests, and BW3 extracts it and copies two
 * folders into vnpluginroot. A 5-second DispatcherTimer restarts the BW1-to-BW2 chain after an
 * interrupted transfer, for up to 12 retries. The workers share state through fields: save_file,
 * maximum_val and start_download, plus progressbar.Maximum, whose value 1 means the size is not
 * yet known. refresh must run once, after name and download_path are set, before Download.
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
using System.Windows.Threading;
using CALRALOR.Classes;
using CALRALOR.Properties;
namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for Progress_2.xaml
    /// </summary>
    public partial class Progress_2 : UserControl
    {
        public string vnpluginroot = "";
        /// <summary>
        /// BW1 fetches the size, BW2 transfers bytes and BW3 installs; they run in that order, each
        /// started from the completion of the one before.
        /// </summary>
        public BackgroundWorker BW1 = new BackgroundWorker();
        public BackgroundWorker BW2 = new BackgroundWorker();
        BackgroundWorker BW3 = new BackgroundWorker();
        DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Total file size in bytes from Content-Length. It is the range end for requests and
        /// becomes the progress bar maximum.
        /// </summary>
        long maximum_val = 1;
        Stopwatch sw = new Stopwatch();
        string local_name = "";
        /// <summary>
        /// Whether BW1 should query the size again. It is true only while progressbar.Maximum is
        /// still 1.
        /// </summary>
        bool calculate_bw1 = true;
        public string download_path;
        public string name;
        public bool start_download;
        public bool delete_me;
        /// <summary>
        /// Incremented on each timer retry. The timer gives up at 12, and Download ends the control
        /// once the count is past 20.
        /// </summary>
        int download_pressed_count;
        /// <summary>
        /// Length of the last chunk read; zero ends BW2's loop.
        /// </summary>
        int bytesRead;
        /// <summary>
        /// Partial zip stream opened by BW2. It is closed before every reopen by the completion
        /// handler, the timer and the button, so each attempt appends to a released file.
        /// </summary>
        Stream save_file;
        byte[] buffer;
        WebResponse response;
        Stream responseStream;
        public Progress_2()
        {
            InitializeComponent();
        }
        public void refresh() {
            
            Label_name.Content = name + ".Zip";
            BW1.WorkerSupportsCancellation = true;
            BW1.DoWork += background1_work;
            BW1.RunWorkerCompleted += background1_complete;

            BW2.WorkerSupportsCancellation = true;
            BW2.WorkerReportsProgress = true;
            BW2.DoWork += background2_work;
            BW2.RunWorkerCompleted += background2_complete;
            BW2.ProgressChanged += background2_progress;


            BW3.WorkerSupportsCancellation = true;
            BW3.DoWork += background3_work;
            BW3.RunWorkerCompleted += background3_complete;

            // Chosen once here rather than per Download, so every retry and resume appends to the
            // same partial file.
            Random rn = new Random((int)DateTime.Now.Ticks);
            local_name = name + "__" + rn.Next(1, 10000).ToString();

            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan(0, 0, 5);


        }
        /// <summary>
        /// Retries only once BW1 is idle. It releases the file, decides whether the size must be
        /// fetched again, counts the attempt and restarts the chain. Counts 0 to 11 allow 12
        /// retries; at 12 the timer stops and the control ends.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            
            if (download_pressed_count < 12)
            {
                if (BW1.IsBusy == false)
                {
                    dispatcherTimer.Stop();
                    
                    save_file.Close();
                    if (progressbar.Maximum == 1)
                    {
                        calculate_bw1 = true;
                    }
                    else
                    {
                        calculate_bw1 = false;
                    }
                    download_pressed_count = download_pressed_count + 1;
                    BW1.RunWorkerAsync();
                }
            }
            else
            {
                dispatcherTimer.Stop();
                save_file.Close();
                end();
            }
        }
        /// <summary>
        /// Opening and closing a read stream is enough to receive the response headers. A missing
        /// Content-Length makes Convert.ToInt64 return 0. Any exception sets Result, which
        /// background1_complete treats as failure.
        /// </summary>
        private void background1_work(object sender, DoWorkEventArgs e)
        {
            if (calculate_bw1 == true)
            {
                try
                {
                    WebClient background_client = new WebClient();
                    background_client.OpenRead(download_path + ".Zip").Close();
                    maximum_val = Convert.ToInt64(background_client.ResponseHeaders["Content-Length"]);
                    background_client.Dispose();
                }
                catch
                {
                    e.Result = false;
                }
            }
        }

        /// <summary>
        /// With the size known, the label and bar are reset to zero of the total. If BW2 is still
        /// running from an earlier attempt, it is asked to stop, and the timer schedules another
        /// try instead.
        /// </summary>
        private void background1_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Without the size the transfer cannot be measured, so it does not start.
            if (e.Result != null)
            {
                MessageBox.Show("Download Problem");
                return;
            }
            start_download = true;
            Label_Progress.Content = string.Format("{0} MB's / {1} MB's", (0d).ToString("0.00"), (maximum_val / 1024d / 1024d).ToString("0.00"));
            progressbar.Maximum = (int)maximum_val;
            if (BW2.IsBusy == false)
            {
                start_download = true;
                sw.Reset();
                sw.Start();
                BW2.RunWorkerAsync();
            }
            else
            {
                start_download = false;
                BW2.CancelAsync();

                dispatcherTimer.Start();
            }
            
        }
        /// <summary>
        /// Appends to the partial file until the server returns no more data, a request throws, or
        /// start_download is cleared, which is how pause and end stop this loop.
        /// </summary>
        private void background2_work(object sender, DoWorkEventArgs e)
        {
            int value1 = 0;
            bytesRead = 1;
            try { save_file.Close(); }catch { }

            // OpenWrite keeps the existing content, and moving Position to the end makes new bytes
            // append; this is what lets a retry resume.
            save_file = File.OpenWrite(vnpluginroot + "/Download/" + local_name + ".Zip");
            save_file.Position = save_file.Length;


            HttpWebRequest request = WebRequest.Create(download_path + ".Zip") as HttpWebRequest;
            if (save_file.Length < maximum_val)
            {
                while (bytesRead > 0 && start_download == true)
                {
                    try {
                        long file_length = save_file.Length;
                        // Asks only for the part not yet on disk. For example, with 32,768 bytes
                        // saved and a size of 100,000, the range is 32,768 to 100,000.
                        request.AddRange(file_length, maximum_val);
                        buffer = new Byte[16384];
                        response = request.GetResponse();
                        responseStream = response.GetResponseStream();
                        bytesRead = responseStream.Read(buffer, 0, 16384);

                        save_file.Write(buffer, 0, bytesRead);

                        // The value reported as ProgressPercentage is the file length in bytes,
                        // not a percentage, which matches a bar whose maximum is the size in
                        // bytes.
                        value1 = (int)save_file.Length;
                        BW2.ReportProgress(value1);
                    }
                    catch
                    {
                        bytesRead = 0;
                    }
                }
            }
                
            request.Abort();
        }
        private void background2_progress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressbar.Value = e.ProgressPercentage;
                // For example, 1,048,576 bytes shows "1.00 MB's"; after 4 seconds on the stopwatch
                // the speed is 1,048,576 / 1024 / 4 = "256.00 kb/s".
                Label_Progress.Content = string.Format("{0} MB's / {1} MB's", (e.ProgressPercentage / 1024d / 1024d).ToString("0.00"), (maximum_val / 1024d / 1024d).ToString("0.00"));
                Label_Progress.Content += "     " + string.Format("{0} kb/s", ((e.ProgressPercentage / 1024d / sw.Elapsed.TotalSeconds)).ToString("0.00"));
            }
            catch { }
        }

        /// <summary>
        /// A complete file, where the bar value equals the byte size, moves on to installing;
        /// anything short of that waits for the timer retry.
        /// </summary>
        private void background2_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            save_file.Close();

            if (progressbar.Value == progressbar.Maximum)
            {
                if (BW3.IsBusy == false)
                {
                    BW3.RunWorkerAsync();
                }
            }
            else
            {
                dispatcherTimer.Start();
            }

        }
        /// <summary>
        /// Same extract-and-copy steps as Progress, except that the downloaded zip is left in the
        /// Download folder.
        /// </summary>
        private void background3_work(object sender, DoWorkEventArgs e)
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
                    e.Result = false;
                    MessageBox.Show("Download Problem");
                }
                try { Directory.Delete(vnpluginroot + "/Download/" + local_name, true); }
                catch
                {
                }
            }
            else
            {
                e.Result = false;
                MessageBox.Show("Download Problem");
            }

        }
        /// <summary>
        /// Ends the control only when extraction and copying set no failure result.
        /// </summary>
        private void background3_complete(object sender, RunWorkerCompletedEventArgs e)
        {
           if (e.Result == null) end();
        }
        /// <summary>
        /// Clearing start_download stops any running BW2 loop. The chain restarts only when BW1 is
        /// idle, fetching the size again if it is still unknown.
        /// </summary>
        public void Download()
        {
            start_download = false;
            try
            {
                BW1.CancelAsync();
                BW2.CancelAsync();
            }
            catch { }

            if (BW1.IsBusy == false)
            {
                try
                {
                    IntPtr hbitmap = Properties.Resources.stop.GetHbitmap();
                    BitmapSource image2 = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    Publics.DeleteObject(hbitmap);
                    btn_download.Background = new ImageBrush(image2);
                }
                catch { }
                if (progressbar.Maximum == 1)
                {
                    calculate_bw1 = true;
                }
                else
                {
                    calculate_bw1 = false;
                }
                BW1.RunWorkerAsync();
            }
            if (download_pressed_count > 20)
            {
                end();
            }
        }
        /// <summary>
        /// Clears start_download first so BW2's loop exits, then cancels both workers and marks the
        /// control finished through delete_me. When Publics reports no search in progress, the
        /// middle panel is rebuilt.
        /// </summary>
        private void end()
        {
            start_download = false;
            delete_me = true;
            BW1.CancelAsync();
            BW2.CancelAsync();
            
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

        /// <summary>
        /// Pauses when a transfer is running. Otherwise it releases the partial file before
        /// Download, so the next BW2 can reopen it and append.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (start_download == true)
            {
                start_download = false;
                delete_me = false;
                BW1.CancelAsync();
                BW2.CancelAsync();
                IntPtr hbitmap = Properties.Resources.play.GetHbitmap();
                BitmapSource image = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                Publics.DeleteObject(hbitmap);
                btn_download.Background = new ImageBrush(image);
            }
            else {
                if (save_file != null)
                {
                    save_file.Close();
                }
                Download(); 
            }
        }
    }
}
