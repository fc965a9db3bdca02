/*
 * Windows Forms test client that sends requests to a LanlanoModule instance through buttons and
 * shows the replies that come back later. Each button handler reads the form's fields and sends
 * one request tagged with a fresh ID from module.NewActionID; it then logs only that the request
 * went out. The result arrives later through a module event. Its handler moves onto the UI thread,
 * logs the reply, and stores whatever later requests need. Login fills sessionId,
 * GetAllConnections fills connectionId, and GetPhoneInfo fills phoneInfo, whose IMEI, ESN and MEID
 * are sent by the usage, update, backup, restore and settings requests. Binary results are written
 * to files the user picks, and requests, results and exceptions all go to the log text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using EvveVo;

namespace TestClient
{
	/// <summary>
	/// Main window and single owner of the module instance; all module calls and all event handling
	/// in this program go through this one form.
	/// </summary>
	public class mainForm : System.Windows.Forms.Form
	{
		#region Members

		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage loginTabPage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label labelOperationTime;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label labelIMEI;
		private System.Windows.Forms.TextBox clientPortTextBox;
		private System.Windows.Forms.TextBox moduleUrlTextBox;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.TextBox usernameTextBox;
		private System.Windows.Forms.ComboBox languageComboBox;
		private System.Windows.Forms.ComboBox countryComboBox;
		private System.Windows.Forms.CheckBox offlineCheckBox;
		private System.Windows.Forms.Button loginButton;
		private System.Windows.Forms.TextBox serialNumberTextBox;
		private System.Windows.Forms.TextBox modelNameTextBox;
		private System.Windows.Forms.TextBox hardwareIdTextBox;
		private System.Windows.Forms.TextBox firmwareVersionIdTextBox;
		private System.Windows.Forms.CheckedListBox partialBackupCheckedListBox;
		private System.Windows.Forms.Button getUsageInfoButton;
		private System.Windows.Forms.CheckBox includeUpdateInformationCheckBox;
		private System.Windows.Forms.Button getPhoneInfoButton;
		private System.Windows.Forms.TextBox ImeiTextBox;
		private System.Windows.Forms.TextBox EsnTextBox;
		private System.Windows.Forms.TextBox MeidTextBox;
		private System.Windows.Forms.TextBox LogTextBox;
		private System.Windows.Forms.CheckBox includeProgressCheckBox;
		private System.Windows.Forms.Button clearLogButton;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TextBox operationTimeTextBox;
		private System.Windows.Forms.TextBox talkTimeTextBox;
		private System.Windows.Forms.GroupBox phoneIdentifierGroupBox;
		private System.Windows.Forms.ComboBox firmwareVersionsComboBox;
		private System.Windows.Forms.Button getRecoveryUpdateInformationButton;
		private System.Windows.Forms.ComboBox connectionsComboBox;
		private System.Windows.Forms.ComboBox phoneModelsComboBox;
		private System.Windows.Forms.Button getAllConnectionsButton;
		private System.Windows.Forms.Button getAllPhoneModelsButton;
		private System.Windows.Forms.TabControl connectionTabControl;
		private System.Windows.Forms.TabPage phoneInfoAndUsageTabPage;
		private System.Windows.Forms.GroupBox usageInfoGroupBox;
		private System.Windows.Forms.TabPage connectionsTabPage;
		private System.Windows.Forms.TabPage backupAndRestorTabPage;
		private System.Windows.Forms.TabPage settingsTabPage;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox BackupIdTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox fullBackupCheckBox;
		private System.Windows.Forms.Button restoreUserDataButton;
		private System.Windows.Forms.Button backupUserDataButton;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox settingsCategoriesTextBox;
		private System.Windows.Forms.Button setSettingsButton;
		private System.Windows.Forms.Button getSettingsButton;
		private System.Windows.Forms.Button getSupportedSettingsButton;
		private System.Windows.Forms.TabPage phoneUpdateTabPage;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox updateFirmwareComboBox;
		private System.Windows.Forms.CheckBox refurbishCheckBox;
		private System.Windows.Forms.CheckBox ignorePhoneCheckBox;
		private System.Windows.Forms.Button updatePhoneButton;
		private System.Windows.Forms.PictureBox modelImagePictureBox;


		/// <summary>
		/// Session ID from the last login result, empty after a logout result and null before any
		/// login; only the phone self test sends it.
		/// </summary>
		private string					sessionId;
		/// <summary>
		/// Device connection ID that every phone request sends; set from the connections list when
		/// GetAllConnections returns and whenever the user picks another entry.
		/// </summary>
		private string					connectionId;
		/// <summary>
		/// Model name chosen in the phone models list, kept in step by the list's change handler.
		/// </summary>
		private string					currentPhoneModel;
		/// <summary>
		/// Firmware version ID that UpdatePhone sends; set to null whenever the firmware list is
		/// rebuilt and to the selected entry when one is chosen, so an empty list sends null.
		/// </summary>
		private string					currentFirmwareVersion;
		/// <summary>
		/// The one module instance; every request goes through it and every result comes back
		/// through its events, which are attached in the constructor.
		/// </summary>
		private LanlanoModule				module;
		private System.Windows.Forms.StatusBar statusStatusBar;
		private System.Windows.Forms.StatusBarPanel leftBarPanel;
		private System.Windows.Forms.StatusBarPanel middleBarPanel;
		private System.Windows.Forms.StatusBarPanel rightBarPanel;
		private System.Windows.Forms.StatusBarPanel noBarPanel;
		private System.Windows.Forms.Button logoutButton;
		private System.Windows.Forms.CheckBox includeDefaultSettingsCheckBox;
		private System.Windows.Forms.GroupBox supportedSettingsGroupBox;
		private System.Windows.Forms.ComboBox keepBackupComboBox;
		private System.Windows.Forms.GroupBox proxyGroupBox;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox proxyUrlTextBox;
		private System.Windows.Forms.TextBox proxyUsernameTextBox;
		private System.Windows.Forms.TextBox proxyPortTextBox;
		private System.Windows.Forms.TextBox proxyPasswordTextBox;
		private System.Windows.Forms.Button startWebServiceServerButton;
		private System.Windows.Forms.Button shutDownModuleButton;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox proxyAutoConfigScriptTextBox;
		/// <summary>
		/// Connections from the last GetAllConnections result, in the same order as the entries of
		/// the connections list.
		/// </summary>
		private ArrayOfDeviceConnections	arrayOfDeviceConnections;
		/// <summary>
		/// Phone data from the last GetPhoneInfo result; its PhoneID supplies the IMEI, ESN and
		/// MEID for later phone requests, so it stays null until that first result arrives.
		/// </summary>
		private PhoneInformation			phoneInfo;
		private System.Windows.Forms.Button phoneSelfTestButton;
		private System.Windows.Forms.Label label32;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Builds the controls, creates the module, attaches a handler to each module event and
		/// fills the fixed drop-down lists, all before the form is shown and any button can send a
		/// request.
		/// </summary>
		public mainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			Control.CheckForIllegalCrossThreadCalls = false;

			// Must run before the lists are filled below, because it creates the combo boxes those
			// lines add items to.
			InitializeComponent();

			//Create LANLANO Module instance
			module = new LanlanoModule();
			// Each result event gets its handler here, before any request can be sent, so no reply
			// is raised without a listener.
			module.LoginResultEvent					+= new EvveVo.LoginResultEventHandler(this.HandleLoginResultEvent);
			module.LogoutResultEvent				+= new EvveVo.LogoutResultEventHandler(this.HandleLogoutResultEvent);
			module.ShutDownModuleResultEvent		+= new EvveVo.ShutDownModuleResultEventHandler(this.HandleShutDownModuleResultEvent);
			module.GetAllConnectionsResultEvent		+= new EvveVo.GetAllConnectionsResultEventHandler(this.HandleGetAllConnectionsResultEvent);
			module.GetAllPhoneModelsResultEvent		+= new EvveVo.GetAllPhoneModelsResultEventHandler(this.HandleGetAllPhoneModelsResultEvent);
			module.GetRecoveryUpdateInformationResultEvent+=new EvveVo.GetRecoveryUpdateInformationResultEventHandler(this.HandleGetRecoveryUpdateInformationEvent);
			module.PhoneSelfTestResultEvent			+=new EvveVo.PhoneSelfTestResultEventHandler(this.HandlePhoneSelfTestResultEvent);
			module.GetPhoneInfoResultEvent			+=new EvveVo.GetPhoneInfoResultEventHandler(this.HandleGetPhoneInfoResultEvent);
			module.UpdatePhoneResultEvent			+=new EvveVo.UpdatePhoneResultEventHandler(this.HandleUpdatePhoneEvent);
			module.GetUsageInfoResultEvent			+=new EvveVo.GetUsageInfoResultEventHandler(this.HandleGetUsageInfoResultEvent);
			module.BackupUserDataResultEvent		+=new BackupUserDataResultEventHandler(this.HandleBackupUserDataResultEvent);
			module.RestoreUserDataResultEvent		+=new EvveVo.RestoreUserDataResultEventHandler(this.HandleRestoreUserDataResultEvent);
			module.SetSettingsResultEvent			+=new SetSettingsResultEventHandler(this.HandleSetSettingsResultEvent);
			module.GetSettingsResultEvent			+=new GetSettingsResultEventHandler(this.HandleGetSettingsResultEvent);
			module.GetSupportedSettingsResultEvent	+=new GetSupportedSettingsResultEventHandler(this.HandleGetSupportedSettingsResultEvent);
			module.PhoneConnectedEvent				+=new EvveVo.PhoneConnectedEventHandler(this.HandlePhoneConnectedEvent);
			module.InteropErrorEvent				+=new EvveVo.InteropErrorEventHandler(this.HandleInteropErrorEvent);
			module.ProgressReportEvent				+=new ProgressReportEventHandler(this.HandleProgressReportEvent);
			module.ActionFailedEvent				+=new EvveVo.ActionFailedEventHandler(this.HandleActionFailedEvent);
			module.UserInteractionEvent				+= new EvveVo.UserInteractionEventHandler(this.HandleUserInteraction);

			//Setup some UI stuff
			countryComboBox.Items.Add("FI");
			// Login sends the text of the selected entry, so these strings are the country values
			// the module receives.
			countryComboBox.Items.Add("DK");
			countryComboBox.Items.Add("US");
			countryComboBox.Items.Add("GB");
			countryComboBox.Items.Add("RU");
			// Index 0 is selected at once; these are drop-down lists the user cannot clear, so the
			// login handler's Items[SelectedIndex] always finds an entry.
			countryComboBox.SelectedIndex = 0;

			// The language list works the same way: the selected string itself is sent at login.
			languageComboBox.Items.Add("en");
			languageComboBox.Items.Add("fi");
			languageComboBox.Items.Add("sv");
			languageComboBox.Items.Add("da");
			languageComboBox.Items.Add("ru");
			languageComboBox.SelectedIndex = 0;

			// RestoreUserData sends the selected index, not the text, so the order of these four
			// entries is the value the module receives: index 0 keeps the data, index 1 deletes it
			// after the request, index 2 after one or more options were restored, and index 3
			// after all were restored.
			keepBackupComboBox.Items.Add("The module keeps the data");
			keepBackupComboBox.Items.Add("The module deletes the data after carrying out this request");
			keepBackupComboBox.Items.Add("The module deletes the data if one or more options were restored");
			keepBackupComboBox.Items.Add("The module deletes the data if all options were restored");
			keepBackupComboBox.SelectedIndex = 0;

			// UpdatePhone sends the selected index, so order matters here too. For example, "If
			// necessary" goes out as 1 and "Yes, update low-level firmware only" as 4.
			updateFirmwareComboBox.Items.Add("No");
			updateFirmwareComboBox.Items.Add("If necessary");
			updateFirmwareComboBox.Items.Add("Yes");
			updateFirmwareComboBox.Items.Add("Yes, update high-level firmware only");
			updateFirmwareComboBox.Items.Add("Yes, update low-level firmware only");
			updateFirmwareComboBox.SelectedIndex = 0;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when the method is
			// reached through finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.loginTabPage = new System.Windows.Forms.TabPage();
			this.shutDownModuleButton = new System.Windows.Forms.Button();
			this.startWebServiceServerButton = new System.Windows.Forms.Button();
			this.proxyGroupBox = new System.Windows.Forms.GroupBox();
			this.proxyAutoConfigScriptTextBox = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
			this.proxyPortTextBox = new System.Windows.Forms.TextBox();
			this.proxyUsernameTextBox = new System.Windows.Forms.TextBox();
			this.proxyUrlTextBox = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.clientPortTextBox = new System.Windows.Forms.TextBox();
			this.moduleUrlTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.logoutButton = new System.Windows.Forms.Button();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			this.languageComboBox = new System.Windows.Forms.ComboBox();
			this.countryComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.offlineCheckBox = new System.Windows.Forms.CheckBox();
			this.loginButton = new System.Windows.Forms.Button();
			this.connectionsTabPage = new System.Windows.Forms.TabPage();
			this.label32 = new System.Windows.Forms.Label();
			this.phoneSelfTestButton = new System.Windows.Forms.Button();
			this.connectionTabControl = new System.Windows.Forms.TabControl();
			this.phoneInfoAndUsageTabPage = new System.Windows.Forms.TabPage();
			this.usageInfoGroupBox = new System.Windows.Forms.GroupBox();
			this.operationTimeTextBox = new System.Windows.Forms.TextBox();
			this.talkTimeTextBox = new System.Windows.Forms.TextBox();
			this.labelOperationTime = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.getUsageInfoButton = new System.Windows.Forms.Button();
			this.hardwareIdTextBox = new System.Windows.Forms.TextBox();
			this.firmwareVersionIdTextBox = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.partialBackupCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.modelImagePictureBox = new System.Windows.Forms.PictureBox();
			this.includeUpdateInformationCheckBox = new System.Windows.Forms.CheckBox();
			this.getPhoneInfoButton = new System.Windows.Forms.Button();
			this.phoneIdentifierGroupBox = new System.Windows.Forms.GroupBox();
			this.labelIMEI = new System.Windows.Forms.Label();
			this.ImeiTextBox = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.EsnTextBox = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.MeidTextBox = new System.Windows.Forms.TextBox();
			this.serialNumberTextBox = new System.Windows.Forms.TextBox();
			this.modelNameTextBox = new System.Windows.Forms.TextBox();
			this.backupAndRestorTabPage = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.BackupIdTextBox = new System.Windows.Forms.TextBox();
			this.keepBackupComboBox = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.fullBackupCheckBox = new System.Windows.Forms.CheckBox();
			this.restoreUserDataButton = new System.Windows.Forms.Button();
			this.backupUserDataButton = new System.Windows.Forms.Button();
			this.phoneUpdateTabPage = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.updateFirmwareComboBox = new System.Windows.Forms.ComboBox();
			this.refurbishCheckBox = new System.Windows.Forms.CheckBox();
			this.ignorePhoneCheckBox = new System.Windows.Forms.CheckBox();
			this.updatePhoneButton = new System.Windows.Forms.Button();
			this.settingsTabPage = new System.Windows.Forms.TabPage();
			this.supportedSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.getSupportedSettingsButton = new System.Windows.Forms.Button();
			this.includeDefaultSettingsCheckBox = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.settingsCategoriesTextBox = new System.Windows.Forms.TextBox();
			this.setSettingsButton = new System.Windows.Forms.Button();
			this.getSettingsButton = new System.Windows.Forms.Button();
			this.firmwareVersionsComboBox = new System.Windows.Forms.ComboBox();
			this.getRecoveryUpdateInformationButton = new System.Windows.Forms.Button();
			this.connectionsComboBox = new System.Windows.Forms.ComboBox();
			this.phoneModelsComboBox = new System.Windows.Forms.ComboBox();
			this.getAllConnectionsButton = new System.Windows.Forms.Button();
			this.getAllPhoneModelsButton = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LogTextBox = new System.Windows.Forms.TextBox();
			this.includeProgressCheckBox = new System.Windows.Forms.CheckBox();
			this.clearLogButton = new System.Windows.Forms.Button();
			this.statusStatusBar = new System.Windows.Forms.StatusBar();
			this.leftBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.middleBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.noBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.rightBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.mainTabControl.SuspendLayout();
			this.loginTabPage.SuspendLayout();
			this.proxyGroupBox.SuspendLayout();
			this.connectionsTabPage.SuspendLayout();
			this.connectionTabControl.SuspendLayout();
			this.phoneInfoAndUsageTabPage.SuspendLayout();
			this.usageInfoGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.modelImagePictureBox)).BeginInit();
			this.phoneIdentifierGroupBox.SuspendLayout();
			this.backupAndRestorTabPage.SuspendLayout();
			this.phoneUpdateTabPage.SuspendLayout();
			this.settingsTabPage.SuspendLayout();
			this.supportedSettingsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.leftBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.middleBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.noBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightBarPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// mainTabControl
			// 
			this.mainTabControl.Controls.Add(this.loginTabPage);
			this.mainTabControl.Controls.Add(this.connectionsTabPage);
			this.mainTabControl.Location = new System.Drawing.Point(8, 9);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(944, 443);
			this.mainTabControl.TabIndex = 1;
			// 
			// loginTabPage
			// 
			this.loginTabPage.Controls.Add(this.shutDownModuleButton);
			this.loginTabPage.Controls.Add(this.startWebServiceServerButton);
			this.loginTabPage.Controls.Add(this.proxyGroupBox);
			this.loginTabPage.Controls.Add(this.clientPortTextBox);
			this.loginTabPage.Controls.Add(this.moduleUrlTextBox);
			this.loginTabPage.Controls.Add(this.label2);
			this.loginTabPage.Controls.Add(this.label1);
			this.loginTabPage.Controls.Add(this.logoutButton);
			this.loginTabPage.Controls.Add(this.passwordTextBox);
			this.loginTabPage.Controls.Add(this.usernameTextBox);
			this.loginTabPage.Controls.Add(this.languageComboBox);
			this.loginTabPage.Controls.Add(this.countryComboBox);
			this.loginTabPage.Controls.Add(this.label3);
			this.loginTabPage.Controls.Add(this.label4);
			this.loginTabPage.Controls.Add(this.label7);
			this.loginTabPage.Controls.Add(this.label8);
			this.loginTabPage.Controls.Add(this.offlineCheckBox);
			this.loginTabPage.Controls.Add(this.loginButton);
			this.loginTabPage.Location = new System.Drawing.Point(4, 21);
			this.loginTabPage.Name = "loginTabPage";
			this.loginTabPage.Size = new System.Drawing.Size(936, 418);
			this.loginTabPage.TabIndex = 1;
			this.loginTabPage.Text = "Login";
			// 
			// shutDownModuleButton
			// 
			this.shutDownModuleButton.Location = new System.Drawing.Point(752, 277);
			this.shutDownModuleButton.Name = "shutDownModuleButton";
			this.shutDownModuleButton.Size = new System.Drawing.Size(176, 28);
			this.shutDownModuleButton.TabIndex = 83;
			this.shutDownModuleButton.Text = "Shut Down Module";
			this.shutDownModuleButton.Click += new System.EventHandler(this.shutDownModuleButton_Click);
			// 
			// startWebServiceServerButton
			// 
			this.startWebServiceServerButton.Location = new System.Drawing.Point(392, 240);
			this.startWebServiceServerButton.Name = "startWebServiceServerButton";
			this.startWebServiceServerButton.Size = new System.Drawing.Size(168, 28);
			this.startWebServiceServerButton.TabIndex = 82;
			this.startWebServiceServerButton.Text = "Start Web Service Server";
			this.startWebServiceServerButton.Click += new System.EventHandler(this.startWebServiceServerButton_Click);
			// 
			// proxyGroupBox
			// 
			this.proxyGroupBox.Controls.Add(this.proxyAutoConfigScriptTextBox);
			this.proxyGroupBox.Controls.Add(this.label31);
			this.proxyGroupBox.Controls.Add(this.proxyPasswordTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyPortTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyUsernameTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyUrlTextBox);
			this.proxyGroupBox.Controls.Add(this.label30);
			this.proxyGroupBox.Controls.Add(this.label29);
			this.proxyGroupBox.Controls.Add(this.label28);
			this.proxyGroupBox.Controls.Add(this.label27);
			this.proxyGroupBox.Location = new System.Drawing.Point(424, 55);
			this.proxyGroupBox.Name = "proxyGroupBox";
			this.proxyGroupBox.Size = new System.Drawing.Size(504, 176);
			this.proxyGroupBox.TabIndex = 81;
			this.proxyGroupBox.TabStop = false;
			this.proxyGroupBox.Text = "Proxy";
			// 
			// proxyAutoConfigScriptTextBox
			// 
			this.proxyAutoConfigScriptTextBox.Location = new System.Drawing.Point(128, 138);
			this.proxyAutoConfigScriptTextBox.Name = "proxyAutoConfigScriptTextBox";
			this.proxyAutoConfigScriptTextBox.Size = new System.Drawing.Size(360, 22);
			this.proxyAutoConfigScriptTextBox.TabIndex = 9;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(16, 141);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(104, 18);
			this.label31.TabIndex = 8;
			this.label31.Text = "Auto Config. Script:";
			// 
			// proxyPasswordTextBox
			// 
			this.proxyPasswordTextBox.Location = new System.Drawing.Point(128, 102);
			this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
			this.proxyPasswordTextBox.Size = new System.Drawing.Size(168, 22);
			this.proxyPasswordTextBox.TabIndex = 7;
			// 
			// proxyPortTextBox
			// 
			this.proxyPortTextBox.Location = new System.Drawing.Point(432, 28);
			this.proxyPortTextBox.Name = "proxyPortTextBox";
			this.proxyPortTextBox.Size = new System.Drawing.Size(56, 22);
			this.proxyPortTextBox.TabIndex = 6;
			// 
			// proxyUsernameTextBox
			// 
			this.proxyUsernameTextBox.Location = new System.Drawing.Point(128, 65);
			this.proxyUsernameTextBox.Name = "proxyUsernameTextBox";
			this.proxyUsernameTextBox.Size = new System.Drawing.Size(168, 22);
			this.proxyUsernameTextBox.TabIndex = 5;
			// 
			// proxyUrlTextBox
			// 
			this.proxyUrlTextBox.Location = new System.Drawing.Point(56, 28);
			this.proxyUrlTextBox.Name = "proxyUrlTextBox";
			this.proxyUrlTextBox.Size = new System.Drawing.Size(328, 22);
			this.proxyUrlTextBox.TabIndex = 4;
			this.proxyUrlTextBox.Text = "http://...";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(16, 104);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(64, 18);
			this.label30.TabIndex = 3;
			this.label30.Text = "Password:";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(16, 67);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(64, 18);
			this.label29.TabIndex = 2;
			this.label29.Text = "User name:";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(392, 30);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(32, 18);
			this.label28.TabIndex = 1;
			this.label28.Text = "Port:";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(16, 30);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(40, 18);
			this.label27.TabIndex = 0;
			this.label27.Text = "URL:";
			// 
			// clientPortTextBox
			// 
			this.clientPortTextBox.Location = new System.Drawing.Point(656, 18);
			this.clientPortTextBox.Name = "clientPortTextBox";
			this.clientPortTextBox.Size = new System.Drawing.Size(64, 22);
			this.clientPortTextBox.TabIndex = 78;
			this.clientPortTextBox.Text = "12102";
			// 
			// moduleUrlTextBox
			// 
			this.moduleUrlTextBox.Location = new System.Drawing.Point(120, 18);
			this.moduleUrlTextBox.Name = "moduleUrlTextBox";
			this.moduleUrlTextBox.Size = new System.Drawing.Size(384, 22);
			this.moduleUrlTextBox.TabIndex = 76;
			this.moduleUrlTextBox.Text = "http://localhost:12101";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(528, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 79;
			this.label2.Text = "Test Client listener port:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 18);
			this.label1.TabIndex = 77;
			this.label1.Text = "LANLANO module URL:";
			// 
			// logoutButton
			// 
			this.logoutButton.Location = new System.Drawing.Point(752, 240);
			this.logoutButton.Name = "logoutButton";
			this.logoutButton.Size = new System.Drawing.Size(176, 28);
			this.logoutButton.TabIndex = 75;
			this.logoutButton.Text = "Logout";
			this.logoutButton.Click += new System.EventHandler(this.logoutButton_Click);
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(80, 120);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(128, 22);
			this.passwordTextBox.TabIndex = 69;
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.Location = new System.Drawing.Point(80, 83);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.Size = new System.Drawing.Size(128, 22);
			this.usernameTextBox.TabIndex = 67;
			// 
			// languageComboBox
			// 
			this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageComboBox.Location = new System.Drawing.Point(296, 120);
			this.languageComboBox.Name = "languageComboBox";
			this.languageComboBox.Size = new System.Drawing.Size(120, 20);
			this.languageComboBox.TabIndex = 74;
			// 
			// countryComboBox
			// 
			this.countryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.countryComboBox.Location = new System.Drawing.Point(296, 83);
			this.countryComboBox.Name = "countryComboBox";
			this.countryComboBox.Size = new System.Drawing.Size(120, 20);
			this.countryComboBox.TabIndex = 73;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(224, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 19);
			this.label3.TabIndex = 72;
			this.label3.Text = "Language:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(224, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 19);
			this.label4.TabIndex = 71;
			this.label4.Text = "Country:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 122);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 19);
			this.label7.TabIndex = 70;
			this.label7.Text = "Password:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 85);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 19);
			this.label8.TabIndex = 68;
			this.label8.Text = "User name:";
			// 
			// offlineCheckBox
			// 
			this.offlineCheckBox.Location = new System.Drawing.Point(24, 46);
			this.offlineCheckBox.Name = "offlineCheckBox";
			this.offlineCheckBox.Size = new System.Drawing.Size(64, 28);
			this.offlineCheckBox.TabIndex = 66;
			this.offlineCheckBox.Text = "Offline";
			// 
			// loginButton
			// 
			this.loginButton.Location = new System.Drawing.Point(568, 240);
			this.loginButton.Name = "loginButton";
			this.loginButton.Size = new System.Drawing.Size(176, 28);
			this.loginButton.TabIndex = 65;
			this.loginButton.Text = "Login";
			this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
			// 
			// connectionsTabPage
			// 
			this.connectionsTabPage.Controls.Add(this.label32);
			this.connectionsTabPage.Controls.Add(this.phoneSelfTestButton);
			this.connectionsTabPage.Controls.Add(this.connectionTabControl);
			this.connectionsTabPage.Controls.Add(this.firmwareVersionsComboBox);
			this.connectionsTabPage.Controls.Add(this.getRecoveryUpdateInformationButton);
			this.connectionsTabPage.Controls.Add(this.connectionsComboBox);
			this.connectionsTabPage.Controls.Add(this.phoneModelsComboBox);
			this.connectionsTabPage.Controls.Add(this.getAllConnectionsButton);
			this.connectionsTabPage.Controls.Add(this.getAllPhoneModelsButton);
			this.connectionsTabPage.Location = new System.Drawing.Point(4, 21);
			this.connectionsTabPage.Name = "connectionsTabPage";
			this.connectionsTabPage.Size = new System.Drawing.Size(936, 418);
			this.connectionsTabPage.TabIndex = 4;
			this.connectionsTabPage.Text = "Connections";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(472, 58);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(96, 18);
			this.label32.TabIndex = 103;
			this.label32.Text = "Firmware Version:";
			// 
			// phoneSelfTestButton
			// 
			this.phoneSelfTestButton.Location = new System.Drawing.Point(664, 18);
			this.phoneSelfTestButton.Name = "phoneSelfTestButton";
			this.phoneSelfTestButton.Size = new System.Drawing.Size(176, 28);
			this.phoneSelfTestButton.TabIndex = 102;
			this.phoneSelfTestButton.Text = "PhoneSelfTest";
			this.phoneSelfTestButton.Click += new System.EventHandler(this.phoneSelfTestButton_Click);
			// 
			// connectionTabControl
			// 
			this.connectionTabControl.Controls.Add(this.phoneInfoAndUsageTabPage);
			this.connectionTabControl.Controls.Add(this.backupAndRestorTabPage);
			this.connectionTabControl.Controls.Add(this.phoneUpdateTabPage);
			this.connectionTabControl.Controls.Add(this.settingsTabPage);
			this.connectionTabControl.Location = new System.Drawing.Point(8, 102);
			this.connectionTabControl.Name = "connectionTabControl";
			this.connectionTabControl.SelectedIndex = 0;
			this.connectionTabControl.Size = new System.Drawing.Size(920, 304);
			this.connectionTabControl.TabIndex = 101;
			// 
			// phoneInfoAndUsageTabPage
			// 
			this.phoneInfoAndUsageTabPage.Controls.Add(this.usageInfoGroupBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.hardwareIdTextBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.firmwareVersionIdTextBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.label12);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.partialBackupCheckedListBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.label13);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.label21);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.label22);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.label23);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.modelImagePictureBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.includeUpdateInformationCheckBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.getPhoneInfoButton);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.phoneIdentifierGroupBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.serialNumberTextBox);
			this.phoneInfoAndUsageTabPage.Controls.Add(this.modelNameTextBox);
			this.phoneInfoAndUsageTabPage.Location = new System.Drawing.Point(4, 21);
			this.phoneInfoAndUsageTabPage.Name = "phoneInfoAndUsageTabPage";
			this.phoneInfoAndUsageTabPage.Size = new System.Drawing.Size(912, 279);
			this.phoneInfoAndUsageTabPage.TabIndex = 0;
			this.phoneInfoAndUsageTabPage.Text = "Phone Information and Usage";
			// 
			// usageInfoGroupBox
			// 
			this.usageInfoGroupBox.Controls.Add(this.operationTimeTextBox);
			this.usageInfoGroupBox.Controls.Add(this.talkTimeTextBox);
			this.usageInfoGroupBox.Controls.Add(this.labelOperationTime);
			this.usageInfoGroupBox.Controls.Add(this.label24);
			this.usageInfoGroupBox.Controls.Add(this.getUsageInfoButton);
			this.usageInfoGroupBox.Location = new System.Drawing.Point(576, 138);
			this.usageInfoGroupBox.Name = "usageInfoGroupBox";
			this.usageInfoGroupBox.Size = new System.Drawing.Size(216, 130);
			this.usageInfoGroupBox.TabIndex = 95;
			this.usageInfoGroupBox.TabStop = false;
			this.usageInfoGroupBox.Text = "UsageInfo";
			// 
			// operationTimeTextBox
			// 
			this.operationTimeTextBox.Location = new System.Drawing.Point(112, 92);
			this.operationTimeTextBox.Name = "operationTimeTextBox";
			this.operationTimeTextBox.ReadOnly = true;
			this.operationTimeTextBox.Size = new System.Drawing.Size(96, 22);
			this.operationTimeTextBox.TabIndex = 82;
			// 
			// talkTimeTextBox
			// 
			this.talkTimeTextBox.Location = new System.Drawing.Point(112, 65);
			this.talkTimeTextBox.Name = "talkTimeTextBox";
			this.talkTimeTextBox.ReadOnly = true;
			this.talkTimeTextBox.Size = new System.Drawing.Size(96, 22);
			this.talkTimeTextBox.TabIndex = 80;
			// 
			// labelOperationTime
			// 
			this.labelOperationTime.Location = new System.Drawing.Point(16, 95);
			this.labelOperationTime.Name = "labelOperationTime";
			this.labelOperationTime.Size = new System.Drawing.Size(88, 18);
			this.labelOperationTime.TabIndex = 81;
			this.labelOperationTime.Text = "Operation time:";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(16, 67);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(56, 18);
			this.label24.TabIndex = 79;
			this.label24.Text = "Talk time:";
			// 
			// getUsageInfoButton
			// 
			this.getUsageInfoButton.Location = new System.Drawing.Point(8, 28);
			this.getUsageInfoButton.Name = "getUsageInfoButton";
			this.getUsageInfoButton.Size = new System.Drawing.Size(200, 27);
			this.getUsageInfoButton.TabIndex = 78;
			this.getUsageInfoButton.Text = "GetUsageInfo";
			this.getUsageInfoButton.Click += new System.EventHandler(this.getUsageInfoButton_Click);
			// 
			// hardwareIdTextBox
			// 
			this.hardwareIdTextBox.Location = new System.Drawing.Point(272, 46);
			this.hardwareIdTextBox.Name = "hardwareIdTextBox";
			this.hardwareIdTextBox.ReadOnly = true;
			this.hardwareIdTextBox.Size = new System.Drawing.Size(288, 22);
			this.hardwareIdTextBox.TabIndex = 85;
			// 
			// firmwareVersionIdTextBox
			// 
			this.firmwareVersionIdTextBox.Location = new System.Drawing.Point(272, 129);
			this.firmwareVersionIdTextBox.Name = "firmwareVersionIdTextBox";
			this.firmwareVersionIdTextBox.ReadOnly = true;
			this.firmwareVersionIdTextBox.Size = new System.Drawing.Size(288, 22);
			this.firmwareVersionIdTextBox.TabIndex = 92;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(152, 157);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 37);
			this.label12.TabIndex = 94;
			this.label12.Text = "Partial Backup Options:";
			// 
			// partialBackupCheckedListBox
			// 
			this.partialBackupCheckedListBox.Location = new System.Drawing.Point(272, 157);
			this.partialBackupCheckedListBox.Name = "partialBackupCheckedListBox";
			this.partialBackupCheckedListBox.ScrollAlwaysVisible = true;
			this.partialBackupCheckedListBox.Size = new System.Drawing.Size(288, 89);
			this.partialBackupCheckedListBox.TabIndex = 93;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(152, 129);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(112, 19);
			this.label13.TabIndex = 91;
			this.label13.Text = "FirmwareVersionID:";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(152, 102);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(100, 18);
			this.label21.TabIndex = 88;
			this.label21.Text = "SerialNumber:";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(152, 74);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(100, 18);
			this.label22.TabIndex = 86;
			this.label22.Text = "ModelName:";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(152, 46);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 19);
			this.label23.TabIndex = 84;
			this.label23.Text = "HardwareID:";
			// 
			// modelImagePictureBox
			// 
			this.modelImagePictureBox.Location = new System.Drawing.Point(16, 55);
			this.modelImagePictureBox.Name = "modelImagePictureBox";
			this.modelImagePictureBox.Size = new System.Drawing.Size(128, 139);
			this.modelImagePictureBox.TabIndex = 83;
			this.modelImagePictureBox.TabStop = false;
			// 
			// includeUpdateInformationCheckBox
			// 
			this.includeUpdateInformationCheckBox.Location = new System.Drawing.Point(200, 9);
			this.includeUpdateInformationCheckBox.Name = "includeUpdateInformationCheckBox";
			this.includeUpdateInformationCheckBox.Size = new System.Drawing.Size(160, 28);
			this.includeUpdateInformationCheckBox.TabIndex = 70;
			this.includeUpdateInformationCheckBox.Text = "IncludeUpdateInformation";
			// 
			// getPhoneInfoButton
			// 
			this.getPhoneInfoButton.Location = new System.Drawing.Point(8, 9);
			this.getPhoneInfoButton.Name = "getPhoneInfoButton";
			this.getPhoneInfoButton.Size = new System.Drawing.Size(176, 28);
			this.getPhoneInfoButton.TabIndex = 69;
			this.getPhoneInfoButton.Text = "GetPhoneInfo";
			this.getPhoneInfoButton.Click += new System.EventHandler(this.getPhoneInfoButton_Click);
			// 
			// phoneIdentifierGroupBox
			// 
			this.phoneIdentifierGroupBox.Controls.Add(this.labelIMEI);
			this.phoneIdentifierGroupBox.Controls.Add(this.ImeiTextBox);
			this.phoneIdentifierGroupBox.Controls.Add(this.label26);
			this.phoneIdentifierGroupBox.Controls.Add(this.EsnTextBox);
			this.phoneIdentifierGroupBox.Controls.Add(this.label25);
			this.phoneIdentifierGroupBox.Controls.Add(this.MeidTextBox);
			this.phoneIdentifierGroupBox.Location = new System.Drawing.Point(576, 9);
			this.phoneIdentifierGroupBox.Name = "phoneIdentifierGroupBox";
			this.phoneIdentifierGroupBox.Size = new System.Drawing.Size(320, 120);
			this.phoneIdentifierGroupBox.TabIndex = 77;
			this.phoneIdentifierGroupBox.TabStop = false;
			this.phoneIdentifierGroupBox.Text = "PhoneIdentifier";
			// 
			// labelIMEI
			// 
			this.labelIMEI.Location = new System.Drawing.Point(16, 30);
			this.labelIMEI.Name = "labelIMEI";
			this.labelIMEI.Size = new System.Drawing.Size(32, 18);
			this.labelIMEI.TabIndex = 71;
			this.labelIMEI.Text = "IMEI:";
			// 
			// ImeiTextBox
			// 
			this.ImeiTextBox.Location = new System.Drawing.Point(56, 28);
			this.ImeiTextBox.Name = "ImeiTextBox";
			this.ImeiTextBox.ReadOnly = true;
			this.ImeiTextBox.Size = new System.Drawing.Size(256, 22);
			this.ImeiTextBox.TabIndex = 72;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(16, 58);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(32, 18);
			this.label26.TabIndex = 73;
			this.label26.Text = "ESN:";
			// 
			// EsnTextBox
			// 
			this.EsnTextBox.Location = new System.Drawing.Point(56, 55);
			this.EsnTextBox.Name = "EsnTextBox";
			this.EsnTextBox.ReadOnly = true;
			this.EsnTextBox.Size = new System.Drawing.Size(256, 22);
			this.EsnTextBox.TabIndex = 74;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(16, 85);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(32, 19);
			this.label25.TabIndex = 75;
			this.label25.Text = "MEID:";
			// 
			// MeidTextBox
			// 
			this.MeidTextBox.Location = new System.Drawing.Point(56, 83);
			this.MeidTextBox.Name = "MeidTextBox";
			this.MeidTextBox.ReadOnly = true;
			this.MeidTextBox.Size = new System.Drawing.Size(256, 22);
			this.MeidTextBox.TabIndex = 76;
			// 
			// serialNumberTextBox
			// 
			this.serialNumberTextBox.Location = new System.Drawing.Point(272, 102);
			this.serialNumberTextBox.Name = "serialNumberTextBox";
			this.serialNumberTextBox.ReadOnly = true;
			this.serialNumberTextBox.Size = new System.Drawing.Size(288, 22);
			this.serialNumberTextBox.TabIndex = 89;
			// 
			// modelNameTextBox
			// 
			this.modelNameTextBox.Location = new System.Drawing.Point(272, 74);
			this.modelNameTextBox.Name = "modelNameTextBox";
			this.modelNameTextBox.ReadOnly = true;
			this.modelNameTextBox.Size = new System.Drawing.Size(288, 22);
			this.modelNameTextBox.TabIndex = 87;
			// 
			// backupAndRestorTabPage
			// 
			this.backupAndRestorTabPage.Controls.Add(this.label10);
			this.backupAndRestorTabPage.Controls.Add(this.BackupIdTextBox);
			this.backupAndRestorTabPage.Controls.Add(this.keepBackupComboBox);
			this.backupAndRestorTabPage.Controls.Add(this.label9);
			this.backupAndRestorTabPage.Controls.Add(this.fullBackupCheckBox);
			this.backupAndRestorTabPage.Controls.Add(this.restoreUserDataButton);
			this.backupAndRestorTabPage.Controls.Add(this.backupUserDataButton);
			this.backupAndRestorTabPage.Location = new System.Drawing.Point(4, 21);
			this.backupAndRestorTabPage.Name = "backupAndRestorTabPage";
			this.backupAndRestorTabPage.Size = new System.Drawing.Size(912, 279);
			this.backupAndRestorTabPage.TabIndex = 1;
			this.backupAndRestorTabPage.Text = "Backup and Restore";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 85);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 19);
			this.label10.TabIndex = 88;
			this.label10.Text = "Keep Backup:";
			// 
			// BackupIdTextBox
			// 
			this.BackupIdTextBox.Location = new System.Drawing.Point(96, 46);
			this.BackupIdTextBox.Name = "BackupIdTextBox";
			this.BackupIdTextBox.ReadOnly = true;
			this.BackupIdTextBox.Size = new System.Drawing.Size(336, 22);
			this.BackupIdTextBox.TabIndex = 86;
			// 
			// keepBackupComboBox
			// 
			this.keepBackupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.keepBackupComboBox.Location = new System.Drawing.Point(96, 83);
			this.keepBackupComboBox.Name = "keepBackupComboBox";
			this.keepBackupComboBox.Size = new System.Drawing.Size(336, 20);
			this.keepBackupComboBox.TabIndex = 87;
			this.keepBackupComboBox.SelectedIndexChanged += new System.EventHandler(this.keepBackupComboBox_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 19);
			this.label9.TabIndex = 85;
			this.label9.Text = "Backup ID:";
			// 
			// fullBackupCheckBox
			// 
			this.fullBackupCheckBox.Location = new System.Drawing.Point(16, 13);
			this.fullBackupCheckBox.Name = "fullBackupCheckBox";
			this.fullBackupCheckBox.Size = new System.Drawing.Size(88, 24);
			this.fullBackupCheckBox.TabIndex = 84;
			this.fullBackupCheckBox.Text = "Full Backup";
			// 
			// restoreUserDataButton
			// 
			this.restoreUserDataButton.Location = new System.Drawing.Point(8, 120);
			this.restoreUserDataButton.Name = "restoreUserDataButton";
			this.restoreUserDataButton.Size = new System.Drawing.Size(176, 28);
			this.restoreUserDataButton.TabIndex = 83;
			this.restoreUserDataButton.Text = "RestoreUserData";
			this.restoreUserDataButton.Click += new System.EventHandler(this.restoreUserDataButton_Click);
			// 
			// backupUserDataButton
			// 
			this.backupUserDataButton.Location = new System.Drawing.Point(112, 9);
			this.backupUserDataButton.Name = "backupUserDataButton";
			this.backupUserDataButton.Size = new System.Drawing.Size(176, 28);
			this.backupUserDataButton.TabIndex = 82;
			this.backupUserDataButton.Text = "BackupUserData";
			this.backupUserDataButton.Click += new System.EventHandler(this.backupUserDataButton_Click);
			// 
			// phoneUpdateTabPage
			// 
			this.phoneUpdateTabPage.Controls.Add(this.label20);
			this.phoneUpdateTabPage.Controls.Add(this.updateFirmwareComboBox);
			this.phoneUpdateTabPage.Controls.Add(this.refurbishCheckBox);
			this.phoneUpdateTabPage.Controls.Add(this.ignorePhoneCheckBox);
			this.phoneUpdateTabPage.Controls.Add(this.updatePhoneButton);
			this.phoneUpdateTabPage.Location = new System.Drawing.Point(4, 21);
			this.phoneUpdateTabPage.Name = "phoneUpdateTabPage";
			this.phoneUpdateTabPage.Size = new System.Drawing.Size(912, 279);
			this.phoneUpdateTabPage.TabIndex = 3;
			this.phoneUpdateTabPage.Text = "Phone Update";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 46);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(96, 19);
			this.label20.TabIndex = 85;
			this.label20.Text = "Update firmware:";
			// 
			// updateFirmwareComboBox
			// 
			this.updateFirmwareComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.updateFirmwareComboBox.Location = new System.Drawing.Point(112, 46);
			this.updateFirmwareComboBox.Name = "updateFirmwareComboBox";
			this.updateFirmwareComboBox.Size = new System.Drawing.Size(208, 20);
			this.updateFirmwareComboBox.TabIndex = 84;
			// 
			// refurbishCheckBox
			// 
			this.refurbishCheckBox.Location = new System.Drawing.Point(200, 9);
			this.refurbishCheckBox.Name = "refurbishCheckBox";
			this.refurbishCheckBox.Size = new System.Drawing.Size(88, 28);
			this.refurbishCheckBox.TabIndex = 83;
			this.refurbishCheckBox.Text = "Refurbish";
			// 
			// ignorePhoneCheckBox
			// 
			this.ignorePhoneCheckBox.Location = new System.Drawing.Point(16, 9);
			this.ignorePhoneCheckBox.Name = "ignorePhoneCheckBox";
			this.ignorePhoneCheckBox.Size = new System.Drawing.Size(184, 28);
			this.ignorePhoneCheckBox.TabIndex = 82;
			this.ignorePhoneCheckBox.Text = "Ignore phone (forced update)";
			// 
			// updatePhoneButton
			// 
			this.updatePhoneButton.Location = new System.Drawing.Point(144, 83);
			this.updatePhoneButton.Name = "updatePhoneButton";
			this.updatePhoneButton.Size = new System.Drawing.Size(176, 28);
			this.updatePhoneButton.TabIndex = 81;
			this.updatePhoneButton.Text = "UpdatePhone";
			this.updatePhoneButton.Click += new System.EventHandler(this.updatePhoneButton_Click);
			// 
			// settingsTabPage
			// 
			this.settingsTabPage.Controls.Add(this.supportedSettingsGroupBox);
			this.settingsTabPage.Controls.Add(this.label11);
			this.settingsTabPage.Controls.Add(this.settingsCategoriesTextBox);
			this.settingsTabPage.Controls.Add(this.setSettingsButton);
			this.settingsTabPage.Controls.Add(this.getSettingsButton);
			this.settingsTabPage.Location = new System.Drawing.Point(4, 21);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Size = new System.Drawing.Size(912, 279);
			this.settingsTabPage.TabIndex = 2;
			this.settingsTabPage.Text = "Settings";
			// 
			// supportedSettingsGroupBox
			// 
			this.supportedSettingsGroupBox.Controls.Add(this.getSupportedSettingsButton);
			this.supportedSettingsGroupBox.Controls.Add(this.includeDefaultSettingsCheckBox);
			this.supportedSettingsGroupBox.Location = new System.Drawing.Point(584, 9);
			this.supportedSettingsGroupBox.Name = "supportedSettingsGroupBox";
			this.supportedSettingsGroupBox.Size = new System.Drawing.Size(208, 102);
			this.supportedSettingsGroupBox.TabIndex = 99;
			this.supportedSettingsGroupBox.TabStop = false;
			this.supportedSettingsGroupBox.Text = "Supported Settings";
			// 
			// getSupportedSettingsButton
			// 
			this.getSupportedSettingsButton.Location = new System.Drawing.Point(16, 65);
			this.getSupportedSettingsButton.Name = "getSupportedSettingsButton";
			this.getSupportedSettingsButton.Size = new System.Drawing.Size(176, 27);
			this.getSupportedSettingsButton.TabIndex = 93;
			this.getSupportedSettingsButton.Text = "GetSupportedSettings";
			this.getSupportedSettingsButton.Click += new System.EventHandler(this.getSupportedSettingsButton_Click);
			// 
			// includeDefaultSettingsCheckBox
			// 
			this.includeDefaultSettingsCheckBox.Location = new System.Drawing.Point(16, 28);
			this.includeDefaultSettingsCheckBox.Name = "includeDefaultSettingsCheckBox";
			this.includeDefaultSettingsCheckBox.Size = new System.Drawing.Size(144, 27);
			this.includeDefaultSettingsCheckBox.TabIndex = 94;
			this.includeDefaultSettingsCheckBox.Text = "Include default settings";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 46);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 19);
			this.label11.TabIndex = 98;
			this.label11.Text = "Settings categories:";
			// 
			// settingsCategoriesTextBox
			// 
			this.settingsCategoriesTextBox.Location = new System.Drawing.Point(120, 46);
			this.settingsCategoriesTextBox.Multiline = true;
			this.settingsCategoriesTextBox.Name = "settingsCategoriesTextBox";
			this.settingsCategoriesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.settingsCategoriesTextBox.Size = new System.Drawing.Size(456, 222);
			this.settingsCategoriesTextBox.TabIndex = 97;
			this.settingsCategoriesTextBox.WordWrap = false;
			// 
			// setSettingsButton
			// 
			this.setSettingsButton.Location = new System.Drawing.Point(8, 9);
			this.setSettingsButton.Name = "setSettingsButton";
			this.setSettingsButton.Size = new System.Drawing.Size(176, 28);
			this.setSettingsButton.TabIndex = 96;
			this.setSettingsButton.Text = "SetSettings";
			this.setSettingsButton.Click += new System.EventHandler(this.setSettingsButton_Click);
			// 
			// getSettingsButton
			// 
			this.getSettingsButton.Location = new System.Drawing.Point(200, 9);
			this.getSettingsButton.Name = "getSettingsButton";
			this.getSettingsButton.Size = new System.Drawing.Size(176, 28);
			this.getSettingsButton.TabIndex = 95;
			this.getSettingsButton.Text = "GetSettings";
			this.getSettingsButton.Click += new System.EventHandler(this.getSettingsButton_Click);
			// 
			// firmwareVersionsComboBox
			// 
			this.firmwareVersionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.firmwareVersionsComboBox.Location = new System.Drawing.Point(568, 55);
			this.firmwareVersionsComboBox.Name = "firmwareVersionsComboBox";
			this.firmwareVersionsComboBox.Size = new System.Drawing.Size(360, 20);
			this.firmwareVersionsComboBox.TabIndex = 100;
			this.firmwareVersionsComboBox.SelectedIndexChanged += new System.EventHandler(this.firmwareVersionsComboBox_SelectedIndexChanged);
			// 
			// getRecoveryUpdateInformationButton
			// 
			this.getRecoveryUpdateInformationButton.Location = new System.Drawing.Point(472, 18);
			this.getRecoveryUpdateInformationButton.Name = "getRecoveryUpdateInformationButton";
			this.getRecoveryUpdateInformationButton.Size = new System.Drawing.Size(176, 28);
			this.getRecoveryUpdateInformationButton.TabIndex = 99;
			this.getRecoveryUpdateInformationButton.Text = "GetRecoveryUpdateInformation";
			this.getRecoveryUpdateInformationButton.Click += new System.EventHandler(this.getRecoveryUpdateInformationButton_Click);
			// 
			// connectionsComboBox
			// 
			this.connectionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.connectionsComboBox.Location = new System.Drawing.Point(192, 20);
			this.connectionsComboBox.Name = "connectionsComboBox";
			this.connectionsComboBox.Size = new System.Drawing.Size(272, 20);
			this.connectionsComboBox.TabIndex = 98;
			this.connectionsComboBox.SelectedIndexChanged += new System.EventHandler(this.connectionsComboBox_SelectedIndexChanged);
			// 
			// phoneModelsComboBox
			// 
			this.phoneModelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.phoneModelsComboBox.Location = new System.Drawing.Point(192, 57);
			this.phoneModelsComboBox.Name = "phoneModelsComboBox";
			this.phoneModelsComboBox.Size = new System.Drawing.Size(272, 20);
			this.phoneModelsComboBox.TabIndex = 97;
			this.phoneModelsComboBox.SelectedIndexChanged += new System.EventHandler(this.phoneModelsComboBox_SelectedIndexChanged);
			// 
			// getAllConnectionsButton
			// 
			this.getAllConnectionsButton.Location = new System.Drawing.Point(8, 18);
			this.getAllConnectionsButton.Name = "getAllConnectionsButton";
			this.getAllConnectionsButton.Size = new System.Drawing.Size(176, 28);
			this.getAllConnectionsButton.TabIndex = 96;
			this.getAllConnectionsButton.Text = "GetAllConnections";
			this.getAllConnectionsButton.Click += new System.EventHandler(this.getAllConnectionsButton_Click);
			// 
			// getAllPhoneModelsButton
			// 
			this.getAllPhoneModelsButton.Location = new System.Drawing.Point(8, 55);
			this.getAllPhoneModelsButton.Name = "getAllPhoneModelsButton";
			this.getAllPhoneModelsButton.Size = new System.Drawing.Size(176, 28);
			this.getAllPhoneModelsButton.TabIndex = 95;
			this.getAllPhoneModelsButton.Text = "GetAllPhoneModels";
			this.getAllPhoneModelsButton.Click += new System.EventHandler(this.getAllPhoneModelsButton_Click);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(392, 624);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 23);
			this.label19.TabIndex = 86;
			this.label19.Text = "Setting categories:";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(472, 584);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 16);
			this.label18.TabIndex = 80;
			this.label18.Text = "Update firmware:";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(576, 544);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(40, 16);
			this.label17.TabIndex = 75;
			this.label17.Text = "Mode:";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(200, 544);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(64, 16);
			this.label16.TabIndex = 72;
			this.label16.Text = "Backup ID:";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(200, 392);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(96, 32);
			this.label15.TabIndex = 68;
			this.label15.Text = "Partial Backup Options:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(200, 360);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(112, 16);
			this.label14.TabIndex = 65;
			this.label14.Text = "FirmwareVersionID:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(408, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 61;
			this.label6.Text = "Language:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(408, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 59;
			this.label5.Text = "Country:";
			// 
			// LogTextBox
			// 
			this.LogTextBox.Location = new System.Drawing.Point(8, 508);
			this.LogTextBox.Multiline = true;
			this.LogTextBox.Name = "LogTextBox";
			this.LogTextBox.ReadOnly = true;
			this.LogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.LogTextBox.Size = new System.Drawing.Size(944, 258);
			this.LogTextBox.TabIndex = 57;
			this.LogTextBox.WordWrap = false;
			// 
			// includeProgressCheckBox
			// 
			this.includeProgressCheckBox.Location = new System.Drawing.Point(792, 471);
			this.includeProgressCheckBox.Name = "includeProgressCheckBox";
			this.includeProgressCheckBox.Size = new System.Drawing.Size(152, 27);
			this.includeProgressCheckBox.TabIndex = 59;
			this.includeProgressCheckBox.Text = "Include progress reports";
			// 
			// clearLogButton
			// 
			this.clearLogButton.Location = new System.Drawing.Point(8, 471);
			this.clearLogButton.Name = "clearLogButton";
			this.clearLogButton.Size = new System.Drawing.Size(80, 27);
			this.clearLogButton.TabIndex = 58;
			this.clearLogButton.Text = "Clear Log";
			this.clearLogButton.Click += new System.EventHandler(this.clearLogButton_Click);
			// 
			// statusStatusBar
			// 
			this.statusStatusBar.Location = new System.Drawing.Point(0, 666);
			this.statusStatusBar.Name = "statusStatusBar";
			this.statusStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							   this.leftBarPanel,
																							   this.middleBarPanel,
																							   this.noBarPanel,
																							   this.rightBarPanel});
			this.statusStatusBar.ShowPanels = true;
			this.statusStatusBar.Size = new System.Drawing.Size(960, 28);
			this.statusStatusBar.TabIndex = 60;
			// 
			// leftBarPanel
			// 
			this.leftBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.leftBarPanel.Name = "leftBarPanel";
			this.leftBarPanel.Text = "Not logged in";
			this.leftBarPanel.Width = 79;
			// 
			// middleBarPanel
			// 
			this.middleBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.middleBarPanel.Name = "middleBarPanel";
			this.middleBarPanel.Width = 10;
			// 
			// noBarPanel
			// 
			this.noBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.noBarPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.noBarPanel.Name = "noBarPanel";
			this.noBarPanel.Width = 844;
			// 
			// rightBarPanel
			// 
			this.rightBarPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.rightBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.rightBarPanel.Name = "rightBarPanel";
			this.rightBarPanel.Width = 10;
			// 
			// mainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(960, 694);
			this.Controls.Add(this.statusStatusBar);
			this.Controls.Add(this.LogTextBox);
			this.Controls.Add(this.includeProgressCheckBox);
			this.Controls.Add(this.clearLogButton);
			this.Controls.Add(this.mainTabControl);
			this.Name = "mainForm";
			this.Text = "Test Client";
			this.mainTabControl.ResumeLayout(false);
			this.loginTabPage.ResumeLayout(false);
			this.loginTabPage.PerformLayout();
			this.proxyGroupBox.ResumeLayout(false);
			this.proxyGroupBox.PerformLayout();
			this.connectionsTabPage.ResumeLayout(false);
			this.connectionTabControl.ResumeLayout(false);
			this.phoneInfoAndUsageTabPage.ResumeLayout(false);
			this.phoneInfoAndUsageTabPage.PerformLayout();
			this.usageInfoGroupBox.ResumeLayout(false);
			this.usageInfoGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.modelImagePictureBox)).EndInit();
			this.phoneIdentifierGroupBox.ResumeLayout(false);
			this.phoneIdentifierGroupBox.PerformLayout();
			this.backupAndRestorTabPage.ResumeLayout(false);
			this.backupAndRestorTabPage.PerformLayout();
			this.phoneUpdateTabPage.ResumeLayout(false);
			this.settingsTabPage.ResumeLayout(false);
			this.settingsTabPage.PerformLayout();
			this.supportedSettingsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.leftBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.middleBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.noBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightBarPanel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Test client operations
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its message loop and for the common
		/// file dialogs this form opens.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the main form closes.
			Application.Run(new mainForm());
		}

		/// <summary>
		/// Opens the module's listener on the port typed in the client port box, which starts as
		/// 12102.
		/// </summary>
		private void startWebServiceServerButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Starting web service server..." );
			LogLine( "" );

			try
			{
				// Int32.Parse throws on text that is not a whole number, for example "12a"; the
				// catch below logs it and Open is never called.
				int clientPort = Int32.Parse(clientPortTextBox.Text);
				LogLine("Starting the client web service server@localhost:" + clientPort);
				// Open reports through its return value rather than an event: 0 is logged as
				// success and any other value is logged as an error code.
				int return_val=module.Open( clientPort );
				if(return_val == 0)
				{
					LogLine( "Server started." );
				}
				else
				{
				   	LogLine("Start server failed. Error code: " + return_val);
				}
				LogLine( "" );
			}
			catch( Exception exception )
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Sends the login request with credentials, locale and proxy fields; the outcome arrives
		/// later in HandleLoginResultEvent.
		/// </summary>
		private void loginButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				string	moduleUrl = moduleUrlTextBox.Text;

				//Perform the actual login
				{
					this.LogLine("Logging in to '" + moduleUrl + "'...");
					this.LogLine("");
					module.Login(moduleUrl, module.NewActionID(), this.usernameTextBox.Text, this.passwordTextBox.Text, this.countryComboBox.Items[this.countryComboBox.SelectedIndex].ToString(), this.languageComboBox.Items[this.languageComboBox.SelectedIndex].ToString(), this.proxyUrlTextBox.Text, this.proxyPortTextBox.Text, this.proxyUsernameTextBox.Text, this.proxyPasswordTextBox.Text, this.proxyAutoConfigScriptTextBox.Text, this.offlineCheckBox.Checked);
					// This only means the call returned; success or failure comes later as a login
					// result or an action-failed event.
					this.LogLine("Login request sent!");
					this.LogLine("");
				}
			}
			catch (Exception exception)
			{
				this.LogException(exception);
			}
		}

		public void HandleLoginResultEvent(Object sender, EvveVo.LoginResultEventArgs e)
		{
			// The module raises its events on the threads of the native library: each handler
			// runs again on the UI thread, which alone may touch the controls.
			if (InvokeRequired) { Invoke(new LoginResultEventHandler(HandleLoginResultEvent), sender, e); return; }
			// Logging comes first, so the reply is on record even if a later line throws.
			this.LogLoginResult(e);

			// Stored for PhoneSelfTest, the one request here that takes a session ID.
			this.sessionId								= e.SessionID;

			// Panels are indexed in the order they were added to the status bar: 0 is the left
			// panel and 1 the middle one.
			this.statusStatusBar.Panels[0].Text			= "Logged in";
			this.statusStatusBar.Panels[1].Text			= "SessionId: " + this.sessionId;
		}

		/// <summary>
		/// Sends a logout request; the session is cleared only when the logout result comes back.
		/// </summary>
		private void logoutButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Logging out..." );
			LogLine( "" );

			try
			{
				module.Logout(module.NewActionID());
				
				LogLine( "Logout request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		public void HandleLogoutResultEvent(Object sender, EvveVo.LogoutResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new LogoutResultEventHandler(HandleLogoutResultEvent), sender, e); return; }
			this.LogLogoutResult(e);

			// Cleared to an empty string, not null, so a later self test sends an empty session
			// ID.
			this.sessionId								= "";

			this.statusStatusBar.Panels[0].Text			= "Logged out";
			this.statusStatusBar.Panels[1].Text			= "";
		}

		/// <summary>
		/// Asks the module to shut down; its result handler only logs.
		/// </summary>
		private void shutDownModuleButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Shutting down module..." );
			LogLine( "" );

			try
			{
				module.ShutDownModule(module.NewActionID());
				
				LogLine( "ShutDownModule request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		public void HandleShutDownModuleResultEvent(Object sender,EvveVo.ShutDownModuleResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new ShutDownModuleResultEventHandler(HandleShutDownModuleResultEvent), sender, e); return; }
			LogShutDownResult(e);
		}

		/// <summary>
		/// Raised by the module without a request from this form; the handler only logs the
		/// connection it reports.
		/// </summary>
		public void HandlePhoneConnectedEvent(Object sender, EvveVo.PhoneConnectedEventArgs e)
		{
			if (InvokeRequired) { Invoke(new PhoneConnectedEventHandler(HandlePhoneConnectedEvent), sender, e); return; }
			LogPhoneConnected(e);
		}

		/// <summary>
		/// Requests the list of device connections; the reply fills the connections list and
		/// connectionId.
		/// </summary>
		private void getAllConnectionsButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Getting all connections..." );
			LogLine( "" );

			try
			{
				module.GetAllConnections(module.NewActionID());
				
				LogLine( "GetAllConnections request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Rebuilds the connections list from the reply and selects the first entry so phone
		/// requests have a connection ID without the user picking one.
		/// </summary>
		public void HandleGetAllConnectionsResultEvent(Object sender, EvveVo.GetAllConnectionsResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetAllConnectionsResultEventHandler(HandleGetAllConnectionsResultEvent), sender, e); return; }
			this.LogGetAllConnectionsResult(e);

			// Kept alongside the list; index i of this array is entry i of the combo box.
			this.arrayOfDeviceConnections				= e.Connections;

			this.connectionsComboBox.Items.Clear();
			for(int i=0;i<this.arrayOfDeviceConnections.Count;++i)
			{
				connectionsComboBox.Items.Add(arrayOfDeviceConnections[i].DeviceConnectionId);
			}
			//select first connection
			if(connectionsComboBox.Items.Count>0)
			{
				connectionsComboBox.SelectedIndex = 0;
				// Set directly as well as through the change handler, so the field matches the
				// first entry whether or not that event has run.
				connectionId = connectionsComboBox.Items[connectionsComboBox.SelectedIndex].ToString();
			}
		}

		/// <summary>
		/// Copies the user's choice into connectionId, which the phone requests read instead of the
		/// combo box.
		/// </summary>
		private void connectionsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			connectionId = connectionsComboBox.Items[connectionsComboBox.SelectedIndex].ToString();
		}

		/// <summary>
		/// Requests the supported phone models; the reply fills the model list used by
		/// GetRecoveryUpdateInformation.
		/// </summary>
		private void getAllPhoneModelsButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "GetAllPhoneModels..." );
			LogLine( "" );

			try
			{
				module.GetAllPhoneModels(module.NewActionID());
				
				LogLine( "GetAllPhoneModels request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}		
		}

		/// <summary>
		/// Rebuilds the model list from the reply and selects the first model, in the same way as
		/// the connections list.
		/// </summary>
		public void HandleGetAllPhoneModelsResultEvent(Object sender, EvveVo.GetAllPhoneModelsResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetAllPhoneModelsResultEventHandler(HandleGetAllPhoneModelsResultEvent), sender, e); return; }
			this.LogGetAllPhoneModelsResult(e);

			this.phoneModelsComboBox.Items.Clear();
			for(int i=0;i<e.PhoneModels.Count;++i)
			{
				phoneModelsComboBox.Items.Add(e.PhoneModels[i].ModelName);
			}
			//select first model
			if(phoneModelsComboBox.Items.Count>0)
			{
				phoneModelsComboBox.SelectedIndex = 0;
				currentPhoneModel = phoneModelsComboBox.Items[phoneModelsComboBox.SelectedIndex].ToString();
			}
		}

		private void phoneModelsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentPhoneModel = phoneModelsComboBox.Items[phoneModelsComboBox.SelectedIndex].ToString();
		}

		/// <summary>
		/// Requests the firmware versions available for recovery of the selected model on the
		/// current connection.
		/// </summary>
		private void getRecoveryUpdateInformationButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Getting recovery update information..." );
			LogLine( "" );

			try
			{
				// The model name is read straight from the list; before any models are loaded
				// SelectedIndex is -1, so Items[-1] throws and the catch logs it instead of
				// sending.
				module.GetRecoveryUpdateInformation(this.connectionId, this.phoneModelsComboBox.Items[phoneModelsComboBox.SelectedIndex].ToString(), module.NewActionID());
				
				LogLine( "GetRecoveryUpdateInformation request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}	
		}

		/// <summary>
		/// Replaces the firmware list with the versions in the reply and selects the first, which
		/// sets currentFirmwareVersion for a later UpdatePhone.
		/// </summary>
		public void HandleGetRecoveryUpdateInformationEvent(Object sender, EvveVo.GetRecoveryUpdateInformationResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetRecoveryUpdateInformationResultEventHandler(HandleGetRecoveryUpdateInformationEvent), sender, e); return; }
			this.LogGetRecoveryUpdateInformationResult(e);

			this.firmwareVersionsComboBox.Items.Clear();
			// Cleared before the loop so that an empty reply leaves no version from an earlier
			// phone or model.
			this.currentFirmwareVersion = null;
			for(int i=0;i<e.FirmwareVersions.Count;++i)
			{
				this.firmwareVersionsComboBox.Items.Add(e.FirmwareVersions[i].FirmwareVersionID);
			}
			//select first firmware version
			if(this.firmwareVersionsComboBox.Items.Count>0)
			{
				this.firmwareVersionsComboBox.SelectedIndex = 0;
				this.currentFirmwareVersion = firmwareVersionsComboBox.Items[firmwareVersionsComboBox.SelectedIndex].ToString();
			}
		}

		/// <summary>
		/// Keeps currentFirmwareVersion in step with the firmware list; it also runs when code sets
		/// SelectedIndex, which is how the phone info handler picks its first version.
		/// </summary>
		private void firmwareVersionsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.currentFirmwareVersion = firmwareVersionsComboBox.Items[firmwareVersionsComboBox.SelectedIndex].ToString();
		}

		/// <summary>
		/// Starts a phone self test on the current connection and passes the session ID from the
		/// last login result.
		/// </summary>
		private void phoneSelfTestButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Phone self test..." );
			LogLine( "" );

			try
			{
				module.PhoneSelfTest(this.connectionId, this.sessionId, module.NewActionID());
				LogLine( "PhoneSelfTest request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}	
		}

		/// <summary>
		/// Logs the summary result and then offers to save the full binary result to a file.
		/// </summary>
		private void HandlePhoneSelfTestResultEvent(Object sender, EvveVo.PhoneSelfTestResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new PhoneSelfTestResultEventHandler(HandlePhoneSelfTestResultEvent), sender, e); return; }
			LogPhoneSelfTestResult(e);

			try
			{
				// The dialog returns an empty string when the user cancels, and then nothing is
				// written.
				string fileName = GetFileNameForSaving("Save Full Test Result As");

				if (fileName.Length == 0)
					return;

				// FileMode.Create replaces an existing file; the save dialog has already asked
				// before overwriting one.
				FileStream outputFile	= new FileStream(fileName, FileMode.Create, FileAccess.Write);
				outputFile.Write(e.FullResult, 0, e.FullResult.Length);
				outputFile.Close();
			}
			catch (Exception exception)
			{
				this.LogException( exception );
			}
		}

		/// <summary>
		/// Requests phone details on the current connection and, when the box is ticked, the
		/// firmware versions available for update.
		/// </summary>
		private void getPhoneInfoButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Getting phone information..." );
			LogLine( "" );

			try
			{
				// Reaching this line does not require a prior phone info result, but every later
				// phone request on this form does, because they read their identifiers from
				// phoneInfo.
				module.GetPhoneInfo(this.connectionId, this.includeUpdateInformationCheckBox.Checked, module.NewActionID());
				
				LogLine( "GetPhoneInfo request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Stores the phone data, shows its fields, and reloads the partial backup options, the
		/// firmware list and the model picture.
		/// </summary>
		public void HandleGetPhoneInfoResultEvent(Object sender, GetPhoneInfoResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetPhoneInfoResultEventHandler(HandleGetPhoneInfoResultEvent), sender, e); return; }
			LogGetPhoneInfoResult(e);

			// Every later phone request reads its IMEI, ESN and MEID from this object, so each new
			// phone info result retargets them.
			this.phoneInfo							= e.PhoneInfo;

			this.hardwareIdTextBox.Text				= phoneInfo.HardwareID;
			this.modelNameTextBox.Text				= phoneInfo.ModelName;
			this.serialNumberTextBox.Text			= phoneInfo.SerialNumber;
			this.firmwareVersionIdTextBox.Text		= phoneInfo.FirmwareVersion.FirmwareVersionID;
			this.EsnTextBox.Text					= e.PhoneInfo.PhoneID.ESNNumber;
			this.ImeiTextBox.Text					= e.PhoneInfo.PhoneID.IMEINumber;
			this.MeidTextBox.Text					= e.PhoneInfo.PhoneID.MEID;
			
			// Options are added already checked, so a backup sent without changes includes every
			// option the phone reported.
			this.partialBackupCheckedListBox.Items.Clear();
			for(int i=0;i<e.PhoneInfo.PartialBackupOptions.Count;++i)
			{
				this.partialBackupCheckedListBox.Items.Add(e.PhoneInfo.PartialBackupOptions[i].OptionID, true);
			}

			this.firmwareVersionsComboBox.Items.Clear();
			this.currentFirmwareVersion = null;
			// The firmware list and the version chosen from it are cleared even when no update
			// information came back, so a previous phone's entries never remain.
			if ( true == e.UpdateInformationIncluded )
			{
				// The loop runs only when update information was included; otherwise UpdateInfo is
				// not read at all.
				for(int i=0; i<e.UpdateInfo.FirmwareVersions.Count; ++i)
				{
					this.firmwareVersionsComboBox.Items.Add(e.UpdateInfo.FirmwareVersions[i].FirmwareVersionID);
				}
				//select first firmware version
				if(this.firmwareVersionsComboBox.Items.Count>0)
				{
					// Setting the index raises the list's change handler, which sets
					// currentFirmwareVersion to the first version.
					this.firmwareVersionsComboBox.SelectedIndex = 0;
				}
			}
			// Without an image the picture box is hidden, so an earlier phone's picture does not
			// stay on screen.
			if ( null != e.PhoneInfo.ModelImage )
			{
				modelImagePictureBox.SizeMode	= PictureBoxSizeMode.StretchImage;
				modelImagePictureBox.Image		= e.PhoneInfo.ModelImage;
				modelImagePictureBox.Show();
			}
			else
			{
				modelImagePictureBox.Hide();
			}
		}

		/// <summary>
		/// Requests talk time and operation time for the phone identified by the last phone info
		/// result.
		/// </summary>
		private void getUsageInfoButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "GetUsageInfo..." );
			LogLine( "" );

			try
			{
				// phoneInfo is null until GetPhoneInfo has returned; the access then throws and is
				// logged by the catch, and no request is sent.
				module.GetUsageInfo(this.connectionId,
					this.phoneInfo.PhoneID.IMEINumber,
					this.phoneInfo.PhoneID.ESNNumber,
					this.phoneInfo.PhoneID.MEID,
					module.NewActionID());
				
				LogLine( "GetUsageInfo request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Shows the two usage counters in read-only boxes as their default string form.
		/// </summary>
		public void HandleGetUsageInfoResultEvent(Object sender, EvveVo.GetUsageInfoResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetUsageInfoResultEventHandler(HandleGetUsageInfoResultEvent), sender, e); return; }
			this.LogUsageInfoResult(e);

			this.talkTimeTextBox.Text				= e.TalkTime.ToString();
			this.operationTimeTextBox.Text			= e.OperationTime.ToString();
		}

		/// <summary>
		/// Sends an update request built from the stored phone data and the options on the update
		/// tab.
		/// </summary>
		private void updatePhoneButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "Updating phone..." );
			LogLine( "" );

			try
			{
				// For example, with "If necessary" selected, Refurbish ticked and an empty Backup
				// ID box, the call sends 1, true and an empty backup ID, together with
				// currentFirmwareVersion, which is null if the firmware list is empty.
				module.UpdatePhone(  this.connectionId,
					this.phoneInfo.PhoneID.IMEINumber,
					this.phoneInfo.PhoneID.ESNNumber,
					this.phoneInfo.PhoneID.MEID,
					this.ignorePhoneCheckBox.Checked,
					this.phoneInfo.ModelName,
					this.updateFirmwareComboBox.SelectedIndex,
					this.refurbishCheckBox.Checked,
					this.currentFirmwareVersion,
					this.BackupIdTextBox.Text,
					module.NewActionID());
				
				LogLine( "UpdatePhone request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}			
		}

		/// <summary>
		/// Reaching this handler is what the log reports as a successful update; failures arrive
		/// through the action-failed event instead.
		/// </summary>
		public void HandleUpdatePhoneEvent(Object sender, EvveVo.UpdatePhoneResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new UpdatePhoneResultEventHandler(HandleUpdatePhoneEvent), sender, e); return; }
			this.LogLine("Phone update successful.");
			this.LogLine("\tActionId: " + 	e.ActionID);
			this.LogLine("");
		}

		/// <summary>
		/// Sends a backup request with the partial options that are currently ticked.
		/// </summary>
		private void backupUserDataButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "BackupUserData..." );
			LogLine( "" );

			try
			{
				
				// Sized from the checked items only; for example, 3 of 5 options ticked gives a
				// three-element array.
				string[]	backupOptions		= new String[this.partialBackupCheckedListBox.CheckedItems.Count];

				// Copies the checked option IDs in list order; the full backup flag is sent beside
				// them and does not clear this array.
				this.partialBackupCheckedListBox.CheckedItems.CopyTo(backupOptions, 0);

				module.BackupUserData(this.connectionId,
					this.phoneInfo.PhoneID.IMEINumber,
					this.phoneInfo.PhoneID.ESNNumber,
					this.phoneInfo.PhoneID.MEID,
					this.fullBackupCheckBox.Checked,
					backupOptions,
					module.NewActionID());
				
				LogLine( "BackupUserData request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Puts the new backup ID into the read-only box, from which RestoreUserData and
		/// UpdatePhone later read it.
		/// </summary>
		public void HandleBackupUserDataResultEvent(Object sender, EvveVo.BackupUserDataResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new BackupUserDataResultEventHandler(HandleBackupUserDataResultEvent), sender, e); return; }
			this.LogBackupUserDataResult(e);
		
			this.BackupIdTextBox.Text			= e.BackupID;
		}

		private void keepBackupComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Restores the backup named in the Backup ID box, with the keep-backup choice sent as its
		/// index 0 to 3.
		/// </summary>
		private void restoreUserDataButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "RestoreUserData..." );
			LogLine( "" );

			try
			{
				module.RestoreUserData(this.connectionId,
					phoneInfo.PhoneID.IMEINumber,
					phoneInfo.PhoneID.ESNNumber,
					phoneInfo.PhoneID.MEID,
					this.BackupIdTextBox.Text,
					this.keepBackupComboBox.SelectedIndex,
					module.NewActionID());

				LogLine( "RestoreUserData request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		public void HandleRestoreUserDataResultEvent(Object sender, EvveVo.RestoreUserDataResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new RestoreUserDataResultEventHandler(HandleRestoreUserDataResultEvent), sender, e); return; }
			this.LogRestoreUserDataResult(e);
		}

		/// <summary>
		/// Reads a settings file chosen by the user and sends its bytes to the phone.
		/// </summary>
		private void setSettingsButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "SetSettings..." );
			LogLine( "" );

			try
			{
				string fileName = GetFileNameForOpening( "Set Settings From..." );

				// An empty name means the dialog was cancelled, so nothing is read or sent.
				if ( fileName.Length == 0 )
					return;

				FileStream inputFile	= new FileStream ( fileName, FileMode.Open, FileAccess.Read);

				// The buffer is as long as the file; for example, a 2048-byte file gives a
				// 2048-element array.
				byte[] data_array		= new byte [inputFile.Length];

				inputFile.Read ( data_array, 0, (int)inputFile.Length);

				inputFile.Close ();

				// The length argument is the array's length, which for this one-dimensional array
				// equals the file size read above.
				module.SetSettings(connectionId,phoneInfo.PhoneID.IMEINumber,phoneInfo.PhoneID.ESNNumber,phoneInfo.PhoneID.MEID,data_array,data_array.GetLength(0),module.NewActionID());

				LogLine( "SetSettings request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Logs only the action ID; the reply carries nothing else that this form uses.
		/// </summary>
		public void HandleSetSettingsResultEvent(Object sender, EvveVo.SetSettingsResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new SetSettingsResultEventHandler(HandleSetSettingsResultEvent), sender, e); return; }
			this.LogLine("SetSettings result:");
			this.LogLine("\tActionId='" + e.ActionID + "'");
		}

		/// <summary>
		/// Requests setting values for the categories typed in the categories box, one per line.
		/// </summary>
		private void getSettingsButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "GetSettings..." );
			LogLine( "" );

			try
			{
				// Lines splits the box text at line breaks, so an empty box sends an empty array.
				module.GetSettings(	this.connectionId,
									this.phoneInfo.PhoneID.IMEINumber,
									this.phoneInfo.PhoneID.ESNNumber,
									this.phoneInfo.PhoneID.MEID,
									this.settingsCategoriesTextBox.Lines,
									module.NewActionID());
 
				LogLine( "GetSettings request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Logs the size of the returned values and then offers to save the raw bytes.
		/// </summary>
		public void HandleGetSettingsResultEvent(Object sender, EvveVo.GetSettingsResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetSettingsResultEventHandler(HandleGetSettingsResultEvent), sender, e); return; }
			this.LogGetSettingsResult(e);

			try
			{
				string fileName = GetFileNameForSaving("Save Settings as...");

				if (fileName.Length == 0)
					return;


				FileStream outputFile	= new FileStream(fileName, FileMode.Create, FileAccess.Write);
				outputFile.Write(e.SettingsValues, 0, e.SettingsValues.Length);
				outputFile.Close();
			}
			catch (Exception exception)
			{
				this.LogException( exception );
			}
		}

		private void getSupportedSettingsButton_Click(object sender, System.EventArgs e)
		{
			LogLine( "GetSupportedSettings..." );
			LogLine( "" );

			try
			{
				module.GetSupportedSettings(this.connectionId,
					this.phoneInfo.PhoneID.IMEINumber,
					this.phoneInfo.PhoneID.ESNNumber,
					this.phoneInfo.PhoneID.MEID,
					this.includeDefaultSettingsCheckBox.Checked,
					module.NewActionID());
				
				LogLine( "GetSupportedSettings request sent!" );
				LogLine( "" );
			}
			catch (Exception exception)
			{
				LogException( exception );
			}
		}

		/// <summary>
		/// Saves the settings definition and, when present, the default settings, each to a file
		/// chosen by the user.
		/// </summary>
		public void HandleGetSupportedSettingsResultEvent(Object sender, EvveVo.GetSupportedSettingsResultEventArgs e)
		{
			if (InvokeRequired) { Invoke(new GetSupportedSettingsResultEventHandler(HandleGetSupportedSettingsResultEvent), sender, e); return; }
			this.LogGetSupportedSettingsResult(e);

			try
			{
				// The definition's file name is asked for first; cancelling here returns before
				// anything is written.
				string fileName = GetFileNameForSaving("Save Settings Definition As");

				if (fileName.Length == 0)
					return;

				// The default settings are saved only when the array is longer than one byte; an
				// array of zero or one byte asks for no second file.
				if (e.DefaultSettings.Length > 1)
				{
					// Cancelling this second dialog also returns before the definition is written,
					// so neither file is saved even though a name was chosen for the definition.
					string fileName1 = GetFileNameForSaving("Save Default Settings As");

					if (fileName1.Length == 0)
						return;


					FileStream outputFile1	= new FileStream(fileName1, FileMode.Create, FileAccess.Write);
					outputFile1.Write(e.DefaultSettings, 0, e.DefaultSettings.Length);
					outputFile1.Close();
				}


				// The definition is written after the default settings, using the name chosen
				// first.
				FileStream outputFile	= new FileStream(fileName, FileMode.Create, FileAccess.Write);
				outputFile.Write(e.SettingsDefinition, 0, e.SettingsDefinition.Length);
				outputFile.Close();
			}
			catch (Exception exception)
			{
				this.LogException( exception );
			}
		}

		/// <summary>
		/// Shows the question the module raises for a running action, then sends the user's answer
		/// back to it under the same action ID.
		/// </summary>
		public void HandleUserInteraction(Object sender, EvveVo.UserInteractionEventArgs e)
		{
			if (InvokeRequired) { Invoke(new UserInteractionEventHandler(HandleUserInteraction), sender, e); return; }
			this.LogUserInteraction(e);

			try
			{
				string						message		= "";
				String						caption		= e.DialogTitle;
				MessageBoxButtons			mbb			= MessageBoxButtons.OKCancel;

				// An event with an empty title uses the main window's title as the message box
				// caption.
				if(caption.Length == 0)
				{
					caption = this.Text;
				}

				// All buttons on the custom form start disabled; the dialog code and choice set
				// below enable the ones that apply.
				UserInteractionForm form = new UserInteractionForm();
				form.Text = this.Text;
				form.abortButton.Enabled = false;
				form.cancelButton.Enabled = false;
				form.continueButton.Enabled = false;
				form.ignoreButton.Enabled = false;
				form.noButton.Enabled = false;
				form.okButton.Enabled = false;
				form.retryButton.Enabled = false;
				form.yesButton.Enabled = false;

				string userResponse = "";

				switch(e.DialogCode)
				{
					// Codes 100 to 105 show a fixed instruction in a standard message box with OK
					// and Cancel.
					case 100:
					{
						message					= "Turn on phone";
						break;
					}
					case 101:
					{
						message					= "Enter PIN on phone";
						break;
					}
					case 102:
					{
						message					= "Turn on the phone and enter PIN";
						break;
					}
					case 103:
					{
						message					= "Turn off the phone";
						break;
					}
					case 104:
					{
						message					= "Turn off the phone and turn it back on";
						break;
					}
					case 105:
					{
						message					= "Turn off the phone and turn it back on and enter PIN";
						break;
					}
					// Code 200 sets no message; it uses the custom form, whose text box supplies
					// the answer text, with OK and Cancel.
					case 200:
					{
						form.okButton.Enabled = true;
						form.cancelButton.Enabled = true;
						break;
					}
					case 201:
					{
						message					= "SPC code is incorrect";
						mbb						= MessageBoxButtons.OK;
						break;
					}
					// Code 300 appends each text from the event on its own line and offers Abort,
					// Retry and Ignore.
					case 300:
					{
						message					= "User data backup problems during phone update";
						for(int i=0; i < e.Texts.Count; i++)
						{
							message += "\r\n";
							message += e.Texts[i];
						}
						mbb						= MessageBoxButtons.AbortRetryIgnore;
						break;
					}
					case 301:
					{
						message					= "User data restore problems during phone update";
						for(int i=0; i < e.Texts.Count; i++)
						{
							message += "\r\n";
							message += e.Texts[i];
						}
						mbb						= MessageBoxButtons.RetryCancel;
						break;
					}
					// Code 1000 takes its title, message and extra lines from the event and uses
					// the custom form, so the user can also type a response.
					case 1000:
					{
						form.Text = e.DialogTitle;
						form.messageLabel.Text = e.DialogMessage;
						for(int i=0; i < e.Texts.Count; i++)
						{
							form.messageLabel.Text += "\r\n";
							form.messageLabel.Text += e.Texts[i];
						}
						// The choice set chooses which buttons are enabled; sets 5 and 6 enable
						// the same pair, and any other value leaves all buttons disabled.
						switch(e.ChoiceSet)
						{
							case 0:
								form.okButton.Enabled = true;
								break;
							case 1:
								form.okButton.Enabled = true;
								form.cancelButton.Enabled = true;
								break;
							case 2:
								form.abortButton.Enabled = true;
								form.retryButton.Enabled = true;
								form.ignoreButton.Enabled = true;
								break;
							case 3:
								form.yesButton.Enabled = true;
								form.noButton.Enabled = true;
								break;
							case 4:
								form.yesButton.Enabled = true;
								form.noButton.Enabled = true;
								form.cancelButton.Enabled = true;
								break;
							case 5:
								form.retryButton.Enabled = true;
								form.cancelButton.Enabled = true;
								break;
							case 6:
								form.retryButton.Enabled = true;
								form.cancelButton.Enabled = true;
								break;
							default:
								break;
						}
						break;
					}
					default:
					{
						// An unknown code is logged and the method returns before any dialog
						// appears, so no answer is sent to the module for that action.
						LogLine("* Unknown dialog type");
						return;
					}
				}

				DialogResult dr;

				// Only codes 1000 and 200 use the custom form and read its text box; for every
				// other code userResponse stays empty.
				if( e.DialogCode==1000 || e.DialogCode==200)
				{
					dr = form.ShowDialog(this);
					userResponse = form.textTextBox.Text;
				}
				else
				{
					dr = MessageBox.Show(this, message, caption, mbb);
				}
				// The custom form is disposed after either path, including when a message box was
				// shown instead.
				form.Dispose();

				// Translates the dialog result into the number sent to the module: OK 0, Cancel 1,
				// Abort 2, Retry 3, Ignore 4, Yes 5, No 6. For example, Retry on a code 301 box
				// sends 3, and a result outside these seven sends 0.
				int mappedDR = 0;
				switch(dr)
				{
					case DialogResult.OK:
					{
						mappedDR = 0;
						break;
					}
					case DialogResult.Cancel:
					{
						mappedDR = 1;
						break;
					}
					case DialogResult.Abort:
					{
						mappedDR = 2;
						break;
					}
					case DialogResult.Retry:
					{
						mappedDR = 3;
						break;
					}
					case DialogResult.Ignore:
					{
						mappedDR = 4;
						break;
					}
					case DialogResult.Yes:
					{
						mappedDR = 5;
						break;
					}
					case DialogResult.No:
					{
						mappedDR = 6;
						break;
					}
				}
				// The event's action ID ties this answer to the request that is waiting for it.
				module.UserInteractionResult(mappedDR, userResponse, e.ActionID);
			}
			catch (Exception exception)
			{
				this.LogException( exception );
			}
		}

		public void HandleInteropErrorEvent(Object sender, EvveVo.InteropErrorEventArgs e)
		{
			if (InvokeRequired) { Invoke(new InteropErrorEventHandler(HandleInteropErrorEvent), sender, e); return; }
			this.LogLine("InteropError:");
			this.LogLine("\tMessage=" + e.Message);
			this.LogLine("");
		}

		/// <summary>
		/// Writes each progress report to the right-hand status panel and logs it only while the
		/// progress box is ticked.
		/// </summary>
		public void HandleProgressReportEvent(Object sender, EvveVo.ProgressReportEventArgs e)
		{
			if (InvokeRequired) { Invoke(new ProgressReportEventHandler(HandleProgressReportEvent), sender, e); return; }
			this.LogProgressReport(e);

			try
			{
				// Panel 3 is the right-hand panel. For example, code 7, name X, 40 and 65 show as
				// "7 'X': done 40%, total 65%".
				this.statusStatusBar.Panels[3].Text	= e.ActivityCode + " '" + e.ActivityName + "': done " + e.ActivityProgress.ToString() + "%, total " + e.TotalActionProgress.ToString() + "%";
			}
			catch (Exception exception)
			{
				this.LogException( exception );
			}
		}

		/// <summary>
		/// The common failure path for requests: the module reports a failed action here, with its
		/// action ID, description and result code, instead of raising the request's own result
		/// event.
		/// </summary>
		public void HandleActionFailedEvent(Object sender, EvveVo.ActionFailedEventArgs e)
		{
			if (InvokeRequired) { Invoke(new ActionFailedEventHandler(HandleActionFailedEvent), sender, e); return; }
			this.LogLine("Action failed:");
			this.LogLine("\tActionId='" + e.ActionID + "'");
			this.LogLine("\tDescription='" + e.Description + "'");
			this.LogLine("\tResultCode='" + e.ResultCode + "'");
			this.LogLine("");
		}
		#endregion

		#region File dialogs
		/// <summary>
		/// Shows a save dialog with binary files listed first and returns the chosen path, or an
		/// empty string on cancel; callers test for length zero.
		/// </summary>
		private String GetFileNameForSaving(string title)
		{
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Binary Files (*.bin)|*.bin|All Files (*.*)|*.*";
            saveDialog.FilterIndex=1 ;
            saveDialog.RestoreDirectory = true ;
			saveDialog.Title = title;
			// The overwrite prompt is why the callers can open their streams with FileMode.Create
			// without checking for an existing file.
			saveDialog.OverwritePrompt = true;
			saveDialog.CheckPathExists = true;

            if(saveDialog.ShowDialog() == DialogResult.OK )
            {
				return saveDialog.FileName;
			}
			return "";
		}

		/// <summary>
		/// Open dialog counterpart; CheckFileExists makes the dialog refuse a name that does not
		/// exist, so a returned name points at an existing file.
		/// </summary>
		private String GetFileNameForOpening(string title)
		{
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Binary Files (*.bin)|*.bin|All Files (*.*)|*.*";
            openDialog.FilterIndex=1 ;
            openDialog.RestoreDirectory = true ;
			openDialog.Title = title;
			openDialog.CheckFileExists = true;

            if(openDialog.ShowDialog() == DialogResult.OK )
            {
				return openDialog.FileName;
			}
			return "";
		}
		#endregion

		#region Log methods
		/// <summary>
		/// Each Log method below writes one result as a heading line, indented tab-prefixed fields
		/// and a closing blank line, all through LogLine.
		/// </summary>
		private void LogLoginResult(LoginResultEventArgs e)
		{
			this.LogLine("Login successful.");
			this.LogLine("\tActionID='" + e.ActionID + "'");
			this.LogLine("\tSessionId: " + e.SessionID);
			this.LogLine("");
		}

		private void LogLogoutResult(LogoutResultEventArgs e)
		{
			LogLine("Logout successful.");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("");
		}

		private void LogShutDownResult(ShutDownModuleResultEventArgs e)
		{
			LogLine("Shutdown successful.");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("");
		}

		/// <summary>
		/// DeviceConnection is read without a null check, so the event is expected to always carry
		/// one.
		/// </summary>
		private void LogPhoneConnected(PhoneConnectedEventArgs e)
		{
			this.LogLine("PhoneConnected:");
			this.LogLine("\tActionID='" + e.ActionID + "'");
			this.LogLine("\tDeviceConnectionId='" + e.DeviceConnection.DeviceConnectionId + "'");
			this.LogLine("\tPhoneConnected='" + e.DeviceConnection.PhoneConnected + "'");
			this.LogLine("\tDescription='" + e.DeviceConnection.Description + "'");
			this.LogLine("");
		}

		private void LogGetAllConnectionsResult(GetAllConnectionsResultEventArgs e)
		{
			LogLine("GetAllConnections successfully returned.");
			LogLine("\tActionId='" + e.ActionID + "'");
			LogLine("\tConnections (Count='" + e.Connections.Count + "'):");
			for (int i = 0; i < e.Connections.Count; ++i)
			{
				LogLine("\t\tConnectionId: " + e.Connections[i].DeviceConnectionId );
				LogLine("\t\t\tDescription: " + e.Connections[i].Description);
				LogLine("\t\t\tPhoneConnected: " + e.Connections[i].PhoneConnected);
			}
			LogLine("");
		}

		private void LogGetAllPhoneModelsResult(GetAllPhoneModelsResultEventArgs e)
		{
			LogLine("GetAllPhoneModels result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("");
			// Each model's six supported-function flags are written separately so the log shows
			// what each model allows.
			LogLine("\tPhone Models (Count='" + e.PhoneModels.Count.ToString() + "'):");
			LogLine("");
			for(int i=0; i<e.PhoneModels.Count; ++i)
			{
				LogLine("\t\tPhoneModel index='" + i + "'");
				LogLine("\t\t\tModelName='" + e.PhoneModels[i].ModelName + "'");
				// ConnectionHardware is null for a model with no connectors.
				int connectors = (e.PhoneModels[i].ConnectionHardware == null) ? 0 : e.PhoneModels[i].ConnectionHardware.Count;
				LogLine("\t\t\tConnectionHardware (Count='" + connectors + "'):");
				for(int j = 0; j < connectors; ++j)
				{
					LogLine("\t\t\t\t'" + e.PhoneModels[i].ConnectionHardware[j] + "'");
				}
				LogLine("\t\t\tSupportedFunctions:");
				LogLine("\t\t\t\tBackupSupported='" + e.PhoneModels[i].SupportedFunctions.BackupSupported + "'");
				LogLine("\t\t\t\tGetSettingsSupported='" + e.PhoneModels[i].SupportedFunctions.GetSettingsSupported + "'");
				LogLine("\t\t\t\tGetUsageSupported='" + e.PhoneModels[i].SupportedFunctions.GetUsageSupported + "'");
				LogLine("\t\t\t\tPartialBackupSupported='" + e.PhoneModels[i].SupportedFunctions.PartialBackupSupported + "'");
				LogLine("\t\t\t\tRecoverySupported='" + e.PhoneModels[i].SupportedFunctions.RecoverySupported + "'");
				LogLine("\t\t\t\tSelfTestSupported='" + e.PhoneModels[i].SupportedFunctions.SelfTestSupported + "'");
				LogLine("");
			}
			LogLine("");
			LogLine("");
		}

		private void LogGetRecoveryUpdateInformationResult(GetRecoveryUpdateInformationResultEventArgs e)
		{
			LogLine("GetRecoveryUpdateInformation result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tDefaultFirmwareVersionID='" + e.DefaultFirmwareVersionID + "'");
			LogLine("\tFirmwareUpdateRecommended='" + e.FirmwareUpdateRecommended + "'");
			LogLine("\tFirmwareVersions (Count='" + e.FirmwareVersions.Count + "'):");

			for(int i=0; i < e.FirmwareVersions.Count; ++i)
			{
				LogLine("\t\tVersionId='" + e.FirmwareVersions[i].FirmwareVersionID + "'");
				LogLine("\t\t\tVersion='" + e.FirmwareVersions[i].Version + "'");
				LogLine("\t\t\tProductConfiguration='" + e.FirmwareVersions[i].ProductConfiguration + "'");
				LogLine("\t\t\tDescription='" + e.FirmwareVersions[i].Description + "'");
			}
			LogLine("\tHighLevelUpdateSupported='" + e.HighLevelUpdateSupported + "'");
			LogLine("");
		}

		private void LogPhoneSelfTestResult(PhoneSelfTestResultEventArgs e)
		{
			LogLine("PhoneSelfTest result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tTestResult='" + e.TestResult + "'");
			LogLine("");
		}

		/// <summary>
		/// Writes the whole phone info reply; the firmware versions are written only when update
		/// information was included, matching what the result handler reads.
		/// </summary>
		private void LogGetPhoneInfoResult(GetPhoneInfoResultEventArgs e)
		{
			LogLine("GetPhoneInfo result:");
			LogLine("\tActionId='" + e.ActionID + "'");
			LogLine("\tPhoneID: IMEI='" + e.PhoneInfo.PhoneID.IMEINumber + "', ESN='" + e.PhoneInfo.PhoneID.ESNNumber + "', MEID='" + e.PhoneInfo.PhoneID.MEID + "'");
			LogLine("\tFirmwareVersion: FirmwareVersionID='" + e.PhoneInfo.FirmwareVersion.FirmwareVersionID + "', Version='" + e.PhoneInfo.FirmwareVersion.Version + "', ProductConfiguration='" + e.PhoneInfo.FirmwareVersion.ProductConfiguration + "', Description='" + e.PhoneInfo.FirmwareVersion.Description + "'");
			LogLine("\tHardwareID='" + e.PhoneInfo.HardwareID + "'");
			LogLine("\tModelName='" + e.PhoneInfo.ModelName + "'");
			LogLine("\tSerialNumber='" + e.PhoneInfo.SerialNumber + "'");
			LogLine("\tPartialBackupOptions (Count='" + e.PhoneInfo.PartialBackupOptions.Count + "'):");
			for(int i=0; i < e.PhoneInfo.PartialBackupOptions.Count; ++i)
			{
				LogLine("\t\t" + i + ": OptionID='" + e.PhoneInfo.PartialBackupOptions[i].OptionID + "', Default=" + e.PhoneInfo.PartialBackupOptions[i].Default + ", Description='" + e.PhoneInfo.PartialBackupOptions[i].Description + "'");
			}
			// The picture is optional, so only its size is logged and only when it exists.
			if (e.PhoneInfo.ModelImage != null)
			{
				LogLine("\tModelImage: Width=" + e.PhoneInfo.ModelImage.Width + ", Height=" + e.PhoneInfo.ModelImage.Height);
			}
			LogLine("\tSupportedFunctions:");
			LogLine("\t\tBackupSupported='" + e.PhoneInfo.SupportedFunctions.BackupSupported + "'");
			LogLine("\t\tGetSettingsSupported='" + e.PhoneInfo.SupportedFunctions.GetSettingsSupported + "'");
			LogLine("\t\tGetUsageSupported='" + e.PhoneInfo.SupportedFunctions.GetUsageSupported + "'");
			LogLine("\t\tPartialBackupSupported='" + e.PhoneInfo.SupportedFunctions.PartialBackupSupported + "'");
			LogLine("\t\tRecoverySupported='" + e.PhoneInfo.SupportedFunctions.RecoverySupported + "'");
			LogLine("\t\tSelfTestSupported='" + e.PhoneInfo.SupportedFunctions.SelfTestSupported + "'");
			LogLine("\tUpdateInformationIncluded='" + e.UpdateInformationIncluded + "'");

			if (e.UpdateInformationIncluded)
			{
				LogLine("\tFirmwareVersions (Count='" + e.UpdateInfo.FirmwareVersions.Count + "'):");

				for(int i=0; i<e.UpdateInfo.FirmwareVersions.Count; ++i)
				{
					LogLine("\t\t" + i + ": FirmwareVersionID='" + e.UpdateInfo.FirmwareVersions[i].FirmwareVersionID + "', Version='" + e.UpdateInfo.FirmwareVersions[i].Version + "', ProductConfiguration='" + e.UpdateInfo.FirmwareVersions[i].ProductConfiguration + "', Description='" + e.UpdateInfo.FirmwareVersions[i].Description + "'");
				}
				LogLine("\tDefaultFirmwareVersionID='" + e.UpdateInfo.DefaultFirmwareVersionID + "'");
				LogLine("\tFirmwareUpdateRecommended='" + e.UpdateInfo.FirmwareUpdateRecommended + "'");
				LogLine("\tHighLevelUpdateSupported='" + e.UpdateInfo.HighLevelUpdateSupported + "'");
			}

			LogLine("");
		}

		private void LogUsageInfoResult(GetUsageInfoResultEventArgs e)
		{
			LogLine("UsageInfo result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tTalkTime='" + e.TalkTime + "'");
			LogLine("\tOperationTime='" + e.OperationTime + "'");
			LogLine("");
		}

		private void LogBackupUserDataResult(BackupUserDataResultEventArgs e)
		{
			LogLine("BackupUserData result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tBackupID='" + e.BackupID + "'");
			LogLine("\tFailedSettings (Count='" + e.FailedSettings.Count + "'):");
			for (int i=0; i<e.FailedSettings.Count; ++i)
			{
				LogLine("\t\t'" + e.FailedSettings[i] + "'");
			}
			LogLine("");
		}

		private void LogRestoreUserDataResult(RestoreUserDataResultEventArgs e)
		{
			LogLine("RestoreUserData result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tFailedSettings (Count='" + e.FailedSettings.Count + "'):");
			for(int i=0;i<e.FailedSettings.Count;++i)
			{
				LogLine("\t\t'" + e.FailedSettings[i] + "'");
			}
			LogLine("");
		}

		private	void LogGetSettingsResult(GetSettingsResultEventArgs e)
		{
			LogLine("GetSettings result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tSettingsValues Length='" + e.SettingsValues.Length + "'");
			LogLine("");
		}

		private	void LogGetSupportedSettingsResult(GetSupportedSettingsResultEventArgs e)
		{
			LogLine("GetSupportedSettings result:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tDefaultSettings Length='" + e.DefaultSettings.Length + "'");
			LogLine("\tSettingsDefinition Length='" + e.SettingsDefinition.Length + "'");
			LogLine("");
		}

		private void LogUserInteraction(UserInteractionEventArgs e)
		{
			LogLine("UserInteraction:");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tChoiceSet='" + e.ChoiceSet.ToString() + "'");
			LogLine("\tDialogCode='" + e.DialogCode.ToString() + "'");
			LogLine("\tDialogType='" + e.DialogType.ToString() + "'");
			LogLine("\tDialogTitle='" + e.DialogTitle + "'");
			LogLine("\tDialogMessage='" + e.DialogMessage + "'");
			LogLine("\tActionID='" + e.ActionID + "'");
			LogLine("\tTexts (Count='" + e.Texts.Count.ToString() + "'):");
			for(int i=0;i<e.Texts.Count;++i)
			{
				LogLine("\t\t" + i + ": '" + e.Texts[i] + "'");
			}	
			LogLine("");
		}

		/// <summary>
		/// Progress events can be frequent, so they reach the log only while the progress box is
		/// ticked; the status bar shows them either way.
		/// </summary>
		private	void LogProgressReport(ProgressReportEventArgs e)
		{
			if(true == this.includeProgressCheckBox.Checked)
			{
				LogLine("ProgressReport:");
				LogLine("\tActionID='" + e.ActionID + "'");
				LogLine("\tActivityCode='" + e.ActivityCode.ToString() + "'");
				LogLine("\tActivityName='" + e.ActivityName + "'");
				LogLine("\tActivityProgress='" + e.ActivityProgress.ToString() + "'");
				LogLine("\tTotalActionProgress='" + e.TotalActionProgress.ToString() + "'");
				LogLine("");
			}
		}

		/// <summary>
		/// Writes only the exception message, without the stack trace that LogException adds.
		/// </summary>
		private void LogFileException( Exception ex )
		{
			LogLine( "FileException:" );
			LogLine( "\t" + ex.Message );
			LogLine( "" );
		}

		/// <summary>
		/// Framed by star rules so that exceptions stand out in a long log.
		/// </summary>
		private void LogException( Exception e )
		{
			LogLine( "******************************************************" );
			LogLine( "Exception:" );
			LogLine( "\t" + e.Message );
			LogLine( "\t" + e.StackTrace );
			LogLine( "******************************************************" );
			LogLine( "" );
		}

		/// <summary>
		/// Every log entry goes through here; the whole text is reassigned with the new line
		/// appended, then the caret moves to the end and the box scrolls so the newest line is
		/// visible.
		/// </summary>
		private void LogLine( string line )
		{
			LogTextBox.Text			= LogTextBox.Text + line + System.Environment.NewLine;
			LogTextBox.SelectionStart	= LogTextBox.TextLength;
			LogTextBox.ScrollToCaret();
		}

		/// <summary>
		/// Empties the log box and nothing else; stored IDs and phone data are kept.
		/// </summary>
		private void clearLogButton_Click(object sender, System.EventArgs e)
		{
			LogTextBox.Clear();
		}
		#endregion

	}
}
