namespace Main_Dialog.Controlers
{
    partial class Renderer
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
            this.btn_vray = new System.Windows.Forms.Button();
            this.btn_corona = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_vray
            // 
            this.btn_vray.Location = new System.Drawing.Point(2, 2);
            this.btn_vray.Name = "btn_vray";
            this.btn_vray.Size = new System.Drawing.Size(60, 30);
            this.btn_vray.Text = "V-Ray";
            this.btn_vray.Click += new System.EventHandler(this.btn_vray_Click);
            // 
            // btn_corona
            // 
            this.btn_corona.Location = new System.Drawing.Point(64, 2);
            this.btn_corona.Name = "btn_corona";
            this.btn_corona.Size = new System.Drawing.Size(60, 30);
            this.btn_corona.Text = "Corona";
            this.btn_corona.Click += new System.EventHandler(this.btn_corona_Click);
            // 
            // Renderer
            // 
            this.ClientSize = new System.Drawing.Size(126, 34);
            this.Controls.Add(this.btn_vray);
            this.Controls.Add(this.btn_corona);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Renderer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Renderer";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_vray;
        private System.Windows.Forms.Button btn_corona;
    }
}
