/*
 * Adapts a UI_AO form to the IPlugin contract, forwarding every member after Execute straight to
 * the form held in fio. Execute must run first, because the other members use fio without a null
 * check.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class AO : IPlugin  //UI must to realize the IPlugIn interface
    {
        #region IPlugin 成员

        private UI_AO fio;

        /// <summary>
        /// When show is false, the form is built but not displayed, and is refreshed once instead.
        /// </summary>
        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try{
                fio = new UI_AO(io, ifOffline);
                if (show == false){
                    DoRefresh();
                }else{
                    fio.Show();
                }
            }
            catch (Exception er){
                // A failure is raised as an event tagged with the module ID rather than rethrown,
                // leaving fio unassigned if the form constructor threw.
                EventCenter.Raise((io.module.ID) + " Load Form Failed", er.Message);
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
            // Disposes the form, so Execute has to run again before the other members are used.
            fio.Dispose();
        }
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            fio.OnExceptionMessage(exceptionSource,msg);
        }
        public void OnConfigEvent(int grade,string title, string message)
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
