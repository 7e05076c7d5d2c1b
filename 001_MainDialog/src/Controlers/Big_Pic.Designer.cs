namespace Main_Dialog.Controlers
{
    partial class Big_Pic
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
            this.pic_box = new System.Windows.Forms.PictureBox();
            this.label_name = new System.Windows.Forms.Label();
            this.label_Size = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_box)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_box
            // 
            this.pic_box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_box.Name = "pic_box";
            this.pic_box.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_box.Click += new System.EventHandler(this.pic_box_Click);
            // 
            // label_name
            // 
            this.label_name.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(520, 20);
            // 
            // label_Size
            // 
            this.label_Size.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_Size.Name = "label_Size";
            this.label_Size.Size = new System.Drawing.Size(520, 20);
            // 
            // Big_Pic
            // 
            this.ClientSize = new System.Drawing.Size(520, 420);
            this.Controls.Add(this.pic_box);
            this.Controls.Add(this.label_name);
            this.Controls.Add(this.label_Size);
            this.Name = "Big_Pic";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Big_Pic";
            this.VisibleChanged += new System.EventHandler(this.Big_Pic_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Big_Pic_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pic_box)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pic_box;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.Label label_Size;
    }
}
