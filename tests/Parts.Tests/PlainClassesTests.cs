/*
 * Exercises file-copying and library-folder helpers against a scratch folder under /tmp. xUnit
 * builds a new class instance for each test, so each fact gets its own root, and Dispose removes
 * that root afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The classes of the WPF parts that hold no WPF type, which run here under Mono: 003's copying
/// of downloads and packed files, and 002's readying of the library folder.
/// </summary>
public class PlainClassesTests : IDisposable
{
    /// <summary>
    /// The GUID in "N" format is 32 hex digits with no hyphens, so each instance gets a distinct
    /// folder.
    /// </summary>
    readonly string root = "/tmp/vn_parts_" + Guid.NewGuid().ToString("N");

    void Write(string path, string text)
    {
        // WriteAllText does not create missing folders, so the parent chain is made first.
        Directory.CreateDirectory(Path.GetDirectoryName(root + "/" + path));
        File.WriteAllText(root + "/" + path, text);
    }

    [Fact]
    public void A_download_tree_merges_into_the_library_overwriting()
    {
        Write("download/Files/Objects/Chairs/File/A.max", "new");
        Write("download/Files/Objects/Chairs/Pic/A.jpg", "pic");
        Write("library/Files/Objects/Chairs/File/A.max", "old");
        Write("library/Files/Objects/Chairs/File/B.max", "kept");
        CALRALOR.Classes.Copy_files copy = new CALRALOR.Classes.Copy_files();
        // The first argument acts as a running count: starting from 0, the two downloaded files
        // give 2. B.max surviving below shows the copy merges rather than replaces.
        Assert.Equal(2, copy.CopyDirectory(0, root + "/download", root + "/library"));
        Assert.Equal("new", File.ReadAllText(root + "/library/Files/Objects/Chairs/File/A.max"));
        Assert.Equal("pic", File.ReadAllText(root + "/library/Files/Objects/Chairs/Pic/A.jpg"));
        Assert.Equal("kept", File.ReadAllText(root + "/library/Files/Objects/Chairs/File/B.max"));
        // A missing source copies nothing and hands back the starting value 5 unchanged.
        Assert.Equal(5, copy.CopyDirectory(5, root + "/none", root + "/library"));

        copy.CopyFileSingle(root + "/download/Files/Objects/Chairs/Pic/A.jpg", root + "/staging/A/Pic/A.jpg");
        // 0A.mse was never written, so this call must neither throw nor create Ms, as asserted
        // below.
        copy.CopyFileSingle(root + "/download/0A.mse", root + "/staging/A/Ms/0A.mse");
        Assert.Equal("pic", File.ReadAllText(root + "/staging/A/Pic/A.jpg"));
        Assert.False(Directory.Exists(root + "/staging/A/Ms"));
    }

    [Fact]
    public void The_library_folder_loses_read_only_and_is_counted()
    {
        Write("VN Plugin/a.txt", "");
        Write("VN Plugin/Files/b.txt", "");
        Write("VN Plugin/Files/Deep/c.txt", "");
        string[] all = Directory.GetFiles(root + "/VN Plugin", "*", SearchOption.AllDirectories);
        // Every level is marked read-only so clear_readonly must reach nested files too.
        foreach (string file in all) File.SetAttributes(file, FileAttributes.ReadOnly);
        VN_Web.files library = new VN_Web.files();
        library.clear_readonly(root + "/VN Plugin");
        Assert.All(all, file => Assert.False(File.GetAttributes(file).HasFlag(FileAttributes.ReadOnly)));
        // The count is recursive: one file at each of three levels gives 3.
        Assert.Equal(3, library.files_count(0, root + "/VN Plugin"));
        Assert.Equal(0, library.files_count(0, root + "/none"));
    }

    public void Dispose()
    {
        // Flags are reset first so the recursive delete is not blocked by read-only files.
        foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories)) File.SetAttributes(file, FileAttributes.Normal);
        Directory.Delete(root, true);
    }
}
