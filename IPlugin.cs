namespace LANNOTRA
{
    /// <summary>
    /// A module's window as the main window drives it: Execute opens it for a module, online or
    /// offline; the main window calls Update while CanUpdate, passes on the module's events, and
    /// calls CanShutDown and Shutdown when it closes.
    /// </summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline, bool show);
        void SaveOffline();
        void DoRefresh();
        uint Update();
        bool CanShutDown();
        void Shutdown();
        void OnExceptionMessage(string exceptionSource, string msg);
        void OnConfigEvent(int grade, string title, string message);
        void OnUpdateMessage(string msg);
        CIO GetIO();
        bool CanUpdate();
    }
}
