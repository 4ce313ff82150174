using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// How the module controls of the LC/SC/PIR windows and the AI alarm panels call
    /// the protocol functions. Many protocol functions index the reply before they check it, so
    /// an empty or short reply (a silent line, or offline a command the offline command list
    /// lacks) throws instead of giving a result code; Run turns that into OtherError. Text words
    /// a result for the status line of every module control; Lamp shows their ON/OFF lamps.
    /// </summary>
    public static class CtrlCall
    {
        /// <summary>
        /// Result given when a protocol function throws (Var.ErrorCodeStr[16], "Other Error").
        /// </summary>
        public const short OtherError = 16;

        /// <summary>
        /// Result of the protocol functions offline for a command missing from the offline
        /// command list (Var.ErrorCodeStr would call it a timeout).
        /// </summary>
        public const short OfflineNotFound = 15;

        /// <summary>
        /// Runs one protocol call. Returns its result, or OtherError when it throws; error is
        /// then the wording of the failure (the exception's message), empty on success.
        /// </summary>
        public static short Run(CIO io, Func<short> call, out string error)
        {
            short code;
            try
            {
                code = call();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return OtherError;
            }
            error = (code == 0) ? string.Empty : Text(io, code);
            return code;
        }

        /// <summary>
        /// Runs one protocol call for a control with a status line: a failure is shown there as
        /// "what failed: error", and a success clears an earlier failure of the same call.
        /// </summary>
        public static short Run(CIO io, Label result, string what, Func<short> call)
        {
            string error;
            short ret = Run(io, call, out error);
            if (ret != 0)
                result.Text = what + " failed: " + error;
            else if (result.Text.StartsWith(what + " failed"))
                result.Text = string.Empty;
            return ret;
        }

        /// <summary>
        /// Shows a lamp label ON (red) or OFF (gray).
        /// </summary>
        public static void Lamp(Label lb, bool on)
        {
            lb.Text = on ? "ON" : "OFF";
            lb.BackColor = on ? Color.Red : Color.DimGray;
        }

        /// <summary>
        /// The wording of a result code of the protocol functions.
        /// </summary>
        public static string Text(CIO io, short code)
        {
            return Text(code, io.isOffline);
        }

        /// <summary>
        /// The wording of a result code; offline (offline true) OfflineNotFound is worded as the
        /// missing entry it is.
        /// </summary>
        public static string Text(short code, bool offline)
        {
            if (code == OfflineNotFound && offline)
                return "not in the offline command list";
            if (code >= 0 && code < Var.ErrorCodeStr.Length)
                return Var.ErrorCodeStr[code];
            return "Error " + code;
        }
    }
}
