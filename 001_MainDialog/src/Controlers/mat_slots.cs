using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// Picks the Material Editor slot (1 to 24) that a material tile is loaded into.
    /// </summary>
    public partial class mat_slots : UserControl
    {
        public mat_slots()
        {
            InitializeComponent();
        }

        public int Slot
        {
            get { return (int)slot_num.Value; }
        }
    }
}
