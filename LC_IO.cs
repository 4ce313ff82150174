/*
 * Adapts the frm_LC form to the host's IPlugin contract. Execute builds the form for the given
 * CIO, and every other member forwards to that form. Those members therefore need a successful
 * Execute first, and Shutdown, which disposes the form, should come last.
 */
using System;

namespace LANNOTRA
{
    public class LC_IO : IPlugin
    {
        private frm_LC fio;

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new frm_LC(io, ifOffline);
                // With show false, the form is created but stays hidden and only its UI is
                // refreshed, so it can run in the background.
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
                // The title joins the module ID and the text with no separator, for example
                // "LC291Load Form Failed". If the constructor throws, fio keeps its previous
                // value.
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
