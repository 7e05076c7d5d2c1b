/*
 * Searches an asset library under Mainroot in two ways and shows the hits as VNButton rows in
 * mid_panel. A text search loads a keyword file into three parallel static lists (keyword,
 * alternative words, asset paths). It scores each '+'-separated query term against every keyword,
 * adds up the scores per asset path and sorts them. It then fills buttons for paths whose large
 * image and File folder exist. A colour search counts SMALLPIC thumbnails, averages each
 * thumbnail's colour on a BackgroundWorker, scores and sorts them, and builds the buttons in the
 * completion handler. Both searches reuse panel buttons by index, hide the rest and then run the
 * same MaxScript command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using ManagedServices;
using Main_Dialog.Controlers;
using System.Drawing.Drawing2D;

namespace Main_Dialog.Classess
{
    /// <summary>
    /// The keyword and colour lists are static, so every instance shares them; the panel, root,
    /// control references and colour-search state belong to each instance.
    /// </summary>
    class Search
    {
        /// <summary>
        /// Parallel lists for the colour search: entry k of color_file, color_rgb and color_percent
        /// is one thumbnail path, its average colour and its score. sort_colors swaps all three
        /// together. color_file and color_rgb grow across scans, while color_percent is rebuilt on
        /// each scan.
        /// </summary>
        private static List<string> color_file = new List<string>();
        private static List<System.Drawing.Color> color_rgb = new List<System.Drawing.Color>();
        private static List<double> color_percent = new List<double>();
        public System.Windows.Forms.Panel mid_panel;
        public String Mainroot = "";
        public Main_Dialog.Controlers.Big_Pic big_pic;
        public Main_Dialog.Controlers.mat_slots mat_slots;
        public MaxScript_Form maxscriptForm;
        /// <summary>
        /// Get and set act on the static list, so a value set through one instance is seen by all
        /// instances and by the next start_search.
        /// </summary>
        public List<string> Search_Value
        {
            set { search_value = value; }
            get { return search_value; }
        }
        /// <summary>
        /// Keyword side of three parallel lists filled by read_from_file: entry i of search_value
        /// is a keyword, of search_translate its alternative words joined by '&gt;', and of
        /// search_buttons its asset paths joined by '?'.
        /// </summary>
        static List<string> search_value = new List<string>();
        static List<string> search_translate = new List<string>();
        public List<string> Search_Buttons
        {
            set { search_buttons = value; }
            get { return search_buttons; }
        }
        static List<string> search_buttons = new List<string>();
        /// <summary>
        /// Runs txt as a MaxScript command through ManagedServices, with the script source left
        /// unspecified.
        /// </summary>
        private static void RunMax(string txt)
        {
            ManagedServices.MaxscriptSDK.ScriptSource src = ManagedServices.MaxscriptSDK.ScriptSource.NotSpecified;
            ManagedServices.MaxscriptSDK.ExecuteMaxscriptCommand(txt, src);
        }
        /// <summary>
        /// start_search calls this only while search_value is empty. After two skipped header
        /// lines, the file is read as line pairs: a keyword line 'keyword?alt1&gt;alt2', then a
        /// line of '?'-separated asset paths. Example: 'CHAIR?SEAT&gt;STOOL' gives keyword CHAIR
        /// and translations SEAT&gt;STOOL. Any exception ends loading silently and keeps what was
        /// read so far.
        /// </summary>
        public void read_from_file()
        {
            string path = Mainroot + "\\Programs\\web_search_3.txt";
            if (File.Exists(path))
            {
                try
                {
                    StreamReader reader = new StreamReader(path, System.Text.Encoding.UTF8);
                    reader.ReadLine();
                    reader.ReadLine();
                    while (!reader.EndOfStream)
                    {
                        string Txt = reader.ReadLine();
                        // A blank keyword line splits into no parts, so the index throws and the
                        // outer catch ends loading.
                        search_value.Add(Txt.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                        try
                        {
                            // A keyword line without '?' has no second part; the catch adds "" so
                            // search_translate stays aligned with search_value.
                            search_translate.Add(Txt.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                        }
                        catch
                        {
                            search_translate.Add("");
                        }
                        // A keyword on the last line with no path line after it gets an empty
                        // path list, so the three lists stay aligned.
                        search_buttons.Add((reader.ReadLine() ?? "").Replace("??", "?"));
                    }
                    reader.Close();
                    reader.Dispose();

                }
                catch { }
            }
        }
        /// <summary>
        /// Scores query term currnt against text main, ignoring case: 100 if equal, 90 if equal
        /// once spaces are removed from either side. Containment scores 60 at the start and 20
        /// elsewhere, or 50 and 10 for the space-stripped forms. Otherwise partial overlaps give up
        /// to 9. Example: LAMP against TABLE LAMP is found at index 6, giving 20.
        /// </summary>
        private int percentage(string currnt, string main)
        {
            // A fixed culture keeps uppercasing, and so every score, the same whatever the user's
            // culture is.
            var cur = currnt.ToUpper(new CultureInfo("en-US"));
            var mai = main.ToUpper(new CultureInfo("en-US"));
            string cur2 = cur.Replace(" ", "");
            string mai2 = mai.Replace(" ", "");
            int per = 0;
            if (cur == mai)
            {
                per = 100;
            }
            else if (cur2 == mai | cur2 == mai2 | cur == mai2)
            {
                per = 90;
            }
            else if (mai.Contains(cur))
            {
                if (mai.IndexOf(cur) == 0)
                {
                    per = 60;
                }
                else
                {
                    per = 20;
                }
            }
            else if (mai.Contains(cur2))
            {
                if (mai.IndexOf(cur2) == 0)
                {
                    per = 50;
                }
                else
                {
                    per = 10;
                }
            }
            else if (mai2.Contains(cur))
            {
                if (mai2.IndexOf(cur) == 0)
                {
                    per = 50;
                }
                else
                {
                    per = 10;
                }
            }
            else if (mai2.Contains(cur2))
            {
                if (mai2.IndexOf(cur2) == 0)
                {
                    per = 50;
                }
                else
                {
                    per = 10;
                }
            }
            // Fallback when no test above hit: one point for each shorter prefix and each shorter
            // suffix of the term found in main, capped at 9. Example: LAMPX against TABLE LAMP
            // finds prefixes LAMP, LAM, LA and L but no suffix, scoring 4. A one-character term
            // has no shorter parts and scores 0.
            if (per == 0)
            {
                for (int i = 1; i < cur.Length; i++)
                {
                    // Drops the last i characters, giving prefixes from length-1 down to 1.
                    string word = cur.Remove(cur.Length - i);
                    if (mai.Contains(word))
                    {
                        per++;
                    }
                }
                for (int i = 1; i < cur.Length; i++)
                {
                    // Drops the first i characters, giving suffixes from length-1 down to 1.
                    string word = cur.Remove(0, i);
                    if (mai.Contains(word))
                    {
                        per++;
                    }
                }
                if (per > 9)
                {
                    per = 9;
                }
            }
            return per;
        }
        /// <summary>
        /// Turns a query into asset paths ranked by score. Each '+'-separated term is scored
        /// against every keyword plus each of its '&gt;' translations. When that sum passes 1, it
        /// is credited to every '?' path of the keyword. A path's credits add up over keywords and
        /// terms, so a path hit by several terms ranks higher. Only the paths are returned, highest
        /// score first.
        /// </summary>
        private List<string> finded(string value)
        {
            List<string> matches = new List<string>();
            List<int> matches2 = new List<int>();
            var val = value.ToUpper(new CultureInfo("en-US"));
            string[] values = val.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
            for (int n = 0; n < values.Length; n++)
            {
                for (int i = 0; i < search_value.Count; i++)
                {
                    string[] transs = search_translate[i].ToUpper(new CultureInfo("en-US")).Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);

                    int persent = percentage(values[n], search_value[i]);

                    for (int j = 0; j < transs.Length; j++)
                    {
                        persent += percentage(values[n], transs[j]);
                    }
                    // A total of 1, such as a single one-letter overlap, is not enough to count as
                    // a match.
                    if (persent > 1)
                    {
                        string[] sts = search_buttons[i].Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int l = 0; l < sts.Length; l++)
                        {
                            // Duplicate paths are merged, so matches and matches2 stay parallel
                            // with one score per distinct path.
                            int ind = matches.FindIndex(x => x == sts[l]);
                            if (ind == -1)
                            {
                                matches.Add(sts[l]);
                                matches2.Add(persent);
                            }
                            else
                            {
                                matches2[ind] += persent;
                            }
                        }
                    }
                }
            }


            // Insertion sort by descending score that moves matches along with matches2. The inner
            // loop stops on an equal score, so ties keep the order in which paths were first
            // found. Example: scores 20, 50, 20 become 50, 20, 20, with the first 20's path still
            // ahead of the second's.
            for (int j = 1; j < matches2.Count; j++)
            {
                int numb = matches2[j];
                string word = matches[j];
                for (int i = j - 1; i >= 0 && matches2[i] < numb; i--)
                {
                    matches2[i + 1] = matches2[i];
                    matches[i + 1] = matches[i];
                    matches2[i] = numb;
                    matches[i] = word;
                }
            }

            return matches;
        }
        /// <summary>
        /// path[0] is the asset folder below Files and path[1] the item name; thumbnail and large
        /// image are the item's .jpg in SmallPic and Pic. file_path and btn_name come from the
        /// first file GetFiles returns in File whose name up to its first '.' equals the item name,
        /// ignoring case. Both stay "" when none matches. Example: item Oak01 matches oak01.max and
        /// also OAK01.v2.mat.
        /// </summary>
        private void correct_path(string[] path, Main_Dialog.Controlers.VNButton btn)
        {
            btn.Mainroot = Mainroot;
            btn.big_Pic = big_pic;
            string lw = path[1].ToUpper(new CultureInfo("en-US"));
            btn.image_path = Mainroot + "/Files" + path[0] + "/SmallPic/" + path[1] + ".jpg";
            btn.image_Big = Mainroot + "/Files" + path[0] + "/Pic/" + path[1] + ".jpg";
            btn.file_path = "";
            btn.btn_name = "";
            var Di = new DirectoryInfo(Mainroot + "/Files" + path[0] + "/File");
            // GetFiles throws if the File folder is missing; start_search checks that it exists
            // before calling.
            FileInfo[] finfo = Di.GetFiles();
            for (int i = 0; i < finfo.Length; i++)
            {
                if (finfo[i].Name.Split(new char[] { '.' })[0].ToUpper(new CultureInfo("en-US")) == lw)
                {
                    btn.file_path = finfo[i].FullName;
                    btn.btn_name = finfo[i].Name;
                    break;
                }
            }
        }
        /// <summary>
        /// Runs a text search. Nothing happens while Mainroot is "". Only the 300 best-ranked paths
        /// are examined, and only those passing the checks below get a button, so fewer may be
        /// shown.
        /// </summary>
        public void start_search(string value)
        {

            if (Mainroot != "")
            {

                if (search_value.Count == 0)
                {
                    // A missing or empty keyword file leaves search_value empty, so the next
                    // search tries the load again.
                    read_from_file();
                }
                var words = finded(value);
                int but = 0;
                for (int i = 0; i < words.Count; i++)
                {
                    if (i < 300)
                    {
                        // The category token picks the button State: /=O/ 1, /=M/ 2, /=T/ 3, /=H/
                        // 4, /=E/ 5, /=L/ 6. Paths with /=A/, /=B/, /=P/ or no token keep 0 and
                        // are never shown. When a path holds several tokens, the first test in
                        // this order wins.
                        int State = 0;
                        if (words[i].Contains("/=O/"))
                        {
                            State = 1;
                        }
                        else if (words[i].Contains("/=M/"))
                        {
                            State = 2;
                        }
                        else if (words[i].Contains("/=T/"))
                        {
                            State = 3;
                        }
                        else if (words[i].Contains("/=H/"))
                        {
                            State = 4;
                        }
                        else if (words[i].Contains("/=E/"))
                        {
                            State = 5;
                        }
                        else if (words[i].Contains("/=L/"))
                        {
                            State = 6;
                        }

                        // Expands each category token to its folder name, then splits at '>' into
                        // folder and item. Example: /=M/Wood/Oak>Oak01 gives folder
                        // /Materials/Wood/Oak and item Oak01. The large image checked below is
                        // then Files/Materials/Wood/Oak/Pic/Oak01.jpg.
                        string butn = words[i].Replace("/=M/", "/Materials/");
                        butn = butn.Replace("/=O/", "/Objects/");
                        butn = butn.Replace("/=A/", "/AutoCad/");
                        butn = butn.Replace("/=B/", "/Background/");
                        butn = butn.Replace("/=P/", "/Pictures/");
                        butn = butn.Replace("/=L/", "/Lights/");
                        butn = butn.Replace("/=E/", "/Extended/");
                        butn = butn.Replace("/=H/", "/HDRI/");
                        butn = butn.Replace("/=T/", "/Textures/");
                        string[] but_path = butn.Split(new char[] { '>' });
                        butn = butn.Replace(">", "/Pic/");

                        // A button is made only when the large image and the File folder both
                        // exist and the category gave a nonzero State.
                        if (File.Exists(Mainroot + "/Files" + butn + ".jpg") & Directory.Exists(Mainroot + "/Files" + but_path[0] + "/File") & State != 0)
                        {

                            Main_Dialog.Controlers.VNButton bb;
                            // Buttons already in mid_panel are reused by index, and new ones are
                            // created only past the end; the cast requires mid_panel to hold only
                            // VNButton controls.
                            if (but < mid_panel.Controls.Count)
                            {
                                bb = (Main_Dialog.Controlers.VNButton)mid_panel.Controls[but];
                                bb.Visible = true;
                            }
                            else
                            {
                                bb = new Main_Dialog.Controlers.VNButton();
                            }
                            // Rows are stacked 120 pixels apart by shown-button index, so the
                            // third shown button sits at y 240.
                            bb.Location = new System.Drawing.Point(0, but * 120);
                            correct_path(but_path, bb);
                            bb.fullpath = Mainroot + "/Files" + but_path[0];
                            bb.btn_new_name = "";
                            bb.btn_num = (but + 1).ToString();
                            bb.State = State;
                            bb.mat_slots = mat_slots;
                            bb.maxscriptForm = maxscriptForm;
                            bb.refresh();
                            // Only a newly created button needs adding; a reused one already
                            // belongs to mid_panel.
                            if (bb.Parent != mid_panel)
                            {
                                mid_panel.Controls.Add(bb);
                            }
                            but++;
                        }
                    }

                }
                // Buttons left from a longer earlier result are hidden rather than removed, so
                // later searches can reuse them.
                for (int n = but; n < mid_panel.Controls.Count; n++)
                {
                    Main_Dialog.Controlers.VNButton bb;
                    bb = (Main_Dialog.Controlers.VNButton)mid_panel.Controls[n];
                    bb.Visible = false;
                }
                RunMax("run_vn \"\" \"\" 13 1 \"\" 0 0  \"\"");
            }
        }
        /// <summary>
        /// Colour the worker compares thumbnails against; color_searcher sets it before starting
        /// the worker.
        /// </summary>
        Color searching_col_2;
        private bool mat_bool = true;
        private bool txt_bool = true;
        /// <summary>
        /// True from the start of a colour search until searcher_completed, or until color_searcher
        /// finds too few thumbnails; while true, new requests are ignored.
        /// </summary>
        bool back_working = false;
        private string search_path = "";
        ProgressBar pgrs;
        /// <summary>
        /// Starts a background colour search under path. It is ignored while a search is running or
        /// when path has 2 characters or fewer. If at most one thumbnail is found the worker never
        /// starts, and the state is left as a finished search leaves it.
        /// </summary>
        public void color_searcher(Color col, ProgressBar progress, bool mat, bool text, string path)
        {
            if (back_working == false && path.Length > 2)
            {
                search_path = path;
                back_working = true;
                progress.Visible = true;
                mat_bool = mat;
                txt_bool = text;
                searching_col_2 = col;
                pgrs = progress;
                // Thumbnails are counted first so the progress bar's Maximum matches the running
                // counts the worker reports.
                int files = 0;

                var Di2 = new DirectoryInfo(search_path);
                files += files_counter(Di2, 0);

                pgrs.Maximum = files;
                if (files > 1)
                {
                    // The scan runs in searcher_Dowork, reports to searcher_changing and ends in
                    // searcher_completed.
                    var worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(searcher_Dowork);
                    worker.WorkerReportsProgress = true;
                    worker.ProgressChanged += new ProgressChangedEventHandler(searcher_changing);
                    worker.WorkerSupportsCancellation = true;
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(searcher_completed);
                    worker.RunWorkerAsync();
                }
                else
                {
                    back_working = false;
                    pgrs.Visible = false;
                }

            }
        }
        /// <summary>
        /// Counts thumbnails by the same walk files_colors uses. A folder with a child named
        /// SMALLPIC (any case) counts that child's .jpg files and is not searched deeper; any other
        /// folder is searched child by child. number carries the running total. Example: a folder
        /// Oak whose SmallPic holds 3 .jpg files adds 3, and Oak's other subfolders are not
        /// visited.
        /// </summary>
        private int files_counter(DirectoryInfo dr, int number)
        {
            DirectoryInfo[] di = dr.GetDirectories();
            bool next = true;
            for (int i = 0; i < di.Length; i++)
            {
                if (di[i].Name.ToUpper(new CultureInfo("en-US")) == "SMALLPIC")
                {
                    next = false;
                    FileInfo[] f_info = di[i].GetFiles("*.jpg");
                    number += f_info.Length;
                }
            }
            if (next)
            {
                for (int i = 0; i < di.Length; i++)
                {
                    number = files_counter(di[i], number);
                }
            }
            return number;
        }
        /// <summary>
        /// Runs on the worker thread: collects new thumbnail colours, then rescores every known
        /// thumbnail against searching_col_2, including those gathered by earlier scans of other
        /// paths.
        /// </summary>
        private void searcher_Dowork(object sender, DoWorkEventArgs e)
        {
            var Di = new DirectoryInfo(search_path);
            files_colors(Di, 0, (BackgroundWorker)sender);
            color_percent.Clear();
            for (int i = 0; i < color_file.Count; i++)
            {
                // Each score is appended and sort_colors moves it left into place. The swaps only
                // touch positions up to i, so color_rgb[i + 1] is still unscored on the next pass,
                // and the lists end sorted by descending score.
                color_percent.Add(persent_color(color_rgb[i], searching_col_2));
                sort_colors();
            }
        }
        /// <summary>
        /// ProgressPercentage carries the running thumbnail count, not a percentage; this fits
        /// because Maximum was set to the total count.
        /// </summary>
        private void searcher_changing(object sender, ProgressChangedEventArgs e)
        {
            pgrs.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Shows up to 101 colour results in mid_panel, best score first, reusing and hiding
        /// buttons as start_search does.
        /// </summary>
        private void searcher_completed(Object sender, RunWorkerCompletedEventArgs e)
        {
            back_working = false;
            pgrs.Visible = false;
            // A scan that failed part way leaves old scores, which are not shown as results.
            if (e.Error != null) return;
            int i = 0;

            for (int j = 0; j < color_percent.Count; j++)
            {
                // A score of 0 means exactly one of the two colours is grey, so such thumbnails
                // are never shown.
                if (color_percent[j] > 0 & i <= 100)
                {
                    // Category filter by path text: mat enables MATERIALS paths, while text
                    // enables TEXTURES, OBJECTS and HDRI paths.
                    bool material = mat_bool & color_file[j].ToUpper(new CultureInfo("en-US")).Contains("MATERIALS");
                    bool textures = txt_bool & color_file[j].ToUpper(new CultureInfo("en-US")).Contains("TEXTURES");
                    bool models = txt_bool & color_file[j].ToUpper(new CultureInfo("en-US")).Contains("OBJECTS");
                    bool Hdri = txt_bool & color_file[j].ToUpper(new CultureInfo("en-US")).Contains("HDRI");
                    if (material | textures | models | Hdri)
                    {
                        FileInfo fin = new FileInfo(color_file[j]);
                        string Curr_nam = fin.Name.Remove(fin.Name.Length - fin.Extension.Length);
                        // Drops the last 8 characters, the length of SmallPic, leaving the item
                        // folder with its trailing separator: ...\Oak\SmallPic becomes ...\Oak\.
                        string Curr_dir = fin.Directory.FullName.Remove(fin.Directory.FullName.Length - 8);
                        string picture = color_file[j];
                        // Later checks override earlier ones, so the last existing file wins.
                        // State becomes 2 for .mat, 1 for .max and 4 for .hdr, or stays 3. picture
                        // may then be replaced by a same-named image without changing State.
                        // Example: Oak.jpg with File\Oak.mat and File\Oak.Tga gives picture
                        // Oak.Tga and State 2.
                        int state = 3;
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".mat"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".mat";
                            state = 2;
                        }

                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".max"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".max";
                            state = 1;
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".hdr"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".hdr";
                            state = 4;
                        }
                        if (File.Exists(Curr_dir + "File\\" + fin.Name))
                        {
                            picture = Curr_dir + "File\\" + fin.Name;
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".Png"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".Png";
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".Tif"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".Tif";
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".Bmp"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".Bmp";
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".Gif"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".Gif";
                        }
                        if (File.Exists(Curr_dir + "File\\" + Curr_nam + ".Tga"))
                        {
                            picture = Curr_dir + "File\\" + Curr_nam + ".Tga";
                        }
                        // picture starts as the thumbnail itself, so an item with no match in File
                        // is still shown, with the thumbnail as its file and State 3, as long as
                        // the thumbnail exists.
                        if (File.Exists(picture))
                        {

                            Main_Dialog.Controlers.VNButton bb;
                            if (i < mid_panel.Controls.Count)
                            {
                                bb = (Main_Dialog.Controlers.VNButton)mid_panel.Controls[i];
                                bb.Visible = true;
                            }
                            else
                            {
                                bb = new Main_Dialog.Controlers.VNButton();
                            }
                            bb.Location = new System.Drawing.Point(0, i * 120);
                            bb.Mainroot = Mainroot;
                            bb.btn_num = (i + 1).ToString();
                            bb.fullpath = Curr_dir ?? "";
                            bb.image_path = color_file[j];
                            // The large image is the thumbnail's file name inside the item's pic
                            // folder.
                            bb.image_Big = Curr_dir + "pic\\" + fin.Name;
                            bb.file_path = picture;
                            bb.btn_name = fin.Name;
                            bb.btn_new_name = "";
                            bb.State = state;
                            bb.big_Pic = big_pic;
                            bb.mat_slots = mat_slots;
                            bb.maxscriptForm = maxscriptForm;
                            bb.refresh();
                            if (bb.Parent != mid_panel)
                            {
                                mid_panel.Controls.Add(bb);
                            }
                            i++;
                        }
                    }
                }
            }
            for (int n = i; n < mid_panel.Controls.Count; n++)
            {
                Main_Dialog.Controlers.VNButton bb;
                bb = (Main_Dialog.Controlers.VNButton)mid_panel.Controls[n];
                bb.Visible = false;
            }
            RunMax("run_vn \"\" \"\" 13 1 \"\" 0 0  \"\"");
        }


        /// <summary>
        /// Walks folders like files_counter and reads the average colour of each .jpg in every
        /// SMALLPIC folder, skipping paths already in color_file so repeated scans add no
        /// duplicates. number counts every .jpg, known or new, so progress ends at the total from
        /// files_counter.
        /// </summary>
        private int files_colors(DirectoryInfo dr, int number, BackgroundWorker bw)
        {
            DirectoryInfo[] di = dr.GetDirectories();
            bool next = true;
            for (int i = 0; i < di.Length; i++)
            {
                if (di[i].Name.ToUpper(new CultureInfo("en-US")) == "SMALLPIC")
                {
                    next = false;
                    FileInfo[] f_info = di[i].GetFiles("*.jpg");
                    for (int j = 0; j < f_info.Length; j++)
                    {
                        if (!color_file.Contains(f_info[j].FullName))
                        {
                            // The colour is taken first, so a thumbnail that cannot be read adds
                            // no path without a colour to the parallel lists.
                            color_rgb.Add(average_color(f_info[j].FullName));
                            color_file.Add(f_info[j].FullName);
                        }
                    }
                    number += f_info.Length;
                    bw.ReportProgress(number);
                }

            }
            if (next)
            {
                for (int i = 0; i < di.Length; i++)
                {
                    number = files_colors(di[i], number, bw);
                    bw.ReportProgress(number);
                }
            }
            return number;
        }
        /// <summary>
        /// Averages R, G and B over every 5th pixel in each direction, starting at the top-left;
        /// alpha is ignored and the result is opaque. Example: a 100 by 60 image gives 20 by 12 =
        /// 240 samples.
        /// </summary>
        private Color average_color(string path)
        {
            Bitmap img = new Bitmap(path);

            double count = 0;
            double R = 0;
            double G = 0;
            double B = 0;

            int pix = 5;
            int pix_2 = 5;

            for (int k = 0; k < img.Width; k += pix)
            {
                for (int j = 0; j < img.Height; j += pix_2)
                {
                    System.Drawing.Color color = img.GetPixel(k, j);
                    R = R + color.R;
                    G = G + color.G;
                    B = B + color.B;

                    count += 1;
                }
            }
            int rr = (int)(R / count);
            int gg = (int)(G / count);
            int bb = (int)(B / count);
            img.Dispose();
            return (Color.FromArgb(rr, gg, bb));

        }
        /// <summary>
        /// Returns 0 when exactly one colour is grey (saturation at most 0.1), otherwise a sum of
        /// three terms. Each term is (255 - difference × 100) / 255 with the difference scaled to
        /// 0..1, so it lies between about 0.61 and 1, and a positive score lies between about 1.82
        /// and 3. Example: hues 350 and 10 differ by 20 degrees, giving a hue term of about 0.96.
        /// </summary>
        private double persent_color(Color file_color, Color search_color)
        {
            double persent_col = 0;

            if (search_color.GetSaturation() > 0.1)
            {
                if (file_color.GetSaturation() > 0.1)
                {
                    // The hue gap goes the short way round the colour wheel (at most 180
                    // degrees) and is scaled to 0..1 like saturation and brightness.
                    double hue_gap = Math.Abs(file_color.GetHue() - search_color.GetHue());
                    persent_col = (255 - Math.Min(hue_gap, 360 - hue_gap) / 180 * 100) / 255;
                    persent_col = persent_col + (255 - Math.Abs(file_color.GetSaturation() - search_color.GetSaturation()) * 100) / 255;
                    persent_col = persent_col + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
                }
            }
            else
            {
                if (file_color.GetSaturation() <= 0.1)
                {
                    // A grey's hue is arbitrary, so greys are compared by saturation instead.
                    persent_col = (255 - Math.Abs(file_color.GetSaturation() - search_color.GetSaturation()) * 100) / 255;
                    persent_col = persent_col + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
                    persent_col = persent_col + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
                }
            }
            return persent_col;
        }
        /// <summary>
        /// Moves the last entry left past every smaller score, swapping all three lists together,
        /// and stops at the first score that is not smaller. The lists end in descending order only
        /// if the earlier entries were already sorted; searcher_Dowork keeps this by calling it
        /// after each append.
        /// </summary>
        private void sort_colors()
        {
            for (int i = color_percent.Count - 1; i > 0; i--)
            {
                if (color_percent[i] > color_percent[i - 1])
                {
                    double cc = color_percent[i];
                    string file = color_file[i];
                    Color col = color_rgb[i];
                    color_percent[i] = color_percent[i - 1];
                    color_percent[i - 1] = cc;
                    color_file[i] = color_file[i - 1];
                    color_file[i - 1] = file;
                    color_rgb[i] = color_rgb[i - 1];
                    color_rgb[i - 1] = col;
                }
                else
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Saves the colour cache as two lines per thumbnail: its path, then R?G?B. The old file is
        /// deleted first, and any I/O failure is ignored.
        /// </summary>
        private void Write_to_file()
        {
            try
            {
                File.Delete(Mainroot + "\\programs\\color_search.txt");
            }
            catch { }
            try
            {
                StreamWriter color_files_path = new StreamWriter(Mainroot + "\\programs\\color_search.txt");
                for (var k = 0; k < color_file.Count; k++)
                {
                    color_files_path.WriteLine(color_file[k]);
                    color_files_path.WriteLine(color_rgb[k].R + "?" + color_rgb[k].G + "?" + color_rgb[k].B);
                }
                color_files_path.Close();
                color_files_path.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Reads the format Write_to_file writes and appends to color_file and color_rgb but not
        /// color_percent. Both lists are added to only after a colour parses, so a malformed entry
        /// stops reading without leaving a path lacking a colour; earlier entries are kept.
        /// </summary>
        private void Read_Colors_from_file()
        {
            try
            {
                StreamReader file_n = new StreamReader(Mainroot + "\\programs\\color_search.txt");
                while (!file_n.EndOfStream)
                {
                    string filep = file_n.ReadLine();
                    string[] clr = file_n.ReadLine().Split(new char[] { '?' });
                    int R = Int32.Parse(clr[0]);
                    int G = Int32.Parse(clr[1]);
                    int B = Int32.Parse(clr[2]);
                    Color cll = Color.FromArgb(R, G, B);
                    color_file.Add(filep);
                    color_rgb.Add(cll);
                }
                file_n.Close();
                file_n.Dispose();
            }
            catch { }
        }
    }
}
