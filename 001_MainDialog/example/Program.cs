// Plays 3ds Max's part for 001_MainDialog: a form that docks one panel, nothing more.
using System;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form dock = new Form { Text = "3ds Max dock", Width = 200, Height = 640 };
        Main_Dialog.MainDialog panel = new Main_Dialog.MainDialog { Dock = DockStyle.Fill };
        dock.Controls.Add(panel);
        if (args.Length > 0) panel.activation_update(args[0]);
        Application.Run(dock);
    }
}
