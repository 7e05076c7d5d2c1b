namespace CALRALOR.Classes
{
    /// <summary>
    /// Shared state. All properties read and write static fields, so every instance sees the same
    /// values; new Publics() is not a separate state.
    /// </summary>
    class Publics
    {
        static string ftp1 = "https://dl.plugin-host.example/vn/";
        static string ftp2 = "https://dl.vendor.example/";
        static bool opened = false;
        static bool searched = false;
        static int selection_Number = 1;
        public static string Read_from = "menus.txt";
        /// <summary>
        /// Frees a GDI bitmap handle from GetHbitmap once a BitmapSource has been made from it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern bool DeleteObject(System.IntPtr hObject);

        /// <summary>
        /// Server base URLs, ending in "/".
        /// </summary>
        public string Ftp1
        {
            get { return ftp1; }
            set { ftp1 = value; }
        }
        public string Ftp2
        {
            get { return ftp2; }
            set { ftp2 = value; }
        }
        public bool Opened
        {
            get { return opened; }
            set { opened = value; }
        }
        /// <summary>
        /// True while the mid panel shows search results rather than a category folder.
        /// </summary>
        public bool Searched
        {
            get { return searched; }
            set { searched = value; }
        }
        /// <summary>
        /// 1 Max, 2 Mat, 3 Pictures, 4 Backgrounds, 5 HDRI, 6 AutoCAD, 7 IES, 8 MaxScript, 9 Textures.
        /// </summary>
        public int Selection_Number
        {
            get { return selection_Number; }
            set { selection_Number = value; }
        }
    }
}
