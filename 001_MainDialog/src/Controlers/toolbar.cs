using System.Windows.Forms;
using Main_Dialog.Classess;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// The "Load More" strip: the merge mode and the merge scale (percent) that object tiles send.
    /// </summary>
    public partial class toolbar : UserControl
    {
        Publics variables = new Publics();

        public toolbar()
        {
            InitializeComponent();
            merge_mode.SelectedIndex = variables.MergMode;
            merge_scale.Value = (decimal)variables.MergeScale;
        }

        private void merge_mode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            variables.MergMode = merge_mode.SelectedIndex;
        }

        private void merge_scale_ValueChanged(object sender, System.EventArgs e)
        {
            variables.MergeScale = (float)merge_scale.Value;
        }
    }
}
