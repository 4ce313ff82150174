/*
 * Hosts a frm102x form behind IPlugin. Execute constructs the form and either shows it or only
 * refreshes it, and later calls for monitoring, saving, shutdown and messages are delegated to
 * that same form instance.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	public class DL_102x : IPlugin
	{
		private frm102x fio;
		public void Execute(CIO io,bool ifOffline, bool show)
		{
			try
			{
				fio = new frm102x(io,ifOffline);

				// A hidden run still refreshes the UI so the form's state is current.
				if(!show)
				{
					DoRefresh();
				}
				else
					fio.Show();
			} 
			catch(Exception e)
			{
				EventCenter.Raise(io.module.ID+"Load Form Failed",e.Message);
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
		
		/// <summary>
		/// Disposes the form; fio is not cleared, so later calls reach a disposed form.
		/// </summary>
		public void Shutdown()
		{
			fio.Dispose();
		}
		
		public void OnExceptionMessage(string exceptionSource, string msg)
		{
			fio.OnExceptionMessage(exceptionSource,msg);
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
