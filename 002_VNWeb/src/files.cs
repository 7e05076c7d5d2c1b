/*
 * Walks a directory tree recursively, either resetting each file's attributes to Normal or
 * counting the files beneath it. Both methods handle a folder's own files first, then recurse into
 * each subfolder.
 */
using System.IO;

namespace VN_Web
{
    class files
    {
        public void clear_readonly(string directory)
        {
            DirectoryInfo folder = new DirectoryInfo(directory);
            if (!folder.Exists)
                return;

            FileInfo[] m_files = folder.GetFiles();
            for (int i = 0; i < m_files.Length; i++)
            {
                // Failures on single files are swallowed so one locked or inaccessible file
                // doesn't stop the rest of the walk.
                try { File.SetAttributes(m_files[i].FullName, FileAttributes.Normal); }
                catch { }
            }

            DirectoryInfo[] folders = folder.GetDirectories();
            for (int i = 0; i < folders.Length; i++)
            {
                clear_readonly(folders[i].FullName);
            }
        }

        /// <summary>
        /// The running total is threaded through the recursion: each call adds its own file count
        /// to num and passes the sum into the next subfolder, so callers start with 0.
        /// </summary>
        public int files_count(int num, string directory)
        {
            DirectoryInfo folder = new DirectoryInfo(directory);
            if (!folder.Exists)
                return 0;

            FileInfo[] m_files = folder.GetFiles();
            num += m_files.Length;

            DirectoryInfo[] folders = folder.GetDirectories();
            for (int i = 0; i < folders.Length; i++)
            {
                num = files_count(num, folders[i].FullName);
            }
            return num;
        }
    }
}
