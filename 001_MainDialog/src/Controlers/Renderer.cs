/*
 * Each button hands its renderer number, 1 or 2, to the owner panel's refresh_renderer and then
 * closes this window.
 */
using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// Chooses V-Ray (1) or Corona (2) for the owner panel, then closes.
    /// </summary>
    public partial class Renderer : Form
    {
        /// <summary>
        /// Set only by the constructor; a null owner makes either button click throw.
        /// </summary>
        MainDialog owner;

        public Renderer(MainDialog owner)
        {
            this.owner = owner;
            InitializeComponent();
        }

        private void btn_vray_Click(object sender, System.EventArgs e)
        {
            owner.refresh_renderer(1);
            Close();
        }

        private void btn_corona_Click(object sender, System.EventArgs e)
        {
            owner.refresh_renderer(2);
            Close();
        }
    }
}
