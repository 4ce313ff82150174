/*
 * Adapts the frmLeakage form to IPlugin, but only for modules whose ID is LC291 or iSN101. Execute
 * creates the form and then either shows it or silently refreshes it, and the remaining members
 * forward to that form. For any other module no form is created, so the forwarding members rely on
 * Execute having built one.
 */
using System;

namespace LANNOTRA
{
    class LC_Leakage: IPlugin
    {
        private frmLeakage fio;
       
        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                // The match is exact and case-sensitive. A non-matching ID returns without raising
                // an error or event, and leaves fio unset.
                if (io.module.ID == "LC291" ||io.module.ID == "iSN101")
                {
                    fio = new frmLeakage(io, ifOffline);
                    if (show == false)
                    {
                        DoRefresh();
                    }
                    else
                    {
                        fio.Show();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures in building, showing or refreshing the form are reported as an event
                // rather than thrown to the host.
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

        public UInt32 Update()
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
