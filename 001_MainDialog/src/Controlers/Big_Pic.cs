using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// The large preview, the WinForms twin of CALRALOR.Controlers.BIg_Pic_form. A click hides it
    /// and closing hides it too, so the one instance is reused.
    /// </summary>
    public partial class Big_Pic : Form
    {
        public Big_Pic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows path 500 px wide keeping the aspect, the name and main_path's size; a missing or
        /// broken file leaves only the name.
        /// </summary>
        public void Refresh(string path, string name, string main_path)
        {
            pic_box.Image = null;
            label_Size.Text = "";
            if (File.Exists(path))
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
                    using (Image image = Image.FromStream(stream))
                    {
                        pic_box.Image = new Bitmap(image, new Size(500, (image.Height * 500) / image.Width));
                    }
                    double size = new FileInfo(main_path).Length / 1048576.0f;
                    label_Size.Text = size.ToString("0.00") + " MB";
                }
                catch
                { }
            }
            label_name.Text = name;
        }

        private void pic_box_Click(object sender, System.EventArgs e)
        {
            Visible = false;
        }

        private void Big_Pic_VisibleChanged(object sender, System.EventArgs e)
        {
            // With the cursor within 20 px of the window horizontally, it moves to the middle of
            // the other half of the screen, so it does not cover the tile under the cursor.
            int screen = Screen.PrimaryScreen.Bounds.Width;
            Point pos = PointToClient(Cursor.Position);
            if (pos.X > -20 && pos.X < Width + 20)
            {
                if (Left > screen / 2)
                    Left = screen / 4 - Width / 2;
                else
                    Left = 3 * screen / 4 - Width / 2;
            }
        }

        private void Big_Pic_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
