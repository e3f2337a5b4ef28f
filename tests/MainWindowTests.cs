using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class MainWindowTests
{
    private static T Field<T>(Type type, object o, string name)
    {
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    private static void RaiseClick(Control c)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void MainWindow_StartsOnFreshMachine_AndTitleCloseEndsIt()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ocr-main-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        VelnoVel.SaveDataInit.GifTextDataPath = dir + "/";
        VelnoVel.SaveDataInit.DataPath = dir + "/Data";
        VelnoVel.SaveDataInit.Datatemp = dir + "/Datatemp";
        try
        {
            using (MainForm form = new MainForm())
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                Application.DoEvents();

                Assert.True(File.Exists(VelnoVel.SaveDataInit.DataPath));
                Assert.Equal(form.Handle, (IntPtr)CatchTools.StaticValue.MainintPtr);
                Assert.True(Field<TextInputBox>(typeof(MainForm), form, "out1").Visible);
                Assert.True(Field<TextInputBox>(typeof(MainForm), form, "out2").Visible);
                Panel title = Field<Panel>(typeof(SkinnedForm), form, "pnlTitle");
                Assert.True(title.Visible);
                Assert.Equal(DockStyle.Top, title.Dock);

                RaiseClick(Field<PictureBox>(typeof(SkinnedForm), form, "picClose"));
                Application.DoEvents();
                Assert.True(closed);
            }
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void FlatButton_ChosenItemBecomesText_AndRaisesTextChanged()
    {
        using (Form host = new Form())
        {
            FlatButton button = new FlatButton();
            button.SetItems(new[] { "a", "b" });
            button.Text = "a";
            host.Controls.Add(button);
            host.Show();
            string changedTo = null;
            button.TextChanged += (s, e) => changedTo = button.Text;

            RaiseClick(button);
            ContextMenuStrip menu = Field<ContextMenuStrip>(typeof(CatchTools.ListButton), button, "listMenu");
            menu.Items[1].PerformClick();
            menu.Close();

            Assert.Equal("b", button.Text);
            Assert.Equal("b", changedTo);
            host.Close();
        }
    }
}
