/*
 * Wraps a MainForm so the host can drive it through IPlugin: Execute builds the form from a CIO
 * and an offline flag, and every other member forwards to that form. Execute must run first, since
 * the other members all read fio, which only it assigns.
 */
using System;
using System.Windows.Forms;



namespace LANNOTRA
{
    class MonitorFormPlugin:IPlugin
    {
        private MainForm fio;

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new MainForm(io, ifOffline);

                // When show is false the form is never displayed; it is refreshed once instead.
                if (!show)
                    DoRefresh();
                else
                    fio.Show();
            }
            catch (Exception e)
            {
                // The error is not rethrown, so Execute returns normally after raising an event
                // tagged with the module ID.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }

        public void SaveOffline()
        { 
            fio.SaveOffCmd();
        }

        public void DoRefresh()
        {
            fio.UIRefresh();
        }

        public uint Update()
        {
            return fio.RunMonitor();
        }

        public bool CanShutDown()
        {
            return fio.canShutdown;
        }

        public void Shutdown()
        {
            fio.Dispose();
        }

        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            fio.OnExceptionMessage(exceptionSource, msg);
        }

        public void OnConfigEvent(int grade, string title, string message)
        {
            fio.OnConfigEvent(grade, title, message);
        }

        public void OnUpdateMessage(string msg)
        {
            fio.OnUpdateMessage(msg);
        }

        public CIO GetIO()
        {
            return fio.Device;
        }
        /// <summary>
        /// Reports the form's updateFinished flag unchanged.
        /// </summary>
        public Boolean CanUpdate()
        {
            return fio.updateFinished;
        }
    }
}
