/*
 * Checks the rules beneath the panel's jobs by calling private methods through reflection and
 * using throwaway folders under /tmp, removing each folder afterwards. The checks cover search
 * scoring and ranking across an index file, extension matching, page button layout, the light
 * preview's failure and culture handling, and the web category lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Main_Dialog.Classess;
using Main_Dialog.Controlers;
using Xunit;

/// <summary>
/// The rules the panel's jobs rest on: search scoring and ranking, extension matching, page
/// arithmetic, the light preview's error path and the web category lists.
/// </summary>
public class RulesTests
{
    /// <summary>
    /// Invokes a private instance method by name. The name must be unique on the type, or the
    /// lookup fails.
    /// </summary>
    static object Call(object owner, string method, params object[] args)
    {
        return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
    }

    static string Temp()
    {
        string path = "/tmp/vn_rules_" + Guid.NewGuid().ToString("N");
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>
    /// Scores from highest to lowest tier: 100 for a match ignoring case, 90 for a match ignoring
    /// spaces, 60 when the keyword starts with the word, 20 when it contains it, 50 and 10 for
    /// matches found only once spaces are removed, 5 when the word starts with the keyword, and 0
    /// otherwise.
    /// </summary>
    [Theory]
    [InlineData("chair", "Chair", 100)]
    [InlineData("redchair", "red chair", 90)]
    [InlineData("chair", "chairs", 60)]
    [InlineData("chair", "armchair", 20)]
    [InlineData("red ch", "redchair", 50)]
    [InlineData("dch", "red chair", 10)]
    [InlineData("chairs", "chair", 5)]
    [InlineData("xyz", "chair", 0)]
    public void Search_scores_each_tier(string word, string keyword, int score)
    {
        Assert.Equal(score, Call(new Search(), "percentage", word, keyword));
    }

    [Fact]
    public void Search_reads_the_index_and_ranks_across_words()
    {
        Search search = new Search { Mainroot = Temp() };
        search.Search_Value.Clear();
        search.Search_Buttons.Clear();
        // The translation list is static and shared by every Search, so it is cleared before and
        // after the test.
        List<string> translations = (List<string>)typeof(Search).GetField("search_translate", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        translations.Clear();
        try
        {
            Directory.CreateDirectory(search.Mainroot + "/Programs");
            File.WriteAllText(search.Mainroot + "/Programs/web_search_3.txt", "head\nhead\nred?rot>rouge\nA??B\nchair\nB?C\nlamp\n");
            search.read_from_file();
            Assert.Equal(new[] { "red", "chair", "lamp" }, search.Search_Value);
            Assert.Equal(new[] { "rot>rouge", "", "" }, translations);
            Assert.Equal(new[] { "A?B", "B?C", "" }, search.Search_Buttons);
            Assert.Empty((List<string>)Call(search, "finded", "lamp"));
            // red leads to A and B and chair leads to B and C. B is hit by both words, so it ranks
            // first. rouge matches through red's other names, and lamp has no buttons, so it finds
            // nothing.
            Assert.Equal(new[] { "B", "A", "C" }, (List<string>)Call(search, "finded", "red+chair"));
            Assert.Equal(new[] { "A", "B" }, (List<string>)Call(search, "finded", "rouge"));
        }
        finally
        {
            search.Search_Value.Clear();
            search.Search_Buttons.Clear();
            translations.Clear();
            Directory.Delete(search.Mainroot, true);
        }
    }

    [Fact]
    public void Create_menu_matches_extensions_ignoring_case()
    {
        string folder = Temp();
        foreach (string name in new[] { "a.JPG", "b.tif", "c.png", "d.jpeg", "e" })
            File.WriteAllText(folder + "/" + name, "");
        Create_Menu menu = new Create_Menu();
        // Matching ignores case, and each pattern is matched on its own, so the repeated .jpg
        // lists a.JPG twice. A missing folder gives null, and remove drops the extension and
        // upper-cases the name.
        FileInfo[] found = (FileInfo[])Call(menu, "get_files", new DirectoryInfo(folder), ".jpg|.TIF|.jpg");
        Assert.Equal(new[] { "a.JPG", "a.JPG", "b.tif" }, found.Select(f => f.Name).OrderBy(n => n));
        Assert.Null(Call(menu, "get_files", new DirectoryInfo(folder + "/none"), ".jpg"));
        Assert.Equal("CHAIR", Call(menu, "remove", "chair.Max", ".max|.mat"));
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Each page gets a button, except that a single page gets none. Buttons sit five to a row, 26
    /// apart across and 19 apart down. For example, 60 items at 10 a page make 6 buttons in two
    /// rows and a height of 42, and a current number of 0 marks the first button green.
    /// </summary>
    [Theory]
    [InlineData(10, 10, 1, 0, 0)]
    [InlineData(23, 10, 0, 3, 23)]
    [InlineData(60, 10, 6, 6, 42)]
    public void Pages_lays_out_one_button_a_page_five_a_row(int count, int each, int current, int buttons, int height)
    {
        Pages pages = new Pages { count = count, Eachpage = each, CurrentNumber = current };
        pages.refresh();
        Assert.Equal(buttons, pages.Controls.Count);
        Assert.Equal(height, pages.Height);
        if (buttons == 0) return;
        Assert.Equal(System.Drawing.Color.Green, pages.Controls[Math.Max(current, 1) - 1].BackColor);
        Assert.Equal(new System.Drawing.Point(26 * ((buttons - 1) % 5), 19 * ((buttons - 1) / 5)), pages.Controls[buttons - 1].Location);
    }

    [Fact]
    public void A_malformed_light_file_adds_nothing()
    {
        using (Harness h = new Harness())
        {
            string bad = h.Root + "/BAD.ies";
            File.WriteAllText(bad, "no photometric data\n");
            // The preview calculation throws on the bad file, so adding it leaves the leaf with no
            // files and no tiles.
            Assert.ThrowsAny<Exception>(() => new web_preview().Calculator(bad, 100));
            h.Item("Light_menu", "Lights/Spot").PerformClick();
            Harness.OpenFile(bad, () => h.Click("btnAdd"));
            string spot = h.Root + "/Files/Lights/Spot";
            Assert.Empty(Directory.GetFiles(spot, "*", SearchOption.AllDirectories));
            Assert.Empty(h.Tiles());
        }
    }

    [Fact]
    public void The_light_preview_reads_fractional_values_in_any_culture()
    {
        string folder = Temp();
        // The file uses fractional values written with a point. The preview must come out the same
        // under de-DE, where the decimal separator is a comma.
        File.WriteAllText(folder + "/half.ies", "IESNA:LM-63-1995\nTILT=NONE\n1 1000 1 3 1 1 1 0 0 0\n1 1 100\n0 45.5 90\n0\n1000 500.5 0\n");
        Func<string, int[]> pixels = culture =>
        {
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                using (System.Drawing.Bitmap preview = new web_preview().Calculator(folder + "/half.ies", 40))
                    return Enumerable.Range(0, 1600).Select(p => preview.GetPixel(p % 40, p / 40).ToArgb()).ToArray();
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = before; }
        };
        Assert.Equal(pixels(""), pixels("de-DE"));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void Web_categories_list_names_with_their_parent_indexes()
    {
        string root = Temp();
        foreach (string folder in new[] { "VN Objects/Objects/Persian/P1", "VN Objects/Objects/Chairs/Old", "VN Objects/Objects/MAX", "VN PostPro/vn/Textures/Wood/Oak" })
            Directory.CreateDirectory(root + "/" + folder);
        load_cat_web loading = new load_cat_web { Mainroot = root };
        loading.load_Hard_info();
        // The 20 entries form groups of four: a list of names, their parent indexes (-1 for a
        // top-level name), a title and an icon. For Objects, P1 sits under Persian (index 0) and
        // Old sits under Chairs (index 3), while the MAX folder is left out.
        Assert.Equal(20, loading.categories.Count);
        Assert.Equal(new[] { "Persian,P1,Objects,Chairs,Old,Add New Category,", "-1,0,-1,2,3,-1,", "Objects", "web_obj.png" }, loading.categories.Take(4));
        Assert.Equal(new[] { "Persian,Materials,Add New Category,", "-1,-1,-1," }, loading.categories.Skip(4).Take(2));
        Assert.Equal(new[] { "Wood,Oak,Add New Category,", "-1,0,-1,", "Textures" }, loading.categories.Skip(8).Take(3));
        Directory.Delete(root, true);
    }
}
