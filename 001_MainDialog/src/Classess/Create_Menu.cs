/*
 * Drives a category browser over a library of asset folders. A context menu is built either from a
 * folder tree (CreateMenu) or from parallel name and parent-index arrays (menu_creator). Clicking
 * a leaf item maps Root to a state and a library folder, then either opens the Add_New dialog or
 * stores the item's folder path and calls Clicker_Creator. Clicker_Creator lists that folder's
 * File or CORONA_File entries as VNButtons, 100 per page through the Pages control, reusing
 * buttons already in mainPanel and hiding the rest. extended_menu_creator fills the same panel
 * with script buttons instead. The public control fields must be set before any item is clicked,
 * since the listing methods use them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Main_Dialog.Controlers;

namespace Main_Dialog.Classess
{
    class Create_Menu
    {
        // Variables
        Publics variables = new Publics();

        public ContextMenuStrip contex_menu;
        public Label lbl_counter;
        public Button btn_Add;
        public Panel mainPanel;
        public Panel start_panel;
        /// <summary>
        /// Paging control: Clicker_Creator sets its count and page size, then reads CurrentNumber
        /// to choose which slice of files to show.
        /// </summary>
        public Pages NumericPage;

        /// <summary>
        /// Folder of the category last clicked, taken from the menu item's Tag; Clicker_Creator
        /// expects File, Pic and SmallPic subfolders in it.
        /// </summary>
        string clicker_path;
        public string Root;
        public string Mainroot;
        public Big_Pic big_Pic;
        public mat_slots mat_slots;
        public MaxScript_Form maxscriptForm;
        /// <summary>
        /// Copied into the shared Publics.SelectedItem on each leaf click; a value of 1 or 2
        /// together with renderer 2 makes listings read CORONA_File.
        /// </summary>
        public int SelectedItem;
        /// <summary>
        /// Page size; it also fixes the first and last file index shown for a page.
        /// </summary>
        int Button_per_Page = 100;
        /// <summary>
        /// Both are '|'-separated extension lists that include the dot. Extentions_File filters the
        /// listed files and is stripped from names by remove; Extentions_Pic filters pictures and
        /// is also appended whole to build each picture path.
        /// </summary>
        public string Extentions_File = "";
        public string Extentions_Pic = "";

        /// <summary>
        /// Category kind from 0 to 7, set from Root in menu_click (5 in extended_menu_creator) and
        /// copied into every button's State.
        /// </summary>
        int state;
        public int renderer = 1;
        // Methods

        static void RunMax(string txt)
        {
            ManagedServices.MaxscriptSDK.ScriptSource tp = new ManagedServices.MaxscriptSDK.ScriptSource();
            ManagedServices.MaxscriptSDK.ExecuteMaxscriptCommand(txt, tp);
        }
        public Create_Menu()
        {
            contex_menu = new ContextMenuStrip();
            Mainroot = "";
            Root = "";
            mainPanel = null;
            lbl_counter = null;
            clicker_path = "";
        }
        /// <summary>
        /// Returns txt upper-cased with every '|'-separated entry of remove deleted wherever it
        /// occurs, e.g. ("chair.max", ".max|.mat") gives "CHAIR". Picture paths built from it
        /// therefore carry upper-case names.
        /// </summary>
        string remove(string txt, string remove)
        {
            string tx = txt.ToUpper(new CultureInfo("en-US", false));
            string[] rems = remove.ToUpper(new CultureInfo("en-US", false)).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < rems.Length; i++)
            {
                tx = tx.Replace(rems[i], "");
            }
            return tx;
        }
        /// <summary>
        /// Returns the last two segments of clicker_path, split on '\' and '/', e.g.
        /// "C:\Lib\Objects\Chairs" gives "Objects\Chairs". Throws if the path has fewer than two
        /// segments.
        /// </summary>
        string pathSpliter()
        {
            string[] splitedPath = clicker_path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return splitedPath[splitedPath.Length - 2] + "\\" + splitedPath[splitedPath.Length - 1];
        }

        void Clicker_Creator()
        {
            // Keep the previous folder before the shared Fullpath is overwritten; comparing the
            // two below decides whether the page number is reset.
            string backupPath = variables.Fullpath;
            variables.Fullpath = clicker_path;

            // Nothing happens unless Extentions_File is set and Extentions_Pic is non-empty.
            if (Extentions_File != null && Extentions_Pic.Length > 0)
            {
                this.mainPanel.VerticalScroll.Value = 0;
                this.mainPanel.PerformLayout();
                this.lbl_counter.Text = pathSpliter();
                // A folder is listed only when it has File or CORONA_File plus Pic and SmallPic;
                // otherwise the else branch creates the folders and shows an empty panel.
                if ((Directory.Exists(clicker_path + "/File") || Directory.Exists(clicker_path + "/CORONA_File")) && Directory.Exists(clicker_path + "/Pic") && Directory.Exists(clicker_path + "/SmallPic"))
                {
                    this.mainPanel.Visible = true;
                    this.start_panel.Visible = false;

                    DirectoryInfo dr;
                    FileInfo[] fileinfo;
                    // Renderer 2 with selection 1 or 2 reads CORONA_File, creating it when only
                    // File exists; any other combination reads File, which get_files turns into
                    // null when that folder is missing.
                    if (variables.Renderer == 2 && (variables.SelectedItem == 1 || variables.SelectedItem == 2))
                    { 
                        if (!Directory.Exists(clicker_path + "/CORONA_File" )) Directory.CreateDirectory(clicker_path + "/CORONA_File");
                        dr = new DirectoryInfo(clicker_path + "/CORONA_File");
                            fileinfo = get_files(dr, Extentions_File);
                    }
                    else
                    {
                        dr = new DirectoryInfo(clicker_path + "/File");
                        fileinfo = get_files(dr, Extentions_File);
                    }
                    

                    string info_texts = "";
                    // info_2.txt is optional; any read failure leaves info_texts empty, and every
                    // button then gets an empty btn_new_name.
                    try
                    {
                        StreamReader sr = new StreamReader(clicker_path + "/File/info_2.txt");
                        info_texts = sr.ReadToEnd();
                        sr.Close();
                        sr.Dispose();
                    }
                    catch
                    { }

                    string[] infosr1 = null;
                    string[] infosr2 = null;
                    if (info_texts != "")
                    {
                        string[] infos = info_texts.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (infos.Length > 7)
                        {
                            infosr1 = infos[0].Split(new string[] { ".jpg," }, StringSplitOptions.RemoveEmptyEntries);
                            infosr2 = infos[7].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }
                    }

                    DirectoryInfo dr2 = new DirectoryInfo(clicker_path + "/Pic");
                    FileInfo[] infopic = get_files(dr2,Extentions_Pic);
                    DirectoryInfo dr3 = new DirectoryInfo(clicker_path + "/SmallPic");
                    infopic = get_files(dr3, Extentions_Pic);

                    // fileinfo is null when the chosen folder is missing; the catch then keeps
                    // count at 0.
                    int count = 0;
                    try { count = fileinfo.Length; } catch { }

                    this.NumericPage.count = count;
                    this.NumericPage.Eachpage = Button_per_Page;
                    // A newly opened folder starts on its last page: 250 files at 100 per page
                    // gives ceil(2.5) = 3. Reopening the same folder keeps the page the Pages
                    // control already holds.
                    if (backupPath != clicker_path)
                        this.NumericPage.CurrentNumber = (int)Math.Ceiling(count * 1.0 / Button_per_Page);
                    this.NumericPage.refresh();
                    // Place the panel just below the paging control and let it fill the rest of
                    // its parent's height.
                    this.mainPanel.Location = new Point(this.mainPanel.Location.X, this.NumericPage.Location.Y + this.NumericPage.Height);
                    this.mainPanel.Height = this.mainPanel.Parent.Height - this.NumericPage.Location.Y - this.NumericPage.Height;

                    // Slice for the current page: page 3 of 250 files gives max = min(300, 250) =
                    // 250 and start = 200, so files 200 to 249 are shown. If start ends up past
                    // max, it falls back to 0.
                    int max = this.NumericPage.CurrentNumber * Button_per_Page;
                    if (max > count) max = count;
                    int start = (this.NumericPage.CurrentNumber - 1) * Button_per_Page;
                    if (start > max) start = 0;
                    int numberCounter = 0;
                    for (int i = start; i < max; i++)
                    {
                        if (i < count)
                        {
                            VNButton button;
                            // Buttons are pooled: the panel's n-th control is reused for the n-th
                            // file on the page, and a new VNButton is created only past the end of
                            // the pool. Every control in mainPanel must be a VNButton, or the cast
                            // throws.
                            if (numberCounter < this.mainPanel.Controls.Count)
                            {
                                button = (VNButton)this.mainPanel.Controls[numberCounter];
                                button.Visible = true;
                            }
                            else
                            {
                                button = new VNButton();
                                // Mainroot is set only when a button is created, so pooled buttons
                                // keep the value they were given then.
                                button.Mainroot = Mainroot;

                            }
                            button.big_Pic = big_Pic;
                            button.mat_slots = mat_slots;
                            button.maxscriptForm = maxscriptForm;
                            button.fullpath = clicker_path;

                            // Drops the last four characters (a dot and a three-letter extension)
                            // to get the name looked up in info_2.txt.
                            string filename = fileinfo[i].Name.Remove(fileinfo[i].Name.Length - 4);



                            button.btn_name = fileinfo[i].Name;
                            if (infosr1 != null)
                            {
                                int indx = Array.IndexOf(infosr1, filename);
                                if (indx >= 0)
                                {
                                    try
                                    {
                                        // infosr2 can be shorter than infosr1. An out-of-range
                                        // index leaves the button with no display name.
                                        button.btn_new_name = infosr2[indx];

                                    }
                                    catch
                                    { button.btn_new_name = ""; }
                                }
                                else { button.btn_new_name = ""; }
                            }
                            else
                            { button.btn_new_name = ""; }

                            button.btn_num = (numberCounter + 1).ToString();
                            button.file_path = fileinfo[i].FullName;
                            button.State = state;

                            // Picture paths are built from the file name with the Extentions_File
                            // entries removed and Extentions_Pic appended, under SmallPic for the
                            // thumbnail and under Pic for the large view.
                            button.image_path = clicker_path + "\\SmallPic\\" + remove(fileinfo[i].Name, Extentions_File) + Extentions_Pic;
                            button.image_Big = clicker_path + "\\Pic\\" + remove(fileinfo[i].Name, Extentions_File) + Extentions_Pic;
                            button.refresh();
                            if (numberCounter >= this.mainPanel.Controls.Count)
                            {
                                this.mainPanel.Controls.Add(button);
                            }
                            button.Height = 120;
                            // Rows stack in reverse. With 50 files on the page, the first
                            // (numberCounter 0) sits at Y = 49 * 120 = 5880 and the last at Y = 0,
                            // so the last file of the slice is at the top.
                            button.Location = new Point(0, (max - start - numberCounter - 1) * 120);
                        }
                        numberCounter++;
                    }
                    // Prefixes the count to the two-segment path set earlier, e.g. " 250 item -
                    // Objects\Chairs"; count is the folder total, not the number of files on the
                    // page.
                    lbl_counter.Text = " " + count + " item - " + lbl_counter.Text;

                    // Pool buttons left over from a longer listing are hidden rather than removed,
                    // so later listings can reuse them.
                    for (int i = numberCounter; i < this.mainPanel.Controls.Count; i++)
                    {
                        this.mainPanel.Controls[i].Visible = false;
                    }
                }
                else
                {
                    this.mainPanel.Visible = true;
                    this.start_panel.Visible = false;
                    // Errors while creating folders are swallowed; the panel is shown with every
                    // button hidden either way.
                    try
                    {
                        Directory.CreateDirectory(clicker_path + "/File");

                        // Objects and materials (1 or 2) get a Corona folder, as in the listing
                        // branch.
                        if (variables.Renderer == 2 && (SelectedItem == 1 || SelectedItem == 2))
                        {
                            Directory.CreateDirectory(clicker_path + "/CORONA_File");
                        }
 
                        Directory.CreateDirectory(clicker_path + "/Pic");
                        Directory.CreateDirectory(clicker_path + "/SmallPic");
                    }
                    catch
                    { }
                    for (int i = 0; i < this.mainPanel.Controls.Count; i++)
                    {
                        this.mainPanel.Controls[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the files in dr whose extension, including its dot, equals one of the
        /// '|'-separated entries after both are upper-cased, e.g. ".max|.MAT" keeps a.max and b.mat
        /// but not c.txt. It returns null, not an empty array, when the directory does not exist.
        /// An extension listed twice adds each matching file twice.
        /// </summary>
        FileInfo[] get_files(DirectoryInfo dr, string extention)
        {
            if (Directory.Exists(dr.FullName))
            {
                string[] Extentions = extention.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                FileInfo[] fl = dr.GetFiles("*.*");
                List<FileInfo> mlst = new List<FileInfo>(fl.Length + 1);

                for (int i = 0; i < fl.Length; i++)
                {
                    for (int j = 0; j < Extentions.Length; j++)
                    {
                        if
                        (
                        fl[i].Extension.ToUpper(new CultureInfo("en-US", false)) ==
                        Extentions[j].ToUpper(new CultureInfo("en-US", false))
                        )
                        {
                            mlst.Add(fl[i]);
                        }
                    }

                }
                return mlst.ToArray();
            }
            else
                { return null; }
        }

        /// <summary>
        /// Only items without sub-items act. The whole menu is unchecked and this item checked,
        /// Root picks the state and library folder, and then either the Add New Category dialog
        /// opens or the clicked folder is listed.
        /// </summary>
        private void menu_click(object sender, EventArgs e)
        {

            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            if (mi.DropDownItems.Count == 0)
            {
                for (int i = 0; i < contex_menu.Items.Count; i++)
                {
                    unchecker((ToolStripMenuItem)contex_menu.Items[i]);
                }

                mi.Checked = true;


                variables.SelectedItem = SelectedItem;

                string FolderDir = Root;
                // Root is compared upper-cased, so "Objects" and "OBJECTS" both give state 1; an
                // unknown Root gives state 0 and uses Root itself as the folder.
                switch (Root.ToUpper(new CultureInfo("en-US", false)))
                {
                    case "OBJECTS":
                        state = 1;
                        FolderDir = "Files\\Objects";
                        break;
                    case "MATERIALS":
                        state = 2;
                        FolderDir = "Files\\Materials";
                        break;
                    case "TEXTURES":
                        state = 3;
                        FolderDir = "Files\\Textures";
                        break;
                    case "HDRI":
                        state = 4;
                        FolderDir = "Files\\HDRI";
                        break;
                    case "EXTENDED":
                        FolderDir = "Files\\Extended";

                        state = 5;
                        break;
                    case "LIGHTS":
                        FolderDir = "Files\\Lights";

                        state = 6;
                        break;
                    case "MAX_FILES":
                        FolderDir = "Files\\Max_Files";

                        state = 7;
                        break;
                    default:
                        state = 0;
                        break;
                }
                this.btn_Add.Visible = true;

                // The Add New Category item carries that text as its Tag instead of a path. After
                // the dialog closes, the MaxScript command runs only if the dialog reports an
                // edit, and no listing follows.
                if (mi.Tag.ToString() == "Add New Category")
                {
                    Add_New frm = new Add_New();
                    frm.MainPath = Mainroot + "\\" + FolderDir;
                    frm.ShowDialog();
                    if (frm.edited)
                    {
                        RunMax("run_vn \"\" \"\" 2 1 \"\" 0 0  \"\"");
                    }
                    return;
                }
                //Reload Panel Gallery
                clicker_path = mi.Tag.ToString();
                Clicker_Creator();


            }
        }
        /// <summary>
        /// Builds menu items from the folder tree under address. counter is the depth and is
        /// incremented on entry, so at most nine levels are read: a call receiving 8 runs, one
        /// receiving 9 stops. Any exception, such as a folder that cannot be read, ends that call
        /// silently and keeps the items already added.
        /// </summary>
        public void CreateMenu(ToolStripMenuItem parent, string address, int counter)
        {
            counter++;
            if (counter < 10)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(address);
                    DirectoryInfo[] di1 = di.GetDirectories();
                    // The root item is added to the menu inside the subfolder loop, so it appears
                    // only when address has subfolders; the Add New Category item is then appended
                    // last.
                    if (parent == null)
                    {

                        ToolStripMenuItem v = new ToolStripMenuItem();
                        v.Click += new EventHandler(menu_click);
                        v.Text = di.Name;
                        v.Tag = di.FullName;

                        int i;
                        for (i = 0; i < di1.Length; i++)
                        {
                            CreateMenu(v, di1[i].FullName, counter);

                            this.contex_menu.Items.Add(v);
                        }
                        ToolStripMenuItem v2 = new ToolStripMenuItem();
                        v2.Click += new EventHandler(menu_click);
                        v2.Text = "Add New Category";
                        v2.Tag = "Add New Category";
                        this.contex_menu.Items.Add(v2);
                    }

                    else
                    {
                        ToolStripMenuItem v = new ToolStripMenuItem();
                        v.Click += new EventHandler(menu_click);
                        v.Text = di.Name;
                        v.Tag = di.FullName;
                        parent.DropDownItems.Add(v);
                        // A folder with a File or Pic subfolder (in any case) is a category: its
                        // subfolders are not read, so it stays a leaf that menu_click will list.
                        bool is_branch = true;
                        for (int j = 0; j < di1.Length; j++)
                        {
                            if (di1[j].Name.ToUpper(new CultureInfo("en-US", false)) == "FILE" ||
                                di1[j].Name.ToUpper(new CultureInfo("en-US", false)) == "PIC")
                            {
                                is_branch = false;
                            }
                        }
                        if (is_branch)
                        {
                            for (int j = 0; j < di1.Length; j++)
                            {
                                CreateMenu(v, di1[j].FullName, counter);
                            }
                        }

                    }
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Builds items from parallel arrays: txt1[k] is a name, txt2[k] is the index of its
        /// parent, and state is the parent whose children are being added. E.g. names [Persian,
        /// Objects, Chairs], parents [-1, -1, 1] and state -1 put Persian and Objects on top and
        /// Chairs under Objects, with Tag adress/Objects/Chairs. Missing or empty parents are
        /// skipped and a non-numeric one throws. Parent links must not loop, since the recursion
        /// has no depth limit.
        /// </summary>
        public void menu_creator(ToolStripMenuItem parent, string[] txt1, string[] txt2, int state, string adress)
        {
            for (int k = 0; k < txt1.Length; k++)
            {
                if (txt2.Length > k && txt2[k].Length > 0 && int.Parse(txt2[k]) == state)
                {
                    if (parent == null)
                    {
                        ToolStripMenuItem v = new ToolStripMenuItem();
                        v.Click += new EventHandler(menu_click);
                        v.Text = txt1[k];
                        // At the top level a "Materials" entry keeps its shown text but is written
                        // back into txt1 as "Material", which changes its Tag path and the
                        // caller's array.
                        if (txt1[k] == "Materials")
                            txt1[k] = "Material";

                        v.Tag = adress + "/" + txt1[k];

                        menu_creator(v, txt1, txt2, k, adress + "/" + txt1[k]);

                        this.contex_menu.Items.Add(v);
                    }

                    else
                    {
                        ToolStripMenuItem v = new ToolStripMenuItem();
                        v.Click += new EventHandler(menu_click);
                        v.Text = txt1[k];
                        v.Tag = adress + "/" + txt1[k];
                        menu_creator(v, txt1, txt2, k, adress + "/" + txt1[k]);
                        parent.DropDownItems.Add(v);
                    }
                }
            }
        }
        /// <summary>
        /// Clears Checked on selection and all its descendants, depth first; every drop-down item
        /// must be a ToolStripMenuItem, or the cast throws.
        /// </summary>
        private void unchecker(ToolStripMenuItem selection)
        {
            selection.Checked = false;
            for (int i = 0; i < selection.DropDownItems.Count; i++)
            {
                ToolStripMenuItem te = (ToolStripMenuItem)selection.DropDownItems[i];

                unchecker(te);
                if (te.Checked)
                {
                    te.Checked = false;
                }
            }
        }

        /// <summary>
        /// Lists the add-on scripts (.mse and .ms) in the Extended folder as 50px buttons. Built-in
        /// tool scripts are excluded, and TALDABEX and SMART_RENDERER are moved to the top.
        /// </summary>
        public void extended_menu_creator()
        {
            this.mainPanel.Visible = true;
            this.start_panel.Visible = false;
            this.mainPanel.VerticalScroll.Value = 0;
            this.mainPanel.PerformLayout();

            this.lbl_counter.Text = "Extended";

            // Without the Extended folder the method returns after showing the panel and label,
            // leaving the buttons as they were.
            if (!Directory.Exists(Mainroot + "\\VN Materials\\VNscript\\Extended"))
            { return; }
            DirectoryInfo dr = new DirectoryInfo(Mainroot + "\\VN Materials\\VNscript\\Extended");
            FileInfo[] fileinfo = dr.GetFiles("*.mse");
            FileInfo[] fileinfo2 = dr.GetFiles("*.ms");
            int numberCounter = 0;
            // Built-in .mse tools are skipped by exact upper-cased name; kept ones get 50px rows
            // in directory order, with the four-character ".mse" cut from the name.
            for (int i = 0; i < fileinfo.Length; i++)
            {
                if (fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "3D_RENDER.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "BATCH RENDER.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "INFO_RENDER.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "LINE.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "MANAGER.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "RENDERER.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "TEXTURES.MSE" &&
                    fileinfo[i].Name.ToUpper(new CultureInfo("en-US", false)) != "WEB.MSE")
                {
                    VNButton button;
                    if (numberCounter < this.mainPanel.Controls.Count)
                    {
                        button = (VNButton)this.mainPanel.Controls[numberCounter];
                        button.Visible = true;
                    }
                    else
                    {
                        button = new VNButton();
                        button.Mainroot = Mainroot;

                    }
                    button.fullpath = clicker_path;

                    button.btn_name = fileinfo[i].Name.Remove(fileinfo[i].Name.Length - 4);
                    button.btn_num = (numberCounter + 1).ToString();
                    button.file_path = fileinfo[i].FullName;
                    button.image_path = "1";
                    button.image_Big = "";
                    state = 5;
                    button.State = 5;
                    button.refresh();
                    if (numberCounter >= this.mainPanel.Controls.Count)
                    {
                        this.mainPanel.Controls.Add(button);
                    }
                    button.Height = 50;
                    button.Location = new Point(0, numberCounter * 50);
                    numberCounter++;
                }
            }
            // .ms scripts follow the .mse ones and continue the numbering; only POSTPRO.MS is
            // skipped, and the name loses its three-character ".ms".
            for (int i = 0; i < fileinfo2.Length; i++)
            {

                if (fileinfo2[i].Name.ToUpper(new CultureInfo("en-US", false)) != "POSTPRO.MS")
                {
                    VNButton button;
                    if (numberCounter < this.mainPanel.Controls.Count)
                    {
                        button = (VNButton)this.mainPanel.Controls[numberCounter];
                        button.Visible = true;
                    }
                    else
                    {
                        button = new VNButton();
                        button.Mainroot = Mainroot;

                    }
                    button.fullpath = clicker_path;
                    button.btn_name = fileinfo2[i].Name.Remove(fileinfo2[i].Name.Length - 3);
                    button.btn_num = (numberCounter + 1).ToString();
                    button.file_path = fileinfo2[i].FullName;
                    button.image_path = "1";
                    button.image_Big = "";
                    state = 5;
                    button.State = 5;
                    button.refresh();
                    if (numberCounter >= this.mainPanel.Controls.Count)
                    {
                        this.mainPanel.Controls.Add(button);
                    }
                    button.Height = 50;
                    button.Location = new Point(0, numberCounter * 50);
                    numberCounter++;
                }
            }

            for (int i = numberCounter; i < this.mainPanel.Controls.Count; i++)
            {
                this.mainPanel.Controls[i].Visible = false;
            }
            // TALDABEX takes row 0 and then SMART_RENDERER the next row. Each swaps places with the
            // button already there.
            int buttons_row = 0;
                buttons_row = sort_buts(numberCounter, buttons_row, "TALDABEX");
                buttons_row = sort_buts(numberCounter, buttons_row, "SMART_RENDERER");
            
        }
        /// <summary>
        /// Moves each of the first val buttons whose upper-cased btn_name equals search_val to row
        /// buttons_row, swapping with the button that held that row, and returns the next free row.
        /// E.g. TALDABEX at row 3: the row-0 button moves to row 3, TALDABEX to row 0, and 1 is
        /// returned. If no name matches, buttons_row comes back unchanged, so SMART_RENDERER would
        /// then take row 0. Rows are found by Y = row * 50, matching the 50px layout.
        /// </summary>
        int sort_buts(int val, int buttons_row, string search_val)
        {
            for (int i = 0; i < val; i++)
            {
                if (((VNButton)this.mainPanel.Controls[i]).btn_name.ToUpper(new CultureInfo("en-US", false)) == search_val)
                {
                    for (int y = 0; y < val; y++)
                    {
                        if (this.mainPanel.Controls[y].Location.Y == (buttons_row) * 50)
                        {
                            this.mainPanel.Controls[y].Location = this.mainPanel.Controls[i].Location;
                        }
                    }
                    this.mainPanel.Controls[i].Location = new Point(0, (buttons_row) * 50); buttons_row++;
                }
            }
            return buttons_row;
        }
    }
}
