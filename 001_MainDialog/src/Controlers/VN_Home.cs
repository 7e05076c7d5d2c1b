using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// The home page: shows the activation text the host hands over; "NONE" means locked.
    /// </summary>
    public partial class VN_Home : UserControl
    {
        public VN_Home()
        {
            InitializeComponent();
        }

        public void Refresh_VN(string active_txt)
        {
            lbl_active.Text = active_txt == "NONE" ? "Locked: the program is not activated" : active_txt;
        }
    }
}
