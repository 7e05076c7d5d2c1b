namespace Main_Dialog.Controlers
{
    partial class Setting_dialog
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
            this.chk_show = new System.Windows.Forms.CheckBox();
            this.dock_pos = new System.Windows.Forms.ComboBox();
            this.chk_connect = new System.Windows.Forms.CheckBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chk_show
            // 
            this.chk_show.Location = new System.Drawing.Point(10, 10);
            this.chk_show.Name = "chk_show";
            this.chk_show.Size = new System.Drawing.Size(200, 20);
            this.chk_show.Text = "Open at 3ds Max start";
            // 
            // dock_pos
            // 
            this.dock_pos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dock_pos.Items.AddRange(new object[] { "Dock left", "Dock right", "Float" });
            this.dock_pos.Location = new System.Drawing.Point(10, 36);
            this.dock_pos.Name = "dock_pos";
            this.dock_pos.Size = new System.Drawing.Size(200, 21);
            // 
            // chk_connect
            // 
            this.chk_connect.Location = new System.Drawing.Point(10, 64);
            this.chk_connect.Name = "chk_connect";
            this.chk_connect.Size = new System.Drawing.Size(200, 20);
            this.chk_connect.Text = "Auto connect";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(54, 94);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(135, 94);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.Text = "Cancel";
            // 
            // Setting_dialog
            // 
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(220, 126);
            this.Controls.Add(this.chk_show);
            this.Controls.Add(this.dock_pos);
            this.Controls.Add(this.chk_connect);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Setting_dialog";
            this.Text = "Setting";
            this.Load += new System.EventHandler(this.Setting_dialog_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chk_show;
        private System.Windows.Forms.ComboBox dock_pos;
        private System.Windows.Forms.CheckBox chk_connect;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
    }
}
