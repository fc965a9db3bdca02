/*
 * Wraps a native client library through platform invoke and turns its callbacks into .NET events.
 * Open starts the native client on a port and registers one delegate per callback; the static
 * callback methods then raise the matching event on the instance stored in m_this. Each public
 * request method waits on a semaphore, copies its arguments into shared static fields and starts a
 * new thread whose Send method passes them to the native call, so the caller does not wait for the
 * native call itself. LoginResult stores the session ID that most later requests send, and
 * LogoutResult clears it. Call Open before any request, and Close to stop the client.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace EvveVo
{
	/// <summary>
	/// The constructor stores each new instance in the static m_this, and every callback raises its
	/// event on that field. After a second instance is made, only that one receives events. All
	/// instances share the static argument fields and the semaphore.
	/// </summary>
	public class LanlanoModule {
	
		/// <summary>
		/// Returns an int that Open treats as success only when it is 0; any other value goes back
		/// to Open's caller unchanged.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Client_Start")]
		public static extern int Client_Start(int Port);

		/// <summary>
		/// Called only by Close, and only while m_Open is true.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Client_Stop")]
		public static extern int Client_Stop();
				
		/// <summary>
		/// Login calls this on the caller's own thread right before each login, so the URL is in
		/// place before the login thread starts.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_SetModuleUrl")]
		public static extern void Module_SetModuleUrl(
			[MarshalAs(UnmanagedType.LPWStr)]
			string ModuleWsUrl);

		/// <summary>
		/// Static so that the static callbacks, which native code calls without an instance, can
		/// reach the events; each constructor call overwrites it.
		/// </summary>
		static LanlanoModule m_this;
		/// <summary>
		/// The nineteen delegates are bound by position to the native parameters, and Open passes
		/// its fields in exactly this order.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_SetCallbacks")]
		public static extern void Module_SetCallbacks(
		    ProgressReportCallbackPtr ProgressReport,
		    ActionFailedCallbackPtr ActionFailed,
		    UserInteractionCallbackPtr UserInteraction,
		    PhoneConnectedCallbackPtr PhoneConnected,
		    LoginResultCallbackPtr LoginResult,
		    LogoutResultCallbackPtr LogoutResult,
		    GetAllPhoneModelsResultCallbackPtr GetAllPhoneModels,
		    GetAllConnectionsResultCallbackPtr GetAllConnections,
		    GetPhoneInfoResultCallbackPtr GetPhoneInfo,
		    GetUsageInfoResultCallbackPtr GetUsageInfo,
		    GetRecoveryUpdateInformationResultCallbackPtr GetRecoveryUpdateInformation,
		    PhoneSelfTestResultCallbackPtr PhoneSelfTest,
		    BackupUserDataResultCallbackPtr BackupUserDataResult,
		    RestoreUserDataResultCallbackPtr RestoreUserDataResult,
		    UpdatePhoneResultCallbackPtr UpdatePhoneResult,
		    GetSupportedSettingsResultCallbackPtr GetSupportedSettingsResult,
		    GetSettingsResultCallbackPtr GetSettingsResult,
		    SetSettingsResultCallbackPtr SetSettingsResult,
		    ShutDownModuleResultCallbackPtr ShutDownModuleResult);
		/// <summary>
		/// These statics hand arguments from a public request method to the thread that makes the
		/// native call. All requests share the same fields, so a request waits on m_StaticsFree
		/// before it writes them, and its thread frees them through StaticsRead once it has read
		/// them; a later request cannot overwrite values that the earlier thread has not sent yet.
		/// </summary>
		private static readonly SemaphoreSlim m_StaticsFree = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Which meaning a slot holds depends on the request. For Login, m_str2 is the password;
		/// for Logout, it is the action ID. Only the Send method started by the same request reads
		/// them.
		/// </summary>
		private static string m_str1;
		private static string m_str2;
		private static string m_str3;
		private static string m_str4;
		private static string m_str5;
		private static string m_str6;
		private static string m_str7;
		private static string m_str8;
		private static string m_str9;
		private static string m_str10;
		/// <summary>
		/// Also carries bools as 0 or 1 through Convert.ToInt32; for example, OfflineMode true
		/// becomes 1.
		/// </summary>
		private static int m_int1;
		/// <summary>
		/// Answers a dialog raised through UserInteraction; UserInteractionResult supplies the
		/// stored session ID for it.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_UserInteractionResult")]
		public static extern void Module_UserInteractionResult(
			int ChoiceID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string TextResult,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_Logout")]
		public static extern void Module_Logout(
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// Unlike most imports, it takes no session ID, because the session ID only arrives
		/// afterwards through LoginResult.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_Login")]
		public static extern void Module_Login(
			[MarshalAs(UnmanagedType.LPWStr)]
			string UserName,
			[MarshalAs(UnmanagedType.LPWStr)]
			string Password,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string Country,
			[MarshalAs(UnmanagedType.LPWStr)]
			string Language,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ProxyAddress,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ProxyPort,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ProxyUserName,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ProxyPwd,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ProxyAutoConfigScript,
			int OfflineMode);

		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetAllPhoneModels")]
		public static extern void Module_GetAllPhoneModels(
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetAllConnections")]
		public static extern void Module_GetAllConnections(
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// Takes the session and action IDs first and the device ID third, unlike GetUsageInfo,
		/// which takes the device ID first. Each Send method follows its own import's order.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetPhoneInfo")]
		public static extern void Module_GetPhoneInfo(
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			int IncludeUpdateInformation);

		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetUsageInfo")]
		public static extern void Module_GetUsageInfo(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);
						
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetRecoveryUpdateInformation")]
		public static extern void Module_GetRecoveryUpdateInformation(
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ModelName);
		
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_PhoneSelfTest")]
		public static extern void Module_PhoneSelfTest(
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszDeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszSessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszActionID);

		/// <summary>
		/// PartialBackupOptions is a single wide string; BackupUserData packs its string array into
		/// it.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_BackupUserData")]
		public static extern void Module_BackupUserData(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			int FullBackup,
			[MarshalAs(UnmanagedType.LPWStr)]
			string PartialBackupOptions,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// KeepBackup is an int here, and RestoreUserData passes its int through unchanged.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_RestoreUserData")]
		public static extern void Module_RestoreUserData(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string BackupID,
			int KeepBackup,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// The two bool parameters carry no MarshalAs, so they use the default platform invoke
		/// marshaling for bool, a four-byte Win32 BOOL.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_UpdatePhone")]
		public static extern void Module_UpdatePhone(
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszSessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszActionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszDeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszEsnNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszImeiNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszMeidNumber,
			bool bIgnorePhone,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszModelName,
			[MarshalAs(UnmanagedType.I4)]
			int nUpdateFirmware,
			bool bRefurbish,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszFirmwareVersionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszBackupID);

		/// <summary>
		/// IncludeDefaultSettings is an int; GetSupportedSettings converts its bool to 1 or 0
		/// before storing it.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetSupportedSettings")]
		public static extern void Module_GetSupportedSettings(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			int IncludeDefaultSettings,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// SettingCategories is one wide string; GetSettings packs its array into it.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_GetSettings")]
		public static extern void Module_GetSettings(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SettingCategories,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// Holds the settings buffer between SetSettings and SetSettingsSend, the only two places
		/// that touch it.
		/// </summary>
		private static byte[] m_byte1;
		/// <summary>
		/// BufferSize is passed separately from the array, so the count the native side sees is
		/// whatever SetSettings was given, not Buffer.Length.
		/// </summary>
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_SetSettings")]
		public static extern void Module_SetSettings(
			[MarshalAs(UnmanagedType.LPWStr)]
			string DeviceConnectionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string IMEINumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ESNNumber,
			[MarshalAs(UnmanagedType.LPWStr)]
			string MEID,
			byte[] Buffer,
			int BufferSize,
			[MarshalAs(UnmanagedType.LPWStr)]
			string SessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string ActionID);

		/// <summary>
		/// True only between a successful Open and the next Close. Close checks it, so Client_Stop
		/// runs once per successful Open.
		/// </summary>
		private bool m_Open;
		
		[DllImport("TestClientDllWrapper.dll", EntryPoint = "Module_ShutDownModule")]
		public static extern void Module_ShutDownModule(
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszSessionID,
			[MarshalAs(UnmanagedType.LPWStr)]
			string lpszActionID);

		/// <summary>
		/// Created in the constructor before NewActionID is first called, since NewActionID draws
		/// from it.
		/// </summary>
		private System.Random m_Rand;
		/// <summary>
		/// Fixed at construction; both SameAs overloads compare against it.
		/// </summary>
		private string m_ID;
		/// <summary>
		/// Empty until LoginResult stores a session ID, and empty again after LogoutResult.
		/// Requests read it when they are made, not when their thread runs.
		/// </summary>
		private string m_SessionID;
		/// <summary>
		/// Used only by UpdatePhone, to carry IgnorePhone and Refurbish to UpdatePhoneSend.
		/// </summary>
		private static bool m_bool1;
		private static bool m_bool2;

		/// <summary>
		/// Kept in instance fields so the delegates stay reachable for the garbage collector while
		/// native code holds function pointers to them. A delegate collected while still registered
		/// could not be called back.
		/// </summary>
		private ProgressReportCallbackPtr m_ProgressReportCallback;
		private ActionFailedCallbackPtr m_ActionFailedCallback;
		private UserInteractionCallbackPtr m_UserInteractionCallback;
		private PhoneConnectedCallbackPtr m_PhoneConnectedCallback;
		private LoginResultCallbackPtr m_LoginResultCallback;
		private LogoutResultCallbackPtr m_LogoutResultCallback;
		private GetAllPhoneModelsResultCallbackPtr m_GetAllPhoneModelsResultCallback;
		private GetAllConnectionsResultCallbackPtr m_GetAllConnectionsResultCallback;
		private GetPhoneInfoResultCallbackPtr m_GetPhoneInfoResultCallback;
		private GetUsageInfoResultCallbackPtr m_GetUsageInfoResultCallback;
		private GetRecoveryUpdateInformationResultCallbackPtr m_GetRecoveryUpdateInformationResultCallback;
		private PhoneSelfTestResultCallbackPtr m_PhoneSelfTestResultCallback;
		private BackupUserDataResultCallbackPtr m_BackupUserDataResultCallback;
		private RestoreUserDataResultCallbackPtr m_RestoreUserDataResultCallback;
		private UpdatePhoneResultCallbackPtr m_UpdatePhoneResultCallback;
		private GetSupportedSettingsResultCallbackPtr m_GetSupportedSettingsResultCallback;
		private GetSettingsResultCallbackPtr m_GetSettingsResultCallback;
		private SetSettingsResultCallbackPtr m_SetSettingsResultCallback;
		private ShutDownModuleResultCallbackPtr m_ShutDownModuleResultCallback;
		
		public LanlanoModule()
		{
			
            // Static callbacks read m_this, so this line decides which instance raises events from
            // now on.
            m_this = this;
            // Must come before NewActionID on the next line, which calls m_Rand.Next.
            m_Rand = new Random();
            m_ID = NewActionID();
            // Requests made before a login result arrives send this empty session ID.
            m_SessionID = "";
            m_Open = false;
		}

		~LanlanoModule() {
            // Close returns at once unless Open succeeded, so an instance that was never opened
            // does not stop the native client.
            Close();
		}

        public bool SameAs(string ID)
        {
            // Plain string equality, so an ID matches only an identical string.
            return (ID == m_ID);
        }

        public bool SameAs(object module)
        {
            // The type test also rejects null, so SameAs(null) returns false before any cast.
            if ((module == null) || !(module is LanlanoModule)) { return false; }
            LanlanoModule m = (LanlanoModule)module;
            // Passes this instance's ID to the other instance's string overload, so the result is
            // whether both hold the same ID.
            return m.SameAs(m_ID);
        }

        /// <summary>
        /// Builds an ID from the current tick count and a random number, for example
        /// "LANLANO-IF-TestClient.638000000000000000.12345". The random part keeps two IDs made in the
        /// same tick distinct in most cases.
        /// </summary>
        public string NewActionID()
        {
            return "LANLANO-IF-TestClient." + System.DateTime.Now.Ticks.ToString() + "." + m_Rand.Next().ToString();
        }

        public int Open(int ClientPort)
        {
            // If the start fails, nothing else happens: no callbacks are registered and m_Open
            // stays false. For example, a result of 5 is returned as 5.
            int result = Client_Start(ClientPort);
          	
            if (result != 0) { return result; }

            // Each delegate targets a static method; the instance fields only keep the delegates
            // alive.
            m_ProgressReportCallback = new ProgressReportCallbackPtr(ProgressReport);
            m_ActionFailedCallback = new ActionFailedCallbackPtr(ActionFailed);
            m_UserInteractionCallback = new UserInteractionCallbackPtr(UserInteraction);
            m_PhoneConnectedCallback = new PhoneConnectedCallbackPtr(PhoneConnected);
            m_LoginResultCallback = new LoginResultCallbackPtr(LoginResult);
            m_LogoutResultCallback = new LogoutResultCallbackPtr(LogoutResult);
            m_GetAllPhoneModelsResultCallback = new GetAllPhoneModelsResultCallbackPtr(GetAllPhoneModelsResult);
            m_GetAllConnectionsResultCallback = new GetAllConnectionsResultCallbackPtr(GetAllConnectionsResult);
            m_GetPhoneInfoResultCallback = new GetPhoneInfoResultCallbackPtr(GetPhoneInfoResult);
            m_GetUsageInfoResultCallback = new GetUsageInfoResultCallbackPtr(GetUsageInfoResult);
            m_GetRecoveryUpdateInformationResultCallback = new GetRecoveryUpdateInformationResultCallbackPtr(GetRecoveryUpdateInformationResult);
            m_PhoneSelfTestResultCallback = new PhoneSelfTestResultCallbackPtr(PhoneSelfTestResult);
            m_BackupUserDataResultCallback = new BackupUserDataResultCallbackPtr(BackupUserDataResult);
            m_RestoreUserDataResultCallback = new RestoreUserDataResultCallbackPtr(RestoreUserDataResult);
            m_UpdatePhoneResultCallback = new UpdatePhoneResultCallbackPtr(UpdatePhoneResult);
            m_GetSupportedSettingsResultCallback = new GetSupportedSettingsResultCallbackPtr(GetSupportedSettingsResult);
            m_GetSettingsResultCallback = new GetSettingsResultCallbackPtr(GetSettingsResult);
            m_SetSettingsResultCallback = new SetSettingsResultCallbackPtr(SetSettingsResult);
            m_ShutDownModuleResultCallback = new ShutDownModuleResultCallbackPtr(ShutDownModuleResult);

            // Registration happens only after Client_Start has returned 0, so callbacks are
            // installed only on a started client.
            Module_SetCallbacks(
                m_ProgressReportCallback, m_ActionFailedCallback, m_UserInteractionCallback,
                m_PhoneConnectedCallback, m_LoginResultCallback, m_LogoutResultCallback,
                m_GetAllPhoneModelsResultCallback, m_GetAllConnectionsResultCallback, m_GetPhoneInfoResultCallback,
                m_GetUsageInfoResultCallback, m_GetRecoveryUpdateInformationResultCallback, m_PhoneSelfTestResultCallback,
                m_BackupUserDataResultCallback, m_RestoreUserDataResultCallback, m_UpdatePhoneResultCallback,
                m_GetSupportedSettingsResultCallback, m_GetSettingsResultCallback, m_SetSettingsResultCallback, m_ShutDownModuleResultCallback);
            // Set only after the callbacks are registered, so Close stops the client only for a
            // fully opened instance.
            m_Open = true;
            return 0;  // 0 means success
        }

        public int Close()
        {
            // When Open never succeeded, or Close already ran, nothing is stopped.
            if (!m_Open) { return 1; }
            Client_Stop();
            m_Open = false;
            // The value is 1 on both paths through this method.
            return 1;
        }

        /// <summary>
        /// Each Send method wraps the last argument of its native call in this. Arguments are
        /// evaluated from left to right, so the thread has read every static when it frees them
        /// for the next request, and does so before the native call, which may block for long.
        /// </summary>
        private static T StaticsRead<T>(T LastArgument)
        {
            // Raises the count from 0 back to 1, letting the next request's Wait return. Each Send
            // method calls StaticsRead exactly once, matching the single Wait in the request that
            // started it.
            m_StaticsFree.Release();
            return LastArgument;
        }

        public event InteropErrorEventHandler InteropErrorEvent;
        /// <summary>
        /// Raised from inside this class when a callback's data does not match the current state;
        /// PhoneConnected uses it for a foreign session ID.
        /// </summary>
        public static void InteropError(string Message)
        {
            InteropErrorEventArgs IE = new InteropErrorEventArgs(Message);
            // With no subscribers, the message is dropped.
            if (m_this.InteropErrorEvent != null) { m_this.InteropErrorEvent(m_this, IE); }
        }

        public event ProgressReportEventHandler ProgressReportEvent;
        /// <summary>
        /// Native code calls this through the registered delegate, so handlers run on whatever
        /// thread native code calls from, not on the thread that made the request.
        /// </summary>
        public static void ProgressReport(string ActionID, int ActivityCode, string ActivityName, int ActivityProgress, int TotalActionProgress)
        {
            ProgressReportEventArgs PRE = new ProgressReportEventArgs(ActionID, ActivityCode, ActivityName, ActivityProgress, TotalActionProgress);
            if (m_this.ProgressReportEvent != null) { m_this.ProgressReportEvent(m_this, PRE); }
        }

        public event ActionFailedEventHandler ActionFailedEvent;
        /// <summary>
        /// The ActionID lets a handler match the failure to the request that was given the same ID.
        /// </summary>
        public static void ActionFailed(string ActionID, int ResultCode, string Description)
        {
            ActionFailedEventArgs AFE = new ActionFailedEventArgs(ActionID, ResultCode, Description);
            if (m_this.ActionFailedEvent != null) { m_this.ActionFailedEvent(m_this, AFE); }
        }

        public event PhoneConnectedEventHandler PhoneConnectedEvent;
        public static void PhoneConnected(string SessionID, string DeviceConnectionID, int PhoneConnected, string Description)
        {
            // String.Equals is ordinal here. For example, after LoginResult stored "S1", a message
            // carrying "S2" is reported through InteropErrorEvent, and no PhoneConnectedEvent is
            // raised.
            if(!SessionID.Equals(m_this.m_SessionID)){
                InteropError("Got a phoneConnected message with wrong session ID, was: \""
                    + SessionID + "\", expected: \"" + m_this.m_SessionID + "\".");
                return;
            }
            // Convert.ToBoolean maps 0 to false and any other value to true, so 1 and -1 both give
            // true.
            PhoneConnectedEventArgs PCE = new PhoneConnectedEventArgs(DeviceConnectionID, System.Convert.ToBoolean(PhoneConnected), Description);
            if (m_this.PhoneConnectedEvent != null) { m_this.PhoneConnectedEvent(m_this, PCE); }
        }
				
        /// <summary>
        /// Returns as soon as the thread has started; the answer itself is sent on that thread. The
        /// Wait blocks while an earlier request's thread has not yet read the statics.
        /// </summary>
        public void UserInteractionResult(int ChoiceID, string TextResult, string ActionID)
        {
            m_StaticsFree.Wait();
            m_int1 = ChoiceID;
            m_str1 = TextResult;
            // The session ID is captured now, so a logout that completes before the thread runs
            // does not change what is sent.
            m_str2 = m_SessionID;
            m_str3 = ActionID;
            // A new Thread is a foreground thread by default, so a native call still running keeps
            // the process alive.
            new Thread(new ThreadStart(UserInteractionResultSend)).Start();
        }
        public static void UserInteractionResultSend()
        {
            // Every argument to the left of StaticsRead has already been read when it releases the
            // semaphore.
            Module_UserInteractionResult(m_int1, m_str1, m_str2, StaticsRead(m_str3));
        }

        public event UserInteractionEventHandler UserInteractionEvent;
        public static void UserInteraction(string ActionID, int DialogCode, int DialogType, string DialogTitle, string DialogMessage, string Texts, int ChoiceSet)
        {
            // All fields pass to the event unchanged; neither the session nor the ActionID is
            // checked here.
            UserInteractionEventArgs IE = new UserInteractionEventArgs(ActionID, DialogCode, DialogType, DialogTitle, DialogMessage, Texts, ChoiceSet);
            if (m_this.UserInteractionEvent != null) { m_this.UserInteractionEvent(m_this, IE); }
        }
		
        public void Login(string EndPoint, string ActionID, string UserName, string Password, string Country, string Language, string ProxyAddress, string ProxyPort, string ProxyUserName, string ProxyPwd, string ProxyAutoConfigScript, bool OfflineMode)
        {
            // Runs before the semaphore wait and on the caller's thread, so the URL reaches the
            // native side even while an earlier request still holds the statics.
            Module_SetModuleUrl(EndPoint);

            m_StaticsFree.Wait();
            m_str1 = UserName;
            m_str2 = Password;
            m_str3 = ActionID;
            m_str4 = Country;
            m_str5 = Language;
            m_str6 = ProxyAddress;
            m_str7 = ProxyPort;
            m_str8 = ProxyUserName;
            m_str9 = ProxyPwd;
            m_str10 = ProxyAutoConfigScript;
            // true becomes 1 and false becomes 0, matching the import's int parameter.
            m_int1 = System.Convert.ToInt32(OfflineMode);
            new Thread(new ThreadStart(LoginSend)).Start();
        }
        public static void LoginSend()
        {
            // The int is the last argument, so it is the value wrapped in StaticsRead.
            Module_Login(m_str1, m_str2, m_str3, m_str4, m_str5, m_str6, m_str7, m_str8, m_str9, m_str10, StaticsRead(m_int1));
        }
        
        public event LoginResultEventHandler LoginResultEvent;
        public static void LoginResult(string ActionID, string SessionID)
        {
            // Stored before the event is raised, so a handler that starts a new request already
            // sends the new session ID.
            m_this.m_SessionID = SessionID;
            LoginResultEventArgs LE = new LoginResultEventArgs(ActionID, SessionID);
            if (m_this.LoginResultEvent != null) { m_this.LoginResultEvent(m_this, LE); }
        }

        public void Logout(string ActionID)
        {
            m_StaticsFree.Wait();
            // Sends the stored session ID; the caller cannot pass a different one.
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            new Thread(new ThreadStart(LogoutSend)).Start();
        }
        public static void LogoutSend()
        {
            Module_Logout(m_str1, StaticsRead(m_str2));
        }

        public event LogoutResultEventHandler LogoutResultEvent;
        public static void LogoutResult(string ActionID)
        {
            // Cleared before handlers run, so requests they make send an empty session ID, and
            // PhoneConnected rejects messages tagged with the old one.
            m_this.m_SessionID = "";
            LogoutResultEventArgs LE = new LogoutResultEventArgs(ActionID);
            if (m_this.LogoutResultEvent != null) { m_this.LogoutResultEvent(m_this, LE); }
        }

        public void GetAllPhoneModels(string ActionID)
        {
            m_StaticsFree.Wait();
            // Session first and action second, as the import expects.
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            new Thread(new ThreadStart(GetAllPhoneModelsSend)).Start();
        }
        public static void GetAllPhoneModelsSend()
        {
            Module_GetAllPhoneModels(m_str1, StaticsRead(m_str2));
        }
        
        public event GetAllPhoneModelsResultEventHandler GetAllPhoneModelsResultEvent;
        public static void GetAllPhoneModelsResult(string ActionID, string Result)
        {
            // Result is passed on as the raw string native code sent; nothing parses it here.
            GetAllPhoneModelsResultEventArgs LE = new GetAllPhoneModelsResultEventArgs(ActionID, Result);
            if (m_this.GetAllPhoneModelsResultEvent != null) { m_this.GetAllPhoneModelsResultEvent(m_this, LE); }
        }

        public void GetAllConnections(string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            new Thread(new ThreadStart(GetAllConnectionsSend)).Start();
        } 
        public static void GetAllConnectionsSend()
        {
            Module_GetAllConnections(m_str1, StaticsRead(m_str2));
        }

        public event GetAllConnectionsResultEventHandler GetAllConnectionsResultEvent;
        public static void GetAllConnectionsResult(string ActionID, string Result)
        {
            GetAllConnectionsResultEventArgs LE = new GetAllConnectionsResultEventArgs(ActionID, Result);
            if (m_this.GetAllConnectionsResultEvent != null) { m_this.GetAllConnectionsResultEvent(m_this, LE); }
        }
        
        public void GetPhoneInfo(string DeviceConnectionID, bool IncludeUpdateInformation, string ActionID)
        {
            m_StaticsFree.Wait();
	        m_str1 = m_SessionID;
            m_str2 = ActionID;
            m_str3 = DeviceConnectionID;
            // Converted to 1 or 0 for the import's int parameter.
            m_int1 = System.Convert.ToInt32(IncludeUpdateInformation);
            new Thread(new ThreadStart(GetPhoneInfoSend)).Start();
        }
        public static void GetPhoneInfoSend()
        {
            // The int is last here, so it is the value wrapped in StaticsRead.
            Module_GetPhoneInfo(m_str1, m_str2, m_str3, StaticsRead(m_int1));
        }

        public event GetPhoneInfoResultEventHandler GetPhoneInfoResultEvent;
        public static void GetPhoneInfoResult(string ActionID, string PhoneID, string FirmwareVersion, string HardwareID, string ModelName, string SerialNumber, string PartialBackupOptions, string ModelImage, int UpdateInformationIncluded, string FirmwareVersions, string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported, string SupportedFunctions)
        {
            // The three int flags are handed to GetPhoneInfoResultEventArgs as ints; unlike
            // PhoneConnected, this method converts nothing to bool.
            GetPhoneInfoResultEventArgs LE = new GetPhoneInfoResultEventArgs(ActionID, PhoneID, FirmwareVersion, HardwareID, ModelName, SerialNumber, PartialBackupOptions, ModelImage, UpdateInformationIncluded, FirmwareVersions, DefaultFirmwareVersionID, FirmwareUpdateRecommended, HighLevelUpdateSupported, SupportedFunctions);
            if (m_this.GetPhoneInfoResultEvent != null) { m_this.GetPhoneInfoResultEvent(m_this, LE); }
        }        
				
        public void GetUsageInfo(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            // For this import, the session and action IDs go last, after the phone identifiers.
            m_str5 = m_SessionID;
            m_str6 = ActionID;
            new Thread(new ThreadStart(GetUsageInfoSend)).Start();
        }
        public static void GetUsageInfoSend()
        {
            Module_GetUsageInfo(m_str1, m_str2, m_str3, m_str4, m_str5, StaticsRead(m_str6));
        }
        
        public event GetUsageInfoResultEventHandler GetUsageInfoResultEvent;
        public static void GetUsageInfoResult(string ActionID, int TalkTime, int OperationTime)
        {
            // TalkTime and OperationTime are passed on exactly as native code reports them, with
            // no unit conversion here.
            GetUsageInfoResultEventArgs LE = new GetUsageInfoResultEventArgs(ActionID, TalkTime, OperationTime);
            if (m_this.GetUsageInfoResultEvent != null) { m_this.GetUsageInfoResultEvent(m_this, LE); }
        }
        
        public void GetRecoveryUpdateInformation(string DeviceConnectionID, string ModelName, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            m_str3 = DeviceConnectionID;
            m_str4 = ModelName;
            new Thread(new ThreadStart(GetRecoveryUpdateInformationSend)).Start();
        }
        public static void GetRecoveryUpdateInformationSend()
        {
            Module_GetRecoveryUpdateInformation(m_str1, m_str2, m_str3, StaticsRead(m_str4));
        }

        public event GetRecoveryUpdateInformationResultEventHandler GetRecoveryUpdateInformationResultEvent;
        public static void GetRecoveryUpdateInformationResult(string ActionID, string ArrayOfFirmwareVersions, string DefaultFirmwareVersionID, int FirmwareUpdateRecommended, int HighLevelUpdateSupported)
        {
            GetRecoveryUpdateInformationResultEventArgs LE = new GetRecoveryUpdateInformationResultEventArgs(ActionID, ArrayOfFirmwareVersions, DefaultFirmwareVersionID, FirmwareUpdateRecommended, HighLevelUpdateSupported);
            if (m_this.GetRecoveryUpdateInformationResultEvent != null) { m_this.GetRecoveryUpdateInformationResultEvent(m_this, LE); }
        }        
        
        public void PhoneSelfTest(string DeviceConnectionID, string SessionID, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            // Unlike the other requests, the session ID comes from the caller rather than from
            // m_SessionID, so it can differ from the one LoginResult stored.
            m_str2 = SessionID;
            m_str3 = ActionID;
            new Thread(new ThreadStart(PhoneSelfTestSend)).Start();
        }
        public static void PhoneSelfTestSend()
        {
            Module_PhoneSelfTest(m_str1, m_str2, StaticsRead(m_str3));
        }
                
        public event PhoneSelfTestResultEventHandler PhoneSelfTestResultEvent;
        public static void PhoneSelfTestResult(string ActionID, int TestResult, string FullResult)
        {
            PhoneSelfTestResultEventArgs LE = new PhoneSelfTestResultEventArgs(ActionID, TestResult, FullResult);
            if (m_this.PhoneSelfTestResultEvent != null) { m_this.PhoneSelfTestResultEvent(m_this, LE); }
        }
				
        public void BackupUserData(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, bool FullBackup, string[] PartialBackupOptions, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            // FullBackup becomes 1 or 0 for the import's int parameter.
            m_int1 = System.Convert.ToInt32(FullBackup);
            // The option array is packed into one string by EvveVoHelpers before crossing to
            // native code, because the import takes a single wide string.
            m_str5 = EvveVoHelpers.PackArrayOfStrings(PartialBackupOptions);
            m_str6 = m_SessionID;
            m_str7 = ActionID;
            new Thread(new ThreadStart(BackupUserDataSend)).Start();
        }
        public static void BackupUserDataSend()
        {
            // m_int1 sits between strings here, at the position of FullBackup in the import.
            Module_BackupUserData(m_str1, m_str2, m_str3, m_str4, m_int1, m_str5, m_str6, StaticsRead(m_str7));
        }

        public event BackupUserDataResultEventHandler BackupUserDataResultEvent;
        public static void BackupUserDataResult(string ActionID, string FailedSettings, string BackupID)
        {
            // FailedSettings and BackupID are passed on unparsed. RestoreUserData and UpdatePhone
            // both take a BackupID argument.
            BackupUserDataResultEventArgs LE = new BackupUserDataResultEventArgs(ActionID, FailedSettings, BackupID);
            if (m_this.BackupUserDataResultEvent != null) { m_this.BackupUserDataResultEvent(m_this, LE); }
        }
						
        public void RestoreUserData(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, string BackupID, int KeepBackup, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            m_str5 = BackupID;
            // KeepBackup is already an int, so it is stored as given (2 stays 2), without the 0/1
            // conversion that bool flags get.
            m_int1 = KeepBackup;
            m_str6 = m_SessionID;
            m_str7 = ActionID;
            new Thread(new ThreadStart(RestoreUserDataSend)).Start();
        }
        public static void RestoreUserDataSend()
        {
            Module_RestoreUserData(m_str1, m_str2, m_str3, m_str4, m_str5, m_int1, m_str6, StaticsRead(m_str7));
        }
         
        public event RestoreUserDataResultEventHandler RestoreUserDataResultEvent;
        public static void RestoreUserDataResult(string ActionID, string FailedSettings)
        {
            RestoreUserDataResultEventArgs LE = new RestoreUserDataResultEventArgs(ActionID, FailedSettings);
            if (m_this.RestoreUserDataResultEvent != null) { m_this.RestoreUserDataResultEvent(m_this, LE); }
        }
						
        public void UpdatePhone(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, bool IgnorePhone, string ModelName, int UpdateFirmware, bool Refurbish, string FirmwareVersionID, string BackupID, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            m_str3 = DeviceConnectionID;
            // ESN is stored before IMEI because this import takes lpszEsnNumber before
            // lpszImeiNumber, the reverse of the other phone-identifier imports.
            m_str4 = ESNNumber;
            m_str5 = IMEINumber;
            m_str6 = MEID;
            // The bools get their own static fields, since m_int1 already carries UpdateFirmware
            // for this request.
            m_bool1 = IgnorePhone;
            m_str7 = ModelName;
            m_int1 = UpdateFirmware;
            m_bool2 = Refurbish;
            m_str8 = FirmwareVersionID;
            m_str9 = BackupID;
            new Thread(new ThreadStart(UpdatePhoneSend)).Start();
        }
        public static void UpdatePhoneSend()
        {
            Module_UpdatePhone(m_str1, m_str2, m_str3, m_str4, m_str5, m_str6, m_bool1, m_str7, m_int1, m_bool2, m_str8, StaticsRead(m_str9));
        }
        
        public event UpdatePhoneResultEventHandler UpdatePhoneResultEvent;
        public static void UpdatePhoneResult(string ActionID)
        {
            UpdatePhoneResultEventArgs LE = new UpdatePhoneResultEventArgs(ActionID);
            if (m_this.UpdatePhoneResultEvent != null) { m_this.UpdatePhoneResultEvent(m_this, LE); }
        }
				
        public void GetSupportedSettings(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, bool IncludeDefaultSettings, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            // Converted to 1 or 0 for the import's int parameter.
            m_int1 = System.Convert.ToInt32(IncludeDefaultSettings);
            m_str5 = m_SessionID;
            m_str6 = ActionID;
            new Thread(new ThreadStart(GetSupportedSettingsSend)).Start();
        }
        public static void GetSupportedSettingsSend()
        {
            Module_GetSupportedSettings(m_str1, m_str2, m_str3, m_str4, m_int1, m_str5, StaticsRead(m_str6));
        }
         
        public event GetSupportedSettingsResultEventHandler GetSupportedSettingsResultEvent;
        public static void GetSupportedSettingsResult(string ActionID, string SettingsDefinition, string DefaultSettings)
        {
            GetSupportedSettingsResultEventArgs LE = new GetSupportedSettingsResultEventArgs(ActionID, SettingsDefinition, DefaultSettings);
            if (m_this.GetSupportedSettingsResultEvent != null) { m_this.GetSupportedSettingsResultEvent(m_this, LE); }
        }
				
        public void GetSettings(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, string[] SettingCategories, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            // Packed the same way as the backup options, because the import takes one string.
            m_str5 = EvveVoHelpers.PackArrayOfStrings(SettingCategories);
            m_str6 = m_SessionID;
            m_str7 = ActionID;
            new Thread(new ThreadStart(GetSettingsSend)).Start();
        }
        public static void GetSettingsSend()
        {
            Module_GetSettings(m_str1, m_str2, m_str3, m_str4, m_str5, m_str6, StaticsRead(m_str7));
        }

        public event GetSettingsResultEventHandler GetSettingsResultEvent;
        public static void GetSettingsResult(string ActionID, string SettingsValues)
        {
            GetSettingsResultEventArgs LE = new GetSettingsResultEventArgs(ActionID, SettingsValues);
            if (m_this.GetSettingsResultEvent != null) { m_this.GetSettingsResultEvent(m_this, LE); }
        }
				
        /// <summary>
        /// Only the array reference is stored, so changes the caller makes to Buffer before
        /// SetSettingsSend reads m_byte1 change what is sent.
        /// </summary>
        public void SetSettings(string DeviceConnectionID, string IMEINumber, string ESNNumber, string MEID, byte[] Buffer, int BufferSize, string ActionID)
        {
            m_StaticsFree.Wait();
            m_str1 = DeviceConnectionID;
            m_str2 = IMEINumber;
            m_str3 = ESNNumber;
            m_str4 = MEID;
            m_byte1 = Buffer;
            // BufferSize is taken as given and is not checked against Buffer.Length.
            m_int1 = BufferSize;
            m_str5 = m_SessionID;
            m_str6 = ActionID;
            new Thread(new ThreadStart(SetSettingsSend)).Start();
        }
        public static void SetSettingsSend()
        {
            Module_SetSettings(m_str1, m_str2, m_str3, m_str4, m_byte1, m_int1, m_str5, StaticsRead(m_str6));
        }
        
        public event SetSettingsResultEventHandler SetSettingsResultEvent;
        public static void SetSettingsResult(string ActionID)
        {
            SetSettingsResultEventArgs LE = new SetSettingsResultEventArgs(ActionID);
            if (m_this.SetSettingsResultEvent != null) { m_this.SetSettingsResultEvent(m_this, LE); }
        }

        public void ShutDownModule(string ActionID)
        {
            m_StaticsFree.Wait();
            // Sends the stored session ID, as Logout does.
            m_str1 = m_SessionID;
            m_str2 = ActionID;
            new Thread(new ThreadStart(ShutDownModuleSend)).Start();
        }
        public static void ShutDownModuleSend()
        {
            Module_ShutDownModule(m_str1, StaticsRead(m_str2));
        }
        
        public event ShutDownModuleResultEventHandler ShutDownModuleResultEvent;
        public static void ShutDownModuleResult(string ActionID)
        {
            // Only raises the event; m_Open and m_SessionID are left as they were.
            ShutDownModuleResultEventArgs LE = new ShutDownModuleResultEventArgs(ActionID);
            if (m_this.ShutDownModuleResultEvent != null) { m_this.ShutDownModuleResultEvent(m_this, LE); }
        }

	}
}
