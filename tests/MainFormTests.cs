/*
 * Drives mainForm on its own STA thread and checks what its buttons lead to in the log and the
 * controls. The controls are private fields, reached by name through reflection, and every read or
 * click runs on the UI thread through Invoke or BeginInvoke. LoggedIn prepares a window that has
 * started its server and logged in. WaitUntil repeats a condition on the UI thread until it holds,
 * because results arrive later on other threads.
 */
using System;
using System.IO;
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
    /// <summary>
    /// Reads a private instance field of mainForm by name; a wrong name makes GetField return null,
    /// and the call then throws.
    /// </summary>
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
            // The condition is evaluated on the UI thread, the thread that owns the controls it
            // reads.
            IAsyncResult asked = form.BeginInvoke(done);
            Assert.True(asked.AsyncWaitHandle.WaitOne(10000), "the window hangs");
            if ((bool)form.EndInvoke(asked)) return;
            Assert.True(DateTime.Now < end, "the window did not get there within 10 s");
            // Polls every 50 ms until the condition holds or the 10 s run out.
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Shows the window, starts its server on a free port and logs in as "tester", runs the test
    /// and closes the window.
    /// </summary>
    static void LoggedIn(Action<mainForm, TextBox> test)
    {
        mainForm form = null;
        ManualResetEvent shown = new ManualResetEvent(false);
        // The form is created and run on this thread, so all later access goes through its Invoke.
        // Shown signals that the message loop is running.
        Thread ui = new Thread(() => { form = new mainForm(); form.Shown += (s, e) => shown.Set(); Application.Run(form); });
        // Windows Forms needs STA, and a background thread does not keep the test process alive if
        // the window stays open.
        ui.IsBackground = true;
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(shown.WaitOne(10000));
        TextBox log = Field<TextBox>(form, "LogTextBox");
        try
        {
            form.Invoke(new Action(() =>
            {
                // Each test takes a free port for the window's server.
                Field<TextBox>(form, "clientPortTextBox").Text = ModuleSession.FreePort().ToString();
                Field<TextBox>(form, "usernameTextBox").Text = "tester";
                Field<Button>(form, "startWebServiceServerButton").PerformClick();
                Field<Button>(form, "loginButton").PerformClick();
            }));
            // Waits for the log to describe the COM3 connection, the last of the three connections
            // the tests expect after login.
            WaitUntil(form, () => log.Text.Contains("Description='Serial port COM3'"));
            test(form, log);
        }
        finally
        {
            // The module is closed from the test thread, then the window is closed on its own
            // thread, and Join gives that thread up to 10 s to end.
            Field<LanlanoModule>(form, "module").Close();
            form.BeginInvoke(new Action(form.Close));
            ui.Join(10000);
        }
    }

    [Fact]
    public void TheWindowStartsTheServerLogsInAndListsTheConnections()
    {
        LoggedIn((form, log) =>
        {
            Assert.Contains("Server started.", log.Text);
            Assert.Equal("Logged in", Field<StatusBar>(form, "statusStatusBar").Panels[0].Text);

            form.Invoke(new Action(() =>
            {
                Field<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                Field<Button>(form, "getAllConnectionsButton").PerformClick();
            }));
            ComboBox connections = Field<ComboBox>(form, "connectionsComboBox");
            // Three connections are listed, and the first, USB1, is selected.
            WaitUntil(form, () => connections.Items.Count == 3);
            Assert.Equal("USB1", form.Invoke(new Func<object>(() => connections.SelectedItem)));
        });
    }

    [Fact]
    public void UpdatePhoneSendsNoFirmwareVersionOfAnEarlierPhone()
    {
        LoggedIn((form, log) =>
        {
            form.Invoke(new Action(() =>
            {
                Field<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                Field<Button>(form, "getAllConnectionsButton").PerformClick();
                Field<Button>(form, "getAllPhoneModelsButton").PerformClick();
            }));
            ComboBox connections = Field<ComboBox>(form, "connectionsComboBox");
            ComboBox versions = Field<ComboBox>(form, "firmwareVersionsComboBox");
            // Waits for both lists to fill, then asks for update information, which puts three
            // firmware versions in the list.
            WaitUntil(form, () => connections.Items.Count == 3 && Field<ComboBox>(form, "phoneModelsComboBox").Items.Count == 2);
            form.Invoke(new Action(() => Field<Button>(form, "getRecoveryUpdateInformationButton").PerformClick()));
            WaitUntil(form, () => versions.Items.Count == 3);

            // Phone information without update information, of the phone on COM3, empties the list.
            form.Invoke(new Action(() =>
            {
                // Index 2 is COM3, the third connection. Its phone information, fetched without
                // update information, leaves the versions list empty.
                connections.SelectedIndex = 2;
                Field<Button>(form, "getPhoneInfoButton").PerformClick();
            }));
            WaitUntil(form, () => log.Text.Contains("SerialNumber='LP200-0001'"));
            Assert.Equal(0, form.Invoke(new Func<object>(() => versions.Items.Count)));
            form.Invoke(new Action(() =>
            {
                // The update is started from the third connection tab with the third firmware
                // choice. The log shows it refused with an empty firmware version for the COM3
                // phone's model.
                Field<TabControl>(form, "connectionTabControl").SelectedIndex = 2;
                Field<ComboBox>(form, "updateFirmwareComboBox").SelectedIndex = 2;
                Field<Button>(form, "updatePhoneButton").PerformClick();
            }));
            WaitUntil(form, () => log.Text.Contains("Action failed:"));
            Assert.Contains("The firmware version '' is not one of the model 'Lanphone 200 CDMA'.", log.Text);
        });
    }

    [Fact]
    public void GetAllPhoneModelsLogsAModelWithNoConnectors()
    {
        // The stand-in's phones, with none of the connectors of the model on COM3.
        string phones = Path.GetTempFileName();
        // Copies phones.txt from the test output folder, blanking the fifth tab-separated field on
        // the COM3 line.
        File.WriteAllLines(phones, Array.ConvertAll(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phones.txt")),
            line => { string[] f = line.Split('\t'); if (f[0] == "COM3") f[4] = ""; return string.Join("\t", f); }));
        // Set before LoggedIn creates the window; in finally it is cleared and the copy deleted,
        // so later tests run without it.
        Environment.SetEnvironmentVariable("TESTCLIENTDLLWRAPPER_PHONES", phones);
        try
        {
            LoggedIn((form, log) =>
            {
                form.Invoke(new Action(() =>
                {
                    Field<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                    Field<Button>(form, "getAllPhoneModelsButton").PerformClick();
                }));
                WaitUntil(form, () => Field<ComboBox>(form, "phoneModelsComboBox").Items.Count == 2);
                // The COM3 phone's model is still listed and is logged with a count of zero
                // connectors.
                Assert.Contains("ConnectionHardware (Count='0')", log.Text);
            });
        }
        finally
        {
            Environment.SetEnvironmentVariable("TESTCLIENTDLLWRAPPER_PHONES", null);
            File.Delete(phones);
        }
    }
}
