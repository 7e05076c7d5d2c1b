/*
 * Drives the login panel. On load it refills the phone number and password from user settings,
 * decrypting the password with Windows DPAPI, and switches to Persian text if that language was
 * saved. Each edit hides the warning and shows the go button only while both fields are non-empty.
 * The go button passes the credentials to Loading.load_info and reads the returned string list by
 * position. On success it saves the credentials and validity and fills the info control; on
 * failure it shows an error chosen from the third entry.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CALRALOR.Controlers.Login
{
    public partial class Login_controler : UserControl
    {
        public Login_controler()
        {
            InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The go button starts hidden, but the Text and Password assignments below raise
            // TextChanged and PasswordChanged, whose handlers show it again if both saved values
            // are non-empty.
            gobutton.Visibility = Visibility.Hidden; warning_label.Visibility = Visibility.Hidden;

            textBox_email.Text = CALRALOR.Properties.Settings.Default.PhoneNumber;
            // A stored value that is not valid Base64, or that this Windows user cannot decrypt,
            // comes back unchanged and fills the box as plain text.
            passtext.Password = UnprotectPassword(CALRALOR.Properties.Settings.Default.Password);
            if (CALRALOR.Properties.Settings.Default.language == 1) Set_persian();
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with DPAPI in CurrentUser scope, so only the same Windows
        /// account can decrypt them. The result is stored as Base64 because the setting is a
        /// string. Null or empty input is returned as is, so a cleared password stays empty.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            if (string.IsNullOrEmpty(password)) return password;
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        internal static string UnprotectPassword(string stored)
        {
            // Both catch blocks return the input instead of throwing, so loading never fails on an
            // unreadable setting. For example, "abc" fails Base64 decoding and is returned as
            // "abc".
            if (string.IsNullOrEmpty(stored)) return stored;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException) { return stored; }
            catch (CryptographicException) { return stored; }
        }

        private void textBox_email_TextChanged(object sender, TextChangedEventArgs e)
        {
            warning_label.Visibility = Visibility.Hidden;
            if (textBox_email.Text.Length > 0)
            {
                label_email.Visibility = Visibility.Hidden;
            }
            else
            {
                label_email.Visibility = Visibility.Visible;

            }
            // The go button appears only when both phone and password hold at least one character.
            // The password handler repeats this test, so whichever field changes last decides.
            if ((textBox_email.Text.Length > 0) & (passtext.Password.Length > 0))
            {

                gobutton.Visibility = Visibility.Visible;

            }
            else
            {

                gobutton.Visibility = Visibility.Hidden;

            }

        }

        private void passtext_PasswordChanged(object sender, RoutedEventArgs e)
        {

            warning_label.Visibility = Visibility.Hidden;
            if (passtext.Password.Length > 0)
            {
                label_pass.Visibility = Visibility.Hidden;
            }
            else
            {
                label_pass.Visibility = Visibility.Visible;
            }
            if ((textBox_email.Text.Length > 0) & (passtext.Password.Length > 0))
            {

                gobutton.Visibility = Visibility.Visible;

            }
            else
            {

                gobutton.Visibility = Visibility.Hidden;

            }
        }

        private void gobutton_Click(object sender, RoutedEventArgs e)
        {
            
            Loading lv = new Loading();
            List<string> txt = lv.load_info(textBox_email.Text, passtext.Password);
            // Success needs a non-empty list whose first entry is TRUE in any letter case; the
            // success path then reads entries 2, 4 and 6.
            if (txt.Count > 0 && txt[0].ToUpper() == "TRUE")
            {
                warning_label.Visibility = Visibility.Hidden;
                CALRALOR.Properties.Settings.Default.PhoneNumber = textBox_email.Text;
                CALRALOR.Properties.Settings.Default.Password = ProtectPassword(passtext.Password);
                // Any parse failure of entry 6, including a missing entry or non-numeric text,
                // sets validity to 0.
                try
                {
                    CALRALOR.Properties.Settings.Default.validity = int.Parse(txt[6]);
                }
                catch
                {
                    CALRALOR.Properties.Settings.Default.validity = 0;
                }
                // Settings are saved before the panel switch, so the credentials and validity
                // persist whatever Refresh_Me does.
                CALRALOR.Properties.Settings.Default.Save();
                this.Visibility = Visibility.Hidden;
                Login_Form.ctrl_info.Refresh_Me(txt[2], txt[4], txt[6]);
                Login_Form.ctrl_info.Visibility = Visibility.Visible;
            }
            else
            {
                warning_label.Visibility = Visibility.Visible;
                // On failure, entry 2 holds a code. Code 0103 gets the incorrect-information text
                // and any other code gets the connection text; a list with fewer than three
                // entries shows UNKNOWN PROBLEM.
                if (txt.Count > 2)
                {
                    if (txt[2] == "0103")
                    {
                        warning_label.Content = "ERROR " + txt[2] + "   INCORRECT INFORMATION";
                    }
                    else
                    {
                        warning_label.Content = "ERROR " + txt[2] + "   Check internet connection";
                    }
                }
                else
                {
                    warning_label.Content = "UNKNOWN PROBLEM";
                }

            }
        }

        private void button_Copy_Click(object sender, RoutedEventArgs e)
        {
            // Tries three browser executables in turn, each catch moving to the next. If the last
            // one also fails, its exception is not caught here.
            try { System.Diagnostics.Process.Start("chrome.exe", "http://www.vendor.example/register/"); }
            catch { 
                try { System.Diagnostics.Process.Start("firefox", "http://www.vendor.example/register/"); }
                catch { System.Diagnostics.Process.Start("iexplore", "http://www.vendor.example/register/"); }
            }
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same three-browser fallback chain as the register button, but opens the
            // panel page.
            try { System.Diagnostics.Process.Start("chrome.exe", "http://www.vendor.example/panel/"); }
            catch
            {
                try { System.Diagnostics.Process.Start("firefox", "http://www.vendor.example/panel/"); }
                catch { System.Diagnostics.Process.Start("iexplore", "http://www.vendor.example/panel/"); }
            }
        }

        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            // Clearing and saving first means the next Grid_Loaded restores empty fields, which
            // keeps the go button hidden.
            CALRALOR.Properties.Settings.Default.PhoneNumber = "";
            CALRALOR.Properties.Settings.Default.Password = "";
            CALRALOR.Properties.Settings.Default.validity = 0;
            CALRALOR.Properties.Settings.Default.Save();
            //close login form
            Login_Form x = (Login_Form)((System.Windows.Controls.Grid)this.Parent).Parent;
            // This needs the cast above to succeed: this control must sit directly in a Grid whose
            // parent is the Login_Form, otherwise the cast throws and clos_me never runs.
            x.clos_me();
        }

        /// <summary>
        /// Saves language 1 every time it runs, including when Grid_Loaded calls it, so the Persian
        /// choice survives restarts.
        /// </summary>
        private void Set_persian()
        {
            button_Copy.Content = "عضویت";
            button.Content = "فراموشی رمز عبور";
            Logout.Content = "خروج";
            label_pass.Content = "پسوورد خود را وارد کنید";
            label_email.Content = "شماره همراه خود را با  +98 وارد کنید";
            CALRALOR.Properties.Settings.Default.language = 1;
            CALRALOR.Properties.Settings.Default.Save();
        }

        private void persian_Click(object sender, RoutedEventArgs e)
        {
            Set_persian();
        }

        private void English_Click(object sender, RoutedEventArgs e)
        {
            // Sets the same five controls as Set_persian, in English. Storing language 0 makes
            // Grid_Loaded skip the Persian switch on the next load.
            button_Copy.Content = "R E G I S T E R";
            button.Content = "F O R G O T   P A S S W O R D";
            Logout.Content = "L O G  O U T";
            label_pass.Content = "Type Your Password";
            label_email.Content = "Type Your Phone Number: +98912....";
            CALRALOR.Properties.Settings.Default.language = 0;
            CALRALOR.Properties.Settings.Default.Save();
        }

    }

}
