using System;
using System.Runtime.InteropServices;

/// <summary>
/// Mit dieser Funktion wird ein Callback eingetragen, der beim Eintreten eines Fehlers ausgeführt wird.
/// Dadurch kann zu unerwarteten Fehlern in der Interop-Funktionalität eine Meldung gegeben werden.
/// </summary>
public delegate void OnActionFailedCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID,
    int Action,
    [MarshalAs(UnmanagedType.LPWStr)] string Message,
    [MarshalAs(UnmanagedType.LPWStr)] string DetailedMessage
);

/// <summary>
/// Mit dieser Funktion wird ein Callback eingetragen, der beim Eintreten eines Fehlers ausgeführt wird.
/// Dadurch kann zu unerwarteten Fehlern in der Interop-Funktionalität eine Meldung gegeben werden.
/// </summary>
public delegate void OnInteropErrorCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID,
    int ErrorCode,
    [MarshalAs(UnmanagedType.LPWStr)] string Message,
    [MarshalAs(UnmanagedType.LPWStr)] string DetailedMessage
);

/// <summary>
/// Mit diese Funktion können Sie einen eigenen Callback eintragen,
/// dessen einzlne Funktionen vom Interopmodul angesprochen werden sollen,
/// wenn eine Nutzeraktion nötig ist.
/// </summary>
public delegate void UserInteractionCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID,
    int DialogCode,
    int DialogType,
    [MarshalAs(UnmanagedType.LPWStr)] string DialogTitle,
    [MarshalAs(UnmanagedType.LPWStr)] string DialogMessage,
    [MarshalAs(UnmanagedType.LPWStr)] string Texts,
    int ChoiceSet
);

/// <summary>
/// Mit dieser Funktion anmelden angestoßenen Prozesse senden Nachrichten zum aktuellen Fortschritt des Prozesses an das übergeordnete Programm.
/// Dieser Callback wird in diesem Fall ausgelöst. Dadurch wird der Fortschrittsbalken
/// des Updateassistenten gesteuert.
/// </summary>
/// <param name="ActionID">Die eindeutige ID für die eine Aktionguid in der Interroperabilitätsfunktionalität</param>
/// <param name="ActivityCode">Der Code der aktuell ausgefühten Aktion. Laut der LanlanoSoftwareplattform Schnittstelle wäre das dann die Ausgabe von Code 610 „Telefonfirmware wird aktualisiert“.</param>
/// <param name="ActivityName">Der Name der aktuell ausgeführten Aktion, zum Beispiel „Telefonfirmware wird intialisiert“ </param>
/// <param name="ActivityProgress">Der bereits absolvierte Anteil der Einzelaktion</param>
/// <param name="TotalActionProgress">Der bereits absolvierte Anteil des gesammten Aktionsvorganges</param>
public delegate void ProgressReportCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID,
    int ActivityCode,
    [MarshalAs(UnmanagedType.LPWStr)] string ActivityName,
    int ActivityProgress,
    int TotalActionProgress
);

/// <summary>
/// Callback beim Beenden der Wiederherstellung der Benutzerdaten.
/// </summary>
/// <param name="ActionID">Die eindeutige ID der Aktion</param>
/// <param name="FailedSettings">Die Einstellungen, die nicht wiederhergestellt werden konnten</param>
public delegate void RestoreUserDataResultCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID,
    [MarshalAs(UnmanagedType.LPWStr)] string FailedSettings
);

/// <summary>
/// Callback beim Beenden der Änderung der am Telefon eingestellten Werte.
/// </summary>
public delegate void SetSettingsResultCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID
);

/// <summary>
/// Callback beim Beenden der Abmeldung von der Softwareplattform.
/// </summary>
public delegate void ShutDownModuleResultCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID
);

/// <summary>
/// Callback beim Erhalt des Ergebnisses der Telefonaktualisierung.
/// </summary>
public delegate void UpdatePhoneResultCallbackPtr(
    [MarshalAs(UnmanagedType.LPWStr)] string ActionID
);
