using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using Microsoft.Win32;


namespace LANNOTRA
{
	/// <summary>
	/// Summary description for frmRemoteConfig.
	/// </summary>
	public class frmRemoteConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabAutoConfig;
		private System.Windows.Forms.TabPage tbAutoConfig;
        private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.OpenFileDialog opDlg;
		private System.Windows.Forms.Button btnByFile;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.ComboBox cboRemoteID;
		private System.Windows.Forms.Label lbSelIO;
		private System.Windows.Forms.ComboBox cboComport;
		private System.Windows.Forms.Label lbComport;


		private System.Windows.Forms.SaveFileDialog saveDlg;
		private System.Windows.Forms.Button btnSaveAs;
		private System.Windows.Forms.Label lbProtocol;
		private System.Windows.Forms.ComboBox cboProtocol;
		private System.Windows.Forms.Label lbParity;
		private System.Windows.Forms.ComboBox cboAddress;
		private System.Windows.Forms.Label lbBaudrate;
		private System.Windows.Forms.ComboBox cboParity;
		private System.Windows.Forms.ComboBox cboChecksum;
		private System.Windows.Forms.Label lbAddress;
		private System.Windows.Forms.ComboBox cboBaudrate;
		private System.Windows.Forms.Label lbChecksum;
		private System.Windows.Forms.Label lbComments;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton rdo87K;
		private System.Windows.Forms.RadioButton rdo7K;
        private System.Windows.Forms.Label lbNote;
        private System.Windows.Forms.RadioButton rdotM;
        private System.Windows.Forms.RadioButton rdoGAS;

		/// <summary>
		/// Registry keys used to store the folder of the last configuration file; opened and closed
		/// in btnByFile_Click.
		/// </summary>
		private RegistryKey programName;
		private RegistryKey start;
		private pacCOM currCom;

		private ClientInterface clientP;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handlers added in the constructor. A newly built delegate equals the
				// added one because it names the same method and target. Without this, the static
				// EventCenter events would keep calling into a disposed form.
				EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
				EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabAutoConfig = new System.Windows.Forms.TabControl();
            this.tbAutoConfig = new System.Windows.Forms.TabPage();
            this.rdoGAS = new System.Windows.Forms.RadioButton();
            this.rdotM = new System.Windows.Forms.RadioButton();
            this.lbNote = new System.Windows.Forms.Label();
            this.rdo87K = new System.Windows.Forms.RadioButton();
            this.rdo7K = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lbComments = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnByFile = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.cboRemoteID = new System.Windows.Forms.ComboBox();
            this.lbSelIO = new System.Windows.Forms.Label();
            this.cboComport = new System.Windows.Forms.ComboBox();
            this.lbComport = new System.Windows.Forms.Label();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.opDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.cboAddress = new System.Windows.Forms.ComboBox();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.lbAddress = new System.Windows.Forms.Label();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.tabAutoConfig.SuspendLayout();
            this.tbAutoConfig.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAutoConfig
            // 
            this.tabAutoConfig.Controls.Add(this.tbAutoConfig);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Location = new System.Drawing.Point(3, 3);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new System.Drawing.Size(859, 333);
            this.tabAutoConfig.TabIndex = 67;
            // 
            // tbAutoConfig
            // 
            this.tbAutoConfig.Controls.Add(this.rdoGAS);
            this.tbAutoConfig.Controls.Add(this.rdotM);
            this.tbAutoConfig.Controls.Add(this.lbNote);
            this.tbAutoConfig.Controls.Add(this.rdo87K);
            this.tbAutoConfig.Controls.Add(this.rdo7K);
            this.tbAutoConfig.Controls.Add(this.btnCancel);
            this.tbAutoConfig.Controls.Add(this.btnOK);
            this.tbAutoConfig.Controls.Add(this.lbComments);
            this.tbAutoConfig.Controls.Add(this.txtComment);
            this.tbAutoConfig.Controls.Add(this.btnByFile);
            this.tbAutoConfig.Controls.Add(this.btnConfig);
            this.tbAutoConfig.Controls.Add(this.cboRemoteID);
            this.tbAutoConfig.Controls.Add(this.lbSelIO);
            this.tbAutoConfig.Controls.Add(this.cboComport);
            this.tbAutoConfig.Controls.Add(this.lbComport);
            this.tbAutoConfig.Location = new System.Drawing.Point(4, 25);
            this.tbAutoConfig.Name = "tbAutoConfig";
            this.tbAutoConfig.Size = new System.Drawing.Size(851, 304);
            this.tbAutoConfig.Text = "Remote I/O INIT* Quick Configuration ";
            this.tbAutoConfig.Click += new System.EventHandler(this.tbAutoConfig_Click);
            // 
            // rdoGAS
            // 
            this.rdoGAS.Checked = true;
            this.rdoGAS.Location = new System.Drawing.Point(569, 44);
            this.rdoGAS.Name = "rdoGAS";
            this.rdoGAS.Size = new System.Drawing.Size(131, 19);
            this.rdoGAS.TabIndex = 139;
            this.rdoGAS.TabStop = true;
            this.rdoGAS.Text = "Sensor Series";
            this.rdoGAS.Visible = false;
            this.rdoGAS.CheckedChanged += new System.EventHandler(this.rdoGAS_CheckedChanged);
            // 
            // rdotM
            // 
            this.rdotM.Checked = true;
            this.rdotM.Location = new System.Drawing.Point(520, 44);
            this.rdotM.Name = "rdotM";
            this.rdotM.Size = new System.Drawing.Size(43, 19);
            this.rdotM.TabIndex = 134;
            this.rdotM.TabStop = true;
            this.rdotM.Text = "tM ";
            this.rdotM.Visible = false;
            this.rdotM.CheckedChanged += new System.EventHandler(this.rdotM_CheckedChanged);
            // 
            // lbNote
            // 
            this.lbNote.Location = new System.Drawing.Point(233, 5);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new System.Drawing.Size(482, 19);
            this.lbNote.Text = "Please make sure the INIT* is connected to GND ";
            // 
            // rdo87K
            // 
            this.rdo87K.Checked = true;
            this.rdo87K.Location = new System.Drawing.Point(462, 44);
            this.rdo87K.Name = "rdo87K";
            this.rdo87K.Size = new System.Drawing.Size(63, 19);
            this.rdo87K.TabIndex = 130;
            this.rdo87K.TabStop = true;
            this.rdo87K.Text = "87K";
            this.rdo87K.Visible = false;
            this.rdo87K.CheckedChanged += new System.EventHandler(this.rdo87K_CheckedChanged);
            // 
            // rdo7K
            // 
            this.rdo7K.Location = new System.Drawing.Point(414, 44);
            this.rdo7K.Name = "rdo7K";
            this.rdo7K.Size = new System.Drawing.Size(42, 19);
            this.rdo7K.TabIndex = 129;
            this.rdo7K.TabStop = false;
            this.rdo7K.Text = "7K";
            this.rdo7K.Visible = false;
            this.rdo7K.CheckedChanged += new System.EventHandler(this.rdo7K_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(123, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 34);
            this.btnCancel.TabIndex = 125;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(3, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 34);
            this.btnOK.TabIndex = 124;
            this.btnOK.Text = "Next";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbComments
            // 
            this.lbComments.Location = new System.Drawing.Point(3, 102);
            this.lbComments.Name = "lbComments";
            this.lbComments.Size = new System.Drawing.Size(310, 17);
            this.lbComments.Text = "View comments of the configuration";
            this.lbComments.Visible = false;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtComment.Location = new System.Drawing.Point(3, 122);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(809, 122);
            this.txtComment.TabIndex = 123;
            this.txtComment.Visible = false;
            // 
            // btnByFile
            // 
            this.btnByFile.Location = new System.Drawing.Point(8, 69);
            this.btnByFile.Name = "btnByFile";
            this.btnByFile.Size = new System.Drawing.Size(272, 30);
            this.btnByFile.TabIndex = 81;
            this.btnByFile.Text = "Configure I/O by File";
            this.btnByFile.Click += new System.EventHandler(this.btnByFile_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(8, 33);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(272, 30);
            this.btnConfig.TabIndex = 79;
            this.btnConfig.Text = "Configure in Offline Status";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // cboRemoteID
            // 
            this.cboRemoteID.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboRemoteID.Items.Add("Select I/O ");
            this.cboRemoteID.Items.Add("7005");
            this.cboRemoteID.Items.Add("7015");
            this.cboRemoteID.Items.Add("7015P");
            this.cboRemoteID.Items.Add("87018Z");
            this.cboRemoteID.Items.Add("7017R");
            this.cboRemoteID.Items.Add("87028U");
            this.cboRemoteID.Items.Add("7016");
            this.cboRemoteID.Items.Add("87016");
            this.cboRemoteID.Items.Add("7011");
            this.cboRemoteID.Items.Add("7012");
            this.cboRemoteID.Items.Add("7013");
            this.cboRemoteID.Items.Add("7014");
            this.cboRemoteID.Items.Add("7014D");
            this.cboRemoteID.Items.Add("7033");
            this.cboRemoteID.Items.Add("7060D");
            this.cboRemoteID.Location = new System.Drawing.Point(296, 37);
            this.cboRemoteID.Name = "cboRemoteID";
            this.cboRemoteID.Size = new System.Drawing.Size(104, 26);
            this.cboRemoteID.TabIndex = 78;
            this.cboRemoteID.Visible = false;
            this.cboRemoteID.SelectedIndexChanged += new System.EventHandler(this.cboRemoteID_SelectedIndexChanged);
            // 
            // lbSelIO
            // 
            this.lbSelIO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbSelIO.Location = new System.Drawing.Point(301, 10);
            this.lbSelIO.Name = "lbSelIO";
            this.lbSelIO.Size = new System.Drawing.Size(104, 19);
            this.lbSelIO.Visible = false;
            // 
            // cboComport
            // 
            this.cboComport.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboComport.Location = new System.Drawing.Point(107, 3);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new System.Drawing.Size(120, 26);
            this.cboComport.TabIndex = 76;
            // 
            // lbComport
            // 
            this.lbComport.Location = new System.Drawing.Point(12, 3);
            this.lbComport.Name = "lbComport";
            this.lbComport.Size = new System.Drawing.Size(86, 19);
            this.lbComport.Text = "COM Port";
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(851, 304);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 15);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(605, 258);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 378);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(865, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 342);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(104, 34);
            this.btnExit.TabIndex = 66;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // opDlg
            // 
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSaveAs.Location = new System.Drawing.Point(202, 97);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(210, 30);
            this.btnSaveAs.TabIndex = 100;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.Visible = false;
            // 
            // lbProtocol
            // 
            this.lbProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbProtocol.Location = new System.Drawing.Point(202, 138);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(77, 19);
            this.lbProtocol.Text = "Protocol";
            this.lbProtocol.Visible = false;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboProtocol.Location = new System.Drawing.Point(291, 138);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(103, 26);
            this.cboProtocol.TabIndex = 95;
            this.cboProtocol.Visible = false;
            // 
            // lbParity
            // 
            this.lbParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbParity.Location = new System.Drawing.Point(202, 168);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(67, 19);
            this.lbParity.Text = "Parity";
            this.lbParity.Visible = false;
            // 
            // cboAddress
            // 
            this.cboAddress.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboAddress.Location = new System.Drawing.Point(291, 231);
            this.cboAddress.Name = "cboAddress";
            this.cboAddress.Size = new System.Drawing.Size(104, 26);
            this.cboAddress.TabIndex = 99;
            this.cboAddress.Visible = false;
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbBaudrate.Location = new System.Drawing.Point(202, 262);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(84, 19);
            this.lbBaudrate.Text = "Baudrate";
            this.lbBaudrate.Visible = false;
            // 
            // cboParity
            // 
            this.cboParity.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboParity.Location = new System.Drawing.Point(292, 170);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(103, 26);
            this.cboParity.TabIndex = 96;
            this.cboParity.Visible = false;
            // 
            // cboChecksum
            // 
            this.cboChecksum.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboChecksum.Location = new System.Drawing.Point(291, 200);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(104, 26);
            this.cboChecksum.TabIndex = 97;
            this.cboChecksum.Visible = false;
            // 
            // lbAddress
            // 
            this.lbAddress.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbAddress.Location = new System.Drawing.Point(200, 231);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(74, 19);
            this.lbAddress.Text = "Address";
            this.lbAddress.Visible = false;
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular);
            this.cboBaudrate.Location = new System.Drawing.Point(292, 262);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(103, 26);
            this.cboBaudrate.TabIndex = 98;
            this.cboBaudrate.Visible = false;
            // 
            // lbChecksum
            // 
            this.lbChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbChecksum.Location = new System.Drawing.Point(196, 200);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(91, 19);
            this.lbChecksum.Text = "Checksum";
            this.lbChecksum.Visible = false;
            // 
            // frmRemoteConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(865, 402);
            this.Controls.Add(this.tabAutoConfig);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.lbProtocol);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.cboAddress);
            this.Controls.Add(this.lbBaudrate);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.cboChecksum);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.cboBaudrate);
            this.Controls.Add(this.lbChecksum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemoteConfig";
            this.Text = "Remote I/O Configuration";
            this.Load += new System.EventHandler(this.frmRemoteConfig_Load);
            this.Activated += new System.EventHandler(this.frmRemoteConfig_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemoteConfig_Closing);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbAutoConfig.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Carries this window's UI text. The ID "Remote" names it, and uiName and uiValue hold the
		/// text pairs used by LoadUIText.
		/// </summary>
		private CIO gIO = new CIO() ;
		public bool canShutdown = false;

		private string pathString = null;
		/// <summary>
		/// Subkey under HKEY_CURRENT_USER whose "Remote" value holds the folder of the last opened
		/// configuration file.
		/// </summary>
		private string keyPathString = "SOFTWARE\\Apps\\Dcon_Utility";
		
		public string assemName = String.Empty;
		public string assemVer = String.Empty;
		public string protoVer = String.Empty;
		private string savePath = String.Empty;
		/// <summary>
		/// The file name chosen in btnByFile_Click, read again by ShowComment and btnOK_Click.
		/// </summary>
		private static string configFile = String.Empty;
		private CmdDebug p = new CmdDebug("");

		/// <summary>
		/// The module being configured. It is replaced by each module choice and each opened file,
		/// and is null after a file that could not be read.
		/// </summary>
		public CIO io = new CIO();
		
		private short readCnt = 0;
		private short wT = 0;
		private string recStr = String.Empty;
		private static string[] SlotStatusStr = new string[20];
		private static string[] CmdStatusStr = new string[6];
		private short maxAA = (short)0xFF;
		private short miniAA = (short)0x0;
		private short port = 1;
		private short useTimeout = 500;

		private bool activated = false;
		private int selectIndex = -1;
		public frmRemoteConfig()
		{
			gIO.module.ID = "Remote";
			
			System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName assemblyName = execAssembly.GetName();
			assemName = assemblyName.Name;
			assemVer = assemblyName.Version.ToString();

			// OnExceptionMessage shows nothing until the form has been activated.
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

			InitializeComponent();
		}


		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Cleared before Close so errors raised while closing open no message boxes.
			activated = false;
			this.Close();
		}

		public void OnUpdateMessage(string msg)
		{
			statusBar.Text = msg;
		}

		private void frmRemoteConfig_Load(object sender, System.EventArgs e)
		{
			// The texts are collected before LoadUIText replaces them, so what is saved as English
			// is the text the controls were built with. LangSaved makes that save happen once.
			GetUIText();
			if(gIO.LangSaved == false)
			{
				gIO.LangSaved = true;
				Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
			}
			LoadUIText();

			
			
			
			useTimeout = 500;
			
			
			// Each item index equals its Var.protocolStr index.
			cboProtocol.Items.Add(Var.protocolStr[0]);//"Dcon");
			cboProtocol.Items.Add(Var.protocolStr[1]);//"Modbus/RTU");
			cboProtocol.Items.Add(Var.protocolStr[2]);//"Modbus/ASCII");
			io.netAddress = (short)0;
			
			int j = 0;
			// Without known ports, a single "COM1" entry keeps the COM-plus-number parse in the
			// module and file handlers working.
			if(IOAPI.pacPortList.Count == 0)
			{
				cboComport.Items.Add("COM1");
				cboComport.SelectedIndex = 0;
			}
			else
			{
				foreach(pacCOM p in IOAPI.pacPortList)
				{
					cboComport.Items.Add(p.portName);
					// The port whose client search is activated is preselected, and with several
					// the last one wins. If COM1 and COM3 are both active, index 1 is chosen.
					clientP = IOAPI.GetClient((Int16)InterfaceType.COMPORT, p.portNum);
					if(clientP != null)
					{
						if(clientP.sOption.activated == true)
							selectIndex = j; 
					}
					j++;
				}
				if(selectIndex == -1) cboComport.SelectedIndex = 0;
				else cboComport.SelectedIndex = selectIndex;
			}
			
			// Codes run from 10 down to 3, the same order as frmMain's baud boxes, so item 0 is
			// code 10.
			for(int i = 10 ; 
				i >= 3 ; 
				i --)
			{
				cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());
			}
			cboChecksum.Items.Add(Var.checksumStr[0]);//"Enable");
			cboChecksum.Items.Add(Var.checksumStr[1]);//"Disable");
			for(int i = 0 ; i < 4 ; i ++)
			{
				cboParity.Items.Add(Var.parityS[i] + "-" +Var.parityString[i]);
			}

			string aaStr = string.Empty;

			// Each item shows the address in decimal and hex, for example 26 as "26[1A]". The item
			// index equals the address.
			for(int i = 0 ; i < 256 ; i ++)
			{
				aaStr = string.Format("{0}[{1:X2}]",i,i);
				cboAddress.Items.Add(aaStr);
			}
			
			cboAddress.SelectedIndex = 0;
			cboProtocol.SelectedIndex = 0;
			cboBaudrate.SelectedIndex = 0;
			cboChecksum.SelectedIndex = 0;
			cboParity.SelectedIndex = 0;

			LoadVer();
			// Fires rdo7K_CheckedChanged, which replaces the module names with the 7K list.
			rdo7K.Checked = true;
			rdoGAS.Visible = false;
		}

		private void frmRemoteConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			canShutdown = true;
		}

		private void frmRemoteConfig_Activated(object sender, System.EventArgs e)
		{
			activated = true;
		}

		private void btnConfig_Click(object sender, System.EventArgs e)
		{
			lbSelIO.Visible = true;
			cboRemoteID.Visible = true;
			// Index 0 is the "Select I/O" prompt, which the change handler ignores, so this only
			// resets the choice.
			cboRemoteID.SelectedIndex = 0;

			rdo7K.Visible = true;
			rdo87K.Visible = true;
            rdotM.Visible = true;
		}

		private void cboRemoteID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the prompt and -1 means no choice. Only a module name builds and loads a
			// module.
			if(cboRemoteID.SelectedIndex > 0)
			{
				io = new CIO();
				io.useInterface = 0;	// Comport
				io.useTimeout = 500;
				io.useParity = 0;	//parity bit is Non
				io.useDataBit = 8;	// datalen is 8
				io.useStopBit = 1;	// stopbit is 1
				io.FF = 0;
				
				io.module.ID = cboRemoteID.Text;
				io.module.Aliases = io.module.ID;
                io.useProtocol = 1;
				io.CheckProtocolSupport(ref io, Utility.Debug);
                io.useProtocol = 0;
				io.CheckProtocolSupport(ref io, Utility.Debug);

				// Names starting with "87" or "Z" get baud code 10, with protocol 1 for "Z" and 0
				// otherwise. Other names get code 6, with protocol 3 for a "t" or "T" name and
				// otherwise 1 or 0 depending on the Modbus command list. For example, "87018Z"
				// gives code 10 and protocol 0, and "7015" gives code 6.
				if(io.module.ID.Substring(0,2) == "87" || io.module.ID.Substring(0,1) == "Z")
				{
					io.useBaudrate = 10;
					if (io.module.ID.Substring(0, 1) == "Z")
                        io.supportedProtocol = 1;
                    else
                        io.supportedProtocol = 0;
				}
				else
				{
					io.useBaudrate = 6;
					if(io.module.ID.Substring(0,1).ToLower() == "t")    //GAS Model
						io.supportedProtocol = 3;
					else
					{
						if(io.hasModCmdList == true) io.supportedProtocol = 1;
						else io.supportedProtocol = 0;
					}
				}

				bool rstState ;
				try
				{
					rstState = Document.LoadModuleINI(io.module.ID, ref io);
					
					if(io.module.ID.Substring(0,2) == "80" || io.module.ID.Substring(0,2) == "81")
						io.module.moduleType = 0;
					else
						io.module.moduleType = -1;

					io.module.configFirmware = string.Empty;

					// Taken from the list again after the INI has been loaded into io, so the name
					// matches the chosen item.
					io.module.ID = cboRemoteID.Text;
					if(Utility.Debug == true)
						io.ifDebug = 1;
					else
						io.ifDebug = 0;

					io.isRemote = true;
					io.slotLocate = -1;
					io.isOffline = true;
					// "COM3" gives port 3.
					io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));
					io.netAddress = 0;

					
					// A module with no offline command list cannot be configured here. The
					// selection controls are hidden and no window loads.
					if(io.hasOfflineCmdList == false)
					{
						lbSelIO.Visible = false;
						cboRemoteID.Visible = false;
						rdo7K.Visible = false;
						rdo87K.Visible = false;
                        rdotM.Visible = false;
						rdoGAS.Visible = false;
						EventCenter.Raise("Not Support For " + cboRemoteID.Text, "Select IO");
						return ;
					}
					// Checked after the INI load: without a Modbus command list, protocol 0 is
					// forced whatever the earlier rule chose.
					if(io.hasModCmdList == false)
						io.supportedProtocol = 0;

					io.netAddress = 0;
					io.wantSetProtocol = 0;
					Utility.LoadIO(FileUtil.GetAppPath() + "\\system\\ioLib\\" + io.module.moduleDLL + ".dll", io , true);
				}
				catch(Exception err)
				{
					lbSelIO.Visible = false;
					cboRemoteID.Visible = false;
					rdo7K.Visible = false;
					rdo87K.Visible = false;
					EventCenter.Raise(err.Message,"Select IO Not Support For " + cboRemoteID.Text); 
					// Setting -1 runs this handler again, and it then does nothing because -1 is
					// not above 0.
					cboRemoteID.SelectedIndex = -1;
				}
			}

		}

		/// <summary>
		/// Applies the same name rules as cboRemoteID_SelectedIndexChanged, then io's own check
		/// with the debug flag.
		/// </summary>
		private void CheckProtocolSupport(ref CIO io)
		{
			bool stat = false;
			if(io.module.ID.Substring(0,2) == "87" || io.module.ID.Substring(0,1) == "Z")
			{
				io.useBaudrate = 10;
				if(io.module.ID.Substring(0,1) == "Z")
					io.supportedProtocol = 1;
				else
					io.supportedProtocol = 0;
			}
			else
			{
				io.useBaudrate = 6;
				if(io.module.ID.Substring(0,1).ToLower() == "t")    //GAS Model
					io.supportedProtocol = 3;
				else
				{
					if(io.hasModCmdList == true) io.supportedProtocol = 1;
					else io.supportedProtocol = 0;
				}
			}
			io.CheckProtocolSupport(ref io, Utility.Debug);
		}

		private void btnByFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				opDlg = new OpenFileDialog();
				opDlg.InitialDirectory = Document.remoteConfigPath;
				string s = Document.remoteConfigPath;
				if(opDlg.ShowDialog() == DialogResult.OK)
				{
					// "C:\cfg\a.txt" gives configFile "a.txt", and the folder "C:\cfg\" is rebuilt
					// part by part.
					string[] f = opDlg.FileName.Split(Path.DirectorySeparatorChar);
					configFile = f[f.Length-1];
					s = string.Empty;
					for(int i = 0 ; i < f.Length - 1 ; i ++)
						s += f[i] + Path.DirectorySeparatorChar;
                    Document.remoteConfigPath = s + Path.DirectorySeparatorChar;
					// Stored as the "Remote" value of keyPathString under the current user.
					start = Microsoft.Win32.Registry.CurrentUser;
					programName = start.CreateSubKey(keyPathString);
					programName.SetValue("Remote", Document.remoteConfigPath);
					programName.Close();

					string resultStr = string.Empty;
					CIO ioT = new CIO();
					ioT.isOffline = true;
					// io takes the result even when it is null. resultStr then holds the reason,
					// and the comment step is not reached.
					ioT = OffLineIO.GetOfflineIOFromFile(ioT, Document.remoteConfigPath,configFile, ref resultStr);
					io = ioT;
					if(io == null)
					{
						statusBar.Text = resultStr;
						return;
					}
					io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));

					if(Utility.Debug == true)
						io.ifDebug = 1;
					else
						io.ifDebug = 0;
					ShowComment(true);
				}
			}
			catch(Exception err)
			{
				// Errors here reach only the console.
				Console.WriteLine(err.Message);
			}
		}

		/// <summary>
		/// true shows the comment box with the Next and Cancel buttons and refills it from
		/// configFile in Document.remoteConfigPath. false hides them.
		/// </summary>
		public void ShowComment(bool s)
		{
			lbComments.Visible = s;
			txtComment.Visible = s;
			btnOK.Visible = s;
			btnCancel.Visible = s;
			if(s == true)
			{
				txtComment.Text = "";
				// Cleared before the comments are loaded.
				OffLineIO.INIComment = new List<string>();
				List<string> inCLine = new List<string>();
				inCLine = OffLineIO.LoadRemoteComment(Document.remoteConfigPath,configFile);
				if(inCLine.Count > 0)
				{
					foreach(string g in inCLine)
						txtComment.Text += g + "\r\n";
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ShowComment(false);
			
			if(io == null)
				MessageBox.Show("Invalid Configuration file for " + configFile, "Load File Error");
			else
			{
				try
				{
					// OffLineIO gets the file and folder before the module window loads.
					OffLineIO.oldFile = configFile; 
					OffLineIO.oldPath = Document.remoteConfigPath;

					System.IO.FileInfo f = new FileInfo(Document.remoteConfigPath + configFile);

					io.isRemote = true;
					Utility.LoadIO(FileUtil.GetAppPath() + "\\system\\ioLib\\" + io.module.moduleDLL + ".dll", io , true);
				}
				catch(Exception err)
				{
					EventCenter.Raise(err.Message, "Load " + io.module.ID + " UI Failed ");
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			ShowComment(false);
		}		

		private void tbAutoConfig_Click(object sender, System.EventArgs e)
		{
			ShowComment(false);
		}

		private void rdo7K_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdo7K.Checked == true)
			{
				// CheckedChanged also fires on the button that was cleared, so the Checked test
				// loads the list only once. Index 0 stays the prompt.
				cboRemoteID.Items.Clear();
				cboRemoteID.Items.Add("Select I/O");
				List<string> name = IOList.Load7KList();
				foreach(string s in name)
					cboRemoteID.Items.Add(s);
			}
		}

		private void rdo87K_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdo87K.Checked == true)
			{
				cboRemoteID.Items.Clear();
				cboRemoteID.Items.Add("Select I/O");
				List<string> name = IOList.Load87KList();
				foreach(string s in name)
					cboRemoteID.Items.Add(s);
			}
		}

		private void rdoOthers_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void rdotM_CheckedChanged(object sender, System.EventArgs e)
		{
            if (rdotM.Checked == true)
            {
                cboRemoteID.Items.Clear();
                cboRemoteID.Items.Add("Select I/O");
                List<string> name = IOList.LoadtMList();
                foreach (string s in name)
                    cboRemoteID.Items.Add(s);
            }
		}

		private void rdoGAS_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoGAS.Checked == true)
			{
				cboRemoteID.Items.Clear();
				cboRemoteID.Items.Add("Select I/O");
				List<string> name = IOList.LoadGASList();
				foreach(string s in name)
					cboRemoteID.Items.Add(s);
			}
		}

		

		/// <summary>
		/// Replaces each text found in gIO.uiName with the uiValue at the same index, and the first
		/// match wins. The walk covers form controls, tab pages, their controls and one more nested
		/// tab level. Combo boxes, text boxes, numeric boxes and list boxes keep their text. Only
		/// form-level controls get the Tahoma font, at their own size and style.
		/// </summary>
		private void LoadUIText()
		{
			FontStyle fStyle = FontStyle.Regular;
			float fSize = 10f;
			int i = 0;
			Document.LoadUIText(ref gIO);
			try
			{
				foreach(Control c in this.Controls)
				{
					fStyle = c.Font.Style;
					fSize = c.Font.Size;
					c.Font = new Font("Tahoma",fSize,fStyle);

					if(c is ComboBox)
					{}
					else if(c is TextBox)
					{}
					else if(c is TabControl)
					{
						TabControl tc = (TabControl)c;
						for(int j = 0 ; j < tc.TabPages.Count ; j ++)
						{
							// i counts positions in uiName, so it restarts for every lookup.
							i = 0;
							foreach(string s in gIO.uiName)
							{
								if(tc.TabPages[j].Text.Trim() == s)
								{
									tc.TabPages[j].Text = gIO.uiValue[i];
									break;
								}
								i ++;
							}
							
							foreach(Control cc in tc.TabPages[j].Controls)
							{
								if(cc is ComboBox)
								{}
								else if(cc is TextBox)
								{}
								else if(cc is NumericUpDown)
								{}
								else if(cc is ListBox)
								{}
								else if(cc is TabControl)
								{
									TabControl tt = (TabControl)cc;
									for(int k = 0 ; k < tt.TabPages.Count ; k ++)
									{
										i = 0;
										foreach(string s in gIO.uiName)
										{
											if(tt.TabPages[k].Text.Trim() == s)
											{
												tt.TabPages[k].Text = gIO.uiValue[i];
												break;
											}
											i ++;
										}

										foreach(Control tc3 in tt.TabPages[k].Controls)
										{
											if(tc3 is ComboBox)
											{}
											else if(tc3 is TextBox)
											{}
											else if(tc3 is NumericUpDown)
											{}
											else if(tc3 is ListBox)
											{}
											else
											{
												i = 0;
												foreach(string s in gIO.uiName)
												{
													if(tc3.Text.Trim() == s)
													{
														tc3.Text = gIO.uiValue[i];
														break;
													}
													i ++;
												}
											}
										}
									}
								}
								else
								{
									i = 0;
									foreach(string s in gIO.uiName)
									{
										if(cc.Text.Trim() == s)
										{
											cc.Text = gIO.uiValue[i];
											break;
										}
										i ++;
									}
								}
							}
						}
					}
					else if(c is ListBox)
					{
					}
					else
					{
						i = 0;
						foreach(string s in gIO.uiName)
						{
							if(c.Text.Trim() == s)
							{
								c.Text = gIO.uiValue[i];
								break;
							}
							i ++;
						}
					}
				}
			}
			catch(Exception err)
			{
				EventCenter.Raise(err.Message, "Exception at LoadUILanguage");
			}
		}

		
		/// <summary>
		/// Collects the name and trimmed text of the same controls LoadUIText visits, through
		/// Document.AddUITextToIO. Tab pages are added even with empty text; other controls are
		/// added only when they have text.
		/// </summary>
		private void GetUIText()
		{
			string name = string.Empty;
			string value = string.Empty;
			string id = string.Empty;

			try
			{
				
				foreach(Control c in this.Controls)
				{
					if(c is ComboBox)
					{}
					else if(c is TextBox)
					{}
					else if(c is TabControl)
					{
						TabControl tc = (TabControl)c;
						for(int j = 0 ; j < tc.TabPages.Count ; j ++)
						{
							name = tc.TabPages[j].Name.Trim();
							value = tc.TabPages[j].Text.Trim();
							Document.AddUITextToIO(name, value, gIO);

							foreach(Control cc in tc.TabPages[j].Controls)
							{
								if(cc is ComboBox)
								{}
								else if(cc is TextBox)
								{}
								else if(cc is NumericUpDown)
								{}
								else if(cc is ListBox)
								{}
								else if(cc is TabControl)
								{
									TabControl tt = (TabControl)cc;
									for(int k = 0 ; k < tt.TabPages.Count ; k ++)
									{
										name = tt.TabPages[k].Name.Trim();
										value = tt.TabPages[k].Text.Trim();
										Document.AddUITextToIO(name, value, gIO);

										foreach(Control tc3 in tt.TabPages[k].Controls)
										{
											if(tc3 is ComboBox)
											{}
											else if(tc3 is TextBox)
											{}
											else if(tc3 is NumericUpDown)
											{}
											else if(tc3 is ListBox)
											{}
											else
											{
												name = tc3.Name.Trim();
												value = tc3.Text.Trim();
												if(value != "" && value != null)
												{
													Document.AddUITextToIO(name, value, gIO);
												}
											}
										}
									}
								}
								else
								{
									name = cc.Name.Trim();
									value = cc.Text.Trim();
									if(value != "" && value != null)
									{
										Document.AddUITextToIO(name, value, gIO);
									}
								}
							}
						}
					}
					else if(c is ListBox)
					{}
					else
					{
						name = c.Name.Trim();
						value = c.Text.Trim();
						if(value != "" && value != null)
						{
							Document.AddUITextToIO(name, value, gIO);
						}
					}
				}
			}
			catch(Exception err)
			{
				EventCenter.Raise(err.Message, "Exception at SaveUILanguage");
			}
		}

		private void OnExceptionMessage(string exceptionSource, string msg)
		{
			// Shown only while the form is active, with source as the box text and msg as its
			// caption.
			if(activated == true)
				MessageBox.Show(exceptionSource,msg);
		}

		private void OnConfigEvent(int grade, string title, string message)
		{
		}

		private void LoadVer()
		{// Load Interface module ver...
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
		}

		public void SaveOffCmd()
		{
			
		}		
	}	
}
