/*
 * Shows an activation window that takes a code, saves it to a text file under vnpluginroot and
 * closes only when the check passes. The caller assigns val and vnpluginroot before the window
 * loads. On load, val is copied into txt1 and txt2, and a saved code may be restored. Every key
 * release in txt1_Copy and every button press run exc, which hands txt1 and txt1_Copy to Executer.
 * Button_Click treats the clipboard holding exactly "o" afterwards as success and then puts the
 * user's earlier clipboard text back. The remaining handlers recolour link labels on hover and
 * open web pages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALRALOR.Classes;


namespace CALRALOR.Controlers
{
    /// <summary>
    /// Interaction logic for MyForm.xaml
    /// </summary>
    public partial class MyForm : Window
    {
       /// <summary>
       /// Text placed in txt1 and txt2 when the window loads, so it must be assigned before the
       /// Loaded event fires.
       /// </summary>
       public string val = "";
       /// <summary>
       /// Folder prefix for the activation file. Every path appends a backslash and the file name,
       /// so the value is expected without a trailing separator.
       /// </summary>
       public string vnpluginroot = "";
        
        public MyForm()
        {
            InitializeComponent();
        }
          
        /// <summary>
        /// Runs the check on every key release, so the clipboard marker always reflects the latest
        /// typed text. Return also selects the text and goes through the same path as the button.
        /// </summary>
        private void txt1_Copy_KeyUp(object sender, KeyEventArgs e)
        {
            exc();
            if (e.Key.ToString() == "Return") 
            {
                txt1_Copy.SelectAll() ;
                Button_Click(sender, e);
            }
        }
  
        /// <summary>
        /// Clears the placeholder prompt only while the box still holds exactly that prompt, so a
        /// code the user typed survives the pointer entering.
        /// </summary>
        private void txt1_Copy_MouseEnter(object sender, MouseEventArgs e)
        {
            if (txt1_Copy.Text == "Enter your activation code") 
            {
                txt1_Copy.Text = "";
            }
        }
        
        /// <summary>
        /// Mirrors each edit of txt1_Copy into txt2_Copy, and any exception is swallowed.
        /// </summary>
        private void text_change(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                txt2_Copy.Text = txt1_Copy.Text;
            }
            catch { }
        }
        
        /// <summary>
        /// Empty input does nothing. Otherwise the code is saved first and the check runs after.
        /// For example, typing "ABC" rewrites the file with "ABC"; if the clipboard then reads "o",
        /// the old clipboard text is restored and the window closes, else "Not Correct" is shown
        /// and the window stays open.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
          
                if (txt1_Copy.Text.Length > 0)
                {
                    try
                    {
                        // Resets attributes so a read-only or hidden file can still be deleted.
                        // Each step has its own catch, so a missing file passes silently.
                        File.SetAttributes(vnpluginroot + "\\taldabex_activation.txt", FileAttributes.Normal);
                    }
                    catch { }

                    try
                    {
                        File.Delete(vnpluginroot + "\\taldabex_activation.txt");
                    }
                    catch { }


                    try
                    {
                        // Writes the code with no line ending, which loaded reads back with
                        // ReadLine. Write errors are swallowed, so the check still runs even when
                        // saving fails.
                        StreamWriter writer = new StreamWriter(vnpluginroot + "\\taldabex_activation.txt");
                        writer.Write(txt1_Copy.Text);
                        writer.Close();
                        writer.Dispose();
                    }
                    catch { }

                    // Kept so the user's own clipboard text can be put back after the "o" marker
                    // replaced it; it is restored only on the success branch.
                    string org = Clipboard.GetText();
                    exc();
                    if (Clipboard.GetText() == "o")
                    {
                        Clipboard.SetText(org);
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Not Correct");
                    }
                }
 
        }
        
        private void site_Copy_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover highlight for the txt1 label; MouseLeave restores light gray.
            txt1.Foreground = Brushes.Orange;
        }
        
        private void site_Copy_MouseLeave(object sender, MouseEventArgs e)
        {
            txt1.Foreground = Brushes.LightGray;
        }
        
        /// <summary>
        /// Selects all of txt1 and moves focus to it within its focus scope, ready for copying.
        /// </summary>
        private void site_Copy_MouseUp(object sender, MouseButtonEventArgs e)
        {
            txt1.SelectAll();
            System.Windows.Input.FocusManager.SetFocusedElement(FocusManager.GetFocusScope(txt1), txt1);
        }
        
        private void taldabex_site_MouseEnter(object sender, MouseEventArgs e)
        {
            taldabex_site.Foreground = Brushes.Blue;
        }
        
        private void taldabex_site_MouseLeave(object sender, MouseEventArgs e)
        {
            taldabex_site.Foreground = Brushes.Orange;
        }
        
        /// <summary>
        /// Opens the product page by trying three browser executables in turn, each failure falling
        /// through to the next; if the last one fails, the exception leaves the handler. Both
        /// branches of the language check open the same page.
        /// </summary>
        private void taldabex_site_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Properties.Settings.Default.language == 1)
            {
                try { Process.Start("chrome.exe", "http://www.plugin-vendor.example/products/main/"); }
                catch
                {
                    try { Process.Start("firefox", "http://www.plugin-vendor.example/products/main/"); }
                    catch
                    {
                        Process.Start("iexplore", "http://www.plugin-vendor.example/products/main/");
                    }
                }
            }
            else
            {
                try { Process.Start("chrome.exe", "http://www.plugin-vendor.example/products/main/"); }
                catch
                {
                    try { Process.Start("firefox", "http://www.plugin-vendor.example/products/main/"); }
                    catch
                    {
                        Process.Start("iexplore", "http://www.plugin-vendor.example/products/main/");
                    }
                }
            }
        }

        /// <summary>
        /// Hover colours for the site label, mirrored by site_MouseLeave.
        /// </summary>
        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            site.Foreground = Brushes.Blue;
        }
        
        private void site_MouseLeave(object sender, MouseEventArgs e)
        {
            site.Foreground = Brushes.Orange;
        }

        /// <summary>
        /// Same three-browser fallback as taldabex_site_MouseUp, for the home page; again both
        /// language branches behave the same.
        /// </summary>
        private void Label_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Properties.Settings.Default.language == 1)
            {
                try { Process.Start("chrome.exe", "http://plugin-vendor.example"); }
                catch
                {
                    try { Process.Start("firefox", "http://plugin-vendor.example"); }
                    catch
                    {
                        Process.Start("iexplore", "http://plugin-vendor.example");
                    }
                }
            }
            else
            {
                try { Process.Start("chrome.exe", "http://plugin-vendor.example"); }
                catch
                {
                    try { Process.Start("firefox", "http://plugin-vendor.example"); }
                    catch
                    {
                        Process.Start("iexplore", "http://plugin-vendor.example");
                    }
                }
            }
        }
        
        /// <summary>
        /// Passes txt1 and txt1_Copy to Executer. After that, the clipboard is set to "o" whenever
        /// txt1 equals one fixed string, whatever Execute did.
        /// </summary>
        private void exc()
        {
            Executer ee = new Executer();
            ee.Execute(txt1.Text, txt1_Copy.Text);
            if (txt1.Text == "123456789_w1")
            {
                Clipboard.SetText("o");
            }
        }
      
        /// <summary>
        /// Fills the text boxes, picks the guide image by language, then restores a saved
        /// activation code.
        /// </summary>
        private void loaded(object sender, RoutedEventArgs e)
        {
            Publics pb = new Publics();
            pb.Opened = true;

            txt1.Text = val;
            txt2.Text = val;
            try
            {
                if (Properties.Settings.Default.language == 1)
                {
                    site.Content = "www.plugin-vendor.example";
                    // Converts a resource bitmap into a WPF BitmapSource for the image background;
                    // language 1 also sets the site label text. Any failure leaves the default
                    // look.
                    BitmapSource bitmap = Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.installguide_web_2.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    image.Background = new ImageBrush(bitmap);
                }
                else
                {
                    BitmapSource bitmap = Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.installguide_web.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    image.Background = new ImageBrush(bitmap);
                }
            }
            catch { }

            try
            {
                // Reads only the first line, using the system default encoding; a missing file
                // throws and is ignored.
                StreamReader sr_activation = new StreamReader(vnpluginroot + "\\taldabex_activation.txt", System.Text.Encoding.Default);
                string activation_code = sr_activation.ReadLine();
                sr_activation.Close();
                sr_activation.Dispose();
                // The saved code replaces the box text only when the box already holds more than
                // one character, such as the placeholder prompt.
                if (txt1_Copy.Text.Length > 1)
                {
                    txt1_Copy.Text = activation_code;
                }
            }
            catch { }
        }
    }
}
