/*
 * Lets the user drop files onto the two panels of this window and then copies them into a library
 * folder under VnpluginRoot + path. Refresh_me reads the category number from Publics into state
 * and relabels the panels. The drop handlers use that state to decide which extensions become
 * Add_Buttons entries on the left panel, while the right panel collects texture files and marks
 * names already present in the shared Textures folder. btn_add then walks both panels: each left
 * entry gets a free name from find_name, a 500-pixel and a 100-pixel JPEG preview in Pic and
 * SmallPic, and a copy of its file in File; right entries are copied into Textures in states 1 and
 * 2 only. Entries that succeed are hidden and shrunk to zero size, and that is how later clicks
 * skip them.
 */
using System.Windows.Shapes;
using System.IO;
using System.Drawing;
using System.Windows.Media.Media3D;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using CALRALOR.Classes;

namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for AddNewItems.xaml
    /// </summary>
    public partial class AddNewItems : Window
    {
        public AddNewItems()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handed on to every Add_Buttons entry that the drop handlers create, after that entry's
        /// refresh_me call.
        /// </summary>
        public BIg_Pic_form big_pic;
        Publics variables = new Publics();
        /// <summary>
        /// Stays 0 until Refresh_me runs, and no drop handler branch matches 0, so files dropped
        /// before that call add nothing.
        /// </summary>
        int state;
        public string Extention { get; set; }
        public string Extention_2 { get; set; }
        public bool Is_Offline { get; set; }
        /// <summary>
        /// Category folder relative to VnpluginRoot; it is joined with no separator added, so for
        /// states 3, 4, 5 and 9 its last segment also becomes the name prefix, e.g.
        /// "/Pictures/Wood" gives prefix "Wood".
        /// </summary>
        public string path { get; set; }
        /// <summary>
        /// Root for every destination folder; btn_add builds targets as VnpluginRoot + path +
        /// "/File/", "/Pic/" and "/SmallPic/", and shared textures go to VnpluginRoot +
        /// "/Textures/".
        /// </summary>
        public string VnpluginRoot { get; set; }
        /// <summary>
        /// Sets the panel captions for categories 1 to 9; any other value of Selection_Number
        /// leaves the labels and columns as they were, and it is also the state the drop handlers
        /// and btn_add test.
        /// </summary>
        public void Refresh_me()
        {
            state = variables.Selection_Number;
            if (state == 1)
            {
                this.lbl_left.Content = "Max Files";
                this.lbl_right.Content = "Textures";
                return;
            }
            else if (state == 2)
            {
                this.lbl_left.Content = "Materials Files";
                this.lbl_right.Content = "Textures";
                return;
            }
            else if (state == 3)
            {
                this.lbl_left.Content = "Pictures";
                this.lbl_right.Content = "None";
                // Width 0 collapses column 3, which holds the right texture panel, for every
                // single-list category. States 1 and 2 never restore the width, so once collapsed
                // it stays collapsed for the life of this window.
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 4)
            {
                this.lbl_left.Content = "Backgrounds";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 5)
            {
                this.lbl_left.Content = "HDRI Files";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 6)
            {
                this.lbl_left.Content = "Autocad Files";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 7)
            {
                this.lbl_left.Content = "IES Files";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 8)
            {
                this.lbl_left.Content = "MaxScript Files";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
            else if (state == 9)
            {
                this.lbl_left.Content = "Textures Files";
                this.lbl_right.Content = "None";
                grid_main.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                return;
            }
        }

        private void WrapPanel_Drop(object sender, DragEventArgs e)
        {
            // Only file drops are handled; other data is ignored. Each state accepts only its own
            // extensions, compared in upper case, and other dropped files are ignored without notice.
            String[] files =(String[])e.Data.GetData(DataFormats.FileDrop);
            // A drop with no file list, such as dragged text, yields null here and is ignored.
            if (files == null) return;
            if (state == 1)      // max files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".MAX")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            if (state == 2)     // materials files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".MAT")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            // These states set ImagePath to the dropped file itself, which later sends the entry
            // down btn_add's branch that builds previews by reading that file from disk.
            if (state == 3 ||state == 4 || state == 9)          // pictures & Backgrounds
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".JPG" || another.Extension.ToUpper() == ".TIF" || another.Extension.ToUpper() == ".PNG"
                        || another.Extension.ToUpper() == ".BMP" || another.Extension.ToUpper() == ".GIF" || another.Extension.ToUpper() == ".HDR")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                        Abutton.ImagePath = another.FullName;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            if (state == 5)          // HDRI Files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".HDR")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            if (state == 6)          // Autocad Files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".DWG")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            if (state == 7)          // IES Files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".IES")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
            if (state == 8)          // MaxScript Files
            {
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo another = new FileInfo(files[i]);
                    if (another.Extension.ToUpper() == ".MS" || another.Extension.ToUpper() == ".MSE")
                    {
                        Add_Buttons Abutton = new Add_Buttons();
                        Abutton.MainFile = another;
                         Abutton.refresh_me();
                        Abutton.big_pic = big_pic;
                        Left_panel.Children.Add(Abutton);
                    }
                }
            }
        }
        /// <summary>
        /// Upper-cased file names of the Textures folder; they let IndexOf match a dropped name
        /// regardless of case.
        /// </summary>
        List<string> textures_files = new List<string> { };
        /// <summary>
        /// Full paths at the same indexes as textures_files, so an index found in one list picks
        /// the matching path in the other.
        /// </summary>
        List<string> textures_files_full = new List<string> { };
        /// <summary>
        /// Rebuilds both lists from VnpluginRoot\Textures; if that folder does not exist, both stay
        /// empty and no dropped texture is marked.
        /// </summary>
        private void texture_arr()
        {
            textures_files.Clear();
            textures_files_full.Clear();
            if (Directory.Exists(VnpluginRoot + "\\Textures"))
            {
                DirectoryInfo d = new DirectoryInfo(VnpluginRoot + "\\Textures");
                FileInfo[] a = d.GetFiles();
                for (int i = 0; i < a.Length; i++)
                {
                    textures_files.Add(a[i].Name.ToUpper());
                    textures_files_full.Add(a[i].FullName);
                }
            }
        }


        private void WrapPanel_Drop_right(object sender, DragEventArgs e)
        {
            String[] files =(String[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null) return;
            // The folder is read once per drop, not once per file, so textures added to the folder
            // since the last drop are still seen.
            if (files.Length != 0) { texture_arr(); }
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo another = new FileInfo(files[i]);
                if (another.Extension.ToUpper() == ".JPG" || another.Extension.ToUpper() == ".PNG" || another.Extension.ToUpper() == ".TIF" || another.Extension.ToUpper() == ".BMP"
                    || another.Extension.ToUpper() == ".GIF" || another.Extension.ToUpper() == ".HDR" || another.Extension.ToUpper() == ".IES" || another.Extension.ToUpper() == ".VRMESH"
                    || another.Extension.ToUpper() == ".PSD" || another.Extension.ToUpper() == ".TGA")
                {
                    Add_Buttons Abutton = new Add_Buttons();
                    Abutton.MainFile = another;
                    Abutton.ImagePath = another.FullName;
                    // Texture entries are built with allow_drop set to false before refresh_me,
                    // unlike the entries on the left panel.
                    Abutton.allow_drop = false;
                   Abutton.refresh_me();
                    Abutton.big_pic = big_pic;
                    // A dropped "Wood.JPG" matches an existing "wood.jpg", because both sides are
                    // upper-cased. On a match, Image_Error takes the existing file's path, and
                    // btn_add later copies only entries whose Image_Error is empty.
                    int num=textures_files.IndexOf(another.Name.ToUpper());
                    if (num >= 0)
                        { 
                            Abutton.Image_Error = textures_files_full[num];
                        Abutton.back_red();
                    }
                    right_panel.Children.Add(Abutton);
                }
            }
        }
        /// <summary>
        /// Returns a base name not yet used in path1 or path2, comparing names without extension
        /// and in upper case. For prefix "1000" it tries 1001 to 3999; any other prefix P gets
        /// P1000 to P3999. If either folder is missing, or every number is taken, the result is
        /// prefix followed by "1".
        /// </summary>
        private String find_name(string path1, string path2, string prefix)
        {
            string name =prefix+"1";
            if (Directory.Exists(path1))
            {
                DirectoryInfo d = new DirectoryInfo(path1);
                FileInfo[] a = d.GetFiles();
                List<String> list_No = new List<String> { };
                for (int i = 0; i < (int)a.Length; i++)
                {
                    // Replace removes the extension text, e.g. "Wood1003.jpg" becomes "WOOD1003",
                    // so a File entry and a Pic preview with the same base name both count as
                    // taken.
                    list_No.Add(a[i].Name.Replace(a[i].Extension, "").ToUpper());
                }
                if (Directory.Exists(path2))
                {
                    d = new DirectoryInfo(path2);
                    a = d.GetFiles();
                    for (int i = 0; i < (int)a.Length; i++)
                    {
                        list_No.Add(a[i].Name.Replace(a[i].Extension, "").ToUpper());
                    }
                    // With files 1001 and 1002 present, "1001" and "1002" are found and 1003 is
                    // returned.
                    if (prefix == "1000")
                    {
                        for (int i = 1001; i < 4000; i++)
                            if (list_No.IndexOf("" + i) < 0)
                            {
                                name = "" + i;
                                return name;
                            }
                    }
                    else
                    {
                        // Prefix "Wood" with WOOD1000 taken returns "Wood1001"; the prefix keeps
                        // its own case in the result, while the lookup uses the upper-cased form.
                        for (int i = 1000; i < 4000; i++)
                            if (list_No.IndexOf(prefix.ToUpper() + i) < 0)
                            {
                                name = prefix + i;
                                return name;
                            }
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Imports every visible left-panel entry into path's File, Pic and SmallPic folders under
        /// one shared base name. In states 1 and 2 it then copies the right-panel textures into the
        /// shared Textures folder. Each file's failure shows its own message box and does not stop
        /// the others.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < Left_panel.Children.Count; i++)
            {
                Add_Buttons Bbutton = (Add_Buttons)Left_panel.Children[i];
                // Entries already imported have been hidden and given width 0, so this test keeps
                // a second click from copying them again.
                if (Bbutton.Visibility == Visibility.Visible && Bbutton.Width > 10 && Bbutton.MainFile !=null)
                {
                    if (Bbutton.ImagePath != "")
                    {
                        try
                        {
                            string Prefix = "1000";
                            // Prefix stays "1000" for states 1, 2, 6 and 7, which gives purely
                            // numeric names such as 1001.
                            if (state == 3 || state == 4 || state == 5 || state == 9)
                            {
                                string[] strings = path.Split(new Char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                                Prefix = strings[strings.Length - 1];
                            }
                            if (state == 8)
                            {
                                // For MaxScript the dropped file's own name without extension
                                // becomes the prefix, e.g. "tools.ms" gives "tools1000" when both
                                // folders exist.
                                Prefix = Bbutton.MainFile.Name.Remove(Bbutton.MainFile.Name.Length - Bbutton.MainFile.Extension.Length);
                            }
                            // The base name is chosen before Pic and SmallPic are created, so for
                            // a category whose File or Pic folder does not yet exist, find_name
                            // returns the prefix followed by "1".
                            string newfile=find_name(VnpluginRoot + path + "/File/", VnpluginRoot + path + "/Pic/",Prefix);
                            Directory.CreateDirectory(VnpluginRoot + path + "/Pic/");
                            Directory.CreateDirectory(VnpluginRoot + path + "/SmallPic/");
                            image_preview(Bbutton.ImagePath, VnpluginRoot + path + "/Pic/" +  newfile + ".jpg", 500, ".jpg");
                            image_preview(Bbutton.ImagePath, VnpluginRoot + path + "/SmallPic/" + newfile + ".jpg", 100, ".jpg");
                            // The file is copied after its previews, so a picture that cannot be
                            // read (an .HDR, say) adds nothing to the library.
                            Directory.CreateDirectory(VnpluginRoot + path + "/File/");
                            // File.Copy without overwrite throws if the target already exists; the
                            // catch then reports it, and the entry stays visible.
                            File.Copy(Bbutton.MainFile.FullName, VnpluginRoot + path + "/File/"+newfile + Bbutton.MainFile.Extension);
                            Bbutton.Visibility = Visibility.Hidden;
                            Bbutton.Width = 0;
                            Bbutton.Height = 0;
                        }
                        catch (Exception ex) { MessageBox.Show(Bbutton.MainFile.Name + "\n" + ex.Message); }
                    }
                    else if (Bbutton.big_image != null)
                    {
                        // For entries with no ImagePath but a big_image, all three folders are
                        // created first, so find_name scans existing folders. The file is copied
                        // before the previews are drawn from the in-memory bitmap.
                        try
                        {
                            string Prefix = "1000";
                            if (state == 3 || state == 4 || state == 5 || state == 9)
                            {
                                string[] strings = path.Split(new Char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                                Prefix = strings[strings.Length - 1];
                            }
                            if (state == 8)
                            {
                                Prefix = Bbutton.MainFile.Name.Remove(Bbutton.MainFile.Name.Length - Bbutton.MainFile.Extension.Length);
                            }
                            Directory.CreateDirectory(VnpluginRoot + path + "/File/");
                            Directory.CreateDirectory(VnpluginRoot + path + "/Pic/");
                            Directory.CreateDirectory(VnpluginRoot + path + "/SmallPic/");

                            string newfile=find_name(VnpluginRoot + path + "/File/", VnpluginRoot + path + "/Pic/", Prefix);
                            File.Copy(Bbutton.MainFile.FullName, VnpluginRoot + path + "/File/" + newfile + Bbutton.MainFile.Extension);

                            Directory.CreateDirectory(VnpluginRoot + path + "/Pic/");
                            Directory.CreateDirectory(VnpluginRoot + path + "/SmallPic/");
                            image_save(Bbutton.big_image, VnpluginRoot + path + "/Pic/" + newfile + ".jpg", 500, ".jpg");
                            image_save(Bbutton.big_image, VnpluginRoot + path + "/SmallPic/" + newfile + ".jpg", 100, ".jpg");
                            Bbutton.Visibility = Visibility.Hidden;
                            Bbutton.Width = 0;
                            Bbutton.Height = 0;
                        }
                        catch (Exception ex) { MessageBox.Show(Bbutton.MainFile.Name + "\n" + ex.Message); }
                    }
                }
            }
            // Right-panel textures are imported only for the two categories whose right column is
            // left visible by Refresh_me.
            if (state == 1 || state == 2)       // max && materials 
            {
                // A failure to create the folder is silenced here; it then surfaces as a per-file
                // copy error in the loop below.
                try { Directory.CreateDirectory(VnpluginRoot + "/Textures/"); }
                catch { }
                for (int i = 0; i < right_panel.Children.Count; i++)
                {
                    Add_Buttons Bbutton = (Add_Buttons)right_panel.Children[i];
                    // Entries marked at drop time with an existing Textures name are skipped and
                    // stay visible.
                    if (Bbutton.Visibility == Visibility.Visible && Bbutton.Width > 10 && Bbutton.Image_Error == "" && Bbutton.MainFile !=null && 
                        Bbutton.ImagePath != "")
                    {
                        try
                        {
                            // Textures keep their original file name, unlike left-panel files,
                            // which are renamed through find_name.
                            File.Copy(Bbutton.MainFile.FullName, VnpluginRoot + "/Textures/" + Bbutton.MainFile.Name);
                            Bbutton.Visibility = Visibility.Hidden;
                            Bbutton.Width = 0;
                            Bbutton.Height = 0;
                        }
                        catch (Exception ex) { MessageBox.Show(Bbutton.MainFile.Name + "\n" + ex.Message); }
                    }
                }
            }

        }
        /// <summary>
        /// Scales the longer side to imagewidth and keeps the aspect ratio using integer division.
        /// At 500, a 2000x1000 image becomes 500x250, and a 1000x2000 image skips the first branch
        /// and becomes 250x500.
        /// </summary>
        void image_preview(string sourceFile, string destinationFile, int imagewidth, string extention)
        {
            // The using block disposes the source image, which releases its hold on the file
            // before the caller copies it.
            using (var sourceImage = System.Drawing.Image.FromFile(sourceFile))
            {
                int width, height;
                width = sourceImage.Width;
                height = sourceImage.Height;
                if (width >= height)
                {
                    width = imagewidth;
                    height = (int)((int)sourceImage.Height * imagewidth) / sourceImage.Width;
                }
                // After the first branch height can no longer exceed width, so this branch runs
                // only for portrait sources.
                if (height > width)
                {
                    height = imagewidth;
                    width = (int)((int)sourceImage.Width * imagewidth) / sourceImage.Height;
                }

                using (var bitmap = new Bitmap(width, height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        // Fast, low-quality drawing settings at 72 dpi; the result is a preview,
                        // not a replacement for the copied file.
                        bitmap.SetResolution(72, 72);
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                        graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                        graphics.DrawImage(sourceImage, new System.Drawing.Rectangle(0, 0, width, height));
                        // Both callers pass ".jpg", whose upper-case form matches none of these
                        // tests, so they always get the JPEG branch.
                        if (extention.ToUpper() == ".PNG")
                        {
                            bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        else if (extention.ToUpper() == ".BMP")
                        {
                            bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                        else if (extention.ToUpper() == ".GIF")
                        {
                            bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Gif);
                        }
                        else if (extention.ToUpper() == ".TIF")
                        {
                            bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Tiff);
                        }
                        else
                        {
                            bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same scaling and format choice as image_preview, but it reads from a bitmap the caller
        /// already holds. That bitmap is not disposed here, so ownership stays with the Add_Buttons
        /// entry.
        /// </summary>
        void image_save(System.Drawing.Bitmap sourceFile, string destinationFile, int imagewidth, string extention)
        {
            int width, height;
            width = sourceFile.Width;
            height = sourceFile.Height;
            if (width >= height)
            {
                width = imagewidth;
                height = (int)((int)sourceFile.Height * imagewidth) / sourceFile.Width;
            }
            if (height > width)
            {
                height = imagewidth;
                width = (int)((int)sourceFile.Width * imagewidth) / sourceFile.Height;
            }

            using (var bitmap = new System.Drawing.Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    bitmap.SetResolution(72, 72);
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                    graphics.DrawImage(sourceFile, new System.Drawing.Rectangle(0, 0, width, height));
                    if (extention.ToUpper() == ".PNG")
                    {
                        bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else if (extention.ToUpper() == ".BMP")
                    {
                        bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else if (extention.ToUpper() == ".GIF")
                    {
                        bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    else if (extention.ToUpper() == ".TIF")
                    {
                        bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Tiff);
                    }
                    else
                    {
                        bitmap.Save(destinationFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
        }
    }
}
