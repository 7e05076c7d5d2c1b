using System.IO;

namespace CALRALOR.Classes
{
    /// <summary>
    /// Copies downloaded and packed files, creating folders and overwriting what is there.
    /// </summary>
    class Copy_files
    {
        /// <summary>
        /// Merges the tree under source into target. number is a running count of copied files
        /// passed down the recursion, so start with 0; a missing source copies nothing.
        /// </summary>
        public int CopyDirectory(int number, string source, string target)
        {
            if (!Directory.Exists(source))
                return number;
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
                number++;
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                number = CopyDirectory(number, folder, Path.Combine(target, Path.GetFileName(folder)));
            }
            return number;
        }

        /// <summary>
        /// Copies one file, creating the target's folder; a missing source is skipped.
        /// </summary>
        public void CopyFileSingle(string from, string to)
        {
            if (!File.Exists(from))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(from, to, true);
        }
    }
}
