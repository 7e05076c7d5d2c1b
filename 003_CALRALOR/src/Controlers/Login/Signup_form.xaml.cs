/*
 * Handles the sign-up panel's client-side checks. Each field edit toggles its placeholder label
 * and calls checkall, which shows the go button only once name, phone and password reach minimum
 * lengths. The phone box turns green or red according to a digit-pattern regex, and the password
 * box drives a strength bar scored from 25 to 100. None of the buttons send data; they only hide
 * this panel, and two of them also show the login control held on Login_Form.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace CALRALOR.Controlers.Login
{
    public partial class Signup_form : UserControl
    {
        public Signup_form()
        {
            InitializeComponent();
        }

        private void textBox_Name_TextChanged(object sender, TextChangedEventArgs e)
        {
            
            if (textBox_Name.Text.Length > 0)
            {
                label_Name.Visibility = Visibility.Hidden;
            }
            else
            {
                label_Name.Visibility = Visibility.Visible;

            }
            checkall();
        }
        private bool is_ok_email(string email)
        {
            // IsMatch searches anywhere in the text for groups of three, three and four digits,
            // allowing parentheses, dashes and spaces between them. So 5551234567 and (555)
            // 123-4567 match, as does any longer text containing ten digits in a row, while 12345
            // does not.
            System.Text.RegularExpressions.Regex x = new System.Text.RegularExpressions.Regex(@"\(?\d{3}\)?-? *\d{3}-? *-?\d{4}");
            if (x.IsMatch(email))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private void textBox_email_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkall();
            // checkall reads only field lengths, so calling it before the label and colour updates
            // gives the same result.
            if (textBox_email.Text.Length > 0)
            {
                label_email.Visibility = Visibility.Hidden;
                if (is_ok_email(textBox_email.Text))
                    textBox_email.Background = new SolidColorBrush(System.Windows.Media.Colors.Green);
                else
                    textBox_email.Background = new SolidColorBrush(System.Windows.Media.Colors.Red);
            }
            else
            {
                label_email.Visibility = Visibility.Visible;
                // An emptied box gets no validity colour at all, neither green nor red.
                textBox_email.Background = null;
            }
        }

        /// <summary>
        /// Scores in steps of 25. Text shorter than 8 characters always scores 25. Otherwise the
        /// score starts at 50, gains 25 for mixed case, loses 25 if there is no digit, and gains 25
        /// for any listed symbol. For example, Abcdefg1 scores 75, Abcdef1! scores 100 and abcdefgh
        /// scores 25.
        /// </summary>
        private int strenght_pass(string txt)
        {
            int x = 50;
            if (txt.Length < 8)
            {
                x = 25;
            }
            else
            {
                // The text differs from both its upper- and lower-case forms only when it holds at
                // least one lowercase and one uppercase letter.
                if (txt.ToUpper() != txt && txt.ToLower() != txt) x += 25;
                if (!(txt.Contains("0") || txt.Contains("1") || txt.Contains("2") || txt.Contains("3") || txt.Contains("4") || txt.Contains("5") || txt.Contains("6") || txt.Contains("7") || txt.Contains("8") || txt.Contains("9"))) x -= 25;
                if (txt.Contains(">") || txt.Contains("<") || txt.Contains("?") || txt.Contains(":") || txt.Contains("|") || txt.Contains("}") || txt.Contains("{") || txt.Contains("^") || txt.Contains("~") || txt.Contains("@") || txt.Contains("$") || txt.Contains("#") || txt.Contains("!") || txt.Contains("%") || txt.Contains("&") || txt.Contains("*") || txt.Contains("(") || txt.Contains(")") || txt.Contains("+") || txt.Contains("_") || txt.Contains("=") || txt.Contains("-")) x += 25;
            }
            return x;
        }
        private void checkall()
        {
            // The thresholds are a name of at least 2 characters, a phone of at least 4 and a
            // password of at least 6. This ignores the strength score, so a weak 6-character
            // password still shows the button.
            if (textBox_Name.Text.Length > 1 && textBox_email.Text.Length > 3 && passtext.Password.Length > 5)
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
           
            checkall();
            if (passtext.Password.Length > 0)
            {
                label_pass.Visibility = Visibility.Hidden;
                progress_pass.Value = strenght_pass(passtext.Password);
                // A value below 50 can only be 25, which covers every password under 8 characters;
                // scores of 50 and up show green.
                if (progress_pass.Value < 50)
                {
                    progress_pass.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                }
                else
                {
                    progress_pass.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Green);
                }
            }
            else
            {
                label_pass.Visibility = Visibility.Visible;
                progress_pass.Value = 0;
            }
        }

        private void button_Copy_Click(object sender, RoutedEventArgs e)
        {

            warning_label.Visibility = Visibility.Hidden;
            this.Visibility = Visibility.Hidden;
            Login_Form.cntl_login.Visibility = Visibility.Visible;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            warning_label.Visibility = Visibility.Hidden;
            gobutton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// No sign-up data is read or sent here; the click only returns to the login control.
        /// </summary>
        private void gobutton_Click(object sender, RoutedEventArgs e)
        {
            warning_label.Visibility = Visibility.Hidden;
            this.Visibility = Visibility.Hidden;
            Login_Form.cntl_login.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Unlike the other two buttons, this one hides the panel without showing the login
        /// control.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            warning_label.Visibility = Visibility.Hidden;
            this.Visibility = Visibility.Hidden;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Resets the same state as UserControl_Loaded; both stay hidden until checkall or a
            // button changes them.
            gobutton.Visibility = Visibility.Hidden;
            warning_label.Visibility = Visibility.Hidden;
        }
    }
}
