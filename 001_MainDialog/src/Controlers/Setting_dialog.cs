/*
 * The caller sets the three fields, Load copies them into the controls, and OK copies the controls
 * back and sets DialogResult, which closes the modal dialog.
 */
using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// Edits the three fields set before ShowDialog; Cancel leaves them as they came.
    /// </summary>
    public partial class Setting_dialog : Form
    {
        public bool show_dialog;
        public int dialog_pos;
        public bool AutoConnect;

        public Setting_dialog()
        {
            InitializeComponent();
        }

        private void Setting_dialog_Load(object sender, System.EventArgs e)
        {
            chk_show.Checked = show_dialog;
            // Indexes Dock left, Dock right, Float; a value below -1 or above 2 makes this setter
            // throw.
            dock_pos.SelectedIndex = dialog_pos;
            chk_connect.Checked = AutoConnect;
        }

        private void btn_ok_Click(object sender, System.EventArgs e)
        {
            show_dialog = chk_show.Checked;
            dialog_pos = dock_pos.SelectedIndex;
            AutoConnect = chk_connect.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
