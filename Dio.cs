/*
 * Wraps a UI_DIO form as a plugin: Execute creates the form from the given CIO, and every other
 * method forwards to that form or reads its flags. Execute must run first, because the other
 * methods use fio without a null check.
 */
using System;

using LANNOTRA;

namespace LANNOTRA
{
	public class DIO: IPlugin
	{

		private UI_DIO fio;

		public void Execute(CIO io,bool ifOffline,bool show)
		{
            try
            {
                Document.TLog("", "Execute");
                fio = new UI_DIO(io, ifOffline);
                // When show is false, the form is refreshed but never displayed.
                if (!show)
                {
                    DoRefresh();
                }
                else
                {
                    Document.TLog("", "Show");
                    fio.Show();
                }
            }
            catch (Exception e)
            {
                Document.TLog("", "Execute Exception= " + e.Message);
                // The event name is the module ID joined directly to the text, with no separator.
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
			// Disposes the form, but fio still holds the reference afterwards.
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
