using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// Shows a script's help text. Closing only hides it, so the one instance is reused.
    /// </summary>
    public partial class MaxScript_Form : Form
    {
        public MaxScript_Form()
        {
            InitializeComponent();
        }

        public void Refresh_Text(string text)
        {
            help_box.Text = text;
            Visible = true;
        }

        private void MaxScript_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
