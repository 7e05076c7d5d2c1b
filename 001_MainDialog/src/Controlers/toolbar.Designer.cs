namespace Main_Dialog.Controlers
{
    partial class toolbar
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
            this.merge_mode = new System.Windows.Forms.ComboBox();
            this.merge_scale = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.merge_scale)).BeginInit();
            this.SuspendLayout();
            // 
            // merge_mode
            // 
            this.merge_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merge_mode.Items.AddRange(new object[] { "Merge", "XRef" });
            this.merge_mode.Location = new System.Drawing.Point(2, 2);
            this.merge_mode.Name = "merge_mode";
            this.merge_mode.Size = new System.Drawing.Size(76, 21);
            this.merge_mode.SelectedIndexChanged += new System.EventHandler(this.merge_mode_SelectedIndexChanged);
            // 
            // merge_scale
            // 
            this.merge_scale.Location = new System.Drawing.Point(81, 2);
            this.merge_scale.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.merge_scale.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.merge_scale.Name = "merge_scale";
            this.merge_scale.Size = new System.Drawing.Size(78, 20);
            this.merge_scale.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.merge_scale.ValueChanged += new System.EventHandler(this.merge_scale_ValueChanged);
            // 
            // toolbar
            // 
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.merge_mode);
            this.Controls.Add(this.merge_scale);
            this.Name = "toolbar";
            this.Size = new System.Drawing.Size(163, 60);
            ((System.ComponentModel.ISupportInitialize)(this.merge_scale)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox merge_mode;
        private System.Windows.Forms.NumericUpDown merge_scale;
    }
}
