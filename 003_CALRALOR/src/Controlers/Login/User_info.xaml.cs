 /*
  * A WPF user control that shows a user's ID, premium expiry date and premium day count in English
  * or Persian, with buttons for logout, account recharge and switching language. Refresh_Me stores
  * the three values in fields and redraws the labels in the saved language. The language buttons
  * redraw from those same fields and save the choice. Logout clears the stored credentials and
  * closes the enclosing login form.
  */
 using System.Windows;
 using System.Windows.Controls;
 using System.Diagnostics;

 namespace CALRALOR.Controlers.Login
 {
     /// <summary>
     /// Interaction logic for User_info.xaml
     /// </summary>
     public partial class User_info : UserControl
     {
         /// <summary>
         /// These three fields are empty until Refresh_Me runs, so a language click before that
         /// shows labels with no values.
         /// </summary>
         string local_ID = "";
         string Local_date = "";
         string Local_Day = ""; 
         public User_info()
         {
             InitializeComponent();
         }

         #region set Language
         private void ENG()
         {
             UserID.Content = "User ID:     " + local_ID;
             UserID.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
             try
             {
                 // Splits the date into the first four, next two and last two characters, so
                 // "20240315" shows as "2024/03/15". A date shorter than eight characters makes
                 // the indexing throw.
                 Credit.Content = "Premium Validity Date:     " + Local_date[0] + Local_date[1] + Local_date[2] + Local_date[3] + "/" + Local_date[4] + Local_date[5] + "/" + Local_date[6] + Local_date[7];

             }
             catch
             {
                 // Fallback for short dates: the raw string is shown unformatted.
                 Credit.Content = "Premium Validity Date:     " + Local_date;
             }
             Credit.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
             DayVal.Content = "Premium Validity period:     " + Local_Day + "  Day";
             DayVal.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
             Lifetime.Content = "Program validity period:  LIFETIME";
             Lifetime.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
             button.Content = "R E C H A R G E    A C C O U N T";
             Logout.Content = "L O G  O U T";
         }
         private void Persian()
         {
             UserID.Content = "آی دی کاربر:     " + local_ID;
             // Persian text is right-aligned here, where ENG left-aligns it.
             UserID.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
             Lifetime.Content = "مدت زمان استفاده از برنامه بصورت دائمی";
             Lifetime.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
             try
             {
                 Credit.Content = "زمان انقضای اکانت طلایی:     " + Local_date[0] + Local_date[1] + Local_date[2] + Local_date[3] + "/" + Local_date[4] + Local_date[5] + "/" + Local_date[6] + Local_date[7];

             }
             catch
             {
                 Credit.Content = "زمان انقضای اکانت طلایی:     " + Local_date;
             }
             Credit.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
             DayVal.Content = "مدت اعتبار اکانت طلایی:     " + Local_Day + "  روز";
             DayVal.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;  
             button.Content = "شارژ اعتبار از طریق سایت";
             Logout.Content = "خروج از اکانت";
         }
         #endregion
        /// <summary>
        /// The fields must be assigned before ENG or Persian runs, because both read them. A
        /// language setting of 0 means English and any other value means Persian.
        /// </summary>
        public void Refresh_Me(string  ID, string Date, string  Day)
        {
            local_ID = ID;
            Local_date = Date;
            Local_Day = Day;
            if (Properties.Settings.Default.language == 0)
                ENG();
            else
                Persian();
        }

        /// <summary>
        /// Uses the same settings store that Refresh_Me reads the language from.
        /// </summary>
        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.PhoneNumber = "";
            Properties.Settings.Default.Password = "";
            Properties.Settings.Default.validity = 0;
            // Saving makes the cleared credentials persist to the next start. The cast below only
            // works when this control sits in a Grid whose parent is a Login_Form.
            Properties.Settings.Default.Save();

            ((Login_Form)((Grid)Parent).Parent).clos_me();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Launch chrome with given URL
            try
            {
                // Tries Chrome, then Firefox, then Internet Explorer. Each failed start falls
                // through to the next, and a failure of the last one is not caught.
                Process.Start("chrome.exe", "http://www.recharge-panel.example/panel/");
              
            }
            catch
            {
                try
                {
                    Process.Start("firefox", "http://www.recharge-panel.example/panel/");
                 
                }
                catch
                {
                    Process.Start("iexplore", "http://www.recharge-panel.example/panel/");
                 
                }
            }
        }

        private void English_Click(object sender, RoutedEventArgs e)
        {
            ENG();

            // The stored value 0 matches the English branch in Refresh_Me.
            CALRALOR.Properties.Settings.Default.language = 0;
            CALRALOR.Properties.Settings.Default.Save();
        }

        private void persian_Click(object sender, RoutedEventArgs e)
        {
            Persian();

            // The stored value 1 selects the Persian branch in Refresh_Me.
            CALRALOR.Properties.Settings.Default.language = 1;
            CALRALOR.Properties.Settings.Default.Save();
        }
     }
 }
