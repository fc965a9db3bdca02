/*
 * Checks the module's session, listing, phone information, usage and refusal paths one request
 * type at a time, each test with its own ModuleSession. Results are matched to requests by action
 * ID, so a test can start several requests and wait for each one separately. Expected values are
 * those of the phones the library lists, such as the COM3 phone, which has an ESN and MEID but no
 * IMEI.
 */
using System.Text;
using EvveVo;
using Xunit;

/// <summary>
/// Jobs 1–10 and 19–21 of the window through LanlanoModule, against the stand-in library and
/// the phones of stubs/TestClientDllWrapper/phones.txt.
/// </summary>
public class ModuleJobTests
{
    [Fact]
    public void OpenStartsTheListenerOnlyOnAFreePortInRange()
    {
        // FreePort gives a port that was free a moment earlier; Open returns 0 on success.
        int port = ModuleSession.FreePort();
        LanlanoModule module = new LanlanoModule();
        Assert.Equal(0, module.Open(port));
        try
        {
            // A second module on the same port and a port above 65535 are both refused with a
            // nonzero code.
            Assert.NotEqual(0, new LanlanoModule().Open(port));
            Assert.NotEqual(0, new LanlanoModule().Open(70000));
        }
        finally
        {
            // Closed in finally so that the port is released even when an assertion fails.
            module.Close();
        }
    }

    [Fact]
    public void LoginGivesASessionAndTheModulesPhoneNotices()
    {
        using (ModuleSession s = new ModuleSession())
        {
            Assert.NotEqual("", s.SessionID);
            // COM3 is the last notice, so once it has arrived all three can be checked in order.
            s.WaitFor<PhoneConnectedEventArgs>(e => e.DeviceConnection.DeviceConnectionId == "COM3");
            Assert.Equal(new[] { "USB1", "USB2", "COM3" },
                s.Events<PhoneConnectedEventArgs>().ConvertAll(e => e.DeviceConnection.DeviceConnectionId));
            Assert.True(s.Events<PhoneConnectedEventArgs>().TrueForAll(e => e.DeviceConnection.PhoneConnected));
        }
    }

    [Fact]
    public void LogoutEndsTheSessionAndItsLateNoticesAreInteropErrors()
    {
        using (ModuleSession s = new ModuleSession())
        {
            s.Result<LogoutResultEventArgs>(id => s.Module.Logout(id));
            // The predicate ignores its event and counts instead, so this returns the first
            // interop error once three have come, and that one names the ended session.
            InteropErrorEventArgs error = s.WaitFor<InteropErrorEventArgs>(e => s.Events<InteropErrorEventArgs>().Count == 3);
            Assert.Contains(s.SessionID, error.Message);
            // After logout, a request is refused.
            s.Refusal(id => s.Module.GetAllConnections(id));
        }
    }

    [Fact]
    public void ShutDownModuleEndsTheSession()
    {
        using (ModuleSession s = new ModuleSession())
        {
            s.Result<ShutDownModuleResultEventArgs>(id => s.Module.ShutDownModule(id));
            // After shutdown, a request is refused in the same way.
            s.Refusal(id => s.Module.GetAllPhoneModels(id));
        }
    }

    [Fact]
    public void GetAllConnectionsListsEveryPhonesConnection()
    {
        using (ModuleSession s = new ModuleSession())
        {
            ArrayOfDeviceConnections c = s.Result<GetAllConnectionsResultEventArgs>(id => s.Module.GetAllConnections(id)).Connections;
            // Three connections come back, USB1 first and COM3's description last.
            Assert.Equal(3, c.Count);
            Assert.Equal("USB1", c[0].DeviceConnectionId);
            Assert.Equal("Serial port COM3", c[2].Description);
        }
    }

    [Fact]
    public void GetAllPhoneModelsListsEachModelOnce()
    {
        using (ModuleSession s = new ModuleSession())
        {
            ArrayOfPhoneModels m = s.Result<GetAllPhoneModelsResultEventArgs>(id => s.Module.GetAllPhoneModels(id)).PhoneModels;
            // Three connections give two models, each listed once; the first, Lanphone 100, has
            // two connection types, with Bluetooth second.
            Assert.Equal(2, m.Count);
            Assert.Equal("Lanphone 100", m[0].ModelName);
            Assert.Equal(2, m[0].ConnectionHardware.Count);
            Assert.Equal("Bluetooth", m[0].ConnectionHardware[1]);
            // The second model has no recovery support but does have an image.
            Assert.False(m[1].SupportedFunctions.RecoverySupported);
            Assert.NotNull(m[1].ModelImage);
        }
    }

    [Fact]
    public void GetRecoveryUpdateInformationGivesTheNamedModelsFirmware()
    {
        using (ModuleSession s = new ModuleSession())
        {
            GetRecoveryUpdateInformationResultEventArgs r = s.Result<GetRecoveryUpdateInformationResultEventArgs>(
                id => s.Module.GetRecoveryUpdateInformation("USB1", "Lanphone 100", id));
            // Lanphone 100 has three versions, the third being 2.0.0, with LP100-FW3 as the
            // default; an unknown model name is refused.
            Assert.Equal(3, r.FirmwareVersions.Count);
            Assert.Equal("2.0.0", r.FirmwareVersions[2].Version);
            Assert.Equal("LP100-FW3", r.DefaultFirmwareVersionID);
            Assert.Equal(1, r.FirmwareUpdateRecommended);
            Assert.True(r.HighLevelUpdateSupported);
            s.Refusal(id => s.Module.GetRecoveryUpdateInformation("USB1", "Lanphone 999", id));
        }
    }

    [Fact]
    public void PhoneSelfTestGivesTheResultAndAReport()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // The self test is given the session ID, and any other session string is refused; the
            // full report is read as UTF-8 text.
            PhoneSelfTestResultEventArgs r = s.Result<PhoneSelfTestResultEventArgs>(id => s.Module.PhoneSelfTest("COM3", s.SessionID, id));
            Assert.Equal(1, r.TestResult);
            Assert.Contains("Serial number: LP200-0001", Encoding.UTF8.GetString(r.FullResult));
            s.Refusal(id => s.Module.PhoneSelfTest("COM3", "another session", id));
        }
    }

    [Fact]
    public void GetPhoneInfoGivesThePhoneAndUpdateInformationWhenAsked()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Without update information, the COM3 phone shows an ESN and MEID, an empty IMEI, and
            // a model image 6 pixels wide.
            GetPhoneInfoResultEventArgs plain = s.Result<GetPhoneInfoResultEventArgs>(id => s.Module.GetPhoneInfo("COM3", false, id));
            Assert.False(plain.UpdateInformationIncluded);
            PhoneInformation p = plain.PhoneInfo;
            Assert.Equal("80ABCDEF", p.PhoneID.ESNNumber);
            Assert.Equal("A0000012345678", p.PhoneID.MEID);
            Assert.Equal("", p.PhoneID.IMEINumber);
            Assert.Equal("LP200-0001", p.SerialNumber);
            Assert.Equal("3.0", p.FirmwareVersion.Version);
            Assert.Equal("notes", p.PartialBackupOptions[1].OptionID);
            Assert.Equal(6, p.ModelImage.Width);

            // With true, the update information adds two firmware versions, with LP200-FW2 as the
            // default and no high-level update.
            GetPhoneInfoResultEventArgs full = s.Result<GetPhoneInfoResultEventArgs>(id => s.Module.GetPhoneInfo("COM3", true, id));
            Assert.Equal(2, full.UpdateInfo.FirmwareVersions.Count);
            Assert.Equal("LP200-FW2", full.UpdateInfo.DefaultFirmwareVersionID);
            Assert.Equal(1, full.UpdateInfo.FirmwareUpdateRecommended);
            Assert.False(full.UpdateInfo.HighLevelUpdateSupported);
        }
    }

    [Fact]
    public void RequestsStartedOneRightAfterAnotherEachSendTheirOwnArguments()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Each of twenty rounds starts two requests before waiting for either, so each result
            // is found by its own action ID. The serial number shows that the phone information
            // request reached COM3.
            for (int i = 0; i < 20; ++i)
            {
                string info = s.Module.NewActionID(), connections = s.Module.NewActionID();
                s.Module.GetPhoneInfo("COM3", false, info);
                s.Module.GetAllConnections(connections);
                Assert.Equal("LP200-0001", s.WaitFor<GetPhoneInfoResultEventArgs>(e => e.ActionID == info).PhoneInfo.SerialNumber);
                s.WaitFor<GetAllConnectionsResultEventArgs>(e => e.ActionID == connections);
            }
            // No request in any round is refused.
            Assert.Empty(s.Events<ActionFailedEventArgs>());
        }
    }

    [Fact]
    public void GetUsageInfoGivesTalkAndOperationTime()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Only the connection and the USB1 phone's IMEI are given; the ESN and MEID stay
            // empty.
            GetUsageInfoResultEventArgs u = s.Result<GetUsageInfoResultEventArgs>(id => s.Module.GetUsageInfo("USB1", "351234567890123", "", "", id));
            Assert.Equal(1234, u.TalkTime);
            Assert.Equal(56789, u.OperationTime);
        }
    }

    [Fact]
    public void LoginIsRefusedWithoutListenerUrlOrUserName()
    {
        // false skips the login, so the module is open but no session exists.
        using (ModuleSession s = new ModuleSession(false))
        {
            // An empty listener URL and an empty user name are each refused, and after Close even
            // a complete login is refused.
            s.Refusal(id => s.Module.Login("", id, "tester", "", "FI", "en", "", "", "", "", "", false));
            s.Refusal(id => s.Module.Login("http://localhost:12101", id, "", "", "FI", "en", "", "", "", "", "", false));
            s.Module.Close();
            s.Refusal(id => s.Module.Login("http://localhost:12101", id, "tester", "", "FI", "en", "", "", "", "", "", false));
        }
    }

    [Fact]
    public void RequestsAreRefusedForAnotherSessionAConnectionOrPhoneThatIsNotThere()
    {
        using (ModuleSession s = new ModuleSession(false))
        {
            // Refused because no login has been made yet.
            s.Refusal(id => s.Module.GetAllConnections(id));
            s.Login("http://localhost:12101", "tester");
            // The refusal's description names the connection that is not there.
            Assert.Contains("USB9", s.Refusal(id => s.Module.GetPhoneInfo("USB9", false, id)).Description);
            // An IMEI other than the USB1 phone's is refused, and so is the right IMEI given
            // together with the COM3 phone's ESN.
            s.Refusal(id => s.Module.GetUsageInfo("USB1", "351234567890456", "", "", id));
            s.Refusal(id => s.Module.GetUsageInfo("USB1", "351234567890123", "80ABCDEF", "", id));
        }
    }
}
