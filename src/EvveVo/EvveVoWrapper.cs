using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Drawing;
namespace EvveVo
{
    #region Event structs
    /// <summary>
    /// This class does not derive from EventArgs or EventArgsBase, so it has no ActionID and cannot
    /// be used where those types are expected.
    /// </summary>
    public class InteropErrorEventArgs 
    {
        private string m_Message;
        /// <exclude/>
        public InteropErrorEventArgs(string Message)
        {
            m_Message = Message;
        }
        public string Message { get { return m_Message; } }
    }

    /// <summary>
    /// This is the common base for results tied to an action. ActionID links a callback to the
    /// request that started it and may be null for events that are not tied to an action.
    /// </summary>
    public class EventArgsBase : System.EventArgs
    {
        protected string m_ActionID;
        /// <exclude/>
        public EventArgsBase(string ActionID)
        {
            m_ActionID = ActionID;
        }
        public string ActionID { get {return m_ActionID;} }
    }
    public class ProgressReportEventArgs : EventArgsBase
    {
        protected int     m_ActivityCode;
        protected string  m_ActivityName;
        protected int     m_ActivityProgress;
        protected int     m_TotalActionProgress;
        /// <exclude/>
        public ProgressReportEventArgs(string ActionID, int ActivityCode, string ActivityName, int ActivityProgress, int TotalActionProgress) : base(ActionID)
        {
            m_ActivityCode = ActivityCode;
            m_ActivityName = ActivityName;
            m_ActivityProgress = ActivityProgress;
            m_TotalActionProgress = TotalActionProgress;
        }
        public int ActivityCode { get { return m_ActivityCode; } }
        public string ActivityName { get { return m_ActivityName; } }
        public int ActivityProgress { get { return m_ActivityProgress; } }
        public int TotalActionProgress { get { return m_TotalActionProgress; } }
    }
    public class ActionFailedEventArgs : EventArgsBase
    {
        int m_ResultCode;
        private string m_Description;
        /// <exclude/>
        public ActionFailedEventArgs(string ActionID, int ResultCode, string Description) : base(ActionID)
        {
	        m_ResultCode = ResultCode;
	        m_Description = Description;
        }
        public int ResultCode { get { return m_ResultCode; } }
        public string Description { get { return m_Description; } }
    }
    public class PhoneConnectedEventArgs : EventArgsBase
    {
        private DeviceConnection m_DeviceConnection;
        /// <exclude/>
        public PhoneConnectedEventArgs(string DeviceConnectionID, bool PhoneConnected, string Description) : base(null)
        {
            // The native flag is turned into "1" or "0" so the string-based DeviceConnection
            // constructor applies the same rule as the packed connection list. The connection
            // event carries no action, so ActionID is null.
            m_DeviceConnection = new DeviceConnection(DeviceConnectionID, PhoneConnected?"1":"0", Description);
        }
        public DeviceConnection DeviceConnection { get { return m_DeviceConnection; } }
    }
    public class UserInteractionEventArgs : EventArgsBase
    {
        private int m_DialogCode;
        private int m_DialogType;
        private string m_DialogTitle;
        private string m_DialogMessage;
        private ArrayOfStrings m_Texts;
        private int m_ChoiceSet;
        /// <exclude/>
        public UserInteractionEventArgs(string ActionID, int DialogCode, int DialogType, string DialogTitle, string DialogMessage, string Texts, int ChoiceSet) : base(ActionID)
        {
            m_DialogCode = DialogCode;
            m_DialogType = DialogType;
            m_DialogTitle = DialogTitle;
            m_DialogMessage = DialogMessage;
            // Texts must be a bar-terminated packed list. An empty string gives an empty list.
            m_Texts = new ArrayOfStrings(Texts);
            m_ChoiceSet = ChoiceSet;
        }
        public int DialogCode { get {return m_DialogCode;} }
        public int DialogType { get {return m_DialogType;} }
        public string DialogTitle { get {return m_DialogTitle;} }
        public string DialogMessage { get { return m_DialogMessage; } }
        public ArrayOfStrings Texts { get {return m_Texts;} }
        public int ChoiceSet { get {return m_ChoiceSet;} }
    }
    public class LoginResultEventArgs : EventArgsBase
    {
        string m_SessionID;
        /// <exclude/>
        public LoginResultEventArgs(string ActionID, string SessionID) : base(ActionID)
        {
            m_SessionID = SessionID;
        }
        public string SessionID { get { return m_SessionID;} }
    }
    public class LogoutResultEventArgs : EventArgsBase
    {
        /// <exclude/>
        public LogoutResultEventArgs(string ActionID) : base(ActionID)
        {
        }

    }
    public class GetAllPhoneModelsResultEventArgs : EventArgsBase
    {
        private ArrayOfPhoneModels m_PhoneModels;
        /// <exclude/>
        public GetAllPhoneModelsResultEventArgs(string ActionID, string PackedArray) : base (ActionID)
        {
            // An empty input gives an empty model list. Items not closed by a second "||" are
            // dropped.
            m_PhoneModels = new ArrayOfPhoneModels(PackedArray);
        }
        public ArrayOfPhoneModels PhoneModels { get { return m_PhoneModels; } }
        
    }
    public class GetAllConnectionsResultEventArgs : EventArgsBase
    {
        private ArrayOfDeviceConnections m_Connections;
        /// <exclude/>
        public GetAllConnectionsResultEventArgs(string ActionID, string PackedArray) : base(ActionID)
        {
            // An empty input gives an empty connection list.
            m_Connections = new ArrayOfDeviceConnections(PackedArray);
        }
        public ArrayOfDeviceConnections Connections { get {return m_Connections;} }
    }
    public class GetPhoneInfoResultEventArgs : EventArgsBase
    {
        /// <summary>
	    /// basic phone information of the DUT.
	    /// </summary>
        private PhoneInformation m_PhoneInfo;
        /// <summary>
	    /// indicates whether detailed update information is included in the result event object.
	    /// The information are presented by the usage of the UpdateInformation argument
	    /// </summary>
        private bool m_UpdateInformationIncluded;
        /// <summary>
	    /// contains detailed information for all firmware versions that are installable to the phone.
	    /// It also contains a suggestion whether the version of the phone should be updated. 
	    /// In several cases older firmware versions are not allowed to be installed to the phone
	    /// or the installation of all older firmware versions is not recommended
	    /// </summary>
        private UpdateInformation m_UpdateInfo;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ActionID">Action ID</param>
        /// <param name="PhoneID">Packed array with the phone identification numbers. Used to decode the argument into object PhoneID. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="FirmwareVersion">Packed array with the firmware version of the DUT. Used to decode the argument into object FirmwareVersion. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="HardwareID">HardwareID as string. Used to initiailze property HardwareID</param>
        /// <param name="ModelName">ModelName as string. Used to initiailze property ModelName</param>
        /// <param name="SerialNumber">SerialNumber as string. Used to initiailze property SerialNumber</param>
        /// <param name="PartialBackupOptions">Packed array with the options for partial backup. Used to decode the argument into object PartialBackupOptions. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="ModelImage">The image of the phone presented a hex sequece with 2 characters/byte. Used to decode the argument into object ModelImage. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="UpdateInformationIncluded">UpdateInformationIncluded as integer. If unequal to 0 it indicates that detailed update information is contained in this event args. Used to initiailze property UpdateInformationIncluded</param>
        /// <param name="FirmwareVersions">Packed array with information about the firmware versions the phone is updatable to. Used to decode the argument into object FirmwareVersion. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="DefaultFirmwareVersionID">FirmwareVersionID as string. Used to initilize property DefaultFirmwareVersionID</param>
        /// <param name="FirmwareUpdateRecommended">FirmwareUpdateRecommended as Integer. Used to initilize property FirmwareUpdateRecommended</param>
        /// <param name="HighLevelUpdateSupported">HighLevelUpdateSupported as Integer. Used to initilize property HighLevelUpdateSupported</param>
        /// <param name="SupportedFunctions">Packed array of supported functions. Used to decode the argument into object supportedFunctions. Formating specification see at GetPhoneInfoAsync</param>
        public GetPhoneInfoResultEventArgs(string ActionID, string PhoneID, string FirmwareVersion, string HardwareID, string ModelName, string SerialNumber, string PartialBackupOptions, string ModelImage, int UpdateInformationIncluded, string FirmwareVersions, string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported, string SupportedFunctions) : base(ActionID)
        {
            m_PhoneInfo = new PhoneInformation(PhoneID,FirmwareVersion,HardwareID,ModelName,SerialNumber,PartialBackupOptions,ModelImage,SupportedFunctions);
            // Any non-zero value counts as included. When it is zero, UpdateInfo stays null and
            // the firmware arguments are not parsed at all.
            m_UpdateInformationIncluded = (UpdateInformationIncluded != 0);
            // FirmwareVersions is parsed only inside this branch. Its content does not matter when
            // the flag is zero.
            if (m_UpdateInformationIncluded)
	            m_UpdateInfo = new UpdateInformation(FirmwareVersions,DefaultFirmwareVersionID,FirmwareUpdateRecommended,HighLevelUpdateSupported);
        }
        public PhoneInformation PhoneInfo { get { return m_PhoneInfo; } }
        public bool UpdateInformationIncluded { get { return m_UpdateInformationIncluded; } }
        public UpdateInformation UpdateInfo { get { return m_UpdateInfo; } }
    }
    public class GetUsageInfoResultEventArgs : EventArgsBase
    {
        int m_TalkTime;
        int m_OperationTime;
        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="ActionID">Action ID</param>
	    /// <param name="TalkTime">TalkTime (integer). Used to initialize property TalkTime</param>
	    /// <param name="OperationTime">OperationTime (integer). Used to initialize property OperationTime</param>
        public GetUsageInfoResultEventArgs(string ActionID, int TalkTime, int OperationTime) : base(ActionID)
        {
            m_TalkTime = TalkTime;
            m_OperationTime = OperationTime;
        }
        public int TalkTime { get { return m_TalkTime; } }
        public int OperationTime { get { return m_OperationTime; } }
    }
    public class GetRecoveryUpdateInformationResultEventArgs : EventArgsBase
    {
        /// <summary>
	    /// contains detailed information for all firmware versions that are installable to the phone.
	    /// It also contains a suggestion whether the version of the phone should be updated. 
	    /// In several cases older firmware versions are not allowed to be installed to the phone
	    /// or the installation of all older firmware versions is not recommended
	    /// </summary>
        private ArrayOfFirmwareVersions m_FirmwareVersions;
        /// <exclude/>
        private string m_DefaultFirmwareVersionID;
        private int m_FirmwareUpdateRecommended;
        private bool m_HighLevelUpdateSupported;
        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="ActionID">Action ID</param>
        /// <param name="ArrayOfFirmwareVersions">Packed array with firmware version information. Used to decode the argument into object FirmwareVersions. Formating specification see at GetPhoneInfoAsync</param>
	    /// <param name="DefaultFirmwareVersionID">FirmwareVersionID as string. Used to initilize property DefaultFirmwareVersionID</param>
	    /// <param name="FirmwareUpdateRecommended">FirmwareUpdateRecommended as Integer. Used to initilize property FirmwareUpdateRecommended</param>
	    /// <param name="HighLevelUpdateSupported">HighLevelUpdateSupported as Integer. Used to initilize property HighLevelUpdateSupported</param>
        public GetRecoveryUpdateInformationResultEventArgs(string ActionID, string ArrayOfFirmwareVersions, string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported) : base(ActionID)
        {
            m_FirmwareVersions = new ArrayOfFirmwareVersions(ArrayOfFirmwareVersions);
            m_DefaultFirmwareVersionID = DefaultFirmwareVersionID;
            m_FirmwareUpdateRecommended = FirmwareUpdateRecommended;
            // Any non-zero integer from the native side becomes true.
            m_HighLevelUpdateSupported = (HighLevelUpdateSupported != 0);
        }
        public ArrayOfFirmwareVersions FirmwareVersions { get { return m_FirmwareVersions; } }
        public string DefaultFirmwareVersionID { get { return m_DefaultFirmwareVersionID; } }
        public int FirmwareUpdateRecommended { get { return m_FirmwareUpdateRecommended; } }
        public bool HighLevelUpdateSupported{ get { return m_HighLevelUpdateSupported; } }
    }
    public class PhoneSelfTestResultEventArgs : EventArgsBase
    {
        int m_TestResult;
        byte[] m_FullResult;
        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="ActionID">Action ID</param>
	    /// <param name="TestResult">TestResult (integer). Used to initialize property TestResult</param>
	    /// <param name="FullResult">Packed string array with the full result of the self test. Used to decode the argument into property FullResult. Formating specification see at GetPhoneInfoAsync</param>
        public PhoneSelfTestResultEventArgs(string ActionID, int TestResult, string FullResult) : base(ActionID)
        {
            m_TestResult = TestResult;
            m_FullResult = EvveVoHelpers.UnpackByteArray(FullResult);
        }
        public int TestResult { get { return m_TestResult; } }
        public byte[] FullResult { get { return m_FullResult; } }
    }

    public class BackupUserDataResultEventArgs : EventArgsBase
    {
        ArrayOfStrings m_FailedSettings;
        private string m_BackupID;
        /// <exclude/>
        public BackupUserDataResultEventArgs(string ActionID, string FailedSettings, string BackupID)	: base(ActionID)
        {
            // The failed settings are read as a bar-terminated list. An empty string means no
            // setting failed to back up.
            m_FailedSettings = new ArrayOfStrings(FailedSettings);
            m_BackupID = BackupID;
        }
        public ArrayOfStrings FailedSettings { get { return m_FailedSettings; } }
        public string BackupID { get { return m_BackupID; } }
    }
    public class RestoreUserDataResultEventArgs : EventArgsBase
    {
        ArrayOfStrings m_FailedSettings;
        /// <exclude/>
        public RestoreUserDataResultEventArgs(string ActionID, string FailedSettings) : base(ActionID)
        {
            // This follows the same list rule as the backup result. Empty means nothing failed.
            m_FailedSettings = new ArrayOfStrings(FailedSettings);
        }
        public ArrayOfStrings FailedSettings { get { return m_FailedSettings; } }
    }
    public class UpdatePhoneResultEventArgs : EventArgsBase
    {
        /// <exclude/>
        public UpdatePhoneResultEventArgs(string ActionID) : base(ActionID)
        {
        }
    }
    public class GetSupportedSettingsResultEventArgs : EventArgsBase
    {
        byte[] m_SettingsDefinition;
        byte[] m_DefaultSettings;
        /// <exclude/>
        public GetSupportedSettingsResultEventArgs(string ActionID, string SettingsDefinition, string DefaultSettings) : base(ActionID)
        {
            m_SettingsDefinition = EvveVoHelpers.UnpackByteArray(SettingsDefinition);
            m_DefaultSettings = EvveVoHelpers.UnpackByteArray(DefaultSettings);
        }
        public byte[] SettingsDefinition { get { return m_SettingsDefinition; } }
        public byte[] DefaultSettings { get { return m_DefaultSettings; } }
    }

    public class GetSettingsResultEventArgs : EventArgsBase
    {
        byte[] m_SettingsValues;
        /// <exclude/>
        public GetSettingsResultEventArgs(string ActionID, string SettingsValues) : base(ActionID)
        {
            m_SettingsValues = EvveVoHelpers.UnpackByteArray(SettingsValues);
        }
        public byte[] SettingsValues { get { return m_SettingsValues; } }
    }

    public class SetSettingsResultEventArgs : EventArgsBase
    {
        /// <exclude/>
        public SetSettingsResultEventArgs(string ActionID) : base(ActionID)
        {
        }
    }
    public class ShutDownModuleResultEventArgs : EventArgsBase
    {
        /// <exclude/>
        public ShutDownModuleResultEventArgs(string ActionID) : base(ActionID)
        {
        }
    }
    #endregion
    #region Helper Classes
    /// <summary>
    /// represents a read-only array of strings. This object is used to return arrays of value types from the EvveVo functions
    /// </summary>
    public class ArrayOfStrings
    {
        private StringCollection m_Array;
        /// <summary>
	    ///Constructor. It initializes an ArrayOfString object based on a packed array returned from the EvveVo. A packed array to a list of strings.
	    ///- The values in a packed array are seperated with a single character ("|").
        ///- All printable characters except the separating character may be used within the individual strings.
        ///- All unprintable characters (0x00-0x20 and 0x7F-0xFF) must not appear in the packed array.
	    ///- A terminating separating character is concatenated to the last substring.
	    /// </summary>
	    /// <param name="PackedArray">Input. Required.   
	    /// </param>
        public ArrayOfStrings(string PackedArray)
        {
            // The collection is created before parsing, so even an input with no matches gives a
            // usable, empty list.
            m_Array = new StringCollection();
            // Each item must be closed by a "|". The lazy group stops at the first bar, so "a||b|"
            // gives "a", an empty string and "b". Text after the last bar is dropped, and an empty
            // input gives an empty list. A null input makes Regex.Matches throw
            // ArgumentNullException.
            MatchCollection Matches = Regex.Matches(PackedArray,@"(.*?)\|");
            foreach(Match m in Matches)
            {
                // The pattern has one capture group, so every match reports two groups: the whole
                // match plus the captured item.
                if (m.Groups.Count > 1)
                    m_Array.Add(m.Groups[1].Value);
            }
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to string within the list.
	    /// </summary>
        public string this[int Index]
        {
            // The index must be between 0 and Count - 1. StringCollection throws
            // ArgumentOutOfRangeException otherwise.
            get { return m_Array[Index]; }
        }
    }
    /// <summary>
    /// represents a read-only array of DeviceConnection objects. This object is used to return arrays of value types from the EvveVo functions.
    /// </summary>
    public class ArrayOfDeviceConnections
    {
        private ArrayList m_Array;
        /// <summary>
	    ///Constructor. It initializes an ArrayOfDeviceConnections object based on a packed array returned from the EvveVo. A packed array to a list of device connections.
	    ///- The values in a packed array are seperated with a single character ("|").
        ///- All printable characters except the separating character may be used within the individual strings.
        ///- All unprintable characters (0x00-0x20 and 0x7F-0xFF) must not appear in the packed array.
	    /// </summary>
	    /// <param name="PackedArray">Input. Required.   
	    /// </param>
        public ArrayOfDeviceConnections(string PackedArray)
        {
            m_Array = new ArrayList();
            // A connection record is three fields, each ending in "|", plus one more "|", so each
            // record ends in "||". For example, "C1|1|USB||C2|0|COM3||" gives two connections. A
            // trailing record with only one closing bar is not matched and is left out. "." does
            // not cross line breaks, so fields must not contain newlines.
            MatchCollection Matches = Regex.Matches(PackedArray, @"(.*?)\|(.*?)\|(.*?)\|\|");
            foreach (Match m in Matches)
            {
                // The pattern has three groups plus the whole match, so Count is 4 for every
                // match.
                if (m.Groups.Count == 4)
                {
                    m_Array.Add(new DeviceConnection(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value));
                }
            }
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to objects within the list.
	    /// </summary>
        public DeviceConnection this[int Index]
        {
            // The cast holds because only DeviceConnection objects are ever added to m_Array.
            get { return (DeviceConnection)m_Array[Index]; }
        }
    }
    /// <summary>
    /// represents a device connection object. It provides read access to its members.
    /// </summary>
    public class DeviceConnection
    {
        private string m_DeviceConnectionId;
        private bool m_PhoneConnected;
        private string m_Description;
        /// <summary>
	    ///Constructor. It initializes an instance of the class.
	    /// </summary>
	    /// <param name="DeviceConnectionId">Initializes the property DeviceConnectionId. Input. Required.</param>
        /// <param name="PhoneConnected">Used to initialize the property PhoneConnected. Input. Required</param>
        /// <param name="Description">Used to initialize the property Description. Input. Required.</param>
        public DeviceConnection(string DeviceConnectionId, string PhoneConnected, string Description)
        {
            m_DeviceConnectionId = DeviceConnectionId;
            // Only an empty string or exactly "0" means not connected. Any other non-empty value,
            // such as "1", "2" or "yes", means connected. A null value throws
            // NullReferenceException.
            m_PhoneConnected = (PhoneConnected.Length > 0 && PhoneConnected != "0");
            m_Description = Description;
        }
        /// <summary>
	    /// Device Connection ID
	    /// </summary>
        public string DeviceConnectionId { get { return m_DeviceConnectionId; } }
        /// <summary>
	    /// Flag that indicates if a phone is connected
	    /// </summary>
        public bool PhoneConnected { get { return m_PhoneConnected; } }
        /// <summary>
	    /// human readable description of the device connection.
	    /// </summary>
        public string Description { get { return m_Description; } }
    }
    /// <summary>
    /// represents a phone identification object. It provides access to its members.
    /// </summary>
    public class PhoneIdentifier
    {
        private string m_IMEINumber;
        private string m_ESNNumber;
        private string m_MEID;
        public PhoneIdentifier(string PackedArray)
        {
            // Only the first "IMEI|ESN|MEID||" record in the input is read. Anything after it is
            // ignored. An unsupported number comes through as an empty field between bars.
            Match m = Regex.Match(PackedArray, @"(.*?)\|(.*?)\|(.*?)\|\|");
            if (m.Groups.Count == 4)
            {
	            m_IMEINumber = m.Groups[1].Value;
	            m_ESNNumber =  m.Groups[2].Value;
	            m_MEID = m.Groups[3].Value;
            }
        }
        /// <summary>
	    /// IMEI number of the phone on GSM phones. Empty on all other phones.
	    /// </summary>
        public string IMEINumber { get { return m_IMEINumber; } }
        /// <summary>
	    /// ESN number of the phone on CDMA phones. Empty on all other phones.
	    /// </summary>
        public string ESNNumber { get { return m_ESNNumber; } }
        /// <summary>
	    /// MEID number of the phone on CDMA phones. Empty on all other phones.
	    /// </summary>
        public string MEID { get { return m_MEID; } }    
    }
    /// <summary>
    /// represents a Supported Functions information object. It provides read access to its members.
    /// </summary>
    public class SupportedFunctions
    {
        /// <summary> 
	    ///indicates if phone supports data backup
	    /// </summary>
        private bool m_BackupSupported;
        /// <summary> 
	    ///indicates if phone supports partial data backup
	    /// </summary>
        private bool m_PartialBackupSupported;
        /// <summary>
	    /// indicates if phone supports phone software recovery
	    /// </summary>
        private bool m_RecoverySupported;
        /// <summary>
	    /// indicates if phone supports a phone self test
	    /// </summary>
        private bool m_SelfTestSupported;
        /// <summary>
	    /// indicates if phone supports the access to phone settings
	    /// </summary>
        private bool m_GetSettingsSupported;
        /// <summary>
	    /// indicates if phone supports the access to phone usage information
	    /// </summary>
        private bool m_GetUsageSupported;
        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="PackedArray">packed array with information about the supported functions. Format specification see at GetPhoneInfoAsync</param>
        public SupportedFunctions(string PackedArray)
        {
            // The flags are positional characters, not separated values. For example, "110101"
            // sets backup, partial backup, self test and usage, and clears recovery and settings.
            // A missing position or any character other than '1' reads as false. A null input
            // throws NullReferenceException.
            m_BackupSupported = (PackedArray.Length >= 1 && PackedArray[0] == '1');
            m_PartialBackupSupported = (PackedArray.Length >= 2 && PackedArray[1] == '1');
            m_RecoverySupported = (PackedArray.Length >= 3 && PackedArray[2] == '1');
            m_SelfTestSupported = (PackedArray.Length >= 4 && PackedArray[3] == '1');
            m_GetSettingsSupported = (PackedArray.Length >= 5 && PackedArray[4] == '1');
            m_GetUsageSupported = (PackedArray.Length >= 6 && PackedArray[5] == '1');
        }
        public bool BackupSupported { get { return m_BackupSupported; } }
        public bool PartialBackupSupported { get { return m_PartialBackupSupported; } }
        public bool RecoverySupported { get { return m_RecoverySupported; } }
        public bool SelfTestSupported { get { return m_SelfTestSupported; } }
        public bool GetSettingsSupported { get { return m_GetSettingsSupported; } }
        public bool GetUsageSupported { get { return m_GetUsageSupported; } }
    }
    /// <summary>
    /// represents a Phone Information object. It provides read access to its members.
    /// </summary>
    public class PhoneInformation
    {
        /// <summary> 
	    ///Container with phone identification numbers. All numbers not supported by the DUT are empty
	    /// </summary>
        private PhoneIdentifier m_PhoneID;
        /// <summary>
	    /// Container with information about the firmware version of the DUT
	    /// </summary>
        private FirmwareVersion m_FirmwareVersion;
        /// <summary>
	    /// Hardware ID of the phone as defined in "HARDWARE, 3GPP TS 29.061". Returned as hex sequence with a leading "0x".
	    /// </summary>
        private string m_HardwareID;
        /// <summary>
	    /// General name of the phone model
	    /// </summary>
        private string m_ModelName;
        /// <summary>
	    /// as printed on the type label of the phone
	    /// </summary>
        private string m_SerialNumber;
        /// <summary>
	    /// Container with options for partial backup. If the array ist empty, the target phone does not support partial backup.
	    /// </summary>
        private ArrayOfPartialBackupOptions m_PartialBackupOptions;
        /// <summary>
	    /// Bitmap of the phone model
	    /// </summary>
        private Bitmap m_ModelImage;
        /// <summary>
	    /// Container with supported functions of the phone
	    /// </summary>
        private SupportedFunctions m_SupportedFunctions;
        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="PhoneID">Packed array with the phone identification numbers. Used to decode the argument into object PhoneID. Formating specification see at GetPhoneInfoAsync</param>
	    /// <param name="FirmwareVersion">Packed array with the firmware version of the DUT. Used to decode the argument into object FirmwareVersion. Formating specification see at GetPhoneInfoAsync</param>	    
        /// <param name="HardwareID">HardwareID as string. Used to initiailze property HardwareID</param>
        /// <param name="ModelName">ModelName as string. Used to initiailze property ModelName</param>
        /// <param name="SerialNumber">SerialNumber as string. Used to initiailze property SerialNumber</param>
        /// <param name="PartialBackupOptions">Packed array with the options for partial backup. Used to decode the argument into object PartialBackupOptions. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="ModelImage">The image of the phone presented a hex sequece with 2 characters/byte. Used to decode the argument into object ModelImage. Formating specification see at GetPhoneInfoAsync</param>
        /// <param name="SupportedFunctions">Packed array of supported functions. Used to decode the argument into object supportedFunctions. Formating specification see at GetPhoneInfoAsync</param>
        public PhoneInformation(string PhoneID, string FirmwareVersion, string HardwareID, string ModelName, string SerialNumber, string PartialBackupOptions, string ModelImage, string SupportedFunctions)
        {
            // Each sub-object is built from its own packed argument. A malformed field affects
            // only its own object, except that a null input to a regex-based parser throws
            // ArgumentNullException and stops construction.
            m_PhoneID = new PhoneIdentifier(PhoneID);
            m_FirmwareVersion = new FirmwareVersion(FirmwareVersion);
            m_HardwareID = HardwareID;
            m_ModelName = ModelName;
            m_SerialNumber = SerialNumber;
            // The partial backup options come from the same packed string. An empty string gives
            // Count 0, which the property comment reads as no partial backup support.
            m_PartialBackupOptions = new ArrayOfPartialBackupOptions(PartialBackupOptions);
            m_ModelImage = EvveVoHelpers.ConvertStringToBitmap(ModelImage);
            m_SupportedFunctions = new SupportedFunctions(SupportedFunctions);
        }
        /// <summary>
	    /// Phone identification numbers.
	    /// </summary>
        public PhoneIdentifier PhoneID { get { return m_PhoneID; } }
        /// <summary>
	    /// Firmware Version
	    /// </summary>
        public FirmwareVersion FirmwareVersion { get { return m_FirmwareVersion; } }
        /// <summary>
	    /// Hardware ID of the phone as defined in "HARDWARE, 3GPP TS 29.061". Returned as hex sequence with a leading "0x".
	    /// </summary>
        public string HardwareID { get { return m_HardwareID; } }
        /// <summary>
	    /// General name of the phone model
	    /// </summary>
        public string ModelName { get { return m_ModelName; } }
        /// <summary>
	    /// as printed on the type label of the phone
	    /// </summary>
        public string SerialNumber { get { return m_SerialNumber; } }
        /// <summary>
	    /// Options for partial backup. If the array ist empty, the target phone does not support partial backup. 
	    /// </summary>
        public ArrayOfPartialBackupOptions PartialBackupOptions { get { return m_PartialBackupOptions; } }
        /// <summary>
	    /// Bitmap of the phone model
	    /// </summary>
        public Bitmap ModelImage { get { return m_ModelImage; } }
        /// <summary>
	    /// Supported Functions
	    /// </summary>
        public SupportedFunctions SupportedFunctions { get { return m_SupportedFunctions; } }
    }
    /// <summary>
    /// represents a phone model information object. It provides read access to its members.
    /// </summary>
    public class PhoneModelInformation
    {
        /// <summary> 
	    /// name of the phone model
	    /// </summary>
        string m_ModelName;
        /// <summary> 
	    /// Container for an array of instances "HardwareProductConnector". List of hardware product connectors that is defined by the device manufacturer.
	    /// </summary>
        private ArrayOfStrings m_ConnectionHardware;
        /// <summary>
	    /// Container with supported functions of the phone
	    /// </summary>
        private SupportedFunctions m_SupportedFunctions;
        /// <summary>
	    /// Image of the phone model
	    /// </summary>
        private Bitmap m_ModelImage;
        public PhoneModelInformation(string PackedInformation)
        {
            // A model record is laid out as hardware connectors, "||", image, "|", name, "|",
            // function flags, "||". The connectors are listed with single bars between them. The
            // text before the first "||" is the whole connector list.
            Match M = Regex.Match(PackedInformation, @"(.*?)\|\|(.*?)\|(.*?)\|(.*?)\|\|");
            if (M.Groups.Count == 5)
            {
                // When there are no connectors, ConnectionHardware stays null rather than becoming
                // an empty list. Callers must check for null.
                if (M.Groups[1].Value.Length > 0)
                    m_ConnectionHardware = new ArrayOfStrings(M.Groups[1].Value + "|");
                m_ModelImage = EvveVoHelpers.ConvertStringToBitmap(M.Groups[2].Value);
                m_ModelName = M.Groups[3].Value;
                m_SupportedFunctions = new SupportedFunctions(M.Groups[4].Value);
            }
        }
        /// <summary>
	    /// name of the phone model
	    /// </summary>
        public string ModelName { get { return m_ModelName; } }
        /// <summary>
	    /// Container for an array of instances "HardwareProductConnector". List of hardware product connectors that is defined by the device manufacturer.
	    /// </summary>
        public ArrayOfStrings ConnectionHardware { get { return m_ConnectionHardware; } }
        /// <summary>
	    /// Supported functions
	    /// </summary>
        public SupportedFunctions SupportedFunctions { get { return m_SupportedFunctions; } }
        /// <summary>
	    /// Image of the phone model
	    /// </summary>
        public Bitmap ModelImage { get { return m_ModelImage; } }
    }
    /// <summary>
    /// represents a readonly array of PhoneModelInformation objects. This object is used to return arrays of value types from the EvveVo functions.
    /// </summary>
    public class ArrayOfPhoneModels
    {
        private ArrayList m_Array;
        /// <summary>
	    ///Constructor. It initializes an ArrayOfPhoneModels object based on a packed array returned from the EvveVo. 
	    ///- The inidividual items of the list are seperated with double characters ("||")
        /// - Each list item begins with a mandatory value seperated with a single character ("|").
        ///- All printable characters except the separating character may be used within the individual strings.
        ///- All unprintable characters (0x00-0x20 and 0x7F-0xFF) must not appear in the packed array.
	    /// </summary>
	    /// <param name="PackedArray">Input. Required.   
	    /// </param>
        public ArrayOfPhoneModels(string PackedArray)
        {
            m_Array = new ArrayList();
            // Each model spans exactly two "||" separators: the one after the connector list and
            // the one that ends the record. Because of the lazy match, single bars inside the
            // connector list and between image, name and flags stay inside the item. A "||"
            // anywhere else in a record would shift every following item.
            MatchCollection Matches = Regex.Matches(PackedArray,@"(.*?\|\|.*?\|\|)");
            foreach (Match m in Matches)
            {
                // The pattern has one capture group, so Count is always 2 for a match.
                if (m.Groups.Count == 2)
                {
                    m_Array.Add(new PhoneModelInformation(m.Groups[1].Value));
                }
            }
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to objects within the list.
	    /// </summary>
        public PhoneModelInformation this[int Index]
        {
            // Only PhoneModelInformation objects are added, so the cast holds.
            get { return (PhoneModelInformation)m_Array[Index]; }
        }
    }
    /// <summary>
    /// represents an update information object. It provides read access to its members.
    /// </summary>
    public class UpdateInformation
    {
        /// <summary>
	    /// contains detailed information for all firmware versions that are installable to the phone.
	    /// It also contains a suggestion whether the version of the phone should be updated. 
	    /// In several cases older firmware versions are not allowed to be installed to the phone
	    /// or the installation of all older firmware versions is not recommended
	    /// </summary>
        private ArrayOfFirmwareVersions m_FirmwareVersions;
        /// <exclude/>
        private string m_DefaultFirmwareVersionID;
        private int m_FirmwareUpdateRecommended;
        private bool m_HighLevelUpdateSupported;
        public UpdateInformation(string FirmwareVersions, string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported)
        {
            m_FirmwareVersions = new ArrayOfFirmwareVersions(FirmwareVersions);
            m_DefaultFirmwareVersionID = DefaultFirmwareVersionID;
            m_FirmwareUpdateRecommended = FirmwareUpdateRecommended;
            // Any non-zero integer becomes true, the same rule used for the recovery result.
            m_HighLevelUpdateSupported = (HighLevelUpdateSupported != 0);
        }
        public ArrayOfFirmwareVersions FirmwareVersions { get { return m_FirmwareVersions; } }
        public string DefaultFirmwareVersionID { get { return m_DefaultFirmwareVersionID; } }
        public int FirmwareUpdateRecommended { get { return m_FirmwareUpdateRecommended; } }
        public bool HighLevelUpdateSupported { get { return m_HighLevelUpdateSupported; } }
    }
    /// <summary>
    /// represents a readonly array of FirmwareVersion objects. This object is used to return arrays of value types from the EvveVo functions.
    /// </summary>
    public class ArrayOfFirmwareVersions
    {
        private ArrayList m_Array;
        /// <summary>
	    ///Constructor. It initializes an ArrayOfFirmwareVersions object based on a packed array returned from the EvveVo. 
        ///- The inidividual items of the list are seperated with double characters ("||")
        /// - Each list item begins with a mandatory value seperated with a single character ("|").
        ///- All printable characters except the separating character may be used within the individual strings.
        ///- All unprintable characters (0x00-0x20 and 0x7F-0xFF) must not appear in the packed array.
	    /// </summary>
	    /// <param name="PackedArray">Input. Required.   
	    /// </param>
        public ArrayOfFirmwareVersions(string PackedArray)
        {
            m_Array = new ArrayList();
            // A firmware record is ID, version, product configuration and description, each ending
            // in "|", with one more "|" to close it. For example, "7|2.1|A|Stable||" gives ID "7"
            // and version "2.1".
            MatchCollection Matches = Regex.Matches(PackedArray,@"(.*?)\|(.*?)\|(.*?)\|(.*?)\|\|");
            foreach (Match m in Matches)
            {
                // Four groups plus the whole match make 5, so every match passes this check.
                if (m.Groups.Count == 5)
                {
                    m_Array.Add(new FirmwareVersion(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value));
                }
            }
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to objects within the list.
	    /// </summary>
        public FirmwareVersion this[int Index]
        {
            // Only FirmwareVersion objects are added, so the cast holds.
            get { return (FirmwareVersion)m_Array[Index]; }
        }
    }
    /// <summary>
    /// represents a firmware version object. It provides read access to its members.
    /// </summary>
    public class FirmwareVersion
    {
        /// <exclude/>
        string m_FirmwareVersionID;
        string m_Version;
        string m_ProductConfiguration;
        string m_Description;
        /// <summary>
        /// This constructor takes fields that have already been split by ArrayOfFirmwareVersions.
        /// The packed-string constructor below parses a single record itself.
        /// </summary>
        public FirmwareVersion(string FirmwareVersionID, string Version, string ProductConfiguration, string Description)
        {
            m_FirmwareVersionID = FirmwareVersionID;
            m_Version = Version;
            m_ProductConfiguration = ProductConfiguration;
            m_Description = Description;
        }
       public FirmwareVersion(string PackedArray)
        {
            // This reads a single firmware record from the start of the input. Anything after the
            // first "||" is ignored.
            Match M = Regex.Match(PackedArray, @"(.*?)\|(.*?)\|(.*?)\|(.*?)\|\|");
            if (M.Groups.Count == 5)
            {
                m_FirmwareVersionID = M.Groups[1].Value;
                m_Version = M.Groups[2].Value;
                m_ProductConfiguration = M.Groups[3].Value;
                m_Description = M.Groups[4].Value;
            }
        }
        public string FirmwareVersionID { get { return m_FirmwareVersionID; } }
        /// <summary>
	    /// version number of the firmware. Its scope is depending on the brand and manufacturer of the phone.
	    /// </summary>
        public string Version { get { return m_Version; } }
        /// <summary>
	    /// version number of the product configuration. Its scope is depending on the brand and manufacturer of the phone.
	    /// </summary>
        public string ProductConfiguration { get { return m_ProductConfiguration; } }
        /// <summary>
	    /// human readable description of the firmware version
	    /// </summary>
        public string Description { get { return m_Description; } }
    }
    /// <summary>
    /// represents a readonly array of PartialBackupOption objects. This object is used to return arrays of value types from the EvveVo functions.
    /// </summary>
    public class ArrayOfPartialBackupOptions
    {
        private ArrayList m_Array;
        /// <summary>
	    ///Constructor. It initializes an ArrayOfPartialBackupOptions object based on a packed array returned from the EvveVo. 
        ///- The inidividual items of the list are seperated with double characters ("||")
        /// - Each list item begins with a mandatory value seperated with a single character ("|").
        ///- All printable characters except the separating character may be used within the individual strings.
        ///- All unprintable characters (0x00-0x20 and 0x7F-0xFF) must not appear in the packed array.
	    /// </summary>
	    /// <param name="PackedArray">Input. Required.   
	    /// </param>
        public ArrayOfPartialBackupOptions(string PackedArray)
        {
            m_Array = new ArrayList();
            // A partial backup option record is ID, default flag and description, closed by "||".
            // For example, "ct|1|Contacts||" gives a default option "ct".
            MatchCollection Matches = Regex.Matches(PackedArray,@"(.*?)\|(.*?)\|(.*?)\|\|");
            foreach (Match m in Matches)
            {
                if (m.Groups.Count == 4)
                {
                    m_Array.Add(new PartialBackupOption(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value));
                }
            }
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to objects within the list.
	    /// </summary>
        public PartialBackupOption this[int Index]
        {
            // Only PartialBackupOption objects are added, so the cast holds.
            get { return (PartialBackupOption)m_Array[Index]; }
        }
    }
    /// <summary>
    /// represents a partial backup option object. It provides read access to its members.
    /// </summary>
    public class PartialBackupOption
    {
        /// <exclude/>
        string m_OptionID;
        bool m_Default;
        string m_Description;
        public PartialBackupOption(string OptionID, string Default, string Description)
        {
            m_OptionID = OptionID;
            // Only the exact text "1" makes the option default. "true", " 1" and "0" all give
            // false. A null value throws NullReferenceException.
            m_Default = Default.Equals("1");
            m_Description = Description;
        }
        public string OptionID{ get { return m_OptionID; } }
        public bool Default { get { return m_Default; } }
        public string Description { get { return m_Description; } }
    }
    /// <summary>
    /// represents a readonly array of ModuleInformation objects. This object is used to return arrays of value types from the EvveVo functions.
    /// </summary>
    public class ArrayOfModuleInformations
    {
        private ArrayList m_Array;
        /// <summary>
	    /// Parameterless constructor for initialization of the array. It does not take over any values.
	    /// </summary>
        public ArrayOfModuleInformations()
        {
            // The list starts empty and is filled only through Add.
            m_Array = new ArrayList();
        }
        /// <summary>
	    /// Adds an item to the array and initialize its members. The return value is the index of the added item.
	    /// </summary>
	    /// <param name="ModuleID">Module ID</param>
        /// <param name="DisplayName">Display Name</param>
        /// <param name="Endpoint">Endpoint. Output.</param>
        /// <param name="ManufacturerLogoImage">Manufacturer Logo Image as a hex sequence with leading 0x. Output.</param>
        public int Add(string ModuleID, string DisplayName, string Endpoint, string ManufacturerLogoImage)
        {
            // ArrayList.Add returns the zero-based position of the new item, which is passed back
            // to the caller as the index.
            return m_Array.Add(new ModuleInformation(ModuleID, DisplayName, Endpoint, ManufacturerLogoImage));
        }
        /// <summary>
	    /// Get the count of items in the list.
	    /// </summary>
        public int Count { get { return m_Array.Count; } }
        /// <summary>
	    /// Provides read access to objects within the list.
	    /// </summary>
        public ModuleInformation this[int Index]
        {
            // Only ModuleInformation objects are added through Add, so the cast holds.
            get { return (ModuleInformation)m_Array[Index]; }
        }
        /// <summary>
	    /// removes all items from the array
	    /// </summary>
        public void Clear() { m_Array.Clear(); }
    }
    /// <summary>
    /// represents a module information object. It provides access to its members.
    /// </summary>
    public class ModuleInformation
    {
        private string m_ModuleID;
        private string m_DisplayName;
        private string m_Endpoint;
        private Bitmap m_ManufacturerLogoImage;
        public ModuleInformation(string ModuleID, string DisplayName, string Endpoint, string ManufacturerLogoImage)
        {
            m_ModuleID = ModuleID;
            m_DisplayName = DisplayName;
            m_Endpoint = Endpoint;
            m_ManufacturerLogoImage = EvveVoHelpers.ConvertStringToBitmap(ManufacturerLogoImage);
        }
        /// <summary>
	    /// Module ID
	    /// </summary>
        public string ModuleID { get { return m_ModuleID; } }
        /// <summary>
	    /// Display Name
	    /// </summary>
        public string DisplayName { get { return m_DisplayName; } }
        /// <summary>
	    /// Endpoint. Output.
	    /// </summary>
        public string Endpoint { get { return m_Endpoint; } }
        /// <summary>
	    /// Manufacturer Logo Image
	    /// </summary>
        public Bitmap ManufacturerLogoImage { get { return m_ManufacturerLogoImage; } }
    }
    #endregion
}
