/*
 * Downloads a named zip archive over HTTP inside a WPF user control, shows its progress, then
 * unpacks it and copies two of its folders into the vnpluginroot folder. The caller sets name,
 * download_path and vnpluginroot, calls refreshme to build the temp path, then calls Download or
 * presses the button. Download sends a HEAD request to learn the size and range support, then
 * starts a background thread that pre-sizes a temp file and streams the body into it through a
 * memory cache. Progress, speed and status reach the UI through the dispatcher. The Status value
 * is the shared signal between the UI thread and the worker: moving it away from Downloading makes
 * the read loop flush and stop.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALRALOR.Classes;
using CALRALOR.Properties;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Drawing;
using System.Globalization;
using System.IO.Compression;

using System.Net.Http;       
using System.Net.Http.Headers;






namespace CALRALOR.Controlers
{
public partial class Progress_3 : UserControl
{
public Progress_3()
{
InitializeComponent();
}

/// <summary>
/// Static, so every instance of this control shares one lock, and temp-file creation and cache
/// flushes never overlap across controls.
/// </summary>
private static object fileLocker = new object();
private static NumberFormatInfo numberFormat = NumberFormatInfo.InvariantInfo;

public string download_path;
public string name;
/// <summary>
/// Set by end when the control is retired, and cleared again whenever a download is started or
/// paused.
/// </summary>
public bool delete_me = false;
/// <summary>
/// Cycles 0 to 3 in UpdateDownloadDisplay, so the DownloadSpeed notification after the first four
/// seconds goes out on every fourth display update only.
/// </summary>
private int speedUpdateCount = 0;
private int recentAverageRate = 0;
public string StatusText;

/// <summary>
/// refreshme replaces this value with a path under vnpluginroot, and DownloadPath depends on it
/// ending in ".temp".
/// </summary>
public string TempDownloadPath = "E://111111.Zip.temp";
public string vnpluginroot = "";
public WebClient background = new WebClient();
private Stopwatch sw = new Stopwatch();
/// <summary>
/// Counts start attempts; several branches give up only after it passes 20.
/// </summary>
private int error_counter;
private int downloads;
public enum DownloadStatus
{
Initialized, Waiting, Downloading,Downloading_error, Pausing, Paused, Queued, Deleting, Deleted, Completed, Error
}
private DownloadStatus status = DownloadStatus.Initialized;
public Thread DownloadThread;
private DateTime lastStartTime;
private DateTime lastNotificationTime;
private long lastNotificationDownloadedSize;
public int downloadSpeed;
public int BufferSize { get; set; }
public int MaxCacheSize { get; set; }
public int BufferCountPerNotification { get; set; }

public event EventHandler StatusChanged;

public Uri Url { get; private set; }

public TimeSpan ElapsedTime;
public bool SupportsRange { get; set; }

public bool HasError{ get;set; }
public bool TempFileCreated{ get; set;}
public bool IsBatch{ get; set; }
public bool BatchUrlChecked{ get; set; }
public bool SpeedLimitChanged{ get; set; }

public DownloadStatus Status
{
get { return this.status; }
// Every assignment raises StatusChanged except a change to Deleting; the catch block in
// DownloadFile writes the field directly and so raises nothing.
set
{
this.status = value;
if(this.status!=DownloadStatus.Deleting)
{
this.RaiseStatusChanged();
}
}
}
protected virtual void RaiseStatusChanged()
{
var Handler = this.StatusChanged;
if(Handler!=null)
{
Handler(this,EventArgs.Empty);
}
}


public long FileSize{ get; set; }
public DateTime CompletedOn{ get; set; }

public event PropertyChangedEventHandler PropertyChanged;
public event EventHandler DownloadCompleted;

public string DownloadPath
{
// Drops the last five characters, ".temp": "root/Download/a__17.Zip.temp" gives
// "root/Download/a__17.Zip", which is the same path background_simple later extracts.
get {
return TempDownloadPath.Remove(TempDownloadPath.Length -5);
}
}

public long DownloadedSize { get; set; }

/// <summary>
/// Bytes held in the memory cache and not yet written to the temp file; progress and speed use
/// DownloadedSize plus this value.
/// </summary>
public int CachedSize { get; set; }

public DateTime LastUpdateTime { get; set; }

/// <summary>
/// Speed samples taken once per progress notification; CalculateAverageRate trims it to at most
/// ten.
/// </summary>
private List<int> downloadRates = new List<int>();

public event EventHandler DownloadProgressChanged;





public string StatusString
{
get
{
// When HasError is set, the free-form message stored by the setter is shown instead of the enum
// name.
if (HasError)
{
return StatusText;
}
else
{
return Status.ToString();
}
}
set
{
this.StatusText = value;
this.RaiseStatusChanged();
}
}





// ----------------------------------------------------------------------------------------------------------------------------------------------------------

private void end()
{
// Cancels the WebClient, flags the control for removal, and dims and disables it so it cannot be
// clicked again.
background.CancelAsync();
delete_me = true;

// Invoke runs the assignment on the UI thread, which lets end be called from the download worker
// thread as well.
this.Dispatcher.Invoke(new Func<bool>(() => { return this.IsEnabled = false; }), DispatcherPriority.Background);
this.Dispatcher.Invoke(new Func<double>(() => { return this.Opacity = 0.2; }), DispatcherPriority.Background);
Publics publics = new Publics();
}
private void Button_Click_1(object sender, RoutedEventArgs e)
{
end();
}

/// <summary>
/// Must run after name and vnpluginroot are set and before Download, because DownloadPath and the
/// extraction paths are all built from local_name.
/// </summary>
public void refreshme()
{
    Label_name.Content = name + ".Zip";
    // The random suffix, between 1 and 9999, keeps two downloads of the same name from sharing a
    // temp file; for example "pack" becomes "pack__4821".
    var random = new Random((int)DateTime.Now.Ticks);
    local_name = name + "__" + random.Next(1, 10000).ToString();
    TempDownloadPath = vnpluginroot + "/Download/" + local_name + ".Zip.temp";
}

/// <summary>
/// Resets all per-download state and derives the URL from download_path plus ".Zip". Because the
/// URL is parsed as absolute, a relative download_path throws here.
/// </summary>
private void WebDownloadClient()
{
    string downloadlink = download_path + ".Zip";
    BufferSize = 1024;
    MaxCacheSize = 1048576;
    BufferCountPerNotification = 64;



    this.Url = new Uri(downloadlink, UriKind.Absolute);
    this.SupportsRange = false;
    this.HasError = false;

    this.TempFileCreated = false;
    this.IsBatch = false;
    this.BatchUrlChecked = false;
    this.SpeedLimitChanged = false;



    this.speedUpdateCount = 0;
    this.recentAverageRate = 0;
    this.StatusText = string.Empty;
    // Goes through the property setter, so StatusChanged fires with Initialized.
    this.Status = DownloadStatus.Initialized;
}


/// <summary>
/// Issues a HEAD request with a five-second timeout, notes whether the server returns
/// Accept-Ranges, and records Content-Length as FileSize. Any exception, or a size of zero or less,
/// sets HasError so Download stops before starting the worker.
/// </summary>
public void CheckUrl()
{
try
{
    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.Url);

    request.Method = "HEAD";
    request.Timeout = 5000;
    request.Credentials = CredentialCache.DefaultCredentials;
    request.Proxy = WebRequest.DefaultWebProxy;
    using (WebResponse response = request.GetResponse())
    {
        foreach (string headerKey in response.Headers.AllKeys)
        {
            if (headerKey.Equals("Accept-Ranges", StringComparison.OrdinalIgnoreCase))
            {
                this.SupportsRange = true;
                break;
            }
        }

        this.FileSize = response.ContentLength;

        // A missing length comes back as -1 and is treated the same as zero.
        if (this.FileSize <= 0)
        {
            this.HasError = true;
            return;
        }
        // Chooses one of four background brushes by size band: up to 1 MB, up to 10 MB, up to 100
        // MB, and above. For example, 5,242,880 bytes is 5.0 MB and falls in the second band.
        if (this.FileSize / 1024d / 1024d <= 1)
            {
                try
                {
                    // CheckUrl can run off the UI thread, so the brush is set through Maingrid's
                    // dispatcher; failures there are swallowed and leave the colour unchanged.
                    this.Maingrid.Dispatcher.Invoke(new Func<System.Windows.Media.Brush>(() => this.Maingrid.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 53, 223, 61))), DispatcherPriority.Background);
                }
                catch
                { }
            }
            else if (this.FileSize / 1024d / 1024d <= 10)
            {
                try
                {
                    this.Maingrid.Dispatcher.Invoke(new Func<System.Windows.Media.Brush>(() => this.Maingrid.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 44, 128, 232))), DispatcherPriority.Background);
                }
                catch
                { }
            }
            else if (this.FileSize / 1024d / 1024d <= 100)
            {
                try
                {
                    this.Maingrid.Dispatcher.Invoke(new Func<System.Windows.Media.Brush>(() => this.Maingrid.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 34, 2))), DispatcherPriority.Background);
                }
                catch
                { }
            }
            else
            {
                try
                {
                    this.Maingrid.Dispatcher.Invoke(new Func<System.Windows.Media.Brush>(() => this.Maingrid.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 5, 2))), DispatcherPriority.Background);
                }
                catch
                { }

            }
    }
}
catch (Exception)
{
    this.HasError = true;
}
}


private void write_errors()
{
}



/// <summary>
/// Runs the HEAD check only while FileSize is unknown, so a resumed download keeps its size, offset
/// and temp file.
/// </summary>
public void Download()
{
    this.delete_me = false;
    if (this.FileSize <= 0)
    {
        WebDownloadClient();
        this.CheckUrl();
    }
    // A Downloading_error status, left by a failure after some bytes arrived, lets the call
    // continue past an earlier error into a new worker.
    if (this.HasError && Status != DownloadStatus.Downloading_error)
    {

        // After more than 20 failed attempts the control retires itself; before that each failure
        // only shows a message box.
        if (downloads > 20)
        {
            write_errors();
            this.end();
        }
        else
        {
            MessageBox.Show("Download Problem");
        }
        downloads++;
        return;

    }
    this.CompletedOn = DateTime.MinValue;
    // The worker's read loop runs only while Status is Downloading, so this must be set before the
    // thread starts.
    this.Status = DownloadStatus.Downloading;

    this.DownloadThread = new Thread(this.DownloadFile);
    // A background thread does not keep the process alive on exit.
    this.DownloadThread.IsBackground = true;
    this.DownloadThread.Start();
}




/// <summary>
/// Same HEAD probe as CheckUrl but without a timeout or a catch, so a failing request throws into
/// DownloadFile's handler; a non-positive length is clamped to zero and flagged as an error.
/// </summary>
void CheckBatchUrl()
{
    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.Url);
    request.Method = "HEAD";
    request.Credentials = CredentialCache.DefaultCredentials;
    request.Proxy = WebRequest.DefaultWebProxy;
    using (WebResponse response = request.GetResponse())
    {
        foreach (string headerKey in response.Headers.AllKeys)
        {
            if (headerKey.Equals("Accept-Ranges", StringComparison.OrdinalIgnoreCase))
            {
                this.SupportsRange = true;
                break;
            }
        }

        this.FileSize = response.ContentLength;
        if (this.FileSize <= 0)
        {
            this.FileSize = 0;
            this.HasError = true;
        }
        this.RaisePropertyChanged("FileSizeString");
    }
}


protected void RaisePropertyChanged(string name)
{
var Handler = this.PropertyChanged;
if (Handler != null)
{
Handler(this, new PropertyChangedEventArgs(name));
}
}

/// <summary>
/// Raises change notifications for the display properties.
/// </summary>
private void UpdateDownloadDisplay()
{

this.RaisePropertyChanged("DownloadedSizeString");
this.RaisePropertyChanged("PercentString");
this.RaisePropertyChanged("Progress");
TimeSpan time_dif = DateTime.UtcNow - this.lastStartTime;
// Speed is notified on every call during the first four seconds after a start, or when errored,
// paused, queued or completed; otherwise only when the counter is at zero.
if (this.speedUpdateCount == 0 || time_dif.TotalSeconds < 4 || this.HasError || this.Status == DownloadStatus.Paused || this.Status == DownloadStatus.Queued || this.Status == DownloadStatus.Completed)
{
this.RaisePropertyChanged("DownloadSpeed");
}
this.speedUpdateCount++;
if (this.speedUpdateCount == 4)
{
this.speedUpdateCount = 0;
}
this.RaisePropertyChanged("TimeLeft");
this.RaisePropertyChanged("StatusString");
this.RaisePropertyChanged("CompletedOnString");
}
protected virtual void RaiseDownloadCompleted()
{
var Handler = this.DownloadCompleted;
if (Handler != null)
{
Handler(this, EventArgs.Empty);
}
}
/// <summary>
/// On success the finished file replaces any file already at DownloadPath, is extracted by
/// background_simple, and only then is Status set to Completed. This order matters because the read
/// loop tests Status right after this call.
/// </summary>
private void DownloadCompletedHandler()
{
if (!this.HasError)
{
if (File.Exists(this.DownloadPath))
{
File.Delete(this.DownloadPath);
}
if (File.Exists(this.TempDownloadPath))
{
File.Move(this.TempDownloadPath, this.DownloadPath);
}

background_simple();

this.Status = DownloadStatus.Completed;
this.UpdateDownloadDisplay();
}
else
{
this.Status = DownloadStatus.Error;
this.UpdateDownloadDisplay();
}
}


/// <summary>
/// Runs on the download thread once the archive is renamed. It extracts the zip next to itself,
/// copies its "VN Plugin" and "TIK3D" folders into vnpluginroot, and removes the extracted folder.
/// </summary>
private void background_simple()
{
try
{
    // CreateDirectory does nothing if the folder already exists; other failures are ignored here
    // and show up at extraction instead.
    Directory.CreateDirectory(vnpluginroot + "/Download/");
}
catch
{

}
    string rar_path = vnpluginroot + "/Download/" + local_name + ".Zip";
    if (File.Exists(rar_path))
    {
        try
        {
            // ExtractToDirectory throws if a target file already exists; that case and any copy
            // failure show the same message box.
            ZipFile.ExtractToDirectory(rar_path, vnpluginroot + "/Download/" + local_name);
            Copy_files copy_files = new Copy_files();
            copy_files.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/VN Plugin", vnpluginroot);
            copy_files.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/TIK3D", vnpluginroot);

        }
        catch
        {
            MessageBox.Show("Download Problem");
        }
        try
        {
            // Deleted whether or not the copy succeeded, so a partial extraction is not left
            // behind.
            Directory.Delete(vnpluginroot + "/Download/" + local_name, true);
        }
        catch
        {

        }

    }
    else
    {
        MessageBox.Show("Download Problem");
    }
// Retires the control even when extraction failed.
end();

}

string local_name="";



/// <summary>
/// Same extraction and copy as background_simple, in the DoWork handler shape, but copy failures
/// are silent and it does not call end.
/// </summary>
private void background_work(object sender, DoWorkEventArgs e)
{
    try
    {
        Directory.CreateDirectory(vnpluginroot + "/Download/");
    }
    catch
    {

    }
    string rar_path =vnpluginroot+"/Download/" + local_name + ".Zip";
    if (File.Exists(rar_path))
    {
        try
        {
            ZipFile.ExtractToDirectory(rar_path, vnpluginroot + "/Download/" + local_name);
            Copy_files copy_files = new Copy_files();
            copy_files.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/VN Plugin", vnpluginroot);
            copy_files.CopyDirectory(0, vnpluginroot + "/Download/" + local_name + "/TIK3D", vnpluginroot);

        }
        catch
        {

        }
        try
        {
            Directory.Delete(vnpluginroot+"/Download/" + local_name,true);
        }
        catch
        {

        }

    }
    else
    {
        MessageBox.Show("Download Problem");
    }
}

/// <summary>
/// Writes zeros up to FileSize so that WriteCacheToFile can open the file and seek to any offset.
/// For example, 10,000 bytes are written as 4096, 4096 and 1808.
/// </summary>
private void CreateTempFile()
{
lock (fileLocker)
{
using (FileStream fileStream = File.Create(this.TempDownloadPath))
{
long size = 0;
byte[] data = new byte[4096];
while (size < FileSize)
{
// The last chunk is cut to the bytes still missing, so the file ends up exactly FileSize long.
int length = FileSize - size < 4096 ? (int)(FileSize - size) : 4096;
fileStream.Write(data, 0, length);
size += length;
}
}
}
}


/// <summary>
/// Copies the first cachedSize bytes of the cache into the temp file at DownloadedSize. The caller
/// must advance DownloadedSize only afterwards, or the next flush would leave a gap.
/// </summary>
private void WriteCacheToFile(MemoryStream downloadCache, int cachedSize)
{
lock (Progress_3.fileLocker)
{
// FileMode.Open needs the file from CreateTempFile to exist already.
using (FileStream fileStream = new FileStream(this.TempDownloadPath, FileMode.Open))
{
byte[] buffer = new byte[cachedSize];
downloadCache.Seek(0, SeekOrigin.Begin);
downloadCache.Read(buffer, 0, cachedSize);
fileStream.Seek(this.DownloadedSize, SeekOrigin.Begin);
fileStream.Write(buffer, 0, cachedSize);
}
}
}

/// <summary>
/// Keeps a sliding window of speed samples: once the list holds 11 it drops the oldest, so the
/// average covers at most the last ten.
/// </summary>
private void CalculateAverageRate()
{
if (this.downloadRates.Count > 0)
{
if (this.downloadRates.Count > 10)
this.downloadRates.RemoveAt(0);

int total = 0;
this.recentAverageRate = 0;

foreach (int rate in this.downloadRates)
{
total += rate;
}
// Integer division; samples of 100, 200 and 250 give 183.
this.recentAverageRate = total / this.downloadRates.Count;

}
}



/// <summary>
/// Bytes per second since the previous sample, counting cached bytes as received. For example,
/// 300,000 new bytes over 1.5 s give 200,000.
/// </summary>
private void CalculateDownloadSpeed()
{
DateTime now = DateTime.UtcNow;
TimeSpan timeSpan = now - this.lastNotificationTime;
double totalSeconds = timeSpan.TotalSeconds;

double bytes = (this.DownloadedSize + this.CachedSize) - this.lastNotificationDownloadedSize;

this.downloadSpeed = (int)Math.Floor(bytes / totalSeconds);
this.downloadRates.Add(this.downloadSpeed);

// Refresh last notification information
this.lastNotificationDownloadedSize = this.DownloadedSize + this.CachedSize;
this.lastNotificationTime = now;
}




/// <summary>
/// Throttles the speed and display refresh to at most once per second however often progress is
/// raised.
/// </summary>
public void DownloadProgressChangedHandler(object sender, EventArgs e)
{
    if (DateTime.UtcNow > LastUpdateTime.AddSeconds(1))
    {
        CalculateDownloadSpeed();
        CalculateAverageRate();
        UpdateDownloadDisplay();
        LastUpdateTime = DateTime.UtcNow;

    }
}




/// <summary>
/// Uses binary units and the invariant culture, so the decimal separator is always a dot; 1536
/// gives "1.50 kB" and 1023 gives "1023 B".
/// </summary>
private static string FormatSizeString(long byteSize)
{
const double KB = 1024;
const double MB = 1024 * KB;
const double GB = 1024 * MB;

if (byteSize < (long)KB)
return String.Format(numberFormat, "{0} B", byteSize);

double kbSize = byteSize / KB;

if (byteSize < (long)MB)
return String.Format(numberFormat, "{0:0.00} kB", kbSize);

double mbSize = kbSize / KB;

if (byteSize < (long)GB)
return String.Format(numberFormat, "{0:0.00} MB", mbSize);

double gbSize = mbSize / KB;

return String.Format(numberFormat, "{0:0.00} GB", gbSize);
}


/// <summary>
/// Called from the worker every 64 buffers, which with 1024-byte buffers is about 64 KB. It
/// marshals the percentage and size label onto the UI thread before raising the event.
/// </summary>
protected virtual void RaiseDownloadProgressChanged()
{
// Includes cached bytes; 524,288 of 2,097,152 bytes gives 25.
float value = (((float)(this.DownloadedSize + this.CachedSize) / (float)this.FileSize) * 100f);
this.progressbar.Dispatcher.Invoke(new Func<double>(() => this.progressbar.Value = value), DispatcherPriority.Background);


// Speed is sampled here on every notification, so the label shows the rate over the last 64
// buffers.
CalculateDownloadSpeed();
Label_Progress.Dispatcher.Invoke(new Func<object>(() => Label_Progress.Content = FormatSizeString(this.DownloadedSize + this.CachedSize) + " OF " + FormatSizeString(this.FileSize) +"   Speed: " + FormatSizeString(this.downloadSpeed)), DispatcherPriority.Background);



var Handler = this.DownloadProgressChanged;
if (Handler != null)
{
Handler(this, EventArgs.Empty);
}
}



/// <summary>
/// Worker thread body. It optionally re-checks a batch URL, creates the temp file on first run, and
/// requests the body from DownloadedSize onward. It then fills a 1 MB memory cache that is flushed
/// to disk when full, when Status changes or at end of stream.
/// </summary>
private void DownloadFile()
{
    this.downloads++;
    HttpWebResponse response = null;
    Stream responseStream = null;
    SGet.ThrottledStream throttledStream = null;
    MemoryStream downloadCache = null;
    this.speedUpdateCount = 0;
    this.recentAverageRate = 0;
    if (this.downloadRates.Count > 0)
    {
        this.downloadRates.Clear();
    }
    try
    {
        #region Batch

        //  Only check batch url if this is the batch download.
        if (this.IsBatch && !this.BatchUrlChecked)
        {
            this.CheckBatchUrl();
            if (this.HasError)
            {

                if (downloads > 20)
                {
                    this.RaiseDownloadCompleted();

                }
                return;
            }
            this.BatchUrlChecked = true;

        }

        #endregion Batch

        #region Create Temp file

        if (!this.TempFileCreated)
        {
            // The attempt counter resets once the temp file exists.
            this.downloads = 0;
            this.CreateTempFile();
            this.TempFileCreated = true;
        }

        #endregion Create Temp file

        this.lastStartTime = DateTime.UtcNow;

        if (this.Status == DownloadStatus.Waiting)
        {
            this.Status = DownloadStatus.Downloading;
        }

        //  Begin download.
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.Url);
        request.Method = "GET";
        request.Credentials = CredentialCache.DefaultCredentials;
        request.Proxy = WebRequest.DefaultWebProxy;
        // The Range header starts at DownloadedSize, so after a pause the request continues where
        // the last flush ended.
        request.AddRange(this.DownloadedSize);

        response = (HttpWebResponse)request.GetResponse();
        responseStream = response.GetResponseStream();
        // A read stalled for five seconds throws into the catch below.
        responseStream.ReadTimeout = 5000;


        int notificationCount = 0;


        long bytesPerSecondLimit = 0;
        if (bytesPerSecondLimit <= 0)
        {
            bytesPerSecondLimit = 0;
        }
        throttledStream = new SGet.ThrottledStream(responseStream, bytesPerSecondLimit);

        // MaxCacheSize is only the initial capacity; the flush test in the loop keeps the cache
        // from growing beyond it.
        downloadCache = new MemoryStream(this.MaxCacheSize);

        int bytesSize = 0;
        byte[] downloadBuffer = new byte[this.BufferSize];
        this.CachedSize = 0;

        while (true)
        {
            bytesSize = throttledStream.Read(downloadBuffer, 0, downloadBuffer.Length);
            // Read happens before the Status test, so one last buffer may be read after a pause
            // request; it stays in downloadBuffer and is not written.
            if (this.Status != DownloadStatus.Downloading || bytesSize == 0 || this.MaxCacheSize < this.CachedSize + bytesSize)
            {
                // Flush first, then advance DownloadedSize and rewind the cache, keeping the file
                // offset and the counter in step.
                this.WriteCacheToFile(downloadCache, this.CachedSize);
                this.DownloadedSize += this.CachedSize;
                downloadCache.Seek(0, SeekOrigin.Begin);
                this.CachedSize = 0;
                if (this.Status != DownloadStatus.Downloading)
                {
                    break;
                }
                // Zero bytes means end of stream; the completion handler renames and extracts
                // before the loop exits.
                if (bytesSize == 0)
                {
                    this.DownloadCompletedHandler();
                    break;
                }
            }

            // Reached only while still Downloading, after any flush that made room.
            downloadCache.Write(downloadBuffer, 0, bytesSize);
            this.CachedSize += bytesSize;
            notificationCount++;
            if (notificationCount == this.BufferCountPerNotification)
            {
                this.RaiseDownloadProgressChanged();
                notificationCount = 0;
            }
        }

        // Time from each start is added, so total elapsed time survives pauses.
        this.ElapsedTime = ElapsedTime.Add((DateTime.UtcNow - lastStartTime));

        if (this.Status != DownloadStatus.Deleting)
        {
            if (this.Status == DownloadStatus.Pausing)
            {
                this.Status = DownloadStatus.Paused;
                this.UpdateDownloadDisplay();
            }
            else if (this.Status == DownloadStatus.Queued)
            {
                this.UpdateDownloadDisplay();
            }
            else
            {
                // Reached both after a completed download and when the loop stopped for a status
                // other than Pausing, Queued or Deleting.
                this.CompletedOn = DateTime.UtcNow;
                this.RaiseDownloadCompleted();
            }
        }

    }
    catch (Exception ex)
    {
        // Once bytes have been written, the failure becomes Downloading_error, which Download
        // accepts for a resume from DownloadedSize.
        if (DownloadedSize != 0)
        {
            status = DownloadStatus.Downloading_error;

        }
        else if (downloads > 20)
        {
            // With nothing written and more than 20 attempts, the error is final: the message is
            // stored through StatusString and completion is raised with HasError set.
            status = DownloadStatus.Error;
            this.StatusString = "Error: " + ex.Message;
            this.HasError = true;
            this.RaiseDownloadCompleted();

        }
    }
    finally
    {
        if (responseStream != null)
        {
            responseStream.Close();
        }

        if (response != null)
        {
            response.Close();
        }
        if (downloadCache != null)
        {
            downloadCache.Close();
        }

        if (this.DownloadThread == Thread.CurrentThread)
        {
            this.DownloadThread.Abort();
        }

    }
}


/// <summary>
/// Shows the play image on the button and moves an active or waiting download to Pausing; the
/// worker turns that into Paused after its next read. A queued download goes straight to Paused.
/// </summary>
public void pouse_me()
{
delete_me = false;
// GetHbitmap creates a GDI bitmap that the image source copies, so the handle is released right
// after.
IntPtr hbitmap = Properties.Resources.play.GetHbitmap();
BitmapSource pouse = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
Publics.DeleteObject(hbitmap);
btn_download.Background = new ImageBrush(pouse);
if (this.Status == DownloadStatus.Waiting || this.Status == DownloadStatus.Downloading)
{
this.Status = DownloadStatus.Pausing;
}
if (this.Status == DownloadStatus.Queued)
{
this.Status = DownloadStatus.Paused;
this.RaisePropertyChanged("StatusString");
}
}
/// <summary>
/// Toggles the download: any status other than Downloading starts or resumes it, otherwise it
/// requests a pause.
/// </summary>
private void Button_Click(object sender, RoutedEventArgs e)
{
if (this.Status != DownloadStatus.Downloading)
{
this.Status = DownloadStatus.Downloading;
delete_me = false;
this.Download();
}
else
{
// Setting Pausing first means pouse_me's own status checks leave it as is and only swap the button
// image.
this.Status = DownloadStatus.Pausing;
pouse_me();



}
}




}
}
