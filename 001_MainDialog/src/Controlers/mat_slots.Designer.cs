namespace Main_Dialog.Controlers
{
    partial class mat_slots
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
            this.slot_num = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.slot_num)).BeginInit();
            this.SuspendLayout();
            // 
            // slot_num
            // 
            this.slot_num.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slot_num.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.slot_num.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.slot_num.Name = "slot_num";
            this.slot_num.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // mat_slots
            // 
            this.Controls.Add(this.slot_num);
            this.Name = "mat_slots";
            this.Size = new System.Drawing.Size(45, 20);
            ((System.ComponentModel.ISupportInitialize)(this.slot_num)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NumericUpDown slot_num;
    }
}
