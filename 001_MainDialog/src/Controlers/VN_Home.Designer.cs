namespace Main_Dialog.Controlers
{
    partial class VN_Home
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
            this.lbl_active = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_active
            // 
            this.lbl_active.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_active.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_active.Name = "lbl_active";
            this.lbl_active.Size = new System.Drawing.Size(165, 60);
            // 
            // VN_Home
            // 
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.lbl_active);
            this.Name = "VN_Home";
            this.Size = new System.Drawing.Size(165, 424);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_active;
    }
}
