/*
 * Runs the forgot-password panel's visual state. On load it hides its message and warning labels,
 * and the main button reveals the two message labels. Each placeholder label is toggled as its
 * email or password box gains or loses text. Both return buttons hide this panel and show the
 * login control held statically on Login_Form, so that control must exist before either is
 * clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALRALOR.Controlers.Login
{
    public partial class Forgot : UserControl
    {
        public Forgot()
        {
            InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            label_message.Visibility = Visibility.Hidden;
            label_message_2.Visibility = Visibility.Hidden;
            warning_label.Visibility = Visibility.Hidden;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Only label visibility changes here; this handler does not read the entered email or
            // passwords.
            label_message.Visibility = Visibility.Visible;
            label_message_2.Visibility = Visibility.Visible;
        }

        private void textBox_email_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The hint label sits over the box and is shown only while the box is empty. The two
            // password handlers below follow the same rule for their own labels.
            if (textBox_email.Text.Length > 0)
            {
                label_email.Visibility = Visibility.Hidden;
            }
            else
            {
                label_email.Visibility = Visibility.Visible;
            }
        }

        private void passtext_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (passtext.Password.Length > 0)
            {
                label_pass.Visibility = Visibility.Hidden;
            }
            else
            {
                label_pass.Visibility = Visibility.Visible;
            }
        }

        private void passtext_Copy_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (passtext_Copy.Password.Length > 0)
            {
                label_pass_2.Visibility = Visibility.Hidden;
            }
            else
            {
                label_pass_2.Visibility = Visibility.Visible;
            }
        }

        private void button_Copy_Click(object sender, RoutedEventArgs e)
        {
            // The return button and button_Copy1 do the same thing: hide this panel and reveal the
            // static login control.
            this.Visibility = Visibility.Hidden;
            Login_Form.cntl_login.Visibility = Visibility.Visible;
        }

        private void button_Copy1_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
            Login_Form.cntl_login.Visibility = Visibility.Visible;
        }
    }
}
