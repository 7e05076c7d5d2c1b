using System.IO;



namespace CALRALOR.Classes
{
    class VN_Root
    {
        /// <summary>
        /// Returns the first drive holding a "seldevio" folder, checking every drive before falling
        /// back to "vn plugin". It returns "" when neither folder is found.
        /// </summary>
        public string FindRRoot()
        {
            string result = "";
            string[] root = Directory.GetLogicalDrives();
            for (int i = 0; i < root.Length; i++)
            {
                if (Directory.Exists(root[i] + "seldevio"))
                {
                    result = root[i] + "seldevio";
                    // Setting i past the end stops the loop at the first match.
                    i = root.Length;
                }
            }
            if (result == "")
            {
                for (int i = 0; i < root.Length; i++)
                {
                    if (Directory.Exists(root[i] + "vn plugin"))
                    {
                        result = root[i] + "vn plugin";
                        i = root.Length;
                    }
                }
            }
            return result;
        }
    }
}
