/*
 * Window that hosts a login control and a hidden user-info control in main_Grid. Both are held in
 * static fields, so other code can reach them, and clos_me lets callers close the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALRALOR.Controlers.Login
{
    /// <summary>
    /// Interaction logic for Login_Form.xaml
    /// </summary>
    public partial class Login_Form : Window
    {
        static public Login_controler cntl_login;
        static public User_info ctrl_info;
        public Login_Form()
        {
            InitializeComponent();
            cntl_login = new Login_controler();
            ctrl_info = new User_info();
            ctrl_info.Visibility = Visibility.Hidden;

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ctrl_info is added last, so it draws above cntl_login.
            main_Grid.Children.Add(cntl_login);
            main_Grid.Children.Add(ctrl_info);
        }

        public void clos_me()
        {
            this.Close();
        }
    }
}
