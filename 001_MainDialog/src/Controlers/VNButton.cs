using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Main_Dialog.Classess;

namespace Main_Dialog.Controlers
{
    /// <summary>
    /// One gallery tile. A click sends the host command 3 with the file, the renderer and the
    /// State; the MaxScript side tells the States apart.
    /// </summary>
    public partial class VNButton : UserControl
    {
        public string Mainroot = "";
        public string fullpath = "";
        public string btn_name = "";
        public string btn_new_name = "";
        public string btn_num = "";
        public string file_path = "";
        public string image_path = "";
        public string image_Big = "";
        public int State = 0;
        public Big_Pic big_Pic;
        public mat_slots mat_slots;
        public MaxScript_Form maxscriptForm;
        Publics variables = new Publics();

        public VNButton()
        {
            InitializeComponent();
        }

        static void RunMax(string txt)
        {
            ManagedServices.MaxscriptSDK.ExecuteMaxscriptCommand(txt, ManagedServices.MaxscriptSDK.ScriptSource.NotSpecified);
        }

        public void refresh()
        {
            Image old = pic.Image;
            if (image_path != "1" && File.Exists(image_path))
            {
                // Read through a stream so the thumbnail file is not kept locked.
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(image_path)))
                using (Image image = Image.FromStream(stream))
                {
                    pic.Image = new Bitmap(image);
                }
            }
            else
            {
                pic.Image = name_picture(btn_name);
            }
            if (old != null) old.Dispose();
            lbl_name.Text = btn_num + " - " + (string.IsNullOrEmpty(btn_new_name) ? btn_name : btn_new_name);
        }

        /// <summary>
        /// The name in black on white, for an item without a thumbnail.
        /// </summary>
        Bitmap name_picture(string name)
        {
            Bitmap bmp = new Bitmap(100, 100);
            using (Graphics canvas = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 10))
            {
                canvas.Clear(Color.White);
                canvas.DrawString(name, font, Brushes.Black, new RectangleF(0, 0, 100, 100));
            }
            return bmp;
        }

        private void pic_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (State == 5) show_help();
                return;
            }
            // Objects send the merge scale and mode, materials the chosen slot.
            string scale = "";
            int option = 0;
            if (State == 1)
            {
                scale = variables.MergeScale.ToString(CultureInfo.InvariantCulture);
                option = variables.MergMode;
            }
            if (State == 2) option = mat_slots.Slot;
            RunMax("run_vn @\"" + file_path + "\" \"" + scale + "\" 3 " + variables.Renderer + " \"\" " + State + " " + option + "  \"\"");
        }

        private void pic_MouseEnter(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(image_Big) && big_Pic != null)
            {
                big_Pic.Refresh(image_Big, btn_name, file_path);
                big_Pic.Visible = true;
            }
            if (State == 2 && mat_slots != null)
            {
                Controls.Add(mat_slots);
                mat_slots.Location = new Point(Width - mat_slots.Width, 0);
                mat_slots.Visible = true;
                mat_slots.BringToFront();
            }
        }

        /// <summary>
        /// A script's help is Help\name.txt in the folder that holds its File folder.
        /// </summary>
        void show_help()
        {
            FileInfo script = new FileInfo(file_path);
            string help = script.Directory.Parent.FullName + "/Help/" + Path.GetFileNameWithoutExtension(script.Name) + ".txt";
            maxscriptForm.Refresh_Text(File.Exists(help) ? File.ReadAllText(help) : btn_name);
        }
    }
}
