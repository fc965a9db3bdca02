/*
 * Exercises backup, restore, phone update and settings requests through ModuleSession, which
 * starts each request with a fresh action ID and waits for its result or its refusal. The static
 * helpers fix the phone on USB1 by its IMEI and pass only what a test varies. Each test opens its
 * own logged-in session and disposes it at the end. State changes are checked by later requests
 * rather than by the result events: a restore or update is judged by reading back settings or the
 * firmware ID.
 */
using System.Text;
using EvveVo;
using Xunit;

/// <summary>
/// Jobs 11–18 of the window through LanlanoModule, against the stand-in library: backup,
/// restore, phone update with its prompts and progress, and settings.
/// </summary>
public class BackupUpdateSettingsTests
{
    /// <summary>
    /// The IMEI of the phone on USB1; requests that name USB1 pass it with an empty ESN and MEID.
    /// </summary>
    const string Imei = "351234567890123";

    /// <summary>
    /// Asserts that the backup was not refused and returns its ID, which the restore and update
    /// tests later pass back.
    /// </summary>
    static string Backup(ModuleSession s, bool full, params string[] options)
    {
        return s.Result<BackupUserDataResultEventArgs>(id => s.Module.BackupUserData("USB1", Imei, "", "", full, options, id)).BackupID;
    }

    /// <summary>
    /// Passes keep 0 and expects a refusal; the tests use it to show that a backup ID is unknown or
    /// no longer there.
    /// </summary>
    static ActionFailedEventArgs RefusedRestore(ModuleSession s, string backup)
    {
        return s.Refusal(id => s.Module.RestoreUserData("USB1", Imei, "", "", backup, 0, id));
    }

    static string[] Restore(ModuleSession s, string connection, string imei, string esn, string meid, string backup, int keep)
    {
        ArrayOfStrings failed = s.Result<RestoreUserDataResultEventArgs>(
            id => s.Module.RestoreUserData(connection, imei, esn, meid, backup, keep, id)).FailedSettings;
        // Copies the ArrayOfStrings into a plain array so that Assert.Empty and Assert.Equal can
        // compare it with string arrays.
        string[] list = new string[failed.Count];
        for (int i = 0; i < failed.Count; ++i) list[i] = failed[i];
        return list;
    }

    /// <summary>
    /// Decodes the settings as ASCII name=value lines, each ending in \n; with no categories the
    /// tests expect every setting of the phone.
    /// </summary>
    static string Settings(ModuleSession s, params string[] categories)
    {
        return Encoding.ASCII.GetString(s.Result<GetSettingsResultEventArgs>(
            id => s.Module.GetSettings("USB1", Imei, "", "", categories, id)).SettingsValues);
    }

    static void SetSettings(ModuleSession s, string lines)
    {
        // The length passed with the buffer is always that of the whole ASCII-encoded text.
        byte[] buffer = Encoding.ASCII.GetBytes(lines);
        s.Result<SetSettingsResultEventArgs>(id => s.Module.SetSettings("USB1", Imei, "", "", buffer, buffer.Length, id));
    }

    /// <summary>
    /// The model name is fixed to that of the USB1 phone; mode, refurbish, version and backup are
    /// what the update tests vary.
    /// </summary>
    static void Update(ModuleSession s, bool ignorePhone, int mode, bool refurbish, string version, string backup)
    {
        s.Result<UpdatePhoneResultEventArgs>(id => s.Module.UpdatePhone("USB1", Imei, "", "", ignorePhone, "Lanphone 100", mode, refurbish, version, backup, id));
    }

    [Fact]
    public void BackupTakesTheOptionsThePhoneHas()
    {
        using (ModuleSession s = new ModuleSession())
        {
            Assert.NotEqual("", Backup(s, true));
            BackupUserDataResultEventArgs partial = s.Result<BackupUserDataResultEventArgs>(
                id => s.Module.BackupUserData("USB1", Imei, "", "", false, new[] { "calendar", "photos" }, id));
            // A partial backup asking for one option the phone has and one it lacks still
            // succeeds, but it lists the missing one, photos, as failed.
            Assert.Equal(1, partial.FailedSettings.Count);
            Assert.Equal("photos", partial.FailedSettings[0]);
            // Asking only for the missing option is refused.
            s.Refusal(id => s.Module.BackupUserData("USB1", Imei, "", "", false, new[] { "photos" }, id));
            // Giving the COM3 phone's ESN with connection USB1 is refused too.
            s.Refusal(id => s.Module.BackupUserData("USB1", "", "80ABCDEF", "", true, new string[0], id));
        }
    }

    [Fact]
    public void RestorePutsBackTheSettingsAndReportsOptionsThePhoneLacks()
    {
        using (ModuleSession s = new ModuleSession())
        {
            string backup = Backup(s, true);
            // The full backup was taken at volume 5; volume 9 is set so that the restore has
            // something to put back.
            SetSettings(s, "volume=9\n");
            Assert.Empty(Restore(s, "USB1", Imei, "", "", backup, 0));
            Assert.Equal("volume=5\n", Settings(s, "volume"));
            // The same backup restored onto the COM3 phone, named by its ESN and MEID, reports
            // calendar and messages as the options that phone lacks.
            Assert.Equal(new[] { "calendar", "messages" }, Restore(s, "COM3", "", "80ABCDEF", "A0000012345678", backup, 0));
            RefusedRestore(s, "LANLANO-BACKUP-unknown");
        }
    }

    [Fact]
    public void RestoreKeepsOrDeletesTheBackupByTheKeepRule()
    {
        using (ModuleSession s = new ModuleSession())
        {
            string calendar = Backup(s, false, "calendar");
            // With keep 2, and again with keep 3 below, the backup survives a restore onto the
            // COM3 phone and is gone after the restore onto USB1, as the refused restore that
            // follows shows.
            Restore(s, "COM3", "", "80ABCDEF", "A0000012345678", calendar, 2);
            Restore(s, "USB1", Imei, "", "", calendar, 2);
            RefusedRestore(s, calendar);

            string full = Backup(s, true);
            Restore(s, "COM3", "", "80ABCDEF", "A0000012345678", full, 3);
            Restore(s, "USB1", Imei, "", "", full, 3);
            RefusedRestore(s, full);

            string once = Backup(s, true);
            // With keep 1, a single restore is enough for the backup to be gone.
            Restore(s, "USB1", Imei, "", "", once, 1);
            RefusedRestore(s, once);
        }
    }

    [Fact]
    public void UpdatePhoneAsksReportsProgressAndChangesTheFirmware()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Prompt code 1000 is answered 5 and every other prompt 0; with these answers the
            // update is not refused.
            s.Answer = e => e.DialogCode == 1000 ? 5 : 0;
            Update(s, false, 2, false, "LP100-FW3", "");
            Assert.Equal("LP100-FW3", s.PhoneInfo("USB1").FirmwareVersion.FirmwareVersionID);
            // Two prompts come: the first has ChoiceSet 3 and names the current firmware
            // LP100-FW2, and the second has code 104.
            UserInteractionEventArgs question = s.Events<UserInteractionEventArgs>()[0];
            Assert.Equal(3, question.ChoiceSet);
            Assert.Contains("LP100-FW2", question.DialogMessage);
            Assert.Equal(104, s.Events<UserInteractionEventArgs>()[1].DialogCode);
            // FindLast with an always-true predicate takes the last progress report, which has
            // activity 610 and total progress 100.
            ProgressReportEventArgs last = s.Events<ProgressReportEventArgs>().FindLast(e => true);
            Assert.Equal(610, last.ActivityCode);
            Assert.Equal(100, last.TotalActionProgress);
        }
    }

    [Fact]
    public void UpdatePhoneFollowsItsModeRefurbishAndBackup()
    {
        using (ModuleSession s = new ModuleSession())
        {
            s.Answer = e => 5;
            string backup = Backup(s, true);
            SetSettings(s, "volume=9\nringtone=Bells\n");
            // With ignorePhone true and mode 0, the firmware stays at LP100-FW2 and the settings
            // come back as they were in the backup, after a single prompt.
            Update(s, true, 0, false, "LP100-FW3", backup);
            Assert.Equal("LP100-FW2", s.PhoneInfo("USB1").FirmwareVersion.FirmwareVersionID);
            Assert.Equal("ringtone=Classic\nvolume=5\nlanguage=en\n", Settings(s));
            Assert.Single(s.Events<UserInteractionEventArgs>());

            SetSettings(s, "volume=9\n");
            // Mode 1 with refurbish to LP100-FW1 changes the firmware, and volume reads 5 again
            // although no backup was given.
            Update(s, true, 1, true, "LP100-FW1", "");
            Assert.Equal("LP100-FW1", s.PhoneInfo("USB1").FirmwareVersion.FirmwareVersionID);
            Assert.Equal("volume=5\n", Settings(s, "volume"));
        }
    }

    [Fact]
    public void UpdatePhoneIsRefusedByNoCancelAndWhatThePhoneLacks()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Answering 6 to every prompt refuses the update.
            s.Answer = e => 6;
            s.Refusal(id => s.Module.UpdatePhone("USB1", Imei, "", "", false, "Lanphone 100", 2, false, "LP100-FW3", "", id));
            // Answering 5 to prompt 1000 and 1 to the rest refuses it as well. The two refusals
            // together raise three prompts, send no progress and leave the firmware at LP100-FW2.
            s.Answer = e => e.DialogCode == 1000 ? 5 : 1;
            s.Refusal(id => s.Module.UpdatePhone("USB1", Imei, "", "", false, "Lanphone 100", 2, false, "LP100-FW3", "", id));
            Assert.Equal(3, s.Events<UserInteractionEventArgs>().Count);
            Assert.Empty(s.Events<ProgressReportEventArgs>());
            Assert.Equal("LP100-FW2", s.PhoneInfo("USB1").FirmwareVersion.FirmwareVersionID);

            // These three requests are refused without any prompt, as the unchanged count of three
            // shows: a firmware ID of the other model, no phone ID at all, and an unknown backup.
            s.Refusal(id => s.Module.UpdatePhone("USB1", Imei, "", "", false, "Lanphone 100", 1, false, "LP200-FW2", "", id));
            s.Refusal(id => s.Module.UpdatePhone("USB1", "", "", "", false, "Lanphone 100", 0, false, "", "", id));
            s.Refusal(id => s.Module.UpdatePhone("USB1", Imei, "", "", false, "Lanphone 100", 0, false, "", "LANLANO-BACKUP-unknown", id));
            Assert.Equal(3, s.Events<UserInteractionEventArgs>().Count);
        }
    }

    [Fact]
    public void GetSupportedSettingsGivesTheDefinitionAndDefaultsWhenAsked()
    {
        using (ModuleSession s = new ModuleSession())
        {
            GetSupportedSettingsResultEventArgs with = s.Result<GetSupportedSettingsResultEventArgs>(
                id => s.Module.GetSupportedSettings("COM3", "", "80ABCDEF", "A0000012345678", true, id));
            // Asked with true, the COM3 phone gives a definition listing setting names and
            // defaults as name=value lines; asked with false, the defaults are empty.
            Assert.Equal("ringtone\nvolume\nwallpaper\n", Encoding.ASCII.GetString(with.SettingsDefinition));
            Assert.Equal("ringtone=Beep\nvolume=3\nwallpaper=Blue\n", Encoding.ASCII.GetString(with.DefaultSettings));
            GetSupportedSettingsResultEventArgs without = s.Result<GetSupportedSettingsResultEventArgs>(
                id => s.Module.GetSupportedSettings("COM3", "", "80ABCDEF", "A0000012345678", false, id));
            Assert.Empty(without.DefaultSettings);
        }
    }

    [Fact]
    public void GetSettingsGivesTheCategoriesAsked()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // Lines come out in the phone's own order, ringtone before language, whatever the
            // order asked for, and the empty category adds nothing.
            Assert.Equal("ringtone=Classic\nlanguage=en\n", Settings(s, "language", "", "ringtone"));
            Assert.Equal("ringtone=Classic\nvolume=5\nlanguage=en\n", Settings(s));
            // wallpaper, which the COM3 phone lists as supported, is refused for the USB1 phone.
            s.Refusal(id => s.Module.GetSettings("USB1", Imei, "", "", new[] { "wallpaper" }, id));
        }
    }

    [Fact]
    public void SetSettingsChangesAllLinesOrNone()
    {
        using (ModuleSession s = new ModuleSession())
        {
            // CRLF line ends are accepted, and the values read back end in \n.
            SetSettings(s, "volume=7\r\nlanguage=fi\r\n");
            Assert.Equal("ringtone=Classic\nvolume=7\nlanguage=fi\n", Settings(s));
            byte[] buffer = Encoding.ASCII.GetBytes("volume=1\nwallpaper=Red\n");
            // A buffer with one line the phone lacks is refused as a whole: volume keeps 7 rather
            // than becoming 1.
            s.Refusal(id => s.Module.SetSettings("USB1", Imei, "", "", buffer, buffer.Length, id));
            Assert.Equal("volume=7\n", Settings(s, "volume"));
        }
    }
}
