/*
 * Wraps a form class as an IPlugin. Execute builds the form from the given CIO and either shows it
 * or only refreshes it, and every later member forwards to that form's fields or methods. Execute
 * must therefore run first.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class CL_204 : IPlugin
    {
        /// <summary>
        /// Assigned only in Execute, so it is null before then, and members called earlier throw
        /// NullReferenceException.
        /// </summary>
        private frmCL204 fio;

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new frmCL204(io, ifOffline);

                // With show false, the form is built but never displayed; only its UI refresh
                // runs.
                if (show == false)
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
                // Errors are reported through EventCenter, titled with the module ID as a prefix,
                // instead of being rethrown.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }

        public void SaveOffline()
        {
            this.fio.SaveOffCmd();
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
            return fio.gIO;
        }

        public bool CanUpdate()
        {
            return fio.updateFinished;
        }
    }
}
