using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A button that saves the module's configuration, its offline command list, with a comment
    /// to a configuration file (.ini) of the remote configuration folder. ToRemote writes it to
    /// the module.
    /// </summary>
    public class iniComment : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.Button btnSaveAs;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private CIO gIO;

        public iniComment(CIO io)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            btnSaveAs = new Button();
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Text = "Save Configurations As ...";
            btnSaveAs.Location = new Point(0, 0);
            btnSaveAs.Size = new Size(224, 28);
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);
            btnSaveAs.SizeChanged += new EventHandler(btnSaveAs_SizeChanged);
            this.Controls.Add(btnSaveAs);
            this.Name = "iniComment";
            this.Size = btnSaveAs.Size;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives the button the height of the reference button and, when both share a parent,
        /// puts the control right of it on the same line.
        /// </summary>
        public void AdjustUI(Button reference)
        {
            if (reference == null)
                return;
            btnSaveAs.Height = reference.Height;
            this.Height = reference.Height;
            if (reference.Parent == this.Parent)
                this.Location = new Point(reference.Right + 10, reference.Top);
        }

        /// <summary>
        /// Writes the configuration to the I/O module on the chosen COM port: each offline command
        /// graded "F" (the others read, or are marked failed) is sent, in order, as its DCON
        /// command to address 00, where a module wired for its initial settings (INIT) answers. The first one that fails stops the writing and
        /// is said with its title and reply.
        /// </summary>
        public void ToRemote()
        {
            // A module with INIT* wired to GND answers at address 00, 9600 baud, N,8,1, no checksum.
            CIO init = new CIO(gIO) { useProtocol = 0, netAddress = 0, useBaudrate = 6, useChecksum = 0, useParity = 0, useDataBit = 8, useStopBit = 1, parityIndex = 0 };
            frmMain.OpenLine(init);
            for (int i = 0; i < gIO.offlineCmdList.Count; i++)
            {
                string record = gIO.offlineCmdList[i];
                if (!record.EndsWith("F"))
                    continue;
                CmdDebug p = new CmdDebug(gIO.offlineTitleList[i]);
                p.cmdType = (short)Var.dType.digital_set;
                p.cmd = gIO.ToDCON(record);
                string rec = string.Empty;
                short readCnt = 0, wT = 0;
                // The record's last three characters hold the reply's lead character in hex.
                char reply = Convert.ToChar(Convert.ToByte(record.Substring(record.Length - 3, 2), 16));
                if (IOAPI.doDCONCmd(init, p, ref readCnt, p.cmd, ref rec, ref wT) != Var.LANNOTRA_SUCCESS || !rec.StartsWith(reply.ToString()))
                {
                    EventCenter.OnIOConfigEvent(gIO, 0, "Configurations not written to the I/O module on COM" + gIO.usePort + " at " + gIO.offlineTitleList[i], "[" + rec + "]");
                    return;
                }
            }
            EventCenter.OnIOConfigEvent(gIO, 0, "Configurations written to the I/O module on COM" + gIO.usePort, "OK");
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void btnSaveAs_SizeChanged(object sender, EventArgs e)
        {
            // The control is never smaller than its button, so a caller's new button height shows.
            if (this.Height < btnSaveAs.Bottom)
                this.Height = btnSaveAs.Bottom;
            if (this.Width < btnSaveAs.Right)
                this.Width = btnSaveAs.Right;
        }

        /// <summary>
        /// Asks for the comment, then for the file (the one loaded last, else one named by the
        /// module's parameters in Document.remoteConfigPath), and writes it.
        /// </summary>
        private void SaveAs()
        {
            List<string> comment = AskComment();
            if (comment == null)
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                bool loaded = OffLineIO.oldFile.Length > 0;
                dlg.InitialDirectory = loaded ? OffLineIO.oldPath : Document.remoteConfigPath;
                dlg.FileName = loaded ? OffLineIO.oldFile : Utility.ToIOParameter(gIO) + ".ini";
                dlg.Filter = "Configuration files (*.ini)|*.ini|All files (*.*)|*.*";
                dlg.DefaultExt = "ini";
                dlg.OverwritePrompt = true;
                if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;

                OffLineIO.INIComment = comment;
                string path = Path.GetDirectoryName(dlg.FileName) + Path.DirectorySeparatorChar;
                string file = Path.GetFileName(dlg.FileName);
                if (WriteFile(path, file))
                {
                    OffLineIO.oldPath = path;
                    OffLineIO.oldFile = file;
                    EventCenter.OnIOConfigEvent(gIO, 0, "Configuration saved to " + file, "OK");
                }
            }
        }

        /// <summary>
        /// The comment lines, starting from the loaded ones; null when cancelled. Blank lines are
        /// dropped.
        /// </summary>
        private List<string> AskComment()
        {
            using (Form dlg = new Form())
            {
                dlg.Text = "Comments";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.ClientSize = new Size(360, 200);

                TextBox txtComment = new TextBox();
                txtComment.Multiline = true;
                txtComment.AcceptsReturn = true;
                txtComment.ScrollBars = ScrollBars.Vertical;
                txtComment.Location = new Point(8, 8);
                txtComment.Size = new Size(344, 150);
                if (OffLineIO.INIComment != null)
                    txtComment.Lines = OffLineIO.INIComment.ToArray();

                Button btnOK = new Button();
                btnOK.Text = "OK";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Location = new Point(196, 166);
                btnOK.Size = new Size(75, 25);

                Button btnCancel = new Button();
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new Point(277, 166);
                btnCancel.Size = new Size(75, 25);

                dlg.Controls.Add(txtComment);
                dlg.Controls.Add(btnOK);
                dlg.Controls.Add(btnCancel);
                dlg.CancelButton = btnCancel;

                if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return null;

                List<string> lines = new List<string>();
                foreach (string line in txtComment.Lines)
                {
                    if (line.Trim().Length > 0)
                        lines.Add(line.TrimEnd());
                }
                return lines;
            }
        }

        /// <summary>
        /// Writes the file as the windows' SaveOffCmd do: [SYSTEM], [COMMENTS], the comment
        /// lines, TOTAL=&lt;count in hex&gt;, then TITLE=CMD for each offline command.
        /// </summary>
        private bool WriteFile(string path, string file)
        {
            if (gIO.offlineCmdList.Count == 0)
            {
                EventCenter.Raise("There is no configuration of " + gIO.module.ID + " to save.", "Save configuration failed");
                return false;
            }
            try
            {
                Log log = new Log(path, file);
                log.OpenOverwrite("[SYSTEM]");
                List<string> lines = new List<string>();
                lines.Add("[COMMENTS]");
                if (OffLineIO.INIComment != null)
                {
                    foreach (string comment in OffLineIO.INIComment)
                        lines.Add(comment);
                }
                // TOTAL is written in hexadecimal, e.g. 26 commands give TOTAL=1A.
                lines.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                for (int i = 0; i < gIO.offlineCmdList.Count; i++)
                    lines.Add(string.Format("{0}={1}", gIO.offlineTitleList[i], gIO.offlineCmdList[i]));
                log.Overwrite(lines);
                return true;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Save configuration to " + file + " failed");
                return false;
            }
        }
    }
}
