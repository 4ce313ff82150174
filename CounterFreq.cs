/*
 * Wraps a UI_CntFreq form so it can be used as an IPlugin. Execute creates the form from the given
 * CIO and either refreshes it while hidden or shows it. Every other member forwards to that same
 * form, so Execute must succeed before any of them is called.
 */
using System;

using LANNOTRA;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Summary description for CounterFreq Module.
    /// </summary>
    public class CounterFreq : IPlugin
    {
        private UI_CntFreq fio;
        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new UI_CntFreq(io,ifOffline);

                // When show is false the form is never shown; only its UIRefresh runs.
                if (!show)
                {
                 DoRefresh();
                }
                else
                {
                    fio.Show();
                }
            }
            catch (Exception e)
            {
                // If the form cannot be built, the error goes to EventCenter under a title
                // prefixed with the module ID.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }
        public void SaveOffline() { fio.SaveOffCmd(); }
        public void DoRefresh() { fio.UIRefresh(); }
        public uint Update() { return fio.RunMonitor(); }
        public bool CanShutDown() { return fio.canShutdown; }
        /// <summary>
        /// Loops without pausing until the form reports updateFinished, then disposes it.
        /// </summary>
        public void Shutdown() { while (true) { if (fio.updateFinished) { fio.Dispose(); break; } } }
        public void OnExceptionMessage(string exceptionSource, string msg) { fio.OnExceptionMessage(exceptionSource, msg); }
        public void OnConfigEvent(int grade, string title, string message) { fio.OnConfigEvent(grade, title, message); }
        public void OnUpdateMessage(string msg) { fio.OnUpdateMessage(msg); }
        public CIO GetIO() { return fio.gIO; }
        public bool CanUpdate() { return fio.updateFinished; }

    }
}
