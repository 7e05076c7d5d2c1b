using System.Windows.Forms;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Panel_opens_in_a_form()
    {
        using (Form dock = new Form())
        {
            Main_Dialog.MainDialog panel = new Main_Dialog.MainDialog();
            dock.Controls.Add(panel);
            dock.Show();
            Assert.True(panel.Visible);
        }
    }
}
