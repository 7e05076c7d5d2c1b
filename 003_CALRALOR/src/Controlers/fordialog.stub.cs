/*
 * Empty Windows Forms form titled "fordialog" with no controls, whose component container is
 * disposed together with the form.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CALRALOR.Controlers
{
    public class fordialog : Form
    {
        private System.ComponentModel.IContainer components;

        public fordialog()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "fordialog";
        }
    }
}
