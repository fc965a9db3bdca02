/*
 * Builds the EvveVo list types and event-argument classes from bar-delimited strings and checks
 * which records and fields each parser keeps, drops or turns into flags. In the record lists, a
 * trailing record that lacks its closing bars is dropped. Hex strings, with or without a 0x
 * prefix, become byte arrays or pictures, and the shared Picture constant feeds every image check.
 * Each fact builds its own objects, so the facts share no state and need no order.
 */
using EvveVo;
using Xunit;

/// <summary>
/// The packed-list parsers of src/EvveVo/EvveVoWrapper.cs, their flag rules, and the
/// EvveVoHelpers conversions through the classes that call them.
/// </summary>
public class PackedListTests
{
    // A blank 2 x 3 24-bit bitmap, as hex with 2 characters a byte.
    const string Picture = "424D4E000000000000003600000028000000020000000300000001001800000000001800000000000000000000000000000000000000"
        + "FFFFFFFFFFFF0000FFFFFFFFFFFF0000FFFFFFFFFFFF0000";

    [Fact]
    public void ConnectionsAreClosedByADoubleBarAndConnectedUnlessEmptyOrZero()
    {
        // Trace: C1 has "1" (connected), C2 has "0", C3 has an empty flag, and C4 has "yes"
        // (connected). C5 has no closing double bar, so it is dropped, which gives a count of 4.
        ArrayOfDeviceConnections c = new ArrayOfDeviceConnections("C1|1|USB||C2|0|COM3||C3||Bluetooth||C4|yes|IR||C5|1|cut|");
        Assert.Equal(4, c.Count);
        Assert.Equal("COM3", c[1].Description);
        Assert.Equal(new[] { true, false, false, true }, new[] { c[0].PhoneConnected, c[1].PhoneConnected, c[2].PhoneConnected, c[3].PhoneConnected });
        // The event-args constructor passes its boolean into the connection it builds.
        Assert.False(new PhoneConnectedEventArgs("C1", false, "USB").DeviceConnection.PhoneConnected);
    }

    [Fact]
    public void PhoneModelsReadConnectorsPictureNameAndFunctions()
    {
        // Model A gives the connectors "USB|Serial", then the picture, name and function flags.
        // Model B leaves its connector and picture fields empty, and both of these come back as
        // null.
        ArrayOfPhoneModels m = new ArrayOfPhoneModels("USB|Serial||" + Picture + "|Model A|111111|||||Model B|000001||");
        Assert.Equal(2, m.Count);
        Assert.Equal("Model A", m[0].ModelName);
        Assert.Equal(new[] { "USB", "Serial" }, new[] { m[0].ConnectionHardware[0], m[0].ConnectionHardware[1] });
        Assert.Equal(3, m[0].ModelImage.Height);
        Assert.Null(m[1].ConnectionHardware);
        Assert.Null(m[1].ModelImage);
        // In "000001" only the sixth position is 1, and that position maps to GetUsageSupported.
        Assert.True(m[1].SupportedFunctions.GetUsageSupported);
        Assert.False(m[1].SupportedFunctions.BackupSupported);
    }

    [Fact]
    public void SupportedFunctionsArePositionalOnes()
    {
        // Only the character '1' counts, so 'x' reads as false, the same as '0'. Positions one to
        // six map to backup, partial backup, recovery, self test, settings and usage.
        SupportedFunctions f = new SupportedFunctions("1x0101");
        Assert.Equal(new[] { true, false, false, true, false, true },
            new[] { f.BackupSupported, f.PartialBackupSupported, f.RecoverySupported, f.SelfTestSupported, f.GetSettingsSupported, f.GetUsageSupported });
        // Positions beyond the end of a short string read as false.
        SupportedFunctions shorter = new SupportedFunctions("11");
        Assert.True(shorter.PartialBackupSupported);
        Assert.False(shorter.RecoverySupported);
    }

    [Fact]
    public void FirmwareVersionsReadFourFieldsARecord()
    {
        // "9|2.3|" has only two of its four fields and no closing double bar, so it is not
        // counted.
        ArrayOfFirmwareVersions v = new ArrayOfFirmwareVersions("7|2.1|A|Stable||8|2.2|B|Beta||9|2.3|");
        Assert.Equal(2, v.Count);
        Assert.Equal("B", v[1].ProductConfiguration);
        Assert.Equal("Beta", v[1].Description);
        // A single FirmwareVersion reads only the first record and ignores the rest.
        FirmwareVersion first = new FirmwareVersion("7|2.1|A|Stable||8|2.2|B|Beta||");
        Assert.Equal("7", first.FirmwareVersionID);
        Assert.Equal("2.1", first.Version);
    }

    [Fact]
    public void PartialBackupOptionsAreDefaultOnlyForExactlyOne()
    {
        // Only the exact text "1" marks a default, so "true" and "0" both give false.
        ArrayOfPartialBackupOptions o = new ArrayOfPartialBackupOptions("ct|1|Contacts||cal|true|Calendar||sms|0|Messages||");
        Assert.Equal(3, o.Count);
        Assert.Equal("cal", o[1].OptionID);
        Assert.Equal(new[] { true, false, false }, new[] { o[0].Default, o[1].Default, o[2].Default });
    }

    [Fact]
    public void PhoneIdentifierAndStringListsReadTheirRecords()
    {
        // The empty first field gives an empty IMEI rather than null, and the next two fields fill
        // ESN and MEID in order.
        PhoneIdentifier id = new PhoneIdentifier("|80ABCDEF|A000001||351234|||");
        Assert.Equal("", id.IMEINumber);
        Assert.Equal("80ABCDEF", id.ESNNumber);
        Assert.Equal("A000001", id.MEID);
        // Items here end with a single bar, so "a||b" holds an empty item, and the unterminated
        // "dropped" is not counted.
        ArrayOfStrings s = new ArrayOfStrings("a||b|dropped");
        Assert.Equal(3, s.Count);
        Assert.Equal("", s[1]);
        Assert.Equal("b", s[2]);
        Assert.Equal(0, new UserInteractionEventArgs("A", 1000, 0, "", "", "", 3).Texts.Count);
    }

    [Fact]
    public void PhoneInformationCarriesUpdateInformationOnlyWhenIncluded()
    {
        string versions = "7|2.1|A|Stable||8|2.2|B|Beta||";
        // With 0 as the ninth argument, UpdateInfo stays null even though the firmware versions
        // are passed in.
        GetPhoneInfoResultEventArgs without = new GetPhoneInfoResultEventArgs("A", "1|2|3||", "7|2.1|A|Stable||", "0x01", "M", "SN",
            "ct|1|Contacts||", Picture, 0, versions, "8", 1, 1, "111111");
        Assert.False(without.UpdateInformationIncluded);
        Assert.Null(without.UpdateInfo);
        Assert.Equal("2.1", without.PhoneInfo.FirmwareVersion.Version);
        Assert.Equal(2, without.PhoneInfo.ModelImage.Width);
        // A ninth argument of 2 includes the update information, and 0 as the thirteenth gives
        // HighLevelUpdateSupported false. The "0x" picture prefix is accepted, and the empty
        // partial-backup text gives an empty list rather than null.
        GetPhoneInfoResultEventArgs with = new GetPhoneInfoResultEventArgs("A", "1|2|3||", "7|2.1|A|Stable||", "0x01", "M", "SN",
            "", "0x" + Picture, 2, versions, "8", 1, 0, "111111");
        Assert.True(with.UpdateInformationIncluded);
        Assert.Equal(2, with.UpdateInfo.FirmwareVersions.Count);
        Assert.Equal("8", with.UpdateInfo.DefaultFirmwareVersionID);
        Assert.False(with.UpdateInfo.HighLevelUpdateSupported);
        Assert.Equal(3, with.PhoneInfo.ModelImage.Height);
        Assert.Equal(0, with.PhoneInfo.PartialBackupOptions.Count);
    }

    [Fact]
    public void HexStringsBecomeBytesAndPictures()
    {
        // Each pair of hex characters becomes one byte, and case does not matter: "0a" gives 0x0A.
        Assert.Equal(new byte[] { 0x61, 0x3D, 0x0A, 0xFF }, new GetSettingsResultEventArgs("A", "613D0aFF").SettingsValues);
        GetSupportedSettingsResultEventArgs supported = new GetSupportedSettingsResultEventArgs("A", "610A", "");
        Assert.Equal(2, supported.SettingsDefinition.Length);
        // An empty hex string yields an empty array, not null.
        Assert.Empty(supported.DefaultSettings);
        Assert.Equal(new byte[] { 0x52 }, new PhoneSelfTestResultEventArgs("A", 0, "52").FullResult);
        ArrayOfModuleInformations modules = new ArrayOfModuleInformations();
        // Add returns the index of the new entry, which is 0 in an empty list.
        Assert.Equal(0, modules.Add("M1", "Module", "http://localhost:12101", "0x" + Picture));
        Assert.Equal(3, modules[0].ManufacturerLogoImage.Height);
        // An empty logo string gives no image.
        Assert.Null(new ModuleInformation("M2", "Module", "", "").ManufacturerLogoImage);
    }
}
