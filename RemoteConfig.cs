/*
 * Plugin that opens a remote-configuration form as a modal dialog when asked; update messages and
 * GetIO go through the form held in fio, so they rely on Execute having created it.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class RemoteConfig : IPlugin
    {
        /// <summary>
        /// Execute replaces this with a new form on every call; the dialog path disposes it once
        /// the dialog closes.
        /// </summary>
        frmRemoteConfig fio;      

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new frmRemoteConfig();
                if (show)
                {
                    fio.ShowDialog();
                    fio.Dispose();
                }
                else
                {
                   // Without show, no form is displayed and only the refresh path runs.
                   DoRefresh();
                }
            }
            catch (Exception e)
            {

                // Failures go to EventCenter, prefixed with the module ID, instead of reaching the
                // caller.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }


        public void SaveOffline()
        {
        }

        public void DoRefresh()
        {
        }

        public UInt32 Update()
        {
            return 100;
        }

        public bool CanShutDown()
        {
            return false;
        }

        public void Shutdown()
        {
            fio.Dispose();
        }

        public void OnExceptionMessage(string exceptionSource, string msg)
        {
        }

        public void OnConfigEvent(int grade, string title, string message)
        {
        }

        public void OnUpdateMessage(string msg)
        {
            // Passed straight on to the form.
            fio.OnUpdateMessage(msg);
        }

        public CIO GetIO()
        {
            return fio.io;
        }

        public bool CanUpdate() { return false; }
    }
}
