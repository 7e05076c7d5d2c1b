/*
 * Shows download addresses for a model's main file, its extra format archives and its textures as
 * buttons in a WPF window. Left-clicking a button copies its address to the clipboard, and
 * right-clicking opens it in a browser. Callers must set main_file, format_parts, textures_list,
 * Ftp_Id and formats before the window loads, because Window_Loaded and the completion handler
 * read them. Texture names are downloaded on a BackgroundWorker into textures_inf, and the
 * completion handler then adds one button per name on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CALRALOR.Classes;

namespace CALRALOR.Controlers
{
	/// <summary>
	/// Interaction logic for Copy_Address.xaml
	/// </summary>
	public partial class Copy_Address : Window
	{
		private static Publics variables = new Publics();

        /// <summary>
        /// Index 0 is a base path and index 1 a name suffix; each entry from index 2 on names a
        /// format, e.g. {"base","Chair","FBX"} gives "base//FBX_Chair.Zip".
        /// </summary>
        public string[] format_parts;
        public string main_file = "";
        public string textures_list = "";
		public int Ftp_Id = 0;
		public int formats = 0;

		/// <summary>
		/// Filled by the worker thread and read only in the completion handler, after the worker
		/// has finished; 50 is just the starting capacity.
		/// </summary>
		List<string> textures_inf = new List<string>(50);

		public Copy_Address()
		{
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			#region Main

			//Main Maps
			Label lb = new Label();
			lb.Content = "Main File:";
			lb.FontSize = 18;
			lb.FontWeight = FontWeights.Bold;
			lb.Foreground = Brushes.White;
			mainpanel.Children.Add(lb);

			//Main
			Button b = new Button();
			b.Click += on_click;
			b.MouseRightButtonDown += on_click_right;
			b.Content = this.main_file;
			b.Width = this.Width;
			b.Height = 25;
			b.Background = new SolidColorBrush(Color.FromArgb(100, 31, 95, 0));
			mainpanel.Children.Add(b);


			if (format_parts != null)
			{
				if (format_parts.Length > 2)
				{
					// Starts at 2 because the first two entries hold the path and suffix, not
					// formats.
					for (int i = 2; i < format_parts.Length; i++)
					{
						Label lb2 = new Label();
						lb2.Content = format_parts[i];
						// Only the label text changes; the button address still uses the raw
						// "FBX_Cor" part.
						if (format_parts[i] == "FBX_Cor")
							lb2.Content = "FBX CORONA";
						lb2.FontSize = 18;
						lb2.FontWeight = FontWeights.Bold;
						lb2.Foreground = Brushes.White;
						mainpanel.Children.Add(lb2);

						Button b2 = new Button();
						b2.Click += on_click;
						b2.MouseRightButtonDown += on_click_right;
						b2.Content =  format_parts[0] + "//" + format_parts[i] + "_" + format_parts[1] + ".Zip";
						b2.Width = this.Width;
						b2.Height = 25;
						b2.Background = new SolidColorBrush(Color.FromArgb(100, 31, 95, 0));
						mainpanel.Children.Add(b2);
					}
				}
			}
			#endregion Main

			#region Textures
			//Textures Label
			Label lb_text = new Label();
			lb_text.FontSize = 18;
			lb_text.FontWeight = FontWeights.Bold;
			lb_text.Content = "Textures:";
			lb_text.Width = this.Width;
            lb_text.Foreground = Brushes.White;
			mainpanel.Children.Add(lb_text);

			// The label is added first so the texture buttons, which arrive later when the worker
			// completes, appear below it.
			add_textures();
			#endregion Textures
		}

		private void on_click(object sender, RoutedEventArgs e)
		{
			Clipboard.SetText((sender as Button).Content.ToString());
		}
		private void on_click_right(object sender, RoutedEventArgs e)
		{
			// Spaces become %20 so the address is passed to the browser as one command-line
			// argument.
			string str = (sender as Button).Content.ToString().Replace(" ", "%20");

			// Each browser is tried only if starting the previous one threw.
			try
			{
				System.Diagnostics.Process.Start("chrome.exe", str);
			}
			catch
			{
				try
				{
					Process.Start("firefox", str);
				}
				catch
				{
					Process.Start("iexplore", str);
				}
			}
		}

		public void add_textures()
		{
			//Textures
			BackgroundWorker backgroundworker = new BackgroundWorker();
			backgroundworker.DoWork += background_textures;
			backgroundworker.RunWorkerCompleted += background_textures_complete;
			// Emptied before the fetch so only names from this download are shown.
			textures_inf.Clear();
			backgroundworker.RunWorkerAsync();
		}
		void background_textures(object sender, DoWorkEventArgs e)
		{
			WebClient wc = new WebClient();
			StreamReader local_client = null;
			string[] file_num = null;

			try
			{
				using (Stream stream = wc.OpenRead(textures_list))
				{
					if (stream != null)
					{
						try//try to read textures list
						{
							local_client = new StreamReader(stream, Encoding.Default);
                            // Only the first line is read; names are separated by '?' and empty
                            // entries are dropped, so "brick?wood??" gives brick and wood.
                            file_num = local_client.ReadLine().Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);
						}
						catch { }
					}
				}
				local_client.Close();
				local_client.Dispose();
			}
			catch { }

			// file_num stays null if the download or read fails, leaving textures_inf empty and no
			// texture buttons shown.
			if (file_num != null)
			{
				for (int i = 0; i < file_num.Length; i++)//readlines
				{
                    textures_inf.Add(file_num[i]);
                }
			}
		}
		void background_textures_complete(object sender, RunWorkerCompletedEventArgs e)
		{
            for (int i = 0; i < textures_inf.Count; i++)
            {
                Label lb = new Label();
                // Each texture gets a row-number label ahead of its button.
                lb.Content = "" + i;
                lb.Width = 25;
                mainpanel.Children.Add(lb);

                Button b = new Button();
                b.Click += on_click;
                b.MouseRightButtonDown += on_click_right;

                // Default address on Ftp1, replaced below for Ftp_Id 1.
                b.Content = variables.Ftp1 + "Textures/" + textures_inf[i] + ".Zip";

                // For Ftp_Id 1 with formats other than 2 or 3, the archive lives on Ftp2 in a
                // folder picked by the name's first letter, ignoring case.
                if (Ftp_Id == 1 && formats != 2 && formats != 3)
                {
                    string myChar = textures_inf[i][0].ToString();
                    myChar = myChar.ToUpper();

                    if (myChar == "S" || myChar == "T" || myChar == "U" || myChar == "V" ||
                            myChar == "W" || myChar == "X" || myChar == "Y" || myChar == "Z")
                    {
                        b.Content = variables.Ftp2 + "Textures_s_z/" + textures_inf[i] + ".Zip";
                    }
                    else if (myChar == "M" || myChar == "N" || myChar == "O" || myChar == "P" ||
                            myChar == "Q" || myChar == "R")
                    {
                        b.Content = variables.Ftp2 + "Textures_m_r/" + textures_inf[i] + ".Zip";
                    }
                    else if (myChar == "G" || myChar == "H" || myChar == "I" || myChar == "J" ||
                            myChar == "K" || myChar == "L")
                    {
                        b.Content = variables.Ftp2 + "Textures_g_l/" + textures_inf[i] + ".Zip";
                    }
                    else
                    {
                        // Covers A to F and any other first character, such as a digit: "9stone"
                        // goes to Textures_a_f.
                        b.Content = variables.Ftp2 + "Textures_a_f/" + textures_inf[i] + ".Zip";
                    }
                }

                b.Width = this.Width - 70;
                b.Height = 25;

                // Even-numbered rows get a grey background so adjacent rows are easy to tell
                // apart.
                if ((i % 2) == 0)
                {
                    b.Background = new SolidColorBrush(Color.FromArgb(100, 180, 180, 180));
                }

                mainpanel.Children.Add(b);
            }
        }
	}
}
