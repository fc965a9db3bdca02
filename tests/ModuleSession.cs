using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvveVo;
using Xunit;

// LanlanoModule keeps the module that gets the callbacks in a static: one module at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A LanlanoModule opened on a free port against the stand-in library, as mainForm uses it:
/// every event is recorded, and the module's prompts are answered by Answer.
/// </summary>
public class ModuleSession : IDisposable
{
    // The native library keeps pointers to each module's callbacks: no module is collected.
    static readonly List<LanlanoModule> s_modules = new List<LanlanoModule>();
    readonly List<object> m_events = new List<object>();
    public readonly LanlanoModule Module = new LanlanoModule();
    public Func<UserInteractionEventArgs, int> Answer = e => 0;

    public ModuleSession(bool login = true)
    {
        s_modules.Add(Module);
        Module.LoginResultEvent += (s, e) => Add(e);
        Module.LogoutResultEvent += (s, e) => Add(e);
        Module.ShutDownModuleResultEvent += (s, e) => Add(e);
        Module.GetAllConnectionsResultEvent += (s, e) => Add(e);
        Module.GetAllPhoneModelsResultEvent += (s, e) => Add(e);
        Module.GetRecoveryUpdateInformationResultEvent += (s, e) => Add(e);
        Module.PhoneSelfTestResultEvent += (s, e) => Add(e);
        Module.GetPhoneInfoResultEvent += (s, e) => Add(e);
        Module.UpdatePhoneResultEvent += (s, e) => Add(e);
        Module.GetUsageInfoResultEvent += (s, e) => Add(e);
        Module.BackupUserDataResultEvent += (s, e) => Add(e);
        Module.RestoreUserDataResultEvent += (s, e) => Add(e);
        Module.SetSettingsResultEvent += (s, e) => Add(e);
        Module.GetSettingsResultEvent += (s, e) => Add(e);
        Module.GetSupportedSettingsResultEvent += (s, e) => Add(e);
        Module.PhoneConnectedEvent += (s, e) => Add(e);
        Module.InteropErrorEvent += (s, e) => Add(e);
        Module.ProgressReportEvent += (s, e) => Add(e);
        Module.ActionFailedEvent += (s, e) => Add(e);
        Module.UserInteractionEvent += (s, e) => { Add(e); Module.UserInteractionResult(Answer(e), "", e.ActionID); };
        Assert.Equal(0, Module.Open(FreePort()));
        if (login)
            SessionID = Login("http://localhost:12101", "tester").SessionID;
    }

    public string SessionID;

    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    void Add(object e)
    {
        lock (m_events) { m_events.Add(e); Monitor.PulseAll(m_events); }
    }

    public List<T> Events<T>()
    {
        lock (m_events) { return m_events.FindAll(e => e is T).ConvertAll(e => (T)e); }
    }

    /// <summary>Waits for the first event that matches, for at most ten seconds.</summary>
    public T WaitFor<T>(Predicate<T> match)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        lock (m_events)
        {
            while (true)
            {
                object found = m_events.Find(e => e is T && match((T)e));
                if (found != null) return (T)found;
                TimeSpan left = end - DateTime.Now;
                Assert.True(left > TimeSpan.Zero, "no " + typeof(T).Name + " within 10 s");
                Monitor.Wait(m_events, left);
            }
        }
    }

    /// <summary>Starts a request with a new action ID and waits for its result; a refusal fails.</summary>
    public T Result<T>(Action<string> request) where T : EventArgsBase
    {
        string id = Module.NewActionID();
        request(id);
        EventArgsBase e = WaitFor<EventArgsBase>(x => x.ActionID == id && (x is T || x is ActionFailedEventArgs));
        ActionFailedEventArgs failed = e as ActionFailedEventArgs;
        Assert.True(failed == null, failed == null ? "" : "refused: " + failed.Description);
        return (T)e;
    }

    /// <summary>Starts a request and waits for its refusal.</summary>
    public ActionFailedEventArgs Refusal(Action<string> request)
    {
        string id = Module.NewActionID();
        request(id);
        EventArgsBase e = WaitFor<EventArgsBase>(x => x.ActionID == id && !(x is ProgressReportEventArgs) && !(x is UserInteractionEventArgs));
        Assert.IsType<ActionFailedEventArgs>(e);
        Assert.NotEqual(0, ((ActionFailedEventArgs)e).ResultCode);
        return (ActionFailedEventArgs)e;
    }

    public LoginResultEventArgs Login(string url, string user)
    {
        return Result<LoginResultEventArgs>(id => Module.Login(url, id, user, "secret", "FI", "en", "", "", "", "", "", false));
    }

    public PhoneInformation PhoneInfo(string connection)
    {
        return Result<GetPhoneInfoResultEventArgs>(id => Module.GetPhoneInfo(connection, false, id)).PhoneInfo;
    }

    public void Dispose()
    {
        Module.Close();
    }
}
