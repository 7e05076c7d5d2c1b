/*
 * Builds download packages for a web site from a library folder tree. For each item, the main file
 * and its Ms, Help, Pic and SmallPic companions are passed to Copyer.CopyFileSingle under a
 * staging folder, zipped, and given a thumbnail, a preview of at most 500 pixels a side and an
 * info.txt line. refresh must run first: it creates bgWorker and Copyer and fills file_main from
 * one folder, which btnCalculate_Click then packages in a chosen range on a BackgroundWorker. The
 * Copy buttons instead walk a whole category synchronously through all_files and
 * all_files_calculate, mirroring source folders under destination. All_Menu_Click flattens each
 * category's folders into name and parent-index lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Windows;
using CALRALOR.Classes;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for WebFilesCreator.xaml
    /// </summary>
    public partial class WebFilesCreator : Window
    {
        /// <summary>
        /// Created only in refresh, so refresh must run before btnCalculate_Click reads IsBusy or
        /// starts a run.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Also created only in refresh, and shared by the background batch and the synchronous
        /// all_files walk.
        /// </summary>
        private Copy_files Copyer;
        /// <summary>
        /// Folder joined directly onto vnpluginroot; its File, Ms, Help, Pic, SmallPic, Max and Mat
        /// subfolders are read by plain string concatenation, so separators must already be in
        /// place.
        /// </summary>
        public string path = "";
        /// <summary>
        /// Library root prefix. The Copy buttons and All_Menu_Click append @"\Files\..." to it, so
        /// it is used without a trailing backslash.
        /// </summary>
        public string vnpluginroot = "";
        /// <summary>
        /// '|'-separated suffixes that refresh uses to pick files from the File folder, in the same
        /// form the Copy buttons pass, such as ".jpg|.png".
        /// </summary>
        public string extention1 = "";
        public string extention2 = "";
        /// <summary>
        /// Working folder for every output; replaced whenever txtDestination changes, and emptied
        /// at the start of each background run.
        /// </summary>
        private string destination = @"D:\\for_site\temp";
        /// <summary>
        /// Refilled by refresh and indexed by the worker from startFrom up to, but not including,
        /// endTo.
        /// </summary>
        private List<FileInfo> file_main = new List<FileInfo>();
        /// <summary>
        /// Zero-based first index, set by btnCalculate_Click from the 1-based txtFrom value.
        /// </summary>
        private int startFrom;
        /// <summary>
        /// Exclusive upper index, set by btnCalculate_Click from txtTo; the worker checks it
        /// against file_main.Count on every pass.
        /// </summary>
        private int endTo = 10;
        /// <summary>
        /// Running folder index shared by the recursive menu walks: each included folder raises it,
        /// and counter - 1 becomes that folder's own index. All_Menu_Click resets it for every
        /// category.
        /// </summary>
        private int counter = 0;
        /// <summary>
        /// Prefix for preview image names, so the preview of "chair" is written as "_chair.jpg"
        /// beside the thumbnail "chair.jpg".
        /// </summary>
        private string bigFilesExtention = "_";
        /// <summary>
        /// Prefix placed on zip and thumbnail file names and on the thumbnail entries written to
        /// info.txt.
        /// </summary>
        private string start_index = "";
        /// <summary>
        /// The menue_text fields are used in pairs: the odd one collects folder names and the even
        /// one their parent indices, both comma-terminated while a walk runs. menues fills 1 and 2,
        /// menues2 fills 3 and 4, and so on up to menues8 with 15 and 16.
        /// </summary>
        private string menue_text1 = "";
        private string menue_text2 = "";
        private string menue_text3 = "";
        private string menue_text4 = "";
        private string menue_text5 = "";
        private string menue_text6 = "";
        private string menue_text7 = "";
        private string menue_text8 = "";
        private string menue_text9 = "";
        private string menue_text10 = "";
        private string menue_text11 = "";
        private string menue_text12 = "";
        private string menue_text13 = "";
        private string menue_text14 = "";
        private string menue_text15 = "";
        private string menue_text16 = "";

        public WebFilesCreator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds state for the current path: it creates a fresh worker each call, so handlers
        /// are never attached twice to one worker, and it reloads the file list and the range
        /// boxes.
        /// </summary>
        public void refresh()
        {
            Copyer = new Copy_files();
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.DoWork += bgworked;
            bgWorker.ProgressChanged += bgchanged;
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.RunWorkerCompleted += background_complete;
            txtPath.Text = path;
            txtDestination.Text = destination;
            // Source folder for the batch; every file packaged by the worker comes from here.
            DirectoryInfo di = new DirectoryInfo(vnpluginroot + path+"\\File");
            // RemoveEmptyEntries drops blanks from inputs such as ".max|" or "||", so no pattern
            // collapses to "*" and matches every file.
            string[] ext = extention1.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            file_main.Clear();
            for (int j = 0; j < ext.Length; j++)
            {
                try
                {
                    // Pattern becomes, for example, "*.max". A missing File folder makes GetFiles
                    // throw once per suffix; the empty catch swallows it and leaves the list
                    // empty, so txtTo shows 0. A suffix listed twice adds the same files twice.
                    FileInfo[] f = di.GetFiles("*"+ext[j]);
                    for (int i = 0; i < f.Length; i++)
                    {
                        file_main.Add(f[i]);
                    }
                }
                catch
                {

                }
            }
            // Defaults the range to the whole list: From 1, To the file count.
            txtFrom.Text = "1";
            try
            {
                txtTo.Text = file_main.Count.ToString();
            }
            catch
            {
                txtTo.Text = "0";
            }
            // Stays hidden until btnCalculate_Click starts a run; background_complete hides it
            // again.
            progress.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Returns the files in dr whose extension equals any '|'-separated entry, ignoring case.
        /// Example: ".jpg|.png" keeps "A.JPG" and "b.png" but not "c.tif".
        /// </summary>
        private FileInfo[] get_files(DirectoryInfo dr, string extention)
        {
            string[] ext = extention.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            FileInfo[] g = dr.GetFiles("*.*");
            // The capacity is only a size hint; the list still holds just the matching files.
            List<FileInfo> extfiles = new List<FileInfo>(g.Length+1);
            for (int i = 0; i < g.Length;i++ )
            {
                for (int j = 0; j < ext.Length;j++ )
                {
                    // FileInfo.Extension includes the dot, so an entry written as "jpg" matches
                    // nothing. A file whose extension matches two duplicate entries is added
                    // twice.
                    if (g[i].Extension.ToUpper() == ext[j].ToUpper())
                    {
                        extfiles.Add(g[i]);
                    }
                }
            }
            return extfiles.ToArray();
        }

        /// <summary>
        /// Writes a JPEG copy of sourceFile scaled to fit within 500 by 500 pixels while keeping
        /// the aspect ratio, with integer division truncating the sizes.
        /// </summary>
        private void image_preview(string sourceFile, string destinationFile)
        {
            using (Image oImg = Image.FromFile(sourceFile))
            {
                int w = oImg.Width;
                int h = oImg.Height;
                // Width first: 1000x600 gives w = 500 and h = 600 * 500 / 1000 = 300, and the
                // height test below is then skipped.
                if (w > 500)
                {
                    w = 500;
                    h = ((h * 500 / oImg.Width));
                }
                // Height second, computed again from the original size: 2000x4000 first gives
                // 500x1000, and this branch turns it into h = 500 and w = 2000 * 500 / 4000 = 250.
                // A 600x1200 image goes straight to 250x500.
                if (h > 500)
                {
                    h = 500;
                    w = ((oImg.Width * 500 / oImg.Height));
                }
                using (var newImage = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(newImage))
                    {
                        // Sets 72 dpi and the fastest, lowest-quality drawing options. The output
                        // is always JPEG, whatever extension destinationFile has.
                        newImage.SetResolution(72, 72);
                        g.SmoothingMode = SmoothingMode.None;
                        g.InterpolationMode = InterpolationMode.Low;
                        g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                        g.DrawImage(oImg, new Rectangle(0, 0, w, h));
                        newImage.Save(destinationFile, ImageFormat.Jpeg);
                    }
                }
            }

        }
        /// <summary>
        /// Strips a three-letter extension with its dot: "chair.max" gives "chair". When the fourth
        /// character from the end is not a dot, the last three characters are removed whatever they
        /// are. A name shorter than four characters makes the index throw.
        /// </summary>
        private string remove_extention(string st)
        {
            string res = st;
            if (st[st.Length - 4].ToString() == ".")
            {
                res = st.Remove(st.Length - 4);
            }
            else
                res = st.Remove(st.Length - 3);
            return res;

        }
        #region progress
        /// <summary>
        /// Runs on the UI thread after the worker ends. Any exception thrown in bgworked arrives
        /// here as e.Error, and its message is shown instead of the follow-up step.
        /// </summary>
        private void background_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            progress.Visibility = System.Windows.Visibility.Hidden;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Raises Click on the Problem_Finder control, so the handlers of that button run after
            // every successful batch.
            Problem_Finder.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
        }

        private void bgchanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker reports a running count (i + 1), not a percentage; this works because
            // btnCalculate_Click sets Maximum to the list length.
            progress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Background batch: it empties destination, then packages file_main[startFrom..endTo) one
        /// item at a time and finally writes info.txt.
        /// </summary>
        private void bgworked(object sender, DoWorkEventArgs e)
        {

            try
            {
                // A failed create is ignored here, but if the folder still does not exist,
                // GetDirectories below throws and the run ends with that message.
                Directory.CreateDirectory(destination);
            }
            catch
            {
            }
            DirectoryInfo dl = new DirectoryInfo(destination);
            // Clearing the folder first removes everything earlier runs left behind, including
            // items.txt, the menu file and the mirrored trees from the Copy buttons.
            DirectoryInfo[] ds = dl.GetDirectories();
            for (int i = 0; i < ds.Length; i++)
            {
                try
                {
                    Directory.Delete(ds[i].FullName,true);
                }
                catch
                {

                }
            }
            FileInfo[] files = dl.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    File.Delete(files[i].FullName);
                }
                catch
                {

                }
            }

            // all_files collects thumbnail names and all_size collects archive sizes, each entry
            // followed by a comma that is kept in the file.
            string all_files = "";
            string all_size="";
            for (int i = startFrom; i < endTo; i++)
            {
                // Checked on every pass: if txtTo is larger than the list, no item is processed,
                // yet destination is still emptied and an info.txt with two empty lines is
                // written.
                if (endTo <= file_main.Count)
                {
                    // The base name names the staging folder, the zip and the images.
                    string fname = remove_extention(file_main[i].Name);

                    // The first three characters of the full path, such as "D:\", are dropped, so
                    // "D:\lib\File\chair.max" is staged as "chair\lib\File\chair.max" under
                    // destination.
                    string FOBJECT = fname + "\\" + file_main[i].FullName.Remove(0, 3);
                    Copyer.CopyFileSingle(file_main[i].FullName, destination + @"\" + FOBJECT);

                    // The companion files are staged the same way: Ms\0<name>.mse, Ms\<name>.mse,
                    // Help\<name>.txt, Pic\<name>.jpg and SmallPic\<name>.jpg, each placed inside
                    // the item's staging folder.
                    string FOBJECTS_MSE1 = fname + "\\" + (vnpluginroot + path + "\\Ms\\0" + fname + ".mse").Remove(0, 3);
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\Ms\\0" + fname + ".mse", destination + @"\" + FOBJECTS_MSE1);

                    string FOBJECTS_MSE2 = fname + "\\" + (vnpluginroot + path + "\\Ms\\" + fname + ".mse").Remove(0, 3);
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\Ms\\" + fname + ".mse", destination + @"\" + FOBJECTS_MSE2);

                    string FOBJECTS_INFO = fname + "\\" + (vnpluginroot + path + "\\Help\\" + fname + ".txt").Remove(0, 3);
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\Help\\" + fname + ".txt", destination + @"\" + FOBJECTS_INFO);

                    string FOBJECTS_MF = fname + "\\" + (vnpluginroot + path + "\\Pic\\" + fname + ".jpg").Remove(0, 3);
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\Pic\\" + fname + ".jpg", destination + @"\" + FOBJECTS_MF);

                    string FOBJECTS_THUMB = fname + "\\" + (vnpluginroot + path + "\\SmallPic\\" + fname + ".jpg").Remove(0, 3);
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\SmallPic\\" + fname + ".jpg", destination + @"\" + FOBJECTS_THUMB);

                    // The archive must not exist yet. Because destination was emptied, that only
                    // happens when two files in the batch share a base name; the second
                    // CreateFromDirectory then throws and ends the run.
                    ZipFile.CreateFromDirectory(destination + @"\" + fname, destination + @"\" + start_index + fname + ".Zip");
                    // Size in megabytes: 3145728 bytes / 1048576 gives 3, stored as "3.00".
                    double size = (new FileInfo(destination + @"\" + start_index + fname + ".Zip").Length / 1048576F);
                    all_size = all_size + size.ToString("0.00") + ",";
                    try
                    {
                        // The staging folder is deleted once zipped, so only the archive and the
                        // two images stay for each item.
                        Directory.Delete(destination + @"\" + fname , true);
                    }
                    catch
                    {

                    }

                    // The thumbnail is placed beside the zip under the same prefixed name recorded
                    // in all_files, and the preview comes from the full Pic image.
                    Copyer.CopyFileSingle(vnpluginroot + path + "\\SmallPic\\" + fname + ".jpg", destination + @"\" + start_index + fname + ".jpg");
                    all_files += start_index + fname + ".jpg,";
                    image_preview(vnpluginroot + path + "\\Pic\\" + fname + ".jpg", destination + @"\" + bigFilesExtention + fname + ".jpg");

                    // Progress is sent as a count of items up to this index, which the UI shows
                    // against the full list length.
                    bgWorker.ReportProgress(i + 1);
                }
            }

            // info.txt holds two lines, for example "chair.jpg,table.jpg," and "3.00,1.25,",
            // matching entry for entry.
            StreamWriter file = new StreamWriter(destination + @"\info.txt");
            file.WriteLine(all_files);
            file.WriteLine(all_size);
            file.Close();
            file.Dispose();
        }
        #endregion
        /// <summary>
        /// Passes the destination path to Process.Start; any failure, such as a missing folder, is
        /// ignored.
        /// </summary>
        private void btnOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(destination);
            }
            catch
            {

            }
        }

        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            // The progress bar's maximum matches the full list. The worker reports i + 1, so a run
            // that starts late begins partway along. A click while a batch runs does nothing.
            if (bgWorker.IsBusy) return;
            progress.Visibility = System.Windows.Visibility.Visible;
            progress.Maximum = file_main.Count;
            // Bad or empty text keeps the defaults, so the whole list is used. Only successful
            // parses replace them.
            startFrom = 0;
            try
            {
                // From is 1-based: "1" becomes index 0. "0" becomes -1, and the worker's first
                // file_main[-1] access throws and ends the run.
                startFrom = int.Parse(txtFrom.Text) - 1;
            }
            catch
            {

            }
            endTo = file_main.Count;
            try
            {
                // To is 1-based and inclusive, which equals a 0-based exclusive bound: From "1"
                // and To "10" process indices 0 through 9.
                endTo = int.Parse(txtTo.Text);
            }
            catch
            {

            }

            // startFrom and endTo are set before the worker starts, so the worker reads the values
            // for this run.
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Walks SourceDirectory depth-first and appends each included subfolder's name to
        /// menue_text1 and its parent's index to menue_text2, with number as the parent of the
        /// first level.
        /// </summary>
        private void menues(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            // A missing category folder adds nothing, and the caller writes empty lines for it.
            if (!di.Exists) return;
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                // Folders named File, Pic, SmallPic, Ms, Help or Corona_file, in any case, are
                // skipped together with everything below them.
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    // Example with counter at 0 and number -1: "Chairs" takes index 0 (parent -1),
                    // its child "Wood" takes index 1 (parent 0), then sibling "Tables" takes index
                    // 2 (parent -1). This gives "Chairs,Wood,Tables," and "-1,0,-1,".
                    counter += 1;
                    menue_text1 += g[d].Name + ",";
                    menue_text2 += number + ",";
                    menues(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text1 += g[d].Name + ",";
                    menue_text2 += number + ",";
                    menues(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, but into menue_text3 and menue_text4, and without the existence
        /// check, so a missing start folder makes GetDirectories throw.
        /// </summary>
        private void menues2(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text3 += g[d].Name + ",";
                    menue_text4 += number + ",";
                    menues2(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text3 += g[d].Name + ",";
                    menue_text4 += number + ",";
                    menues2(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text5 and menue_text6; a missing start folder throws.
        /// </summary>
        private void menues3(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text5 += g[d].Name + ",";
                    menue_text6 += number + ",";
                    menues3(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text5 += g[d].Name + ",";
                    menue_text6 += number + ",";
                    menues3(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text7 and menue_text8; a missing start folder throws.
        /// </summary>
        private void menues4(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text7 += g[d].Name + ",";
                    menue_text8 += number + ",";
                    menues4(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text7 += g[d].Name + ",";
                    menue_text8 += number + ",";
                    menues4(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text9 and menue_text10; a missing start folder throws.
        /// </summary>
        private void menues5(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text9 += g[d].Name + ",";
                    menue_text10 += number + ",";
                    menues5(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text9 += g[d].Name + ",";
                    menue_text10 += number + ",";
                    menues5(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text11 and menue_text12; a missing start folder throws.
        /// </summary>
        private void menues6(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text11 += g[d].Name + ",";
                    menue_text12 += number + ",";
                    menues6(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text11 += g[d].Name + ",";
                    menue_text12 += number + ",";
                    menues6(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text13 and menue_text14; a missing start folder throws.
        /// </summary>
        private void menues7(string SourceDirectory, int number)
        {
            DirectoryInfo di = new DirectoryInfo(SourceDirectory);
            DirectoryInfo[] g = di.GetDirectories();
            for (int d = 0; d < g.Length; d++)
            {
                if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                {
                    counter += 1;
                    menue_text13 += g[d].Name + ",";
                    menue_text14 += number + ",";
                    menues7(g[d].FullName, counter - 1);
                }
                else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                {
                    counter += 1;
                    menue_text13 += g[d].Name + ",";
                    menue_text14 += number + ",";
                    menues7(g[d].FullName, counter - 1);
                }
            }
        }
        /// <summary>
        /// Same walk as menues, into menue_text15 and menue_text16; Directory.Exists makes a
        /// missing start folder add nothing.
        /// </summary>
        private void menues8(string SourceDirectory, int number)
        {
            if (Directory.Exists(SourceDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(SourceDirectory);
                DirectoryInfo[] g = di.GetDirectories();
                for (int d = 0; d < g.Length; d++)
                {
                    if (g[d].Name.ToUpper() != "FILE" && g[d].Name.ToUpper() != "PIC" && g[d].Name.ToUpper() != "SMALLPIC" && g[d].Name.ToUpper() != "MS" && g[d].Name.ToUpper() != "HELP" && g[d].Name.ToUpper() != "CORONA_FILE")
                    {
                        counter += 1;
                        menue_text15 += g[d].Name + ",";
                        menue_text16 += number + ",";
                        menues8(g[d].FullName, counter - 1);
                    }
                    else if (g[d].Name.ToLower() != "file" && g[d].Name.ToLower() != "pic" && g[d].Name.ToLower() != "smallpic" && g[d].Name.ToLower() != "ms" && g[d].Name.ToLower() != "help" && g[d].Name.ToLower() != "corona_file")
                    {
                        counter += 1;
                        menue_text15 += g[d].Name + ",";
                        menue_text16 += number + ",";
                        menues8(g[d].FullName, counter - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Writes destination/items.txt by pairing each file in the Max or Mat folder with two
        /// images from Pic. It is also raised from background_complete after every successful
        /// batch.
        /// </summary>
        private void Problem_Finder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Directory.CreateDirectory(destination);
            }
            catch
            {
            }
            if (Directory.Exists(vnpluginroot + path + "/Max"))
            {
                DirectoryInfo di_max = new DirectoryInfo(vnpluginroot + path + "/Max");
                FileInfo[] fi_max = di_max.GetFiles("*.Max");
                DirectoryInfo di_pic = new DirectoryInfo(vnpluginroot + path + "/Pic");
                FileInfo[] fi_pic = di_pic.GetFiles("*.jpg");
                // Pic must hold exactly two images per Max file; for 3 Max files that is 6 images.
                if ((fi_max.Length * 2) != fi_pic.Length)
                {
                    // There is no return here, so the Mat check below still runs after this
                    // message.
                    MessageBox.Show("Files not correct");
                }
                else
                {
                    // Entries are joined with "?" and fields with ">": with a.Max, b.Max and
                    // images p1..p4 the line is "?a.Max>p1>p3>?b.Max>p2>p4>?".
                    string value = "?";
                    for (int i = 0; i < fi_max.Length; i++)
                    {
                        // File i is paired with images i and i + n purely by the order GetFiles
                        // returns; names are never compared.
                        value += fi_max[i].Name + ">" + fi_pic[i].Name + ">" + fi_pic[i + fi_max.Length].Name + ">?";
                    }
                    // A new StreamWriter on this path replaces any earlier items.txt.
                    StreamWriter file = new StreamWriter(destination + "/items.txt");
                    file.WriteLine(value);
                    file.Close();
                }
            }
            // The same check and format for the Mat folder. When both Max and Mat exist, this
            // result replaces the Max one.
            if (Directory.Exists(vnpluginroot + path + "/Mat"))
            {
                DirectoryInfo di_max = new DirectoryInfo(vnpluginroot + path + "/Mat");
                FileInfo[] fi_max = di_max.GetFiles("*.Mat");
                DirectoryInfo di_pic = new DirectoryInfo(vnpluginroot + path + "/Pic");
                FileInfo[] fi_pic = di_pic.GetFiles("*.jpg");
                if ((fi_max.Length * 2) != fi_pic.Length)
                {
                    MessageBox.Show("Files not correct");
                    // Unlike the Max branch, a mismatch here leaves any items.txt already written
                    // by the Max branch in place.
                    return;
                }
                else
                {
                    string value = "?";
                    for (int i = 0; i < fi_max.Length; i++)
                    {
                        value += fi_max[i].Name + ">" + fi_pic[i].Name + ">" + fi_pic[i + fi_max.Length].Name + ">?";
                    }
                    try
                    {
                        File.Delete(destination + "/items.txt");
                    }
                    catch
                    {
                    }
                    StreamWriter file = new StreamWriter(destination + "/items.txt");
                    file.WriteLine(value);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Packages every matching file in path_\File into destination\&lt;path_ without its first
        /// three characters&gt;, the mirror folder that all_files has already created, and writes
        /// that folder's info.txt.
        /// </summary>
        private void all_files_calculate(string path_, string exten)
        {
            try
            {
                Directory.CreateDirectory(destination);
            }
            catch
            {
            }
            DirectoryInfo di = new DirectoryInfo(path_ + "\\File");
            FileInfo[] fi = new FileInfo[0];
            try
            {
                fi = get_files(di, exten);
            }
            catch
            {
            }
            string all_files = "";
            string all_size="";
            // When get_files throws, fi stays empty, so the folder lists no items.
            for (int i = 0; i < fi.Length; i++)
            {
                // An item whose zip already sits in the mirror folder is skipped, so a rerun
                // builds only missing archives, and File.Move below never finds its target
                // present.
                if (!File.Exists(destination + @"\" + path_.Remove(0, 3) + @"\" + fi[i].Name.Remove(fi[i].Name.Length - 3) + "Zip"))
                {
                    // Only three characters are cut, so the dot stays: "chair.max" gives "chair.",
                    // and appending "Zip", "mse", "txt" or "jpg" yields "chair.Zip", "0chair.mse"
                    // and so on.
                    string fname = fi[i].Name.Remove(fi[i].Name.Length - 3);
                    string FOBJECT = fname + @"\" + fi[i].FullName.Remove(0, 3);
                    Copyer.CopyFileSingle(fi[i].FullName, destination + @"\" + FOBJECT);

                    // The companions come from path_'s Ms, Help, Pic and SmallPic folders, staged
                    // like the main file under the item's folder in destination.
                    string FOBJECTS_MSE1 = fname + @"\" + (path_ + "\\Ms\\0" + fname + "mse").Remove(0, 3);
                    Copyer.CopyFileSingle(path_ + @"\Ms\0" + fname + @"mse", destination + @"\" + FOBJECTS_MSE1);

                    string FOBJECTS_MSE2 = fname + @"\" + (path_ + "\\Ms\\" + fname + "mse").Remove(0, 3);
                    Copyer.CopyFileSingle(path_ + @"\Ms\" + fname + "mse", destination + @"\" + FOBJECTS_MSE2);

                    string FOBJECTS_INFO = fname + @"\" + (path_ + "\\Help\\" + fname + "txt").Remove(0, 3);
                    Copyer.CopyFileSingle(path_ + @"\Help\" + fname + "txt", destination + @"\" + FOBJECTS_INFO);

                    string FOBJECTS_MF = fname + @"\" + (path_ + "\\Pic\\" + fname + "jpg").Remove(0, 3);
                    Copyer.CopyFileSingle(path_ + @"\Pic\" + fname + "jpg", destination + @"\" + FOBJECTS_MF);

                    string FOBJECTS_THUMB = fname + @"\" + (path_ + "\\SmallPic\\" + fname + "jpg").Remove(0, 3);
                    Copyer.CopyFileSingle(path_ + @"\SmallPic\" + fname + "jpg", destination + @"\" + FOBJECTS_THUMB);

                    // The zip is built at the destination root first and moved into the mirror
                    // folder afterwards.
                    ZipFile.CreateFromDirectory(destination + @"\" + fname, destination + @"\" + fi[i].Name.Remove(fi[i].Name.Length - 3) + "Zip");
                    double size = (new FileInfo(destination + @"\" + fi[i].Name.Remove(fi[i].Name.Length - 3) + "Zip").Length / 1048576F);
                    all_size += size.ToString("0.00") + ",";

                    try
                    {
                        Directory.Delete(destination + @"\" + fname, true);
                    }
                    catch
                    {

                    }

                    // The move needs the mirror folder, which all_files creates before it descends
                    // or calls this method.
                    File.Move(destination + @"\" + fi[i].Name.Remove(fi[i].Name.Length - 3) + "Zip", destination + @"\" + path_.Remove(0, 3) + @"\" + fi[i].Name.Remove(fi[i].Name.Length - 3) + "Zip");

                    // The thumbnail and the "_" preview go into the mirror folder, and the
                    // thumbnail name is added to the list for info.txt.
                    Copyer.CopyFileSingle(path_ + @"\SmallPic\" + fname + "jpg", destination + @"\" + path_.Remove(0, 3) + @"\" + start_index + fname + "jpg");
                    all_files += start_index + fname + "jpg,";
                    image_preview(path_ + @"\Pic\" + fname + "jpg", destination + @"\" + path_.Remove(0, 3) + @"\" + bigFilesExtention + fname + "jpg");
                }
            }
            // Rewritten on every call and listing only the items built in this call; when every
            // zip already existed, both lines are empty.
            StreamWriter file = new StreamWriter(destination + @"\" + path_.Remove(0, 3) + @"\info.txt");
            file.WriteLine(all_files);
            file.WriteLine(all_size);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Mirrors path_ under destination and recurses into subfolders. A folder that has a File
        /// subfolder is packaged by all_files_calculate.
        /// </summary>
        private void all_files(string path_, string exten)
        {
            // Made before the loop so that all_files_calculate can move zips and write images and
            // info.txt into it. Its own walk also creates destination.
            Directory.CreateDirectory(destination + @"\" + path_.Remove(0, 3));
            DirectoryInfo di = new DirectoryInfo(path_);
            DirectoryInfo[] dI = di.GetDirectories();
            for (int i = 0; i < dI.Length; i++)
            {
                // Only File, Pic, SmallPic and Ms are excluded here; Help is not, so a Help folder
                // is walked, and mirrored, like a category folder.
                if (dI[i].Name.ToUpper() != "FILE" && dI[i].Name.ToUpper() != "PIC" && dI[i].Name.ToUpper() != "SMALLPIC" && dI[i].Name.ToUpper() != "MS")
                {
                    all_files(dI[i].FullName, exten);
                }
                else if (dI[i].Name.ToLower() != "file" && dI[i].Name.ToLower() != "pic" && dI[i].Name.ToLower() != "smallpic" && dI[i].Name.ToLower() != "ms")
                {
                    all_files(dI[i].FullName, exten);
                }
                else if (dI[i].Name.ToUpper() == "FILE")
                {
                    // Finding File means this folder holds items, so path_, not the File folder,
                    // is passed on.
                    all_files_calculate(path_, exten);
                }
                else if (dI[i].Name.ToLower() == "file")
                {
                    all_files_calculate(path_, exten);
                }
            }
        }

        /// <summary>
        /// Each Copy button starts a synchronous walk at one category root with the extensions to
        /// package; the window is unresponsive until the walk returns.
        /// </summary>
        private void btnCalculate_Copy_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\Objects\", ".max");
        }

        private void btnCalculate_Copy1_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\Materials\", ".mat");
        }

        private void btnCalculate_Copy2_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\Autocad\", ".dwg");
        }

        /// <summary>
        /// Image categories accept four suffixes; get_files compares them with the dot and ignoring
        /// case.
        /// </summary>
        private void btnCalculate_Copy3_Click(object sender, RoutedEventArgs e)
        {
            all_files(vnpluginroot + @"\Files\Background\", ".jpg|.png|.tif|.bmp");
        }

        private void btnCalculate_Copy4_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\Pictures\", ".jpg|.png|.tif|.bmp");
        }

        private void btnCalculate_Copy5_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\Textures\", ".jpg|.png|.tif|.bmp");
        }

        private void btnCalculate_Copy6_Click(object sender, RoutedEventArgs e)
        {

            all_files(vnpluginroot + @"\Files\HDRI\", ".hdr");
        }

        /// <summary>
        /// Keeps destination in step with the box, which refresh also fills from destination.
        /// </summary>
        private void txtDestination_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            destination = txtDestination.Text;
        }

        /// <summary>
        /// Writes the menu file: for each of ten categories, four lines with the folder names, the
        /// parent indices, a label and an icon file name.
        /// </summary>
        private void All_Menu_Click(object sender, RoutedEventArgs e)
        {
            // Not wrapped in try, so a failure here leaves the click handler with an exception.
            Directory.CreateDirectory(destination);

            // The file name comes from Publics.Read_from, and the file is placed inside
            // destination.
            StreamWriter read_from = new StreamWriter(destination + @"\" + Publics.Read_from);
            menue_text1 = "";
            menue_text2 = "";
            // counter restarts at 0 and the root parent is -1, so indices count within each
            // category only.
            counter = 0;
            menues(vnpluginroot + @"\Files\Objects\", -1);
            // Drops the trailing comma. A category with no subfolders, or none on disk, leaves an
            // empty line.
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            // With the earlier example this category writes "Chairs,Wood,Tables", "-1,0,-1",
            // "Objects" and "web_obj.png".
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Objects");
            read_from.WriteLine("web_obj.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Materials\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Materials");
            read_from.WriteLine("web_mat.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Background\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Background");
            read_from.WriteLine("web_Sky.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Pictures\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Pictures");
            read_from.WriteLine("web_pic.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Textures\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Textures");
            read_from.WriteLine("web_texture.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\HDRI\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("HDRI");
            read_from.WriteLine("web_HDRI.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\AutoCad\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("AutoCad");
            read_from.WriteLine("AutoCad.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Lights\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Lights");
            read_from.WriteLine("web_Lights.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Extended\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Extended");
            read_from.WriteLine("web_Extended.png");

            menue_text1 = "";
            menue_text2 = "";
            counter = 0;
            menues(vnpluginroot + @"\Files\Tutorials\", -1);
            menue_text1 = menue_text1.TrimEnd(',');
            menue_text2 = menue_text2.TrimEnd(',');
            read_from.WriteLine(menue_text1);
            read_from.WriteLine(menue_text2);
            read_from.WriteLine("Tutorials");
            read_from.WriteLine("Tutorials.png");

            // Closing flushes the ten four-line groups to disk.
            read_from.Close();
            read_from.Dispose();
        }
    }
}
