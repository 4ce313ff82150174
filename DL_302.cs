using System;
using System.Windows.Forms;
using LANNOTRA;

namespace LANNOTRA
{
	public partial class frm102x : System.Windows.Forms.Form
	{
		static int waitTicks = 0;
	}

	/// <summary>
	///  The class of UI plug-in.
	/// </summary>
	public class DL_302 : IPlugin
	{
		/// <summary>
		///	The main form of UI plugin.
		/// </summary>
		private frmDL302 fio;

		/// <summary>
		///  The main form of UI plugin.
		/// </summary>
		/// <param name="io">The object used to connect to the module.</param>
		/// <param name="ifOffline">The status of connected to the module weather it is offline.</param>
		/// <param name="show">Is the form used to use to connect to the module.</param>
		public void Execute(CIO io, bool ifOffline, bool show)
		{
			try
			{
				// A new form is created on every call, replacing any earlier one; every other
				// member of this class uses this field, so they all fail with a null reference
				// until Execute has run.
				this.fio = new frmDL302(io, ifOffline);
				// When show is false the form is never displayed; its settings are loaded through
				// DoRefresh only.
				if (!show)
				{
					DoRefresh();

				}
				else
				{
					this.fio.Show();
				}
			}
			catch (Exception ex)
			{
				// Failures are reported through EventCenter and not rethrown, so the caller cannot
				// tell that the form was never created.
				EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);// update status
			}
		}

		/// <summary>
		///  To write all the set values in the main form into IO's Buffer and transfer the file
		///  to the target.It means all settings of the main form will update to the module.
		/// </summary>
		public void SaveOffline()
		{
			this.fio.SaveOffCmd();
		}

		/// <summary>
		///  To update all setting values in the main form.
		/// </summary>
		public void DoRefresh()
		{
			this.fio.UIRefresh();
		}

		/// <summary>
		///  The monitoring function.
		/// </summary>
		/// <returns value="Ticks">Execution time</returns>
		public UInt32 Update()
		{
			// The value from RunMonitor is passed through unchanged as the execution time in
			// ticks.
			return this.fio.RunMonitor();
		}

		/// <summary>
		///  Is can close the main form.
		/// </summary>
		/// <returns value="bool">Yes or No </returns>
		public bool CanShutDown()
		{
			// This reads a field of the form, so it reflects the form's state at the moment of the
			// call.
			return this.fio.canShutdown;
		}

		/// <summary>
		///  The function can dispose this main form.
		/// </summary>
		public void Shutdown()
		{
			// After Dispose the field still refers to the disposed form; calling other members
			// afterwards uses that disposed form.
			this.fio.Dispose();
		}

		/// <summary>
		///  To display the messages of the exception in the main window.
		/// </summary>
		/// <param name="exceptionSource">The Source can be a object or a function name, etc.</param>
		///  /// <param name="msg">The information displayed on user interface.</param>
		public void OnExceptionMessage(string exceptionSource, string msg)
		{
			this.fio.OnExceptionMessage(exceptionSource, msg);
		}

		/// <summary>
		///  To display the messages of configuration information in the main window.
		/// </summary>
		/// <param name="grade">
		///  The level of information.
		///  1: Global Configutaion
		///  2.Security Configuration
		///  3.System Setting
		///  4.Console Seeting
		///  5.Off-Line Configuration
		/// </param>
		/// <param name="title">The event title should be shown.</param>
		/// <param name="message">The information displayed on user interface.</param>
		public void OnConfigEvent(int grade, string title, string message)
		{
			this.fio.OnConfigEvent(grade, title, message);
		}

		/// <summary>
		///  To display the messages of update in the main window.
		/// </summary>
		/// <param name="msg">The information displayed on user interface.</param>
		public void OnUpdateMessage(string msg)
		{
			this.fio.OnUpdateMessage(msg);
		}

		/// <summary>
		/// To Get the IO object.
		/// </summary>
		/// <returns value="CIO">The IO object which will be used to update the whole .ini settings file
		///  to the target.</returns>
		public CIO GetIO()
		{
			return this.fio.gIO;
		}

		/// <summary>
		/// Is can do update.
		/// </summary>
		/// <returns value="bool">Yes or No</returns>
		public bool CanUpdate()
		{
			// CanUpdate is true only once the form has set updateFinished.
			return this.fio.updateFinished;
		}
	}
}
