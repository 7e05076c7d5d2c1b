/*
 * Looks on each logical drive, in the order Environment.GetLogicalDrives returns them, for the
 * MainFolder_2 setting; only if no drive has it does it look for MainFolder. It returns the first
 * existing drive-plus-folder path, or "" when neither exists, and Search.start_search does nothing
 * while Mainroot is "".
 */
using System;
using System.IO;
namespace Main_Dialog.Classess
{
    class VN_Root
    {
        public String FindRRoot()
        {

            string Mainroot = "";
            var drives = Environment.GetLogicalDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                string disk = drives[i];
                if (Directory.Exists(disk + Main_Dialog.Properties.Settings.Default.MainFolder_2))
                {
                    Mainroot = disk + Main_Dialog.Properties.Settings.Default.MainFolder_2;
                    break;
                }
            }
            if (Mainroot == "")
            {
                for (int i = 0; i < drives.Length; i++)
                {
                    string disk = drives[i];
                    if (Directory.Exists(disk + Main_Dialog.Properties.Settings.Default.MainFolder))
                    {
                        Mainroot = disk + Main_Dialog.Properties.Settings.Default.MainFolder;
                        break;
                    }
                }
            }
            return Mainroot;
        }
    }
}
