/*
 * Wraps a UI_Thermistor form as an IPlugin: Execute builds the form for the given CIO, and every
 * other member forwards to that form or reads its state.
 */
using System;

namespace LANNOTRA
{
    public class Thermistor : IPlugin
    {
        /// <summary>
        /// Assigned only in Execute, so every other member needs a prior Execute whose constructor
        /// succeeded.
        /// </summary>
        private UI_Thermistor fio;

        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new UI_Thermistor(io, ifOffline);
                //load the form when refresh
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
                // The failure is reported through EventCenter under the module ID and not
                // rethrown, so fio may remain unassigned.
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
            // Passes through RunMonitor's result unchanged.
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
        #endregion
    }
}
