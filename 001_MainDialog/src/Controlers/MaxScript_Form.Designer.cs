namespace Main_Dialog.Controlers
{
    partial class MaxScript_Form
    {
        private System.ComponentModel.IContainer components = null;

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
            this.help_box = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // help_box
            // 
            this.help_box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.help_box.Multiline = true;
            this.help_box.Name = "help_box";
            this.help_box.ReadOnly = true;
            this.help_box.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // MaxScript_Form
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.help_box);
            this.Name = "MaxScript_Form";
            this.ShowInTaskbar = false;
            this.Text = "MaxScript";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaxScript_Form_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox help_box;
    }
}
