using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Adapts the plugin interface onto a frmAI_VC form, passing each call to the form created in
    /// Execute.
    /// </summary>
    public class AI_VC : IPlugin
    {
        /// <summary>
        /// Null until Execute succeeds, so Execute must run before any other member is called.
        /// </summary>
        public frmAI_VC fio = null;

        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                // If this constructor throws, fio keeps its earlier value and only the event below
                // reports the failure.
                fio = new frmAI_VC(io, ifOffline);
                // When show is false the form is only refreshed, never displayed.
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
                EventCenter.Raise( e.Message, io.module.ID + "Load Form Failed");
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
            // Gives back whatever RunMonitor returns, unchanged.
            return fio.RunMonitor();
        }

        public bool CanShutDown()
        {
            return fio.canShutdown;
        }

        public void Shutdown()
        {
            // Blocks the calling thread, re-checking updateFinished with no pause, until it
            // becomes true; only then is the form disposed.
            while (true)
            {
                //响应关闭事件，需要启动此页面下面所有启动的独立线程全部结束后返回
                //所以需要加while,添加结束条件判断updateFinished是否结束。
                if (fio.updateFinished)
                {
                    fio.Dispose();
                    return;
                }
            }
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
            // Uses the same flag that Shutdown waits on.
            return fio.updateFinished;
        }
    }
}
