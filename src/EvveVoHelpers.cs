/*
 * Declares the delegate shapes that native callbacks are marshalled through, and decodes and
 * encodes the packed strings those callbacks carry. Most callback strings arrive as wide strings
 * (LPWStr), while hex-encoded payloads such as ModelImage, SettingsValues, FullResult and the
 * settings blobs arrive as ANSI strings (LPStr). The event argument classes pass these hex strings
 * to UnpackByteArray or ConvertStringToBitmap. PackArrayOfStrings builds the single-separator
 * format that ArrayOfStrings parses.
 */
using System.Runtime.InteropServices;

/// <exclude/>
public delegate void ActionFailedCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, int ResultCode, [MarshalAs(UnmanagedType.LPWStr)]string Description);
/// <exclude/>
public delegate void BackupUserDataResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)]string FailedSettings, [MarshalAs(UnmanagedType.LPWStr)]string BackupID);
/// <exclude/>
public delegate void GetAllConnectionsResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)]string Result);
/// <exclude/>
public delegate void GetAllPhoneModelsResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)]string Result);
/// <exclude/>
public delegate void GetPhoneInfoResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)]string PhoneID, [MarshalAs(UnmanagedType.LPWStr)]string FirmwareVersion, [MarshalAs(UnmanagedType.LPWStr)]string HardwareID, [MarshalAs(UnmanagedType.LPWStr)]string ModelName, [MarshalAs(UnmanagedType.LPWStr)]string SerialNumber, [MarshalAs(UnmanagedType.LPWStr)]string PartialBackupOptions, [MarshalAs(UnmanagedType.LPStr)]string ModelImage, int UpdateInformationIncluded, [MarshalAs(UnmanagedType.LPWStr)]string FirmwareVersions, [MarshalAs(UnmanagedType.LPWStr)]string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported, [MarshalAs(UnmanagedType.LPWStr)]string supportedFunctions);
/// <exclude/>
public delegate void GetRecoveryUpdateInformationResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)]string ArrayOfFirmwareVersions, [MarshalAs(UnmanagedType.LPWStr)]string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported);
/// <exclude/>
public delegate void GetSettingsResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPStr)]string SettingsValues);
/// <exclude/>
public delegate void GetSupportedSettingsResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPStr)]string SettingsDefinition, [MarshalAs(UnmanagedType.LPStr)]string DefaultSettings);
/// <exclude/>
public delegate void GetUsageInfoResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, int TalkTime, int OperationTime);
/// <exclude/>
public delegate void LoginResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, [MarshalAs(UnmanagedType.LPWStr)] string SessionID);
/// <exclude/>
public delegate void LogoutResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID);
/// <exclude/>
public delegate void PhoneConnectedCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string SessionID, [MarshalAs(UnmanagedType.LPWStr)]string DeviceConnectionId, int PhoneConnected, [MarshalAs(UnmanagedType.LPWStr)]string Description);
/// <exclude/>
public delegate void PhoneSelfTestResultCallbackPtr([MarshalAs(UnmanagedType.LPWStr)]string ActionID, int TestResult, [MarshalAs(UnmanagedType.LPStr)]string FullResult);

namespace EvveVo
{
    /// <summary>
    /// Converts the packed strings of the native interface to and from .NET types.
    /// </summary>
    public class EvveVoHelpers
    {
        /// <summary>
        /// Turns a hex sequence with 2 characters/byte into its bytes. An empty string gives an
        /// empty array.
        /// </summary>
        public static byte[] UnpackByteArray(string HexString)
        {
            // Integer division sets the byte count, so an odd-length input silently drops its last
            // character: "0A1" gives one byte, 0x0A. A null input throws NullReferenceException
            // here.
            byte[] bytes = new byte[HexString.Length / 2];
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Each byte is read from the pair of characters at offset 2*i as base 16, so
                // "0A1B" gives 10 and then 27. Upper and lower case digits both parse, and any
                // non-hex character throws FormatException.
                bytes[i] = System.Convert.ToByte(HexString.Substring(2 * i, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Decodes an image given as a hex sequence, with or without a leading "0x". An empty
        /// string gives null.
        /// </summary>
        public static System.Drawing.Bitmap ConvertStringToBitmap(string HexString)
        {
            if (HexString.StartsWith("0x"))
                HexString = HexString.Substring(2);
            // This check runs after the prefix is stripped, so "0x" alone also returns null.
            // PhoneInformation, PhoneModelInformation and ModuleInformation then hold a null
            // image.
            if (HexString.Length == 0)
                return null;
            // The MemoryStream is not disposed because a Bitmap built from a stream needs that
            // stream to stay open for the image's lifetime. Bytes that are not a recognised image
            // format make the Bitmap constructor throw ArgumentException.
            return new System.Drawing.Bitmap(new System.IO.MemoryStream(UnpackByteArray(HexString)));
        }

        /// <summary>
        /// Packs strings the way ArrayOfStrings reads them back: each item followed by "|".
        /// </summary>
        public static string PackArrayOfStrings(string[] Strings)
        {
            System.Text.StringBuilder packed = new System.Text.StringBuilder();
            foreach (string s in Strings)
            {
                // Every item, the last one included, is followed by "|", because ArrayOfStrings
                // only captures text that ends in a separator: {"a","b"} packs to "a|b|", and an
                // empty array packs to "". An item that itself contains "|" reads back as several
                // items.
                packed.Append(s).Append('|');
            }
            return packed.ToString();
        }
    }
}
