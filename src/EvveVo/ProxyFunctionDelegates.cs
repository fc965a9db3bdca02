namespace EvveVo
{
    /// <summary>
    /// Eventhandler für den Fall, dass eine Aktion fehlgeschlagen ist.
    /// </summary>
    public delegate void ActionFailedEventHandler(object sender, ActionFailedEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Beenden der Sicherung der Benutzerdaten.
    /// </summary>
    public delegate void BackupUserDataResultEventHandler(object sender, BackupUserDataResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Abfragen aller Verbindungen.
    /// </summary>
    public delegate void GetAllConnectionsResultEventHandler(object sender, GetAllConnectionsResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Abschluss der Abfrage der Liste aller Telefonmodelle.
    /// </summary>
    public delegate void GetAllPhoneModelsResultEventHandler(object sender, GetAllPhoneModelsResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalt der Informationen zum Telefon.
    /// </summary>
    public delegate void GetPhoneInfoResultEventHandler(object sender, GetPhoneInfoResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalt der Informationen zu einem Wiederherstellungs-Firmware-Update-Paket.
    /// </summary>
    public delegate void GetRecoveryUpdateInformationResultEventHandler(object sender, GetRecoveryUpdateInformationResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalten der aktuell am Telefon eingestellten Werte für einen Satz von Einstellungen.
    /// </summary>
    public delegate void GetSettingsResultEventHandler(object sender, GetSettingsResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalt der unterstützten Einstellungen für ein Telefonmodell.
    /// </summary>
    public delegate void GetSupportedSettingsResultEventHandler(object sender, GetSupportedSettingsResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalt der aktuell am Telefon eingestellten Werte für die Nutzungsbedingungen.
    /// </summary>
    public delegate void GetUsageInfoResultEventHandler(object sender, GetUsageInfoResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Auftreten eines Fehlers in der Interop-Funktionalität.
    /// </summary>
    public delegate void InteropErrorEventHandler(object sender, InteropErrorEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Abschluss der Anmeldung.
    /// </summary>
    public delegate void LoginResultEventHandler(object sender, LoginResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Abschluss von LogOut.
    /// </summary>
    public delegate void LogoutResultEventHandler(object sender, LogoutResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Feststellen des Anschlusses eines Telefons.
    /// </summary>
    public delegate void PhoneConnectedEventHandler(object sender, PhoneConnectedEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Beenden des Selbsttests.
    /// </summary>
    public delegate void PhoneSelfTestResultEventHandler(object sender, PhoneSelfTestResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback für den Fortschritt laufender Operationen.
    /// </summary>
    public delegate void ProgressReportEventHandler(object sender, ProgressReportEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Beenden der Wiederherstellung der Benutzerdaten.
    /// </summary>
    public delegate void RestoreUserDataResultEventHandler(object sender, RestoreUserDataResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Beenden der Änderung der aktuell am Telefon eingestellten Werte für einen Satz von Einstellungen.
    /// </summary>
    public delegate void SetSettingsResultEventHandler(object sender, SetSettingsResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Beenden der Abmeldung von der Softwareplattform.
    /// </summary>
    public delegate void ShutDownModuleResultEventHandler(object sender, ShutDownModuleResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback beim Erhalt des Ergebnisses des Telefonaktualisierung.
    /// </summary>
    public delegate void UpdatePhoneResultEventHandler(object sender, UpdatePhoneResultEventArgs e);

    /// <summary>
    /// Eventhandler für das Callback bei Benutzerinteraktion im Ablauf einer Aktion.
    /// </summary>
    public delegate void UserInteractionEventHandler(object sender, UserInteractionEventArgs e);
}
