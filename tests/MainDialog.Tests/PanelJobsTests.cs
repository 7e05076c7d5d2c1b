/*
 * Drives the panel through its controls and checks the results, with each test building a fresh
 * library under a Harness and disposing it afterwards. Clicks reach the panel through menus,
 * buttons, raised events and modal dialogs that the Harness answers. Results are checked in three
 * places: on disk under Root, in the tiles and controls the panel shows, and in the run_vn command
 * lines that Lines() returns. Several tests call Lines() and ignore what it returns, so that the
 * later check sees only the lines produced after that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Main_Dialog.Controlers;
using Xunit;

/// <summary>
/// One test a job of the panel, driven through its buttons, menus and text box.
/// </summary>
public class PanelJobsTests
{
    /// <summary>
    /// Builds the command line the panel is expected to send for an item, with the path after @ and
    /// the scale in quotes. For example, Run("/r/x", 3, 1, 1, "1", "150") gives run_vn @"/r/x"
    /// "150" 3 1 "" 1 1  "" (note the two spaces before the last pair of quotes, which Close and
    /// Reload share).
    /// </summary>
    static string Run(string path, int code, int renderer, int item, string option = "0", string scale = "")
    {
        return "run_vn @\"" + path + "\" \"" + scale + "\" " + code + " " + renderer + " \"\" " + item + " " + option + "  \"\"";
    }

    /// <summary>
    /// Close and Reload are the same command with empty path and scale, code 1 or 2, renderer 1,
    /// item 0 and option 0.
    /// </summary>
    static readonly string Close = "run_vn \"\" \"\" 1 1 \"\" 0 0  \"\"";
    static readonly string Reload = "run_vn \"\" \"\" 2 1 \"\" 0 0  \"\"";

    /// <summary>
    /// Adds leaf Objects/Many with 205 empty .max files named M000 to M204. At 100 tiles a page
    /// that makes pages of 100, 100 and 5, which the paging and panning tests count on.
    /// </summary>
    static void Many(Harness h)
    {
        h.Leaf("Objects/Many");
        for (int i = 0; i < 205; i++) File.WriteAllText(h.Root + "/Files/Objects/Many/File/M" + i.ToString("000") + ".max", "");
    }

    /// <summary>
    /// Sorted so that the check does not depend on the order the folders were listed in.
    /// </summary>
    static List<string> Texts(ToolStripItemCollection items)
    {
        return items.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t).ToList();
    }

    [Fact]
    public void Category_menus_mirror_the_library_and_end_in_add_new()
    {
        using (Harness h = new Harness())
        {
            // The default library gives Objects the leaves Chairs and Empty plus Tables with Glass
            // and Wood, and gives each other menu a single empty leaf.
            ContextMenuStrip objects = h.Menu("objects_menu");
            Assert.Equal("Add New Category", objects.Items[objects.Items.Count - 1].Text);
            Assert.Equal(new[] { "Chairs", "Empty", "Tables" }, Texts(h.Item("objects_menu", "Objects").DropDownItems));
            Assert.Equal(new[] { "Glass", "Wood" }, Texts(h.Item("objects_menu", "Objects/Tables").DropDownItems));
            Assert.Empty(h.Item("objects_menu", "Objects/Chairs").DropDownItems);
            string[][] others =
            {
                new[] { "materials_menu", "Materials/Metal" }, new[] { "textures_menu", "Textures/Wood" },
                new[] { "hdri_menu", "HDRI/Sky" }, new[] { "functions_menu", "Extended/Scripts" },
                new[] { "Light_menu", "Lights/Spot" }, new[] { "_3dmax_menu", "Max_Files/Scenes" },
            };
            foreach (string[] menu in others)
            {
                Assert.Empty(h.Item(menu[0], menu[1]).DropDownItems);
                Assert.Equal("Add New Category", h.Menu(menu[0]).Items.Cast<ToolStripItem>().Last().Text);
            }
            // The menu opens on mouse down rather than on click, and it is closed again so that it
            // does not stay open after the test.
            h.MouseDown("btnObjects");
            Assert.True(objects.Visible);
            objects.Close();
        }
    }

    [Fact]
    public void A_leaf_lists_its_tiles_with_thumbnails_captions_and_pages()
    {
        // Many adds a fourth Objects leaf holding 205 files, used below for paging.
        using (Harness h = new Harness(Many))
        {
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            List<VNButton> tiles = h.Tiles();
            Assert.Equal(new[] { "CHAIR1.max", "CHAIR2.max", "CHAIR3.max" }, tiles.Select(t => t.btn_name).OrderBy(n => n));
            // A caption reads "number - text". CHAIR1 has a description, so its text is "Red
            // chair", while CHAIR3 has none and falls back to its file name.
            Assert.Equal("Red chair", Harness.Caption(tiles.First(t => t.btn_name == "CHAIR1.max")).Split(new[] { " - " }, 2, StringSplitOptions.None)[1]);
            Assert.EndsWith(" - CHAIR3.max", Harness.Caption(tiles.First(t => t.btn_name == "CHAIR3.max")));
            Bitmap thumb = (Bitmap)((PictureBox)tiles.First(t => t.btn_name == "CHAIR2.max").Controls["pic"]).Image;
            // The thumbnail for CHAIR2 is read from its small picture, which is blue, so a pixel
            // from it must be high in blue and low in red.
            Assert.True(thumb.GetPixel(50, 30).B > 200 && thumb.GetPixel(50, 30).R < 60);
            Assert.Equal(" 3 item - Objects\\Chairs", h.Get<Label>("lblCounter").Text);

            h.Item("objects_menu", "Objects/Many").PerformClick();
            Pages pages = h.Get<Pages>("pages1");
            // 205 files at 100 a page give three page buttons. Opening the leaf shows the last
            // page, so only its 5 tiles are shown.
            Assert.Equal(new[] { "1", "2", "3" }, pages.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Equal(3, pages.CurrentNumber);
            Assert.Equal(5, h.Tiles().Count);

            h.Item("objects_menu", "Objects/Empty").PerformClick();
            Assert.Empty(h.Tiles());
            // Opening a leaf with no folders creates File, Pic and SmallPic for it.
            foreach (string folder in new[] { "File", "Pic", "SmallPic" })
                Assert.True(Directory.Exists(h.Root + "/Files/Objects/Empty/" + folder));
        }
    }

    [Fact]
    public void A_tile_click_sends_its_item_with_renderer_state_and_options()
    {
        using (Harness h = new Harness())
        {
            string chairs = h.Root + "/Files/Objects/Chairs";
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            h.Click("btnMini");
            // Load more (btnMini) puts the toolbar into tools_panel. Merge mode index 1 and scale
            // 150 become the option and scale fields of the command.
            toolbar tools = h.Panel.Controls.Find("tools_panel", true)[0].Controls.OfType<toolbar>().Single();
            ((ComboBox)tools.Controls["merge_mode"]).SelectedIndex = 1;
            ((NumericUpDown)tools.Controls["merge_scale"]).Value = 150;
            h.Lines();
            VNButton chair = h.Tiles().First(t => t.btn_name == "CHAIR1.max");
            Harness.ClickTile(chair);
            // An Objects tile sends code 3 with renderer 1 and item 1, followed by the merge
            // option and the scale chosen on the toolbar.
            Assert.Equal(new[] { Run(chair.file_path, 3, 1, 1, "1", "150") }, h.Lines());
            Assert.Equal(chairs + "/File/CHAIR1.max", chair.file_path);

            // Hovering a thumbnail opens the big preview at 500 wide. The size reads 0.00 MB
            // because the chair file is empty.
            Harness.Raise(chair.Controls["pic"], "OnMouseEnter", EventArgs.Empty);
            Big_Pic big = h.Field<Big_Pic>(h.Panel, "big_pic");
            Assert.True(big.Visible);
            Assert.Equal("CHAIR1.max", big.Controls["label_name"].Text);
            Assert.Equal(500, ((PictureBox)big.Controls["pic_box"]).Image.Width);
            Assert.Equal("0.00 MB", big.Controls["label_Size"].Text);

            h.Item("materials_menu", "Materials/Metal").PerformClick();
            VNButton steel = h.Tiles().First(t => t.btn_name == "STEEL.mat");
            Harness.Raise(steel.Controls["pic"], "OnMouseEnter", EventArgs.Empty);
            // For a material, hovering moves the slots dialog onto the hovered tile, and its slot
            // number (5 here) becomes the option field for item 2.
            Assert.Same(steel, h.Panel.slots_dialog.Parent);
            ((NumericUpDown)h.Panel.slots_dialog.Controls["slot_num"]).Value = 5;
            Harness.ClickTile(steel);
            Assert.Equal(new[] { Run(steel.file_path, 3, 1, 2, "5") }, h.Lines());

            // A script's help text is read from Help/<NAME>.txt beside its files. A right click
            // shows that text, and a left click runs the script as item 5.
            Directory.CreateDirectory(h.Root + "/Files/Extended/Scripts/Help");
            File.WriteAllText(h.Root + "/Files/Extended/Scripts/Help/HELLO.txt", "Says hello.");
            h.Item("functions_menu", "Extended/Scripts").PerformClick();
            VNButton script = h.Tiles().Single();
            Harness.ClickTile(script, MouseButtons.Right);
            MaxScript_Form help = h.Field<MaxScript_Form>(h.Panel, "maxscriptForm");
            Assert.True(help.Visible);
            Assert.Equal("Says hello.", help.Controls["help_box"].Text);
            Harness.ClickTile(script);
            Assert.Equal(new[] { Run(script.file_path, 3, 1, 5) }, h.Lines());
        }
    }

    [Fact]
    public void Add_new_category_makes_the_folders_and_reloads()
    {
        using (Harness h = new Harness())
        {
            // The last item of each category menu is Add New Category.
            ToolStripItem add = h.Menu("objects_menu").Items.Cast<ToolStripItem>().Last();
            h.Lines();
            // WithDialog fills in the Add_New form that the click opens and presses OK. The panel
            // then makes the three folders for the new leaf and sends Reload.
            Harness.WithDialog<Add_New>(f => { f.Controls["name_box"].Text = "Sofas"; ((Button)f.Controls["btn_ok"]).PerformClick(); }, () => add.PerformClick());
            foreach (string folder in new[] { "File", "Pic", "SmallPic" })
                Assert.True(Directory.Exists(h.Root + "/Files/Objects/Sofas/" + folder));
            Assert.Equal(new[] { Reload }, h.Lines());

            // OK is pressed with the name box as the form opens it. No folder is added (Chairs,
            // Empty, Tables and Sofas make 4) and nothing is sent.
            Harness.WithDialog<Add_New>(f => ((Button)f.Controls["btn_ok"]).PerformClick(), () => add.PerformClick());
            Assert.Equal(4, Directory.GetDirectories(h.Root + "/Files/Objects").Length);
            Assert.Empty(h.Lines());
        }
    }

    /// <summary>
    /// Flattens a menu into its leaves, depth first in menu order. For Objects that gives Chairs,
    /// Empty, Tables/Glass and Tables/Wood.
    /// </summary>
    static List<ToolStripMenuItem> Leaves(ToolStripMenuItem item)
    {
        if (item.DropDownItems.Count == 0) return new List<ToolStripMenuItem> { item };
        return item.DropDownItems.Cast<ToolStripMenuItem>().SelectMany(Leaves).ToList();
    }

    [Fact]
    public void Previous_and_next_move_to_the_neighbouring_leaf_and_stop_at_the_end()
    {
        using (Harness h = new Harness())
        {
            List<ToolStripMenuItem> leaves = Leaves(h.Item("objects_menu", "Objects"));
            Assert.Equal(4, leaves.Count);
            leaves[0].PerformClick();
            // Next and previous move the check mark to the neighbouring leaf. Next from the last
            // leaf stays put, and only one leaf is ever checked.
            h.Click("btnPost");
            Assert.True(leaves[1].Checked);
            h.Click("btnPre");
            Assert.True(leaves[0].Checked);
            leaves[3].PerformClick();
            h.Click("btnPost");
            Assert.True(leaves[3].Checked);
            Assert.Equal(1, leaves.Count(l => l.Checked));
        }
    }

    [Fact]
    public void Refresh_and_page_buttons_reload_the_current_leaf()
    {
        Action<Harness> library = l =>
        {
            Many(l);
            // Materials ends up with three leaves: the default Metal plus Stone and Glass.
            l.Leaf("Materials/Stone", "SLATE.mat:Gray", "GRANITE.mat:Black");
            l.Leaf("Materials/Glass", "CLEAR.mat:White", "FROST.mat:Silver");
        };
        using (Harness h = new Harness(library))
        {
            // Three leaves side by side: "previous" from the last one leaves the walk's flags set.
            List<ToolStripMenuItem> leaves = Leaves(h.Item("materials_menu", "Materials"));
            leaves[2].PerformClick();
            h.Click("btnPre");
            // A leaf's Tag holds its folder. Adding a file there and refreshing shows 3 tiles, the
            // 2 slates plus NEW.mat, which proves the reload read the checked leaf again.
            File.WriteAllText(leaves[1].Tag + "/File/NEW.mat", "");
            h.Click("btnRefreshCategory");
            Assert.True(leaves[1].Checked);
            Assert.Equal(3, h.Tiles().Count);

            h.Item("objects_menu", "Objects/Many").PerformClick();
            // Page 1 of the 205 Many files holds a full 100 tiles.
            h.Get<Pages>("pages1").Controls.Cast<Button>().First(b => b.Text == "1").PerformClick();
            Assert.Equal(100, h.Tiles().Count);
            Assert.Equal(1, h.Get<Pages>("pages1").CurrentNumber);
        }
    }

    /// <summary>
    /// Reads an image's size and disposes it, so the file is not held open.
    /// </summary>
    static Size SizeOf(string path)
    {
        using (Image image = Image.FromFile(path)) return image.Size;
    }

    [Fact]
    public void The_add_button_brings_items_into_the_current_leaf()
    {
        using (Harness h = new Harness())
        {
            string input = h.Root + "/input";
            Directory.CreateDirectory(input);
            // An 800 by 400 picture is scaled to 500 by 250 for the preview and 100 by 50 for the
            // thumbnail. Both keep the 2:1 shape, are saved as JPEG under the upper-cased name,
            // and the source keeps its own name under File.
            Harness.Picture(input + "/bark.png", Color.Brown, 800, 400);
            h.Item("textures_menu", "Textures/Wood").PerformClick();
            Harness.OpenFile(input + "/bark.png", () => h.Click("btnAdd"));
            string wood = h.Root + "/Files/Textures/Wood";
            Assert.Equal(new Size(500, 250), SizeOf(wood + "/Pic/BARK.jpg"));
            Assert.Equal(new Size(100, 50), SizeOf(wood + "/SmallPic/BARK.jpg"));
            Assert.True(File.Exists(wood + "/File/bark.png"));
            // Wood already held one item, so adding one more gives 2 tiles.
            Assert.Equal(2, h.Tiles().Count);

            // A small photometric light file in IES format. The preview drawn from it is 500
            // square, bright below its centre and dark near its top edge.
            File.WriteAllText(input + "/spot.ies", "IESNA:LM-63-1995\nTILT=NONE\n1 1000 1 3 1 1 1 0 0 0\n1 1 100\n0 90 180\n0\n1000 500 0\n");
            h.Item("Light_menu", "Lights/Spot").PerformClick();
            Harness.OpenFile(input + "/spot.ies", () => h.Click("btnAdd"));
            string spot = h.Root + "/Files/Lights/Spot";
            using (Bitmap preview = new Bitmap(spot + "/Pic/SPOT.jpg"))
            {
                Assert.Equal(new Size(500, 500), preview.Size);
                Assert.True(preview.GetPixel(250, 300).R > 200);
                Assert.True(preview.GetPixel(250, 20).R < 40);
            }
            Assert.Equal(new Size(100, 100), SizeOf(spot + "/SmallPic/SPOT.jpg"));

            File.WriteAllText(input + "/tool.ms", "");
            File.WriteAllText(input + "/sun.hdr", "");
            // Scripts and HDR files get a drawn icon instead of a picture of their own: a white
            // background with some dark pixels on its middle row.
            string[][] named = { new[] { "functions_menu", "Extended/Scripts", "tool.ms", "TOOL" }, new[] { "hdri_menu", "HDRI/Sky", "sun.hdr", "SUN" } };
            foreach (string[] add in named)
            {
                h.Item(add[0], add[1]).PerformClick();
                Harness.OpenFile(input + "/" + add[2], () => h.Click("btnAdd"));
                string leaf = h.Root + "/Files/" + add[1];
                using (Bitmap icon = new Bitmap(leaf + "/Pic/" + add[3] + ".jpg"))
                {
                    Assert.Equal(new Size(500, 500), icon.Size);
                    Assert.True(icon.GetPixel(2, 2).R > 240);
                    Assert.Contains(Enumerable.Range(0, 500), x => icon.GetPixel(x, 250).R < 100);
                }
                Assert.True(File.Exists(leaf + "/File/" + add[2]));
            }

            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            h.Lines();
            h.Click("btnAdd");
            // For Objects and Materials, Add sends code 5 with the leaf folder and does not import
            // a file. Switching the renderer to 2 changes the renderer field of the next command.
            h.Panel.refresh_renderer(2);
            h.Item("materials_menu", "Materials/Metal").PerformClick();
            h.Click("btnAdd");
            Assert.Equal(new[] { Run(h.Root + "/Files/Objects/Chairs", 5, 1, 1), Run(h.Root + "/Files/Materials/Metal", 5, 2, 2) }, h.Lines());

            h.Item("_3dmax_menu", "Max_Files/Scenes").PerformClick();
            h.Click("btnAdd");
            // For Max files, Add opens a menu. Save Current Scene sends code 21 and Save Selected
            // sends code 20, both as item 7 with the leaf folder.
            ContextMenuStrip tools = h.Field<ContextMenuStrip>(h.Panel, "Maxtols");
            Assert.Equal(new[] { "Save Current Scene", "Save Selected" }, tools.Items.Cast<ToolStripItem>().Select(i => i.Text));
            tools.Items[0].PerformClick();
            tools.Items[1].PerformClick();
            string scenes = h.Root + "/Files/Max_Files/Scenes";
            Assert.Equal(new[] { Run(scenes, 21, 1, 7), Run(scenes, 20, 1, 7) }, h.Lines());
            tools.Close();
        }
    }

    [Fact]
    public void Close_reload_web_and_a_locked_program_send_their_codes()
    {
        using (Harness h = new Harness())
        {
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            h.Lines();
            h.Click("btnClose");
            h.Click("btnRefresh");
            h.Click("btnWeb");
            // Close and Refresh send codes 1 and 2 with no path. Web sends code 6 with the current
            // leaf folder.
            Assert.Equal(new[] { Close, Reload, Run(h.Root + "/Files/Objects/Chairs", 6, 1, 1) }, h.Lines());

            // With activation text NONE, opening a category menu sends code 10 instead, and the
            // menu stays hidden.
            h.Panel.activation_update("NONE");
            h.MouseDown("btnMaterials");
            Assert.Equal(new[] { "run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"" }, h.Lines());
            Assert.False(h.Menu("materials_menu").Visible);
        }
    }

    [Fact]
    public void Load_more_adds_the_toolbar_and_takes_it_away()
    {
        using (Harness h = new Harness())
        {
            Panel bar = h.Get<Panel>("tools_panel");
            int top = h.Gallery.Top;
            h.Click("btnMini");
            toolbar tools = bar.Controls.OfType<toolbar>().Single();
            // The toolbar sets the bar's height, and the gallery moves down by its height less the
            // bar's 38. With an 80 high toolbar, for example, the gallery moves down by 42. A
            // second click undoes both changes.
            Assert.Equal(tools.Height, bar.Height);
            Assert.True(tools.Height > 38);
            Assert.Equal(top + tools.Height - 38, h.Gallery.Top);
            h.Click("btnMini");
            Assert.Empty(bar.Controls.OfType<toolbar>());
            Assert.Equal(38, bar.Height);
            Assert.Equal(top, h.Gallery.Top);
        }
    }

    [Fact]
    public void Pan_buttons_scroll_down_and_up_and_stop_at_the_ends()
    {
        using (Harness h = new Harness(Many))
        {
            h.Item("objects_menu", "Objects/Many").PerformClick();
            // Each pan button starts its own timer, which scrolls the gallery until the end is
            // reached and then stops. Until waits for the timer to stop.
            Timer down = h.Field<Timer>(h.Panel, "pan_timer");
            Timer up = h.Field<Timer>(h.Panel, "Pan_Timer_2");
            h.Click("pan_btn");
            Harness.Until(() => !down.Enabled);
            Assert.False(down.Enabled);
            int bottom = h.Gallery.VerticalScroll.Value;
            Assert.True(bottom > 100);
            h.Click("pan_btn_up");
            Harness.Until(() => !up.Enabled);
            Assert.False(up.Enabled);
            // Scrolling back up ends near the top. The small range allows for the last step.
            Assert.InRange(h.Gallery.VerticalScroll.Value, 0, 8);
        }
    }

    [Fact]
    public void The_search_box_jumps_searches_hides_slots_and_guards_shortcuts()
    {
        using (Harness h = new Harness(lib =>
        {
            Many(lib);
            // The index file starts with two header lines, followed by pairs of lines: keywords,
            // then the buttons they lead to. In a keyword line, ? separates the word from its
            // other names and > separates the names from each other.
            File.WriteAllText(lib.Root + "/Programs/web_search_3.txt",
                "index\nversion\nchair?seat>stool\n/=O/Chairs>CHAIR2??/=O/Chairs>CHAIR1\nred chair?\n/=O/Chairs>CHAIR1\nmetal?\n/=M/Metal>GOLD\n");
        }))
        {
            TextBox box = h.Get<TextBox>("txtSearch");
            Assert.True(box.Visible);
            // While the box has focus, the host's keyboard shortcuts are turned off so that typing
            // reaches the box. They are turned back on when the box loses focus.
            Harness.Raise(box, "OnGotFocus", EventArgs.Empty);
            Harness.Raise(box, "OnLostFocus", EventArgs.Empty);
            Assert.Equal(new[] { "DisableAccelerators", "EnableAccelerators" }, h.Lines());

            h.Item("objects_menu", "Objects/Many").PerformClick();
            h.Get<Pages>("pages1").Controls.Cast<Button>().First(b => b.Text == "1").PerformClick();
            // Typing a plain number scrolls the gallery instead of searching.
            box.Text = "3";
            Assert.Equal(240, h.Gallery.VerticalScroll.Value);

            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            box.Text = "chair";
            Harness.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
            // Pressing Return on a word lists the matching items in ranked order, each numbered
            // and with its leaf folder as fullpath, and sends code 13.
            Assert.Equal(new[] { "1 - CHAIR1.max", "2 - CHAIR2.max" }, h.Tiles().Select(Harness.Caption));
            Assert.Equal(h.Root + "/Files/Objects/Chairs", h.Tiles()[0].fullpath);
            Assert.Equal(new[] { "run_vn \"\" \"\" 13 1 \"\" 0 0  \"\"" }, h.Lines());

            box.Text = "metal";
            Harness.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
            VNButton gold = h.Tiles().Single();
            // The result for a material has State 2, so hovering it shows the slots dialog. A
            // search that finds nothing hides the dialog.
            Assert.Equal(2, gold.State);
            Harness.Raise(gold.Controls["pic"], "OnMouseEnter", EventArgs.Empty);
            Assert.True(h.Panel.slots_dialog.Visible);
            box.Text = "vn";
            Harness.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
            Assert.False(h.Panel.slots_dialog.Visible);
        }
    }

    [Fact]
    public void The_colour_search_shows_the_nearest_thumbnails_first()
    {
        using (Harness h = new Harness(lib => lib.Leaf("Objects/Blues", "BLUE1.max:Navy", "BLUE2.max:Blue", "BLUE3.max:MediumBlue")))
        {
            ProgressBar progress = h.Get<ProgressBar>("progressBar1");
            h.Item("textures_menu", "Textures/Wood").PerformClick();
            // Wood holds no picture of the picked colour, so the search ends with the progress bar
            // hidden.
            Harness.PickColor(Color.Blue, () => h.Click("btn_color_search"));
            Assert.False(progress.Visible);

            h.Item("objects_menu", "Objects/Blues").PerformClick();
            h.Lines();
            Harness.PickColor(Color.Blue, () => h.Click("btn_color_search"));
            Harness.Until(() => !progress.Visible);
            Assert.Equal(Color.Blue.ToArgb(), h.Get<Button>("btn_color_search").BackColor.ToArgb());
            // Results are the thumbnail names in order of nearness to the picked colour. For Blue
            // that is Blue, then MediumBlue, then Navy. Each result's file_path points back to its
            // item under File, joined with a backslash.
            Assert.Equal(new[] { "BLUE2.jpg", "BLUE3.jpg", "BLUE1.jpg" }, h.Tiles().Take(3).Select(t => t.btn_name));
            Assert.Equal(h.Root + "/Files/Objects/Blues/File\\BLUE2.max", h.Tiles()[0].file_path);
            Assert.Equal(new[] { "run_vn \"\" \"\" 13 1 \"\" 0 0  \"\"" }, h.Lines());

            Harness.PickColor(Color.Navy, () => h.Click("btn_color_search"));
            Harness.Until(() => !progress.Visible);
            Assert.Equal(Color.Navy.ToArgb(), h.Get<Button>("btn_color_search").BackColor.ToArgb());
            Assert.Equal(new[] { "BLUE1.jpg", "BLUE3.jpg", "BLUE2.jpg" }, h.Tiles().Take(3).Select(t => t.btn_name));
        }
    }

    [Fact]
    public void The_colour_search_takes_near_hues_and_tinted_greys_and_passes_an_unreadable_thumbnail()
    {
        using (Harness h = new Harness(lib =>
        {
            lib.Leaf("Objects/Broken", "GOOD.max:Red");
            lib.Leaf("Objects/Reds", "RED1.max:Crimson", "RED2.max:OrangeRed");
            lib.Leaf("Objects/Greys", "GREY1.max:Gray", "GREY2.max:Gray");
            // Both greys are tinted slightly, 140,128,128 and 128,128,140, so that the Gray search
            // must still take them.
            Harness.Picture(lib.Root + "/Files/Objects/Greys/SmallPic/GREY1.jpg", Color.FromArgb(140, 128, 128), 100, 75);
            Harness.Picture(lib.Root + "/Files/Objects/Greys/SmallPic/GREY2.jpg", Color.FromArgb(128, 128, 140), 100, 75);
        }))
        {
            ProgressBar progress = h.Get<ProgressBar>("progressBar1");
            Func<string, Color, List<string>> search = (leaf, color) =>
            {
                if (leaf != null) h.Item("objects_menu", leaf).PerformClick();
                Harness.PickColor(color, () => h.Click("btn_color_search"));
                Harness.Until(() => !progress.Visible);
                return h.Tiles().Select(t => t.btn_name).OrderBy(n => n).ToList();
            };
            h.Item("objects_menu", "Objects/Broken").PerformClick();
            // A thumbnail that is not a readable image must not stop the search, so the search has
            // to finish with the progress bar hidden.
            File.WriteAllText(h.Root + "/Files/Objects/Broken/SmallPic/BAD.jpg", "not a picture");
            search(null, Color.Red);
            List<string> reds = search("Objects/Reds", Color.Red);
            Assert.Contains("RED1.jpg", reds);
            Assert.Contains("RED2.jpg", reds);
            Assert.Equal(new[] { "GREY1.jpg", "GREY2.jpg" }, search("Objects/Greys", Color.Gray));
        }
    }

    static void PickRenderer(Harness h, string button)
    {
        // Clicking the renderer button opens the Renderer dialog, and the named button in it is
        // then pressed.
        Harness.Raise(h.Get<Button>("btn_vray"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        Renderer dialog = Application.OpenForms.OfType<Renderer>().Single(f => f.Visible);
        ((Button)dialog.Controls[button]).PerformClick();
    }

    [Fact]
    public void The_renderer_dialog_switches_saves_and_reloads_only_on_a_change()
    {
        using (Harness h = new Harness(lib => Directory.CreateDirectory(lib.Root + "/Files/Materials/Empty")))
        {
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            // Corona is renderer 2 and reads items from CORONA_File, which is still empty, so no
            // tiles are shown.
            PickRenderer(h, "btn_corona");
            Assert.Equal(2, Main_Dialog.Properties.Settings.Default.renderer);
            Assert.Empty(h.Tiles());
            File.WriteAllText(h.Root + "/Files/Objects/Chairs/CORONA_File/CHAIR1.max", "");
            // Picking the renderer that is already chosen does not reload, so the chair added to
            // CORONA_File stays hidden.
            PickRenderer(h, "btn_corona");
            Assert.Empty(h.Tiles());
            h.Item("materials_menu", "Materials/Empty").PerformClick();
            // Opening a leaf under Corona creates its CORONA_File folder.
            Assert.True(Directory.Exists(h.Root + "/Files/Materials/Empty/CORONA_File"));
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            PickRenderer(h, "btn_vray");
            Assert.Equal(1, Main_Dialog.Properties.Settings.Default.renderer);
            Assert.Equal(3, h.Tiles().Count);
        }
    }

    [Fact]
    public void The_settings_dialog_saves_its_values_and_reloads_on_a_new_dock()
    {
        using (Harness h = new Harness())
        {
            Main_Dialog.Properties.Settings settings = Main_Dialog.Properties.Settings.Default;
            settings.dialog_dock = 0;
            settings.Open_in_start = false;
            settings.auto_connect = false;
            ToolStripMenuItem open = h.Field<ToolStripMenuItem>(h.Panel, "sETTINGToolStripMenuItem");
            h.Lines();
            // Changing the dock position saves all values and sends Reload.
            Harness.WithDialog<Setting_dialog>(f =>
            {
                ((CheckBox)f.Controls["chk_show"]).Checked = true;
                ((ComboBox)f.Controls["dock_pos"]).SelectedIndex = 2;
                ((Button)f.Controls["btn_ok"]).PerformClick();
            }, () => open.PerformClick());
            Assert.True(settings.Open_in_start);
            Assert.Equal(2, settings.dialog_dock);
            Assert.False(settings.auto_connect);
            Assert.Equal(new[] { Reload }, h.Lines());

            // Changing only auto connect saves it without sending Reload.
            Harness.WithDialog<Setting_dialog>(f =>
            {
                ((CheckBox)f.Controls["chk_connect"]).Checked = true;
                ((Button)f.Controls["btn_ok"]).PerformClick();
            }, () => open.PerformClick());
            Assert.True(settings.auto_connect);
            Assert.Empty(h.Lines());

            // Cancel keeps the saved dock position and sends nothing.
            Harness.WithDialog<Setting_dialog>(f =>
            {
                ((ComboBox)f.Controls["dock_pos"]).SelectedIndex = 0;
                ((Button)f.Controls["btn_cancel"]).PerformClick();
            }, () => open.PerformClick());
            Assert.Equal(2, settings.dialog_dock);
            Assert.Empty(h.Lines());
        }
    }

    [Fact]
    public void Home_shows_the_home_page_with_the_activation_text()
    {
        using (Harness h = new Harness())
        {
            h.Item("objects_menu", "Objects/Chairs").PerformClick();
            h.Panel.activation_update("Activated until 2027");
            // Home hides the gallery and shows the start panel, with the latest activation text on
            // its label.
            h.Field<ToolStripMenuItem>(h.Panel, "homeToolStripMenuItem").PerformClick();
            Panel home = h.Get<Panel>("start_panel");
            Assert.True(home.Visible);
            Assert.False(h.Gallery.Visible);
            Assert.Equal("Activated until 2027", home.Controls.OfType<VN_Home>().Single().Controls["lbl_active"].Text);
        }
    }
}
