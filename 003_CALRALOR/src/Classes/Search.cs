/*
 * Searches an asset library under vnpluginroot and fills WPF panels with buttons. The keyword
 * search loads a text index into three static parallel lists and scores each query word against
 * every keyword and its translations with percentage. It sums the scores per asset path, ranks the
 * paths best first and shows them as local buttons in mid_panel or, unless offline, as web buttons
 * in right_panel. The colour search averages SmallPic previews on a BackgroundWorker into a static
 * cache, scores them against a chosen colour and shows the best in mid_panel. Both searches reuse
 * panel children in order and hide the surplus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using Microsoft.Win32;
using CALRALOR.Controlers;
using System.Net;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace CALRALOR.Classes
{
    class Search
    {
        /// <summary>
        /// Library root that every index, preview and asset path is built on by plain string
        /// concatenation; while it is empty, start_search does nothing.
        /// </summary>
        public string vnpluginroot = "";
        /// <summary>
        /// Index i of search_value, search_translate and search_buttons describes one keyword, its
        /// '&gt;'-separated translations and its '?'-separated asset paths, so any removal or
        /// reorder must touch all three lists. Being static, the lists are one index shared by
        /// every Search instance.
        /// </summary>
        private static List<string> search_value = new List<string>();
        private static List<string> search_translate = new List<string>();
        private static List<string> search_buttons = new List<string>();
        /// <summary>
        /// Setting one of these lists alone breaks the parallel index unless the other two are set
        /// to match, and the change is seen by every instance.
        /// </summary>
        public List<string> Search_Value { get { return search_value; } set { search_value = value; } }
        public List<string> Search_Buttons { get { return search_buttons; } set { search_buttons = value; } }
        public List<string> Search_Translate { get { return search_translate; } set { search_translate = value; } }
        /// <summary>
        /// Existing children are cast when reused, so mid_panel must hold only Midd_button children
        /// and right_panel only web_buttons.
        /// </summary>
        public WrapPanel mid_panel;
        public WrapPanel right_panel;
        public WrapPanel download_panel;
        public BIg_Pic_form big_pic;
        public MainWindow main_form;
        /// <summary>
        /// Read from the index file's first two lines; last_update_day stays 0 until an index has
        /// been read, which start_search treats as needing an update.
        /// </summary>
        int last_update_day, last_update_month;


        /// <summary>
        /// Merges entries with the same keyword into the first one: the later entry's paths are
        /// appended to the first entry's path list when not already in it, then the later entry is
        /// removed from all three lists. Example: keywords [TABLE, CHAIR, TABLE] with paths
        /// ["/a?/b", "/c", "/b?/d"] become [TABLE, CHAIR] with ["/a?/b?/d", "/c"].
        /// </summary>
        void remove_reapeat()
        {
            for (int r = 0; r < search_value.Count; r++)
            {
                // An exception ends the duplicate scan for this r only; the outer loop carries on
                // with the next keyword.
                try
                {
                    for (int t = r + 1; t < search_value.Count; t++)
                    {
                        if (search_value[t] == search_value[r])
                        {
                            string[] path1 = search_buttons[r].Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] path2 = search_buttons[t].Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < path2.Length; i++)
                            {
                                if (!path1.Contains(path2[i]))
                                {
                                    search_buttons[r] = search_buttons[r] + "?" + path2[i];
                                }
                            }
                            search_value.RemoveAt(t);
                            search_translate.RemoveAt(t);
                            search_buttons.RemoveAt(t);
                            // The next entry has just moved into index t, so stepping back
                            // re-checks it; without this, the entry after each removed duplicate
                            // would be skipped.
                            t--;
                        }
                    }
                }
                catch { }

            }
        }
        /// <summary>
        /// Reads the index file: a day line, a month line, then pairs of lines,
        /// "keyword?translations" followed by the keyword's path list. Entries are appended to
        /// whatever the lists already hold; nothing is cleared first.
        /// </summary>
        public void read_from_file()
        {
            string path = vnpluginroot + "\\Programs\\web_search_3.txt";
            if (File.Exists(path))
            {
                try
                {
                    StreamReader srm = new StreamReader(path, Encoding.UTF8);
                    // A first or second line that is not a number throws and skips the whole file,
                    // leaving the lists as they were.
                    last_update_day = int.Parse(srm.ReadLine());
                    last_update_month = int.Parse(srm.ReadLine());
                    while (!(srm.EndOfStream))
                    {
                        string item_to_write = srm.ReadLine();
                        // "CHAIR?SEAT>STOOL" gives keyword CHAIR and translations SEAT>STOOL. A
                        // line with no text before its first '?' takes its keyword from after it,
                        // and an empty line throws here, which ends the read at that point.
                        search_value.Add(item_to_write.Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                        try
                        {
                            search_translate.Add(item_to_write.Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                        }
                        catch
                        {
                            search_translate.Add("");
                        }
                        // A keyword on the last line with no path line gets an empty path list.
                        search_buttons.Add((srm.ReadLine() ?? "").Replace("??", "?"));
                    }
                    srm.Close();
                    srm.Dispose();
                }
                catch
                {

                }
            }
            // Runs even when the file is missing or the read stopped part way, so duplicates left
            // by repeated loads are still merged.
            remove_reapeat();
        }
        /// <summary>
        /// Writes the in-memory index back to the same file, stamped with today's day and month.
        /// </summary>
        public void savetofile()
        {
            // With fewer than three keywords a message is shown and the file is left as it is.
            if (Search_Value.Count >= 3)
            {
                string path = vnpluginroot + "\\Programs\\web_search_3.txt";
                // Writing happens only when the file already exists. A failed delete is ignored
                // because the writer, opened without append, overwrites the file anyway.
                if (File.Exists(path))
                {
                    try
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                        File.Delete(path);
                    }
                    catch { }
                    try
                    {
                        StreamWriter srm = new StreamWriter(path, false, Encoding.UTF8);
                        // This stamp is what start_search later compares against today to decide
                        // whether to run an update.
                        srm.WriteLine(DateTime.Now.Day);
                        srm.WriteLine(DateTime.Now.Month);
                        for (int t = 0; t < search_value.Count; t++)
                        {
                            // Entries whose path list is 10 characters or shorter are left out of
                            // the file, though they stay in memory.
                            if(search_buttons[t].Length>10)
                            {
                                srm.WriteLine(search_value[t] + "?" + search_translate[t]);
                                // Repeated '?' are collapsed and a leading '?' dropped, in memory
                                // as well as in the written line. Example: "??/A>x???/B>y" becomes
                                // "/A>x?/B>y".
                                while (search_buttons[t].Contains("??"))
                                {
                                    search_buttons[t] = search_buttons[t].Replace("??", "?");
                                }
                                if(search_buttons[t][0].ToString()=="?")
                                {
                                    search_buttons[t] = search_buttons[t].Remove(0, 1);
                                }
                                srm.WriteLine(search_buttons[t]);
                            }
                            
                        }
                        srm.Close();
                        srm.Dispose();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString());
                    }
                }
            }
            else
            {
                MessageBox.Show("Less Than 3 item!!!");
            }
        }
        /// <summary>
        /// Returns asset paths ranked by summed match score. Each '+'-separated word is scored
        /// against every keyword plus each of its translations, and the total is credited to every
        /// path of that keyword. Example: word CHAIR against keyword CHAIR with translations
        /// SEAT&gt;STOOL scores 100+0+0, so each CHAIR path gains 100.
        /// </summary>
        List<string> finded(string value)
        {
            // get words
            List<string> result = new List<string>();
            List<int> result_cunter = new List<int>();

            // Pieces left empty by "++" or by a leading or trailing '+' are dropped.
            string[] words = value.ToUpper().Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length; i++)
            {
                for (int r = 0; r < search_value.Count; r++)
                {
                    string[] path_2 = search_translate[r].ToUpper().Split(new[] { '>' }, StringSplitOptions.RemoveEmptyEntries);
                    int persent = percentage(words[i], search_value[r]);                 

                    for (int t = 0; t < path_2.Length; t++)
                    {
                        persent = persent + percentage(words[i], path_2[t]);
                    }
                    // Totals of 0 or 1, which come at most from a single one-point partial hit,
                    // are ignored.
                    if (persent > 1)
                    {
                        string[] path_1 = search_buttons[r].Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int t = 0; t < path_1.Length; t++)
                        {
                            // A path reached from several keywords or words keeps one entry whose
                            // score is the sum of all hits.
                            int tim = result.FindIndex(x => x == path_1[t]);
                            if (tim == -1)
                            {
                                result.Add(path_1[t]);
                                result_cunter.Add(persent);
                            }
                            else
                            {
                                result_cunter[tim] = result_cunter[tim] + persent;
                            }
                        }
                    }
                }
            }
            // Insertion sort moving the paths along with their scores, highest first. The strict
            // comparison keeps equal scores in the order first found: scores [20, 100, 20] on
            // paths [a, b, c] become [100, 20, 20] on [b, a, c].
            for (int i = 1; i < result_cunter.Count; ++i)
            {
                int key = result_cunter[i];
                string key_2 = result[i];
                int j = i - 1;
                while (j >= 0 && result_cunter[j] < key)
                {
                    result_cunter[j + 1] = result_cunter[j];
                    result[j + 1] = result[j];
                    result_cunter[j] = key;
                    result[j] = key_2;
                    j = j - 1;
                }
            }
            return result;
        }
        /// <summary>
        /// Points a local button at an asset; path[0] is the folder under Files and path[1] the
        /// item name. Example: ["/Objects/Chairs", "Chair01"] gives root +
        /// "/Files/Objects/Chairs/SmallPic/Chair01.jpg" as the small image and the same name under
        /// "/Pic/" as the big one.
        /// </summary>
        void correct_path(string[] path, Midd_button btn)
        {
            btn.vnpluginroot = vnpluginroot;
            btn.big_pic = big_pic;
            btn.main_form = main_form;
            btn.download_panel = download_panel;
            btn.Width = 110;
            string path_to_write = path[1].ToUpper();

            btn.image_path = vnpluginroot + "/Files" + path[0] + "/SmallPic/" + path[1] + ".jpg";
            btn.image_Big = vnpluginroot + "/Files" + path[0] + "/Pic/" + path[1] + ".jpg";

            // GetFiles throws when the File folder is missing; start_search checks that it exists
            // before calling here.
            DirectoryInfo dereeper = new DirectoryInfo(vnpluginroot + "/Files" + path[0] + "/File");
            FileInfo[] dereeper_path = dereeper.GetFiles();

            for (int x = 0; x < dereeper_path.Length; x++)
            {
                // Compares the part of each file name before its first '.', ignoring case, and
                // stops at the first match. When no file matches, file_path and btn_name are not
                // set here.
                if (dereeper_path[x].Name.Split(new char[] { '.' })[0].ToUpper() == path_to_write)
                {
                    btn.file_path = dereeper_path[x].FullName;
                    btn.btn_name = dereeper_path[x].Name;
                    break;
                }
            }
        }
        /// <summary>
        /// Points a web button at an asset. Example: ["/Objects/Chairs", "Chair01"] gives fullpath
        /// "/Files/Objects/Chairs" and btn_name "Chair01.jpg".
        /// </summary>
        void correct_web_path(string[] path, web_buttons btn)
        {
            string path_to_write = "";
            btn.Width = 110;
            btn.Height = 180;


            // Opacity, enabled state and check box are reset because the button may be one reused
            // from an earlier search.
            btn.pic_btn.Opacity = 1;
            btn.IsEnabled = true;
            btn.checher.IsChecked = false;

            btn.vnpluginroot = vnpluginroot;
            btn.big_pic = big_pic;
            btn.download_panel = download_panel;
            btn.web_panel = right_panel;

            btn.fullpath = "/Files" + path[0];

            path_to_write = path[1];
            btn.btn_name = path_to_write + ".jpg";

        }
        /// <summary>
        /// Scores how well a word matches a text, ignoring case, in tiers: 100 when equal, and 90
        /// when equal once spaces are removed from either side. Containment scores 60 or 50 as a
        /// prefix and 20 or 10 elsewhere. Anything weaker gets a partial score from 1 to 9.
        /// </summary>
        int percentage(string currnt, string main)
        {
            string currnt_up = currnt.ToUpper();
            string main_up = main.ToUpper();
            string currnt_up_2 = currnt_up.Replace(" ", "");
            string main_up_2 = main_up.Replace(" ", "");
            int persent = 0;
            // equel
            if (currnt_up == main_up)
            {
                persent = 100;
            }
            else if (currnt_up_2 == main_up || currnt_up_2 == main_up_2 || currnt_up == main_up_2)
            {
                // Example: "ARM CHAIR" against "ARMCHAIR" matches here and scores 90.
                persent = 90;
            }
            else if (main_up.Contains(currnt_up))
            {
                // Containment of the word as typed ranks above the space-stripped variants tested
                // below. Example: "OAK" in "OAK TABLE" gives 60 and "TABLE" in it gives 20.
                int n = main_up.IndexOf(currnt_up);
                if (n == 0)
                {
                    persent = 60;
                }
                else
                {
                    persent = 20;
                }
            }
            else if (main_up.Contains(currnt_up_2))
            {
                int n = main_up.IndexOf(currnt_up_2);
                if (n == 0)
                {
                    persent = 50;
                }
                else
                {
                    persent = 10;
                }
            }
            else if (main_up_2.Contains(currnt_up))
            {
                int n = main_up_2.IndexOf(currnt_up);
                if (n == 0)
                {
                    persent = 50;
                }
                else
                {
                    persent = 10;
                }
            }
            else if (main_up_2.Contains(currnt_up_2))
            {
                int n = main_up_2.IndexOf(currnt_up_2);
                if (n == 0)
                {
                    persent = 50;
                }
                else
                {
                    persent = 10;
                }
            }
            // partion is equel
            if (persent == 0)
            {
                for (int r = 1; r < currnt_up.Length; r++)
                {
                    string word = currnt_up.Remove(currnt_up.Length - r);
                    if (main_up.Contains(word))
                    {
                        persent++;
                    }
                }
                for (int r = 1; r < currnt_up.Length; r++)
                {
                    string word = currnt_up.Remove(0, r);
                    if (main_up.Contains(word))
                    {
                        persent++;
                    }
                }
                // The cap keeps every partial score below the weakest containment score of 10.
                if (persent > 9)
                {
                    persent = 9;
                }
            }

            return persent;
        }

        /// <summary>
        /// Leaf menu items gathered by finder; static and only appended to, so repeated collection
        /// adds the same items again.
        /// </summary>
        private static List<MenuItem> menu_list = new List<MenuItem>();
        /// <summary>
        /// Set by menu_search to the item that reached its highest running score.
        /// </summary>
        private MenuItem finded_menu;
        /// <summary>
        /// Walks a context menu depth first and appends each MenuItem with no children to
        /// menu_list. Calling it with a null selection starts at the root's top-level items.
        /// </summary>
        void finder(ContextMenu root_menu, MenuItem selection)
        {
            if (selection == null)
            {
                for (int r = 0; r < root_menu.Items.Count; r++)
                {
                    // Each item is cast to MenuItem, so the menu may contain only MenuItems at
                    // every level.
                    MenuItem x = (MenuItem)root_menu.Items[r];
                    finder(root_menu, x);
                }
            }
            else
            {
                // add only the last level
                if (selection.Items.Count == 0)
                {
                    menu_list.Add(selection);
                }

                for (int r = 0; r < selection.Items.Count; r++)
                {
                    MenuItem x = (MenuItem)selection.Items[r];
                    finder(root_menu, x);
                }
            }
        }
        /// <summary>
        /// Scores each leaf item by summing percentage over every query word and every
        /// '/'-separated part of its Tag. It returns the best running total seen, and finded_menu
        /// is the item it came from. Example: query "RED" on Tag "Color/Red" runs 1 (the "R" in
        /// COLOR) then 101, so it returns 101.
        /// </summary>
        int menu_search(string val)
        {
            int persent = 0;
            // Words are not uppercased here because percentage uppercases both of its arguments.
            string[] words = val.Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
            for (int r = 0; r < menu_list.Count; r++)
            {
                int persent_2 = 0;
                for (int t = 0; t < words.Length; t++)
                {
                    string[] words_menu = menu_list[r].Tag.ToString().Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < words_menu.Length; i++)
                    {
                        persent_2 = persent_2 + percentage(words[t], words_menu[i]);
                        // The best is taken from the running total inside the loops, so an item
                        // wins when its partial sum first beats the previous best. With no match
                        // at all, 0 is returned and finded_menu is left as it was.
                        if (persent_2 > persent)
                        {
                            persent = persent_2;
                            finded_menu = menu_list[r];
                        }
                    }
                }
            }
            return persent;
        }
        /// <summary>
        /// Runs a keyword search and fills mid_panel and right_panel. The index is loaded on first
        /// use and refreshed through the update dialog when stale. When offline is true, results
        /// with no local copy are left out.
        /// </summary>
        public void start_search(string value, bool offline, Panel left_panel)
        {
            if (vnpluginroot != "")
            {
                // The static lists survive between calls, so the file is read only while the index
                // is empty.
                if (search_value.Count == 0)
                {
                    read_from_file();
                }

                // Only the day of the month is compared. Example: a stamp of day 10 with today the
                // 12th gives 2, so no update; today the 15th gives 5 and opens the dialog. A stamp
                // of 0, meaning nothing has been read, always updates.
                if (Math.Abs(DateTime.Now.Day - last_update_day) > 3 || last_update_day == 0)
                {
                    search_update se = new search_update();
                    se.vnpluginroot = vnpluginroot;
                    // ShowDialog blocks until the update window closes, so the file is re-read
                    // only afterwards.
                    se.ShowDialog();
                    // The refreshed file is appended to the entries already loaded; remove_reapeat
                    // then merges the repeated keywords.
                    read_from_file();
                }
                            
                List<string> paths = finded(value);
                int offine_coun = 0;
                int online_coun = 0;
                for (int r = 0; r < paths.Count; r++)
                {
                    // Only the 300 best-ranked paths become buttons; the rest are passed over.
                    if (r < 300)
                    {
                        // update the path to new system
                        string path = paths[r].Replace("/=M/", "/Materials/");
                        path = path.Replace("/=O/", "/Objects/");
                        path = path.Replace("/=A/", "/AutoCad/");
                        path = path.Replace("/=B/", "/Background/");
                        path = path.Replace("/=P/", "/Pictures/");
                        path = path.Replace("/=L/", "/Lights/");
                        path = path.Replace("/=E/", "/Extended/");
                        path = path.Replace("/=H/", "/HDRI/");
                        path = path.Replace("/=T/", "/Textures/");
                        // path_3[0] is the folder and path_3[1] the item name. Example:
                        // "/=O/Chairs>Chair01" becomes folder "/Objects/Chairs" and the check
                        // "/Files/Objects/Chairs/Pic/Chair01.jpg".
                        string[] path_3 = path.Split('>');
                        path = path.Replace(">", "/Pic/");
                        // A result counts as local only when its big preview and its File folder
                        // both exist.
                        if (File.Exists(vnpluginroot + "/Files" + path + ".jpg") && Directory.Exists(vnpluginroot + "/Files" + path_3[0] + "/File"))
                        {

                            Midd_button x;
                            // Existing children are reused in order and new buttons are created
                            // only past the end.
                            if (offine_coun < mid_panel.Children.Count)
                            {
                                x = (Midd_button)mid_panel.Children[offine_coun];
                                x.Visibility = Visibility.Visible;
                                x.Width = 110; x.Height = 155;
                            }
                            else
                            {
                                x = new Midd_button();
                            }
                            correct_path(path_3, x);
                            // Numbering starts at 1 and runs separately for each panel.
                            x.btn_num = (offine_coun + 1).ToString();
                            x.refresh();
                            // A reused button is already a child; adding it again would throw.
                            if (x.Parent != mid_panel)
                            {
                                mid_panel.Children.Add(x);
                            }
                            offine_coun++;
                        }
                        else if (!offline)
                        {
                            web_buttons x;
                            if (online_coun < right_panel.Children.Count)
                            {
                                x = (web_buttons)right_panel.Children[online_coun];
                                x.Visibility = Visibility.Visible;
                                x.Width = 110; x.Height = 180;
                            }
                            else
                            {
                                x = new web_buttons();
                            }

                            correct_web_path(path_3, x);
                            x.btn_num = (online_coun + 1).ToString();
                            x.refresh();
                            if (x.Parent != right_panel)
                            {
                                right_panel.Children.Add(x);
                            }
                            online_coun++;
                        }
                    }
                }

                // A Hidden element still reserves layout space in WPF, so surplus buttons are also
                // shrunk to 1×1 to leave no gaps in the WrapPanel. They stay as children for the
                // next search to reuse.
                for (int t = offine_coun; t < mid_panel.Children.Count; t++)
                {
                    Midd_button x = (Midd_button)mid_panel.Children[t];
                    x.Visibility = Visibility.Hidden;
                    x.Width = 1;
                    x.Height = 1;
                }
                for (int t = online_coun; t < right_panel.Children.Count; t++)
                {
                    web_buttons x = (web_buttons)right_panel.Children[t];
                    x.Visibility = Visibility.Hidden;
                    x.Width = 1;
                    x.Height = 1;
                }

            }
        }
        /// <summary>
        /// State set by color_searcher and read by the worker and its progress and completion
        /// handlers.
        /// </summary>
        private Color searching_col;
        private System.Drawing.Color searching_col_2;
        private WrapPanel wrap_panel;
        /// <summary>
        /// Total preview count in the chosen folders, used as the progress denominator.
        /// </summary>
        private int max_files;
        /// <summary>
        /// Counts .jpg previews under dr and returns number plus that count. A folder with a
        /// SmallPic child counts only that child's previews and is not searched deeper; other
        /// folders are walked recursively. Example: Wood/SmallPic with 12 previews and
        /// Metal/Steel/SmallPic with 5 give 17.
        /// </summary>
        int files_counter(DirectoryInfo dr, int number)
        {
            DirectoryInfo[] dede = dr.GetDirectories();
            bool in_smallpic = true;
            for (int r = 0; r < dede.Length; r++)
            {
                if (dede[r].Name.ToUpper() == ("SMALLPIC"))
                {
                    in_smallpic = false;
                    FileInfo[] ded = dede[r].GetFiles("*.jpg");
                    number = number + ded.Length;
                }
            }
            if (in_smallpic)
            {
                for (int r = 0; r < dede.Length; r++)
                {
                    number = files_counter(dede[r], number);
                }
            }
            return number;
        }
        /// <summary>
        /// Colour cache: each preview path with its average colour, kept parallel by index. Being
        /// static, it persists across searches and instances.
        /// </summary>
        private static List<string> color_file = new List<string>();
        private static List<System.Drawing.Color> color_rgb = new List<System.Drawing.Color>();
        /// <summary>
        /// Walks the same folders as files_counter, measuring each preview not yet cached and
        /// reporting the running count to the worker.
        /// </summary>
        int files_colors(DirectoryInfo dr, int number, BackgroundWorker bw)
        {
            DirectoryInfo[] dede = dr.GetDirectories();
            bool in_smallpic = true;
            for (int r = 0; r < dede.Length; r++)
            {
                if (dede[r].Name.ToUpper() == ("SMALLPIC"))
                {
                    in_smallpic = false;
                    FileInfo[] ded = dede[r].GetFiles("*.jpg");
                    for (int tr = 0; tr < ded.Length; tr++)
                    {
                        // Previews cached by an earlier run are not measured again, but they still
                        // count toward number, so progress reaches the same total as
                        // files_counter.
                        if (!(color_file.Contains(ded[tr].FullName)))
                        {
                            // The colour is taken first, so a preview that cannot be read adds no
                            // path without a colour to the parallel lists.
                            color_rgb.Add(average_color(ded[tr].FullName));
                            color_file.Add(ded[tr].FullName);
                        }
                    }
                    number = number + ded.Length;
                    // BackgroundWorker raises ProgressChanged through the synchronization context
                    // of the thread that called RunWorkerAsync, which lets searcher_changing touch
                    // WPF elements when that is the UI thread.
                    bw.ReportProgress(number);
                }
            }
            if (in_smallpic)
            {
                for (int r = 0; r < dede.Length; r++)
                {
                    number = files_colors(dede[r], number, bw);
                    bw.ReportProgress(number);
                }
            }
            return number;
        }

        /// <summary>
        /// Averages the red, green and blue of a sample of pixels taken every fifth column and
        /// every fifth row. Example: a 100×100 preview samples columns 0, 5, …, 95 and the same
        /// rows, 400 pixels in all.
        /// </summary>
        private System.Drawing.Color average_color(string path)
        {
            // we will skip pixels, for faster search

            System.Drawing.Bitmap r = new System.Drawing.Bitmap(path);
            double tota = 0;
            double red_1 = 0;
            double green_1 = 0;
            double blue_1 = 0;

            int width_skip = 5;
            int line_skip = 5;
            for (int i = 0; i < r.Width; i = i + width_skip)
            {
                for (int j = 0; j < r.Height; j = j + line_skip)
                {
                    System.Drawing.Color rt = r.GetPixel(i, j);

                    red_1 = red_1 + rt.R;
                    green_1 = green_1 + rt.G;
                    blue_1 = blue_1 + rt.B;
                    tota++;
                }
            }
            // Each channel mean is truncated toward zero, so 127.9 becomes 127.
            int red_2 = (int)(red_1 / tota);
            int green_2 = (int)(green_1 / tota);
            int blue_2 = (int)(blue_1 / tota);
            r.Dispose();
            return System.Drawing.Color.FromArgb(red_2, green_2, blue_2);
        }

        /// <summary>
        /// Score for each cache entry, kept at the same index as color_file and color_rgb.
        /// </summary>
        private static List<double> color_percent = new List<double>();
        bool mat_bool = true;
        bool txt_bool = true;
        /// <summary>
        /// True while a colour scan runs, so overlapping scans cannot share the static lists.
        /// </summary>
        bool back_working = false;
        /// <summary>
        /// Starts a background colour search over Materials, Textures or both. The worker fills the
        /// cache, searcher_changing paints progress on wrap and searcher_completed shows results in
        /// mid_panel.
        /// </summary>
        public void color_searcher(System.Drawing.Color col, WrapPanel wrap, bool mat,bool text,Color WPF_COLOR)
        {
            // A call made while a scan is running is ignored.
            if (!back_working)
            {
                back_working = true;
                // The WPF colour paints the progress bar and the System.Drawing colour is used for
                // scoring.
                searching_col = WPF_COLOR;
                searching_col_2 = col;
                wrap_panel = wrap;
                mat_bool = mat;
                txt_bool = text;
                // Reset first so each search counts only the folders chosen this time.
                max_files = 0;
                if (mat)
                {
                    DirectoryInfo dr = new DirectoryInfo(vnpluginroot + "\\Files\\Materials");
                    max_files = max_files + files_counter(dr, 0);
                }
                if(text)
                {
                    DirectoryInfo dr_2 = new DirectoryInfo(vnpluginroot + "\\Files\\TEXTURES");
                    max_files = max_files + files_counter(dr_2, 0);
                }
                // The background scan starts only when there are at least two previews; otherwise
                // the search ends at once, as a finished one does.
                if (max_files>1)
                {
                    BackgroundWorker background = new BackgroundWorker();
                    background.DoWork += new DoWorkEventHandler(searcher_Dowork);
                    background.WorkerReportsProgress = true;
                    background.ProgressChanged += new ProgressChangedEventHandler(searcher_changing);
                    background.WorkerSupportsCancellation = true;
                    background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(searcher_completed);
                    background.RunWorkerAsync();
                }
                else
                {
                    back_working = false;
                }
            }
            
        }
        /// <summary>
        /// Runs on the worker thread: fills the cache for the chosen folders, then scores every
        /// cached colour and keeps the scores sorted highest first.
        /// </summary>
        private void searcher_Dowork(object sender, DoWorkEventArgs e)
        {
            int pi = 0;
            if (mat_bool)
            {
                DirectoryInfo dr = new DirectoryInfo(vnpluginroot + "\\Files\\Materials");               
                pi = files_colors(dr, 0, (BackgroundWorker)sender);
            }
            if (txt_bool)
            {
                DirectoryInfo dr_2 = new DirectoryInfo(vnpluginroot + "\\Files\\Textures");
                // Texture counting starts at the materials total pi, so progress keeps rising
                // across both folders.
                files_colors(dr_2, pi, (BackgroundWorker)sender);
            }
            color_percent.Clear();
            // get the color distenace
            for (int r = 0; r < color_file.Count; r++)
            {
                // Every cached colour is scored, including previews cached by earlier searches
                // over other folders; searcher_completed filters them by path.
                color_percent.Add(persent_color(color_rgb[r], searching_col_2));
                // The lists were sorted before this entry was added, so one insertion step for the
                // new last entry keeps them sorted.
                sort_colors();
            }
        }
        /// <summary>
        /// Scores colour likeness from hue, saturation and brightness. Each term lies between
        /// (255-100)/255, about 0.61, and 1, so a match totals about 1.82 to 3. A grey compared
        /// with a coloured value scores 0.
        /// </summary>
        double persent_color(System.Drawing.Color file_color, System.Drawing.Color search_color)
        {
            double persent = 0;
            // Saturation of 0.1 or less counts as grey. A coloured search colour scores only
            // coloured files, and a grey one only grey files.
            if (search_color.GetSaturation() > 0.1)
            {
                if (file_color.GetSaturation() > 0.1)
                {
                    // Each term is (255 - diff*100)/255 with every difference scaled to 0..1; the
                    // hue gap goes the short way round the colour wheel, at most 180 degrees.
                    double hue_gap = Math.Abs(file_color.GetHue() - search_color.GetHue());
                    // Example: search hue 0 against file hue 350 gives a gap of 350, taken as 10.
                    // 10/180*100 is about 5.56, so the term is (255-5.56)/255, about 0.978.
                    persent = (255 - Math.Min(hue_gap, 360 - hue_gap) / 180 * 100) / 255;
                    persent = persent + (255 - Math.Abs(file_color.GetSaturation() - search_color.GetSaturation()) * 100) / 255;
                    persent = persent + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
                }
            }
            else if (file_color.GetSaturation() <= 0.1)
            {
                // A grey's hue is arbitrary, so greys are compared by saturation instead.
                persent = (255 - Math.Abs(file_color.GetSaturation() - search_color.GetSaturation()) * 100) / 255;
                persent = persent + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
                // The brightness term is added once more here.
                persent = persent + (255 - Math.Abs(file_color.GetBrightness() - search_color.GetBrightness()) * 100) / 255;
            }
            return persent;
        }
        /// <summary>
        /// Moves the last entry toward the front while it outscores its neighbour, swapping score,
        /// path and colour together so the three lists stay aligned.
        /// </summary>
        void sort_colors()
        {
            for (int j = color_percent.Count - 1; j > 0; j--)
            {
                if (color_percent[j] > color_percent[j - 1])
                {
                    double holder_1 = color_percent[j];
                    string holder_2 = color_file[j];
                    System.Drawing.Color holder_3 = color_rgb[j];
                    color_percent[j] = color_percent[j - 1];
                    color_percent[j - 1] = holder_1;
                    color_file[j] = color_file[j - 1];
                    color_file[j - 1] = holder_2;
                    color_rgb[j] = color_rgb[j - 1];
                    color_rgb[j - 1] = holder_3;
                }
                else { break; }
            }
        }

        /// <summary>
        /// Paints wrap_panel as a bar in the search colour up to the done fraction, then black.
        /// Example: 50 of 200 previews gives colour up to 0.25 and black from 0.26.
        /// </summary>
        void searcher_changing(object sender, ProgressChangedEventArgs e)
        {
            LinearGradientBrush br_1 = new LinearGradientBrush();
            br_1.StartPoint = new System.Windows.Point(0, 0);
            br_1.EndPoint = new System.Windows.Point(1, 0);
            br_1.GradientStops.Add(new GradientStop(searching_col, 0));
            br_1.GradientStops.Add(new GradientStop(searching_col, (double)e.ProgressPercentage / max_files));
            br_1.GradientStops.Add(new GradientStop(Colors.Black, (double)e.ProgressPercentage / max_files + 0.01));
            br_1.GradientStops.Add(new GradientStop(Colors.Black, 1));
            wrap_panel.Background = br_1;
        }
        /// <summary>
        /// Runs after the worker ends and turns the best-scoring cached previews into local buttons
        /// in mid_panel.
        /// </summary>
        void searcher_completed(object sender, RunWorkerCompletedEventArgs e)
        {
            back_working = false;
            // A scan that failed part way leaves old scores, which are not shown as results.
            if (e.Error != null) return;
            int offine_coun = 0;
            for (int i = 0; i < color_percent.Count; i++)
            {
                // Scores of 0 are the grey-against-coloured pairs. The counter check lets through
                // at most 101 buttons.
                if (color_percent[i] > 0 && offine_coun <= 100)
                {
                    // The cache may hold previews from a folder not chosen this time; its path
                    // decides which folder it came from.
                    bool mat_bo = mat_bool && color_file[i].ToUpper().Contains("MATERIALS");
                    bool txt_bo = txt_bool && color_file[i].ToUpper().Contains("TEXTURES");
                    if (mat_bo | txt_bo)
                    {                       
                        FileInfo fff = new FileInfo(color_file[i]);
                        string file_name = fff.Name.Remove(fff.Name.Length - fff.Extension.Length);
                        // Dropping the last 8 characters removes "SmallPic", leaving the asset
                        // folder with a trailing separator. Example: "…\Wood\SmallPic" becomes
                        // "…\Wood\".
                        string direct_path = fff.Directory.FullName.Remove(fff.Directory.FullName.Length - 8);
                        string file_path = (color_file[i]);
                        // Candidates in the File folder are tried in this order and the last one
                        // found wins. Example: with both Wood01.mat and Wood01.Png present, the
                        // button points at the .Png.
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".mat"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".mat";
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + fff.Name))
                        {
                            file_path = direct_path + "File\\" + fff.Name;
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".Png"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".Png";
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".Tif"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".Tif";
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".Bmp"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".Bmp";
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".Gif"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".Gif";
                        }
                        if (System.IO.File.Exists(direct_path + "File\\" + file_name + ".Tga"))
                        {
                            file_path = direct_path + "File\\" + file_name + ".Tga";
                        }
                        // When no candidate exists, file_path is still the preview itself.
                        if (System.IO.File.Exists(file_path))
                        {
                            Midd_button x;
                            if (offine_coun < mid_panel.Children.Count)
                            {
                                x = (Midd_button)mid_panel.Children[offine_coun];
                                x.Visibility = Visibility.Visible;
                                x.Width = 110; x.Height = 155;
                            }
                            else
                            {
                                x = new Midd_button();
                            }
                            x.vnpluginroot = vnpluginroot;
                            x.big_pic = big_pic;
                            x.main_form = main_form;
                            x.download_panel = download_panel;

                            x.Width = 110;
                            x.image_path = color_file[i];
                            x.image_Big = direct_path + "pic\\" + fff.Name;
                            x.file_path = file_path;
                            // fullpath is the asset folder relative to the root, uppercased
                            // because the root is removed from an uppercased copy.
                            x.fullpath = direct_path.ToUpper().Replace(vnpluginroot.ToUpper(), "");
                            x.btn_name = fff.Name;
                            x.btn_num = (offine_coun + 1).ToString();
                            x.refresh();
                            if (x.Parent != mid_panel)
                            {
                                mid_panel.Children.Add(x);
                            }
                            offine_coun++;
                        }
                    }
                }
            }
            // Surplus buttons are hidden and shrunk the same way start_search does it, so they
            // leave no gap and stay for reuse.
            for (int t = offine_coun; t < mid_panel.Children.Count; t++)
            {
                Midd_button x = (Midd_button)mid_panel.Children[t];
                x.Visibility = Visibility.Hidden;
                x.Width = 1;
                x.Height = 1;
            }
        }
        /// <summary>
        /// Saves the colour cache as line pairs: the preview path, then "R?G?B". Errors are
        /// swallowed, so a failed save leaves no message.
        /// </summary>
        void Write_to_file()
        {
            try
            {
                File.Delete(vnpluginroot + "\\programs\\color_search.txt");
            }
            catch { }
            try
            {
                StreamWriter lox = new StreamWriter(vnpluginroot + "\\programs\\color_search.txt");
                for (int i = 0; i < color_file.Count; i++)
                {
                    lox.WriteLine(color_file[i]);
                    lox.WriteLine(color_rgb[i].R + "?" + color_rgb[i].G + "?"+ color_rgb[i].B );
                }
                lox.Close();
                lox.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Reads line pairs in Write_to_file's format and appends them to the cache without
        /// checking for repeats. A malformed pair or an odd last line stops the read, keeping the
        /// entries added before it.
        /// </summary>
        void Read_from_file()
        {
            try
            {
                StreamReader lox = new StreamReader(vnpluginroot + "\\programs\\color_search.txt");
                while (!lox.EndOfStream)
                {
                    string tx = lox.ReadLine();
                    // A missing colour line makes ReadLine return null, and the Split then throws
                    // into the catch, ending the read.
                    string[] d = lox.ReadLine().Split(new char[] { '?' });

                    int red_2 = int.Parse(d[0]);
                    int green_2 = int.Parse(d[1]);
                    int blue_2 = int.Parse(d[2]);
                    System.Drawing.Color fd = System.Drawing.Color.FromArgb(red_2, green_2, blue_2);
                    color_file.Add(tx);
                    color_rgb.Add(fd);
                    
                }
                lox.Close();
                lox.Dispose();
            }
            catch { }
        }        
    }
}
