using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Main_Dialog;
using Main_Dialog.Controlers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A small library in a temporary folder, the library setting pointed at it, and one MainDialog
/// docked in a Form as the example host does. The stand-in's lines are read from standard output.
/// </summary>
public class Harness : IDisposable
{
    public readonly string Root;
    public readonly Form Dock = new Form { Width = 200, Height = 640 };
    public MainDialog Panel;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Harness(Action<Harness> library = null)
    {
        Root = "/tmp/vn_test_" + Guid.NewGuid().ToString("N");
        Main_Dialog.Properties.Settings.Default["MainFolder_2"] = Root.Substring(1);
        Main_Dialog.Properties.Settings.Default.renderer = 1;
        Leaf("Objects/Chairs", "CHAIR1.max:Red", "CHAIR2.max:Blue", "CHAIR3.max:Green");
        File.WriteAllText(Root + "/Files/Objects/Chairs/File/readme.txt", "");
        File.WriteAllText(Root + "/Files/Objects/Chairs/File/info_2.txt", "CHAIR1.jpg,CHAIR2.jpg,\n1\n2\n3\n4\n5\n6\nRed chair,Blue chair\n");
        Leaf("Objects/Tables/Wood", "TABLE1.max:Orange");
        Leaf("Objects/Tables/Glass", "TABLE2.max:White");
        Directory.CreateDirectory(Root + "/Files/Objects/Empty");
        Leaf("Materials/Metal", "STEEL.mat:Gray", "GOLD.mat:Gold");
        Leaf("Textures/Wood", "OAK.jpg:Brown");
        Leaf("HDRI/Sky", "SKY.hdr:Blue");
        Leaf("Extended/Scripts", "HELLO.ms:White");
        Leaf("Lights/Spot");
        Leaf("Max_Files/Scenes", "ROOM.max:Yellow");
        Directory.CreateDirectory(Root + "/Programs");
        if (library != null) library(this);
        Console.SetOut(output);
        Panel = new MainDialog { Dock = DockStyle.Fill };
        Dock.Controls.Add(Panel);
        Dock.Show();
    }

    /// <summary>A leaf folder with File, Pic and SmallPic; each item "NAME.ext:Colour".</summary>
    public void Leaf(string path, params string[] items)
    {
        string leaf = Root + "/Files/" + path;
        foreach (string folder in new[] { "File", "Pic", "SmallPic" })
            Directory.CreateDirectory(leaf + "/" + folder);
        foreach (string item in items)
        {
            string[] parts = item.Split(':');
            string name = Path.GetFileNameWithoutExtension(parts[0]);
            Color color = Color.FromName(parts[1]);
            File.WriteAllText(leaf + "/File/" + parts[0], parts[0]);
            Picture(leaf + "/Pic/" + name + ".jpg", color, 200, 150);
            Picture(leaf + "/SmallPic/" + name + ".jpg", color, 100, 75);
        }
    }

    public static void Picture(string path, Color color, int width, int height)
    {
        using (Bitmap bmp = new Bitmap(width, height))
        {
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
            bmp.Save(path, ImageFormat.Png);
        }
    }

    /// <summary>The lines the stand-in wrote since the last call.</summary>
    public List<string> Lines()
    {
        List<string> lines = output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToList();
        output.GetStringBuilder().Clear();
        return lines;
    }

    public T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public T Get<T>(string name) where T : Control
    {
        return (T)Panel.Controls.Find(name, true)[0];
    }

    public static void Raise(Control control, string method, EventArgs args)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
    }

    public void Click(string name)
    {
        Get<Button>(name).PerformClick();
    }

    public void MouseDown(string name)
    {
        Raise(Get<Button>(name), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
    }

    public ContextMenuStrip Menu(string field)
    {
        return Field<ContextMenuStrip>(Panel, field);
    }

    /// <summary>The menu item at "Objects/Tables/Wood" in a category menu.</summary>
    public ToolStripMenuItem Item(string field, string path)
    {
        ToolStripItemCollection items = Menu(field).Items;
        ToolStripMenuItem item = null;
        foreach (string text in path.Split('/'))
        {
            item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
            items = item.DropDownItems;
        }
        return item;
    }

    public Panel Gallery
    {
        get { return Get<Panel>("vnMainPanel"); }
    }

    public List<VNButton> Tiles()
    {
        return Gallery.Controls.OfType<VNButton>().Where(t => t.Visible).OrderBy(t => t.Location.Y).ToList();
    }

    public static string Caption(VNButton tile)
    {
        return tile.Controls["lbl_name"].Text;
    }

    public static void ClickTile(VNButton tile, MouseButtons button = MouseButtons.Left)
    {
        Raise(tile.Controls["pic"], "OnMouseClick", new MouseEventArgs(button, 1, 1, 1, 0));
    }

    /// <summary>Runs act while a timer answers the first visible modal form that match accepts.</summary>
    public static void WithForm(Func<Form, bool> match, Action<Form> answer, Action act)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (form != null)
            {
                timer.Stop();
                answer(form);
            }
        };
        timer.Start();
        try { act(); }
        finally { timer.Dispose(); }
    }

    public static void WithDialog<T>(Action<T> answer, Action act) where T : Form
    {
        WithForm(f => f is T, f => answer((T)f), act);
    }

    /// <summary>Answers the file or colour dialog that act opens, as a user would.</summary>
    public static void WithCommonDialog(Action<CommonDialog, Form> answer, Action act)
    {
        WithForm(f => f.GetType().Name == "DialogForm", f => answer((CommonDialog)f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f), f), act);
    }

    /// <summary>Picks one file in the file dialog that act opens.</summary>
    public static void OpenFile(string path, Action act)
    {
        WithCommonDialog((dialog, form) =>
        {
            form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        }, act);
    }

    public static void PickColor(Color color, Action act)
    {
        WithCommonDialog((dialog, form) =>
        {
            ((ColorDialog)dialog).Color = color;
            form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }, act);
    }

    /// <summary>Pumps messages until done is true or the time runs out.</summary>
    public static void Until(Func<bool> done, int milliseconds = 10000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Dock.Dispose();
        foreach (Form form in Application.OpenForms.OfType<Form>().ToList()) form.Dispose();
        Directory.Delete(Root, true);
    }
}
