using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvveVo;
using TestClient;
using Xunit;

/// <summary>
/// The window itself, on a UI thread of its own (under Xvfb here): its buttons reach the
/// stand-in library, and the results that come back on the library's threads reach its log and
/// controls.
/// </summary>
public class MainFormTests
{
    static T Field<T>(mainForm form, string name)
    {
        return (T)typeof(mainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void WaitUntil(mainForm form, Func<bool> done)
    {
        // A window whose UI thread hangs fails here rather than hanging the test run.
        DateTime end = DateTime.Now.AddSeconds(10);
        while (true)
        {
            IAsyncResult asked = form.BeginInvoke(done);
            Assert.True(asked.AsyncWaitHandle.WaitOne(10000), "the window hangs");
            if ((bool)form.EndInvoke(asked)) return;
            Assert.True(DateTime.Now < end, "the window did not get there within 10 s");
            Thread.Sleep(50);
        }
    }

    [Fact]
    public void TheWindowStartsTheServerLogsInAndListsTheConnections()
    {
        mainForm form = null;
        ManualResetEvent shown = new ManualResetEvent(false);
        Thread ui = new Thread(() => { form = new mainForm(); form.Shown += (s, e) => shown.Set(); Application.Run(form); });
        ui.IsBackground = true;
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(shown.WaitOne(10000));
        TextBox log = Field<TextBox>(form, "LogTextBox");
        try
        {
            form.Invoke(new Action(() =>
            {
                Field<TextBox>(form, "clientPortTextBox").Text = ModuleSession.FreePort().ToString();
                Field<TextBox>(form, "usernameTextBox").Text = "tester";
                Field<Button>(form, "startWebServiceServerButton").PerformClick();
                Field<Button>(form, "loginButton").PerformClick();
            }));
            WaitUntil(form, () => log.Text.Contains("Description='Serial port COM3'"));
            Assert.Contains("Server started.", log.Text);
            Assert.Equal("Logged in", Field<StatusBar>(form, "statusStatusBar").Panels[0].Text);

            form.Invoke(new Action(() =>
            {
                Field<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                Field<Button>(form, "getAllConnectionsButton").PerformClick();
            }));
            ComboBox connections = Field<ComboBox>(form, "connectionsComboBox");
            WaitUntil(form, () => connections.Items.Count == 3);
            Assert.Equal("USB1", form.Invoke(new Func<object>(() => connections.SelectedItem)));
        }
        finally
        {
            Field<LanlanoModule>(form, "module").Close();
            form.BeginInvoke(new Action(form.Close));
            ui.Join(10000);
        }
    }
}
