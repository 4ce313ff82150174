/*
 * Builds and runs a tabbed window for one analog-input I/O module held in the shared CIO object
 * gIO. The constructor picks the tabs, sub-controls, supported type codes and feature flags from
 * the module ID and firmware. Load then reads the module configuration into the combo boxes and
 * runs one monitor pass. The public RunMonitor polls every sub-control that was created, in a
 * fixed order, but does work only while runFlag is set; runFlag is raised on the first Activated
 * event and cleared on exit. Combo box handlers write single bits of the FF configuration byte
 * through ConfigCtrl, and the Set button writes the configuration back and reloads it. Closing and
 * the timer wait for gIO.updateFinished before marking the form as ready to shut down.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA 
{
	public class frmAI_VC : System.Windows.Forms.Form
	{
		private StatusBar statusBar;
		private TabControl tabAI;
		private TabPage tbConfiguration;
		private TabPage tbAI;
		private TabPage tabAlarm;
		private TabPage tabWDT;
		private TabPage tbDI;
		private TabPage tbEvent;
		private CheckBox ckSoftWDT;
		private TabPage tbAbout;
		private TabPage tbAO;
		private Button btnExit;
		private Button btnSetting;
		private Label lbDataFormat;
		private ComboBox cboDataFormat;
		private Label lbFastMode;
		private ComboBox cboFastMode;
		private Label lbFilter;
		private ComboBox cboInputFilter;
		private Label lbTypeCode;
		private ComboBox cboTypeCode;
		private 	ImageList imgList;

		/// <summary>
		/// A form-level flag, separate from gIO.updateFinished; the code here only ever sets it to
		/// true, at declaration and again when shutdown completes.
		/// </summary>
		public bool updateFinished = true;
		/// <summary>
		/// Static, so one count is shared by every instance of this form; each timer tick and each
		/// Closing call adds one to it.
		/// </summary>
		private static int waitTicks = 0;

		/// <summary>
		/// Tick value taken from gIO.GetTicks at the start of each active RunMonitor pass. When
		/// runFlag is off, RunMonitor returns the time since the last active pass began, or since
		/// tick 0 if no pass has run yet.
		/// </summary>
		private double startLoopTime =0;
		/// <summary>
		/// Set to true only once the monitor has reported gIO.updateFinished, in either timer1_Tick
		/// or Closing.
		/// </summary>
		public bool canShutdown = false;
		private TabPage tbLogger;
		private CheckBox ckLogOption;
		private ListBox lstEvent;
		private Button btnSaveEvent;
		private Button btnClear;
		private Label lbSingleEnd;
		private CheckBox ckSingleEnded;
		private ListBox lstAbout;
		private System.Windows.Forms.Timer timer1;
		private bool timerActivated = false;
		private Button btnShowCmd;
  	private TabPage tbSummary;
		private Label label5;
		private Button btnRefresh;
		private Label label4;
		private ListBox lstFile;
		private ListBox lstIO;
  	/// <summary>
  	/// The 256-byte defaults are replaced by six-entry arrays only for the AO-capable IDs in the XV
  	/// branch of ConfigID; useAoChannelTypeCode is then refilled on every pass from ao.UpdateAO.
  	/// </summary>
  	private byte[] useAoChannelTypeCode = new byte[256];
  	private byte[] supportAoChannelTypeCode  = new byte[256];
		private Label lbDSub;
		private TextBox txtDSub;
		private Button btnCmdConfig;
    	private bool loopEnded = false;
		private System.ComponentModel.IContainer components = null;
		#region "EventHandle"

		/// <summary>
		/// Shown only after the first activation. MessageBox.Show takes the text first and the
		/// caption second, so exceptionSource becomes the body and msg becomes the title.
		/// </summary>
		public void OnExceptionMessage(string exceptionSource,string msg)
		{
			if (activated)
			{
				MessageBox.Show(exceptionSource,msg);
			}
		}

		public void OnUpdateMessage(string msg)
		{
			// show ...
			statusBar.Text = msg;
		} 

		/// <summary>
		/// Routes an event by grade. Grades 0 and 4 go to the status bar and, optionally, the log;
		/// grades 1, 3, 5, 7 and 8 show a box and log the event; grade 2 shows a box and closes the
		/// form. Any other grade, and every event that arrives before the first activation, is
		/// dropped.
		/// </summary>
		public void OnConfigEvent( int grade,string title,string message)
		{
			byte id1,id0;
			if (frmActivated)
			{
			switch ( grade )
			{
				case 0:		// show message only
				case 4:
					if (ckLogOption.Checked)  
					{
					// With "Log All Commands" checked, range and host-WDT-timeout titles are still
					// kept out of the list, although they reach the status bar below.
					if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 
						 || title.IndexOf("Host WDT Timeout") >= 0 )
					{
					}
					else lstEvent.Items.Add(title+"==>"+message);	
					}
					

					statusBar.Text = title+"==>"+message;

					// For these modules, a GET reply about INPUT_RANGE means the channel ranges
					// may have changed, so the configuration is read again and the combos are
					// reloaded.
					if ((gIO.module.ID == "7017R" && Firmware >= 45833)
								|| gIO.module.ID.IndexOf("7017RM") >= 0 )
					{
						id1=0;
						id0 = 0;
						// Example: the title "A:GET_INPUT_RANGE" splits into "A" and
						// "GET_INPUT_RANGE". Only the second part is longer than 4 characters and
						// starts with GET, so it triggers a reload. Every matching part triggers
						// its own reload.
						String[] tarr = title.Split(':');
						for (int i=0;i<tarr.Length;i++)
						{					
							if (tarr[i].Length > 4)
							{
								if (tarr[i].Substring(0,3)=="GET")
								{
									if (tarr[i].IndexOf("INPUT_RANGE") >=0)
									{
										// The two values returned through the ref arguments are
										// discarded. LoadConfig reads the refreshed settings from
										// gIO itself.
										this.ioConfig.GetConfig(ref gIO, ref id0, ref id1);
										this.LoadConfig(this.gIO);										
									}
								}
							}
						}
						
					}

					break;
				// Unlike grades 0 and 4, this event is logged whether or not the log option is
				// checked.
				case 1:
					MessageBox.Show(message,title);
					lstEvent.Items.Add(title+"==>"+message);	
					break;
				// Clearing runFlag first makes any RunMonitor pass that starts afterwards skip its
				// work. Close then goes through frmAI_VC_Closing.
				case 2:
					if (ckLogOption.Checked) lstEvent.Items.Add(title+"==>"+message);	
					MessageBox.Show(LANNOTRA.Var.msg_CommunicationConfigInfo,message);
					runFlag = false;
					this.Close();
					break;
				// A configuration error is logged and reported, but the form stays open.
				case 3:
					lstEvent.Items.Add(title+"==>"+message);	
					MessageBox.Show(LANNOTRA.Var.msg_CommunicationConfigError,message);
					break;
				case 5:
					MessageBox.Show(LANNOTRA.Var.msg_ModbusConfigInfo,title);
					lstEvent.Items.Add(title+"==>"+message);	
					break;
				case 7:
					MessageBox.Show(LANNOTRA.Var.msg_DetectInitInfo,title);
					lstEvent.Items.Add(title+"==>"+message);	
					break;
				case 8:
					MessageBox.Show(LANNOTRA.Var.msg_DetectHardwareConfig,title);
					lstEvent.Items.Add(title+"==>"+message);	
					break;			
				
			}
			}
		}
		#endregion 

		#region "property"
		/// <summary>
		/// Converted through DCONDatabase.ToFirmware on every access. Every firmware threshold in
		/// this form, such as 45570 or 62208, is compared against this integer.
		/// </summary>
		public int Firmware { get { return DCONDatabase.ToFirmware(gIO.module.Firmware); } }
		public String ID { get { return this.gIO.module.ID; } }
		public short DOCh { get { return this.gIO.module.doCh; } }
		public short DICh { get { return this.gIO.module.diCh; } }
		public short AICh { get { return this.gIO.module.aiCh; } }
		

		public short CommunicationInterface { get { return gIO.useInterface; } }
		public short Comport { get { return gIO.usePort; } }
		#endregion 

		#region "Initial module setting"

		/// <summary>
		/// The one module object shared with the sub-controls and the caller. LoadConfig replaces
		/// this reference with whatever CIO it is given.
		/// </summary>
		public CIO gIO;
		/// <summary>
		/// activated gates the format, filter and fast-mode handlers and OnExceptionMessage.
		/// runFlag gates the work in RunMonitor. OfflineFlag comes from the constructor and is
		/// passed to every sub-control and checked by SetSingleMode and ConfigID.
		/// </summary>
		private bool activated = false ,runFlag = false,OfflineFlag = false;
	
		private ConfigCtrl ioConfig;
		private AICtrl ai;
		private WDTCtrl wdt;
		private DICtrl di;
		private DILatchCtrl diLatch;
		private DICntCtrl diCnt;
		private aiAlarmCtrl aiAlarm;
		private DOAlarmCtrl doAlarm;
		private LEDCtrl led;
		private logCtrl log;
	  private iniComment iniCtrl;
		private AOCtrl ao;
		private dipSwCtrl dipSW;
   	
   	/// <summary>
   	/// Both arrays start at 256 bytes. ConfigID replaces supportChannelTypeCode with the type codes
   	/// the model accepts, and replaces useChannelTypeCode with one entry per AI channel. RunMonitor
   	/// then replaces useChannelTypeCode with the array returned by ai.UpdateAI.
   	/// </summary>
   	private byte[] useChannelTypeCode = new byte[256];
   	private byte[] supportChannelTypeCode = new byte[256];
		private bool supportParity= false;
		private bool supportDelay= false;
		private bool supportModbusEngineer = false;
		private bool supportModuleTypeCode = false;
		private bool hasDSub = false;
		private bool isSingleEnded = false;
		private bool typecChanged = false;
		private bool hasDipSW = false;
		/// <summary>
		/// Filled by dipSW.UpdateDipSwitch on each pass. The UpdateZTSoftwareConfig call also reads
		/// it.
		/// </summary>
		private byte[] dipArray = new byte[16];
		/// <summary>
		/// The four hardware* values are outputs of UpdateDipSwitch. When hardwareConfig is true,
		/// hardwareFormat becomes gIO.FF and the data format combo is locked.
		/// </summary>
		private int hardwareAddress = 0;
		private bool hardwareConfig = false;
		private int hardwareFormat = 0;
		private int hardwareTypeCode = 0;
		private bool enableSoftwareConfig = false;
		/// <summary>
		/// The software-config flag from the previous pass. A difference from the current flag is
		/// what marks a DIP switch change.
		/// </summary>
		private bool preSoftwareFlag = false;
		private string savePath = string.Empty;
		private Label[] lbBit = new Label[4];
		/// <summary>
		/// Defaults to true. Only the XV307/XV303 IDs clear it, and those IDs never create the AI
		/// control.
		/// </summary>
		private bool hasAI = true;
		private bool hasAO = false;
		private bool hasDI = false;
		private bool hasDILatch = false;
		private bool hasWDT = false;
		private bool hasCnt = false;

		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		/// <summary>
		/// InitializeComponent has to run before ConfigID, because ConfigID hides, fills and
		/// removes controls it creates. An exception in ConfigID is only reported through
		/// EventCenter, so the form can still be built with some sub-controls left null.
		/// </summary>
		public frmAI_VC(CIO io,bool ifOffline)
		{
			// The name and version of the assembly holding this form are listed first on the About
			// page by LoadVer.
			System.Reflection.Assembly thisAssem = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName thisAssemName = thisAssem.GetName();
			assemName = thisAssemName.Name;
			assemVer = thisAssemName.Version.ToString();

			gIO = io;
			canShutdown = false;
			activated = false;
			frmActivated = false;
			InitializeComponent();//initial UI layout
			//register 
			EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
			try
			{		
				OfflineFlag = ifOffline;

				ConfigID();

			}//end try
			catch (System.Exception ex)
			{
				EventCenter.Raise( ex.Message,"Init UI failed ");
			}//end try..Catch
		}

		/// <summary>
		/// Rebuilds the data format list when the protocol changes, but only for remote
		/// configurations. The item order has to match the index mapping in
		/// cboDataFormat_SelectedIndexChanged.
		/// </summary>
		private void OnProtocolChanged(int protocol)
		{
			//automaticlly change format combobox
			if (gIO.isRemote)
			{
				cboDataFormat.Items.Clear();
				// Below protocol 1 the list holds formats 0 to 2 in order. At protocol 1 or more
				// it holds format 2 first and format 0 second, so combo index 0 stands for format
				// 2 and index 1 for format 0.
				if (protocol < 1)
				{
					for (int i=0; i < 3; i++)
					{
						cboDataFormat.Items.Add(Var.formatString[i]);
					}										
				}//end if protocol < 1
				else //protocol >= 1
				{
					cboDataFormat.Items.Clear();
					// Two entries are offered when the firmware is 45577 or more, or when the ID
					// is one of those listed or contains "tAD". Example: firmware 45000 on ID
					// "7017" matches none of them, so only format 2 is offered.
					if(!(Firmware < 45577 && ID!="7002"&&ID!="87002"&&ID!="2002" && ID!="7017HL"&& ID.IndexOf("tAD") < 0))
					{
						supportModbusEngineer = true;
						cboDataFormat.Items.Add(Var.formatString[2]);
						cboDataFormat.Items.Add(Var.formatString[0]);
					}
					else
					{
						cboDataFormat.Items.Add(Var.formatString[2]);
					}
				}//end else when protocol >= 1
			}//end if isRemote
		}

	    /// <summary>
	    /// Reads the wiring mode from the module and sets the channel count to match. IDs
	    /// containing "17Z" get 10 (differential) or 20 (single-ended) channels, and other IDs get
	    /// 8 or 16. A nonzero return leaves the channel count and the UI unchanged.
	    /// </summary>
	    public short GetSingleMode()
	    {
	        //check mode first
	        short iRet = -1;
	        byte mode = 0;
	        string myID = gIO.module.ID;
	        
            CmdDebug cmdb = new CmdDebug("GetSingleMode");
	        // Setting ckSingleEnded.Checked below raises ckSingleEnded_CheckStateChanged only when
	        // the value actually changes. After activation, that handler calls SetSingleMode.
	        iRet =  AIProtocol.Get17ZSingleEnded(gIO, ref cmdb, ref mode);

	        if (iRet == 0)
	        {
	            if (mode == 0)        //0 for Differential, 1 for single end
	            {
	                isSingleEnded = false;
	                if (myID.IndexOf("17Z") >=0) gIO.module.aiCh = 10;
	                else gIO.module.aiCh = 8;
		            this.lbSingleEnd.Text = "Differential";
	            }
	            else 
	            {
	                isSingleEnded = true;
	                if(myID.IndexOf("17Z") >=0) gIO.module.aiCh = 20;
	                else gIO.module.aiCh = 16;
		            this.lbSingleEnd.Text = "Single-Ended";
	            }

	           
	            ckSingleEnded.Checked = isSingleEnded;
	            // aiPattern is reallocated to match the new channel count, and the old per-channel
	            // patterns are dropped.
	            gIO.module.aiPattern = new AIChPattern[gIO.module.aiCh];
	            // For a module with a slot position, the offline command list is reloaded with the
	            // loader picked by the "87"/"97" ID prefix, since the channel count behind those
	            // commands may have changed.
	            if (gIO.slotLocate >=0) 
	            {
	            	if (gIO.module.ID.Substring(0,2) =="87" || gIO.module.ID.Substring(0,2) =="97")
	            	OfflineCmdList.LoadOfflineCmd(ref gIO,false);
	            	else OfflineCmdList.Load_7K_OfflineCmd(ref gIO,false);
	            }

	        }   
	        return iRet;
	    }
		
		/// <summary>
		/// Polled on every monitor pass when hasDSub is set. A reply of 1 shows Disconnected, and
		/// any other value shows Connected. A failed call leaves the text box unchanged.
		/// </summary>
		public short GetDSubStatus()
		{
			byte D0 = 0;
			short iRet = -1;
	   	
            CmdDebug cmdb = new CmdDebug("GetDSubStatus");
      		iRet =  Protocol.GetDSubConnector(this.gIO, ref cmdb, ref D0);
		    if (iRet == 0)
		    {
		    	// Example: D0 = 0 or D0 = 2 both display "Connected".
		    	if (D0 == 1)
		    	{
					this.txtDSub.Text = "Disconnected";
		    	}
		    	else 
		    	{
					this.txtDSub.Text = "Connected";
		    	}
		    }
		    
		    return iRet;
		    
		}
	    /// <summary>
	    /// Applies the checkbox state to IDs containing "17Z" or "17D"; any other ID returns -1
	    /// without doing anything. Offline, the new channel count is set locally and no command is
	    /// sent. Online, the mode is written to the module. Success in either case is followed by a
	    /// re-read and a UI refresh.
	    /// </summary>
	    public short SetSingleMode()
	    {
	        //check mode first
	        short iRet = -1;
	        // mode indexes both this array and sSEorDiff: 0 means differential and 1 means
	        // single-ended.
	        bool[] bSEorDiff ={false,true};
	        byte mode = 0;
	        string myID = gIO.module.ID;
			try
			{
				string[] sSEorDiff = {"Differential","Single-Ended"};
		        
		        if (myID.IndexOf("17Z") >=0 ||myID.IndexOf("17D") >=0)
		        {
	        		CmdDebug cmdb = new CmdDebug("SetSingleMode");
		        	if (this.ckSingleEnded.Checked) mode = 1; else mode = 0;
		        		
		         	// Offline: 17Z goes to 20 or 10 channels and 17D to 16 or 8, matching the
		         	// counts GetSingleMode uses online.
		         	if (this.OfflineFlag)
		        	{
		        		isSingleEnded = bSEorDiff[mode];

		        		if (isSingleEnded)
		        		{
			        		if (myID.IndexOf("17Z") >=0) gIO.module.aiCh = 20;
			        		else if (myID.IndexOf("17D") >=0) gIO.module.aiCh = 16;
		        		}
		        		else
		        		{
			        		if (myID.IndexOf("17Z") >=0) gIO.module.aiCh = 10;
			        		else if (myID.IndexOf("17D") >=0) gIO.module.aiCh = 8;
		        		}
		        		// Marks the offline command list as absent before CheckProtocolSupport
		        		// runs again for the new channel count.
		        		gIO.hasOfflineCmdList = false;
	            		gIO.CheckProtocolSupport(ref gIO,false);
						if ((myID == "87017Z" || myID=="87017D") && gIO.module.ru87K)
						MessageBox.Show("Please make sure to change the jumper to "+sSEorDiff[mode]+" position after write configuration"
										,"Warnning for "+myID); 
		        		iRet = 0;
		        	}//end if offline
		        	else
		        	iRet =  AIProtocol.Set17ZSingleEnded(gIO, ref cmdb, mode);
		            //update ui, for connect and remote
		            if (iRet == 0)
		            {
		                // The mode is read back instead of trusting the checkbox, so the channel
		                // count and label follow what GetSingleMode receives.
		                GetSingleMode();
		                UpdateSingleEndedUI();
		                UpdateSummarize();
		            }
    
		        }
			}
			catch(System.Exception err)
			{
				EventCenter.Raise(err.Message,"Exception at SetSingleMode");
			}
			
	        return iRet;
	    }
	    
	    private void UpdateSingleEndedUI()
	    {
	    	ai.UpdateUI(isSingleEnded, supportChannelTypeCode);
	    }

	    /// <summary>
	    /// The checkbox is also set from code in GetSingleMode, so nothing happens before
	    /// activation; otherwise building the form would write a mode to the module.
	    /// </summary>
	    private void ckSingleEnded_CheckStateChanged(object sender, System.EventArgs e)
	    {
	    	if (frmActivated)
	    	{
			LANNOTRA.Var.waitFlag = true;
			
			// When waitReady reports false, the change is not applied and the checkbox keeps its
			// new state. waitFlag is cleared either way.
			if (LANNOTRA.Var.waitReady()) 
			{
				SetSingleMode();
			}
			LANNOTRA.Var.waitFlag = false;
	    	}//end if frmActivated
	    }
		#endregion 
		#region "Configuration page"

		/// <summary>
		/// Runs once from the constructor. It removes the tabs the module lacks, sets the support
		/// flags from firmware and ID, and then picks exactly one model branch. Each branch builds
		/// ConfigCtrl, the AI control and any alarm, DI, WDT, AO, DIP or logger controls, and fills
		/// the type code combo. The data format list is filled at the end if nothing has filled it
		/// yet.
		/// </summary>
		private void ConfigID()
		{
			// remove tab
			if (ID.IndexOf("XV") >= 0 || (gIO.module.aoCh ==0 && gIO.module.doCh ==0)) removeTab(tabWDT);

			if (gIO.module.diCh == 0 ) removeTab(tbDI);
			if (gIO.module.doCh == 0)removeTab(tabAlarm);
			if (gIO.module.aiCh == 0) removeTab(tbAI);
			if (gIO.module.ID != "7017mC16") removeTab(tbLogger);
			// In the default page order (Configuration, AI, AO, DO/Alarm, DI, WDT, Logger, Event,
			// Summary, About), every removal above is of a page after AO except the AI page, so
			// index 2 is usually AO. If the AI page was removed, AO moves to index 1, and this
			// call removes the page that followed it.
			if (ID!="XV310" && ID !="XV307"&&ID!="XV303") 
			{
				tabAI.TabPages.RemoveAt(2);
			}
			
			// Each support flag below is set when the firmware reaches its threshold or the ID
			// contains "02" or "003". Example: ID "7017" with firmware 45600 gets parity (45574 or
			// more) but not delay (45825 or more). These checks only turn flags on; the model
			// branches may turn them off again.
			int firmware = Firmware;
			string md_ID = gIO.module.ID;
			// This model gets one fixed type code and has all four configuration combos hidden.
			// Because of that, LoadConfig returns early and btnSetting sends type code 0.
			if (md_ID =="7H17" ||md_ID =="87H17")
			{	
					 useChannelTypeCode = new byte[1];
					 useChannelTypeCode[0] = 0x07;
				supportParity = true;
				supportDelay = true;
				this.lbDataFormat.Visible = false;
				this.cboDataFormat.Visible = false;
				this.lbFastMode.Visible =false;
				this.cboFastMode.Visible =false;
				this.lbFilter.Visible = false;
				this.cboInputFilter.Visible = false;
				this.lbTypeCode.Visible =false;
				this.cboTypeCode.Visible =false;
				
				ConfigTypeWDT(false,false);
				ai = new AICtrl(gIO, OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				supportModbusEngineer = false;
				supportModuleTypeCode =false;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);

			}
			else{ 
			//support checking
			if (!(firmware < 45574 && md_ID.IndexOf("02") < 0  && md_ID.IndexOf("003")<0))
			{supportParity= true;}
			if (!(firmware < 45825 && md_ID.IndexOf("02") < 0 && md_ID.IndexOf("003")<0))
			{supportDelay = true;}
			if (!(firmware < 521 && md_ID.IndexOf("02") < 0 && md_ID.IndexOf("003")<0))
			{supportModbusEngineer = true;}
			
			// Order matters for protocol 0: firmware exactly 49412 turns delay back off after the
			// threshold check turned it on, and "7017A5" turns it on again whatever the firmware.
			if (gIO.useProtocol < 1 && md_ID.IndexOf("17") >= 0)
			{
				if (firmware >= 45825)
					supportDelay = true;			
			
				if ((firmware == 49412))
				{
					supportDelay = false;					
				}	
				if ((md_ID=="7017A5"))
					supportDelay = true;
			}
			else
			{
				
				if ((md_ID=="7017A5"))
					supportDelay = true;
			}//end else
			
			// Substring(0,2) requires IDs of at least two characters.
			if(md_ID.IndexOf("tAD") >=0 ||md_ID.Substring(0,2) == "XV")
			{
				supportParity =true;
				supportModbusEngineer =true;
				if(md_ID.Substring(0,2) != "ZT" &&md_ID.Substring(0,2) != "20")
				{
					supportDelay =true;
				}//Add new timing mechanism
			}
			//4 series
			 if (md_ID.IndexOf("tAD")  >=0)
			{
				this.lbFilter.Visible = false;
				this.cboInputFilter.Visible =false;
			}
				
			// 7017HL keeps this combo empty here, and frmAI_VC_Load fills it later with its own
			// two modes.
			if (ID !="7017HL" )
			{
				this.cboInputFilter.Items.Add("60Hz");
				this.cboInputFilter.Items.Add("50Hz");
			}

			this.cboFastMode.Items.Add("Normal Mode");
			this.cboFastMode.Items.Add("Fast Mode");
			
			// Fast mode stays enabled when any one of these holds: the ID contains "F", "A5",
			// "87017", "002", "003", "tAD", "17Z", "17D" or "17mC16"; contains "R" but not "RM";
			// or is one of the listed exact IDs. Example: "7017R" is enabled because of its R,
			// while plain "7017" is disabled.
			if (!(ID.IndexOf("F")<0 && (ID.IndexOf("R")<0 ||ID.IndexOf("RM")>=0) &&ID.IndexOf("A5") < 0 
                && ID.IndexOf("87017")<0 && ID.IndexOf("002")<0 && ID.IndexOf("003")<0 && ID!="7017HL" && ID.IndexOf("tAD")<0
				&& ID !="XV308" && ID !="XV310" && ID!="M2017" && ID.IndexOf("17Z")<0 && ID.IndexOf("17D")<0 && ID.IndexOf("17mC16")<0))
			{
				this.cboFastMode.Enabled = true;
			}
			else
			{
				this.cboFastMode.Enabled = false;
			}
				
			//17Z 17D single-ended / differential
			if (ID =="7017D" || ID =="87017D" || ID =="87017Z" || ID =="7017Z" || ID =="97017Z")
			{
				// The delay threshold depends on the protocol: 45569 at protocol 1 or more, and
				// 45825 otherwise. The same rule is repeated in the generic branch further down.
				if (this.gIO.useProtocol > 0)
				{
					if (DCONDatabase.ToFirmware(this.gIO.module.Firmware) >= 45569)
						supportDelay = true;						
					else
						supportDelay = false;
				}
				else
				{
					if (DCONDatabase.ToFirmware(this.gIO.module.Firmware) >= 45825)
						supportDelay = true;
					else
						supportDelay = false;
				}

				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[8];
				// i runs from 0x07 to 0x0d inclusive, filling indices 0 to 6; index 7 is filled
				// next, so all eight slots of the array are used. The same pattern appears in
				// several branches below.
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;

				// The DSub connector is polled only online and only for IDs containing "D";
				// RunMonitor calls GetDSubStatus when hasDSub is true.
				if (OfflineFlag==false)
				{
					//set comport to support DSub connector
					if (ID.IndexOf("D") >= 0) {
						hasDSub = true;
						this.lbDSub.Visible = true;
						this.txtDSub.Visible = true;
					}
				}//end if OfflineFlag==false

				this.ckSingleEnded.Visible = true;
				this.lbSingleEnd.Visible = true;
				// 7017Z can switch mode online. The other single-ended models can switch only
				// offline, so the checkbox is disabled for them on a live module.
				if (ID == "7017Z") this.ckSingleEnded.Enabled = true;
				else
				{
					if (OfflineFlag) this.ckSingleEnded.Enabled = true;
					else this.ckSingleEnded.Enabled = false;
				}
				// Runs before the AI control is built, so gIO.module.aiCh already holds the
				// channel count of the current mode.
				GetSingleMode();

				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,false);
				// The AI control above was handed the earlier array. This new one is sized to the
				// channel count, and RunMonitor replaces it on each pass with the result of
				// ai.UpdateAI.
				useChannelTypeCode = new byte[AICh];
				UpdateSingleEndedUI();
			}//end 17Z 17D
			else if (ID == "ZT-2017" || ID == "ZT-2017C")
			{
				// ZT-2017 accepts the same eight channel codes as the single-ended models, and
				// ZT-2017C accepts only three.
				supportModuleTypeCode =false;
				if (ID == "ZT-2017")
				{
					supportChannelTypeCode = new byte[8];
					for (byte i=0x07;i<=0x0d;i++)
					{
						supportChannelTypeCode[i-0x07] = i;
					}
					supportChannelTypeCode[7]=0x1a;
				}
				else
				{
					supportChannelTypeCode = new byte[3];
					supportChannelTypeCode[0] = 0x07;
					supportChannelTypeCode[1] = 0x0d;
					supportChannelTypeCode[2] = 0x1a;
				}
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,false);
				useChannelTypeCode = new byte[AICh];
				// The DIP switch control is right-aligned in the configuration tab, above where the
				// Set button goes, and its presence enables the switch polling in RunMonitor.
				dipSW = new dipSwCtrl(gIO, OfflineFlag, this.tbConfiguration.Bottom - this.btnSetting.Height - 30, 12, System.Drawing.Color.Red);
				this.tbConfiguration.Controls.Add(dipSW);
				dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
				hasDipSW = true;
			}//end ZT-2017
			else if (ID == "M2017")
			{
				// Same code list as the single-ended models plus a ninth code, 0x1d.
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[9];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				supportChannelTypeCode[8]=0x1d;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,false);
				useChannelTypeCode = new byte[AICh];
			}//end M2017
			else if (ID == "7017HL")
			{
				// Codes 0 to 7 fill indices 0 to 7, and 0x1a fills index 8.
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[9];
				for (byte i=0;i<8;i++)
				{
					supportChannelTypeCode[i] = i;
				}
				supportChannelTypeCode[8]=0x1a;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				// Adding the same control to TabPages[0] moves it there, because a WinForms
				// control has only one parent.
				this.tabAI.TabPages[0].Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,false);
				// Three more removals at index 2 take the next three remaining pages after the AI
				// page, on top of the one already removed at the top of ConfigID.
				tabAI.TabPages.RemoveAt(2);
				tabAI.TabPages.RemoveAt(2);
				tabAI.TabPages.RemoveAt(2);
				useChannelTypeCode = new byte[AICh];
			}//end 7017HL
			else if (ID == "7002" || ID == "2002")
			{
				// These IDs get the full set of controls: WDT on its own tab, DI with latch and
				// counter on the DI tab, and AI alarm and DO alarm on the DO/Alarm tab.
				supportModbusEngineer = true;
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[8];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				// Set on gIO before the DI controls are built from it.
				gIO.module.hasDIActive = true;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,true);
				tabWDT.Controls.Add(wdt);

				hasDI = true;
				di = new DICtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(di);
				di.Location = new System.Drawing.Point(20,5);
				hasDILatch = true;
				diLatch = new DILatchCtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(diLatch);
				// The DI, latch and counter controls are stacked down the DI tab with 10-pixel
				// gaps, each placed from the bottom of the one above.
				diLatch.Location = new System.Drawing.Point(di.Left,di.Top+di.Height+10);
				hasCnt = true;
				diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				this.tbDI.Controls.Add(diCnt);
				diCnt.Location = new System.Drawing.Point(diLatch.Left,diLatch.Top+diLatch.Height+10);

				aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag,useChannelTypeCode);
				this.tabAlarm.Controls.Add(aiAlarm);
				// Moves the AI control 20 pixels down on its own tab; the AI alarm control is on
				// the alarm tab.
				ai.Top += 20;
				doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
				this.tabAlarm.Controls.Add(doAlarm);
				doAlarm.Location = new System.Drawing.Point(this.tabAlarm.Left+aiAlarm.Width+10,aiAlarm.Top);
				// The tabs widen to show every output beside the alarm limits.
				this.tabAI.Width = Math.Max(this.tabAI.Width, this.tabAI.Width - this.tabAlarm.Width + doAlarm.Right + 10);
			}//end 7002
			else if (ID == "87002" || ID == "tAD4P2C2")
			{
				// Here the alarm tab is removed and both alarm controls go onto the AI page, which
				// is renamed to show it. The channel codes are 0x05 to 0x0a plus 0x0d and 0x1a.
				if (ID == "tAD4P2C2") supportModbusEngineer = true;
				this.cboInputFilter.Visible =false;
				this.lbFilter.Visible = false;
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[8];
				for (byte i=0x05;i<=0x0a;i++)
				{
					supportChannelTypeCode[i-0x05] = i;
				}
				supportChannelTypeCode[6]=0x0d;
				supportChannelTypeCode[7]=0x1a;
				gIO.module.hasDIActive = true;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				// The page text is changed before frmAI_VC_Load records and translates UI text, so
				// the new text is the one recorded.
				this.tbAI.Text = "AI/DO Alarm";
				removeTab(tabAlarm);
				ConfigTypeWDT(true,true);
				tabWDT.Controls.Add(wdt);

				hasDI = true;
				di = new DICtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(di);
				di.Location = new System.Drawing.Point(20,10);
				hasDILatch = true;
				diLatch = new DILatchCtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(diLatch);
				diLatch.Location = new System.Drawing.Point(di.Left,di.Top+di.Height);
				hasCnt = true;
				diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				this.tbDI.Controls.Add(diCnt);
				diCnt.Location = new System.Drawing.Point(diLatch.Left,diLatch.Top+diLatch.Height);

				ai.Top += 10;
				aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag,useChannelTypeCode);
				aiAlarm.Location = new System.Drawing.Point(ai.Left+ai.Width+10,ai.Top-5);
				this.tbAI.Controls.Add(aiAlarm);
				doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
				this.tbAI.Controls.Add(doAlarm);
				// Placement differs by ID: for tAD4P2C2 the DO alarm sits 30 pixels under the AI
				// alarm, and for 87002 it starts at the AI control's left edge, 5 pixels under the
				// AI alarm.
				if (ID == "tAD4P2C2")
				{
					doAlarm.Location = new System.Drawing.Point(aiAlarm.Left,aiAlarm.Top+aiAlarm.Height+30);
				}
				else
				{
					doAlarm.Location = new System.Drawing.Point(ai.Left,aiAlarm.Top+aiAlarm.Height+5);
				}
			}//end 87002
			else if (ID == "tAD2")
			{
				// The channel codes are listed one by one, since they are not one consecutive run.
				supportChannelTypeCode = new byte[8];
				supportChannelTypeCode[0] = 0x05;
				supportChannelTypeCode[1] = 0x07;
				supportChannelTypeCode[2] = 0x08;
				supportChannelTypeCode[3] = 0x09;
				supportChannelTypeCode[4] = 0x0a;
				supportChannelTypeCode[5] = 0x0b;
				supportChannelTypeCode[6] = 0x0d;
				supportChannelTypeCode[7] = 0x1a;
				// Set before ConfigTypeWDT(true,false) sets it again; the AICtrl constructor
				// receives true.
				multiTypeCode = true;
				supportModuleTypeCode =false;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,multiTypeCode,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				ConfigTypeWDT(true,false);
			}//end tAD2
			else if (ID == "87003" || ID == "7003")
			{
				// Only 7003 gets the engineering format over Modbus. The filter combo is shown
				// explicitly, which undoes any hiding done earlier in ConfigID.
				if (ID == "7003") supportModbusEngineer = true; else supportModbusEngineer = false;
				this.cboInputFilter.Visible =true;
				this.lbFilter.Visible = true;
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[8];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag,useChannelTypeCode);
				this.tabAlarm.Controls.Add(aiAlarm);
				ai.Top += 20;
				doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
				this.tabAlarm.Controls.Add(doAlarm);
				doAlarm.Location = new System.Drawing.Point(this.tabAlarm.Left+aiAlarm.Width+10,aiAlarm.Top);
				// The tabs widen to show every output beside the alarm limits.
				this.tabAI.Width = Math.Max(this.tabAI.Width, this.tabAI.Width - this.tabAlarm.Width + doAlarm.Right + 10);
				ConfigTypeWDT(true,true);
				tabWDT.Controls.Add(wdt);
			}//end 7003
			else if (ID == "XV308" || ID == "XV310" || ID == "XV307" || ID == "XV306" || ID == "XV303")
			{
				// All five XV IDs get DI, latch and counter on the DI tab and the DO alarm on a
				// tab renamed "DO". XV307 and XV303 get no AI control, and the three AO-capable
				// IDs get an AO control.
				supportModbusEngineer = true;
				this.cboInputFilter.Visible =false;
				this.lbFilter.Visible = false;
				supportModuleTypeCode =false;
				supportChannelTypeCode = new byte[8];
				for (byte i=0x05;i<=0x0a;i++)
				{
					supportChannelTypeCode[i-0x05] = i;
				}
				supportChannelTypeCode[6]=0x0d;
				supportChannelTypeCode[7]=0x1a;
				gIO.module.hasDIActive = true;
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
				// With hasAI false, RunMonitor, LoadVer and UIRefresh all skip the AI control,
				// which is never created for these IDs.
				if (ID == "XV307" || ID == "XV303")
				{
					hasAI = false;
				}
				else
				{
					ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
					this.tbAI.Controls.Add(ai);
					this.tbAI.Text = "AI";
					ai.Top += 20;
				}
				ConfigTypeWDT(true,false);

				hasDI = true;
				di = new DICtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(di);
				di.Location = new System.Drawing.Point(20,10);
				hasDILatch = true;
				diLatch = new DILatchCtrl(gIO, OfflineFlag);
				this.tbDI.Controls.Add(diLatch);
				diLatch.Location = new System.Drawing.Point(di.Left,di.Top+di.Height);
				hasCnt = true;
				diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				this.tbDI.Controls.Add(diCnt);
				diCnt.Location = new System.Drawing.Point(diLatch.Left,diLatch.Top+diLatch.Height);

				doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
				this.tabAlarm.Text = "DO";
				this.tabAlarm.Controls.Add(doAlarm);
				// AO type codes 0 to 5. The AOCtrl receives multiTypeCode, which
				// ConfigTypeWDT(true,false) has just set to true.
				if (ID == "XV310" || ID == "XV307" || ID == "XV303")
				{
					hasAO = true;
					supportAoChannelTypeCode = new byte[6];
					for (byte i=0;i<6;i++)
					{
						supportAoChannelTypeCode[i] = i;
					}
					ao = new AOCtrl(gIO, OfflineFlag,multiTypeCode,supportAoChannelTypeCode);
					this.tbAO.Controls.Add(ao);
				}
			}//end XV
			else if (ID.IndexOf("7012")>=0)
			{
				// 7012 uses one module-wide type code, so the channel type array starts with the
				// single entry 0x08. The alarm, single DO, DI, counter and LED all go onto the AI
				// page, and the WDT keeps its own tab.
				supportDelay = false;
				supportModuleTypeCode = true;
				supportChannelTypeCode = new byte[6];
				for (byte i=0x08;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x08] = i;
				}
				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				this.tbConfiguration.Controls.Add(ioConfig);
			
				ai = new AICtrl(gIO, OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);
				
				
				// Replaced after the AICtrl was built, so this one-entry array is the one handed
				// to the AI alarm control.
				useChannelTypeCode = new byte[1];
				useChannelTypeCode[0] = 0x08;
				
			    aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag,useChannelTypeCode);
				aiAlarm.Location = new System.Drawing.Point(ai.Left+ai.Width+0,0);
				// TabPages[1] is the second remaining page, which is the AI page whenever it was
				// not removed.
				this.tabAI.TabPages[1].Controls.Add(aiAlarm);
				
				
				int widthTemp1 = aiAlarm.Left+aiAlarm.Width+20;
				
				// An explicit channel count of 1 is passed instead of DOCh.
				doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, 1);// for 7012, DO Ch = 1
				doAlarm.Location = new System.Drawing.Point(ai.Left,ai.Top+ai.Height);
				this.tabAI.TabPages[1].Controls.Add(doAlarm);
				
				int widthTemp2 = doAlarm.Left+doAlarm.Width+20;

				hasDI = true;
				//Add DI ui
				di = new DICtrl(gIO, OfflineFlag);
				di.Location = new System.Drawing.Point(ai.Left,doAlarm.Height+doAlarm.Top);
				this.tbAI.Controls.Add(di);
				hasDILatch = false;


				hasCnt = true;
				diCnt = new DICntCtrl(gIO, OfflineFlag,false);
				diCnt.Location = new System.Drawing.Point(di.Left+di.Width+10,di.Top);

				this.tbAI.Controls.Add(diCnt);
				
				led = new LEDCtrl(gIO, OfflineFlag);
				led.Location = new System.Drawing.Point(aiAlarm.Left, aiAlarm.Top + aiAlarm.Height);
				this.tbAI.Controls.Add(led);
				// The DI counter (over Modbus with its Set Counting Edge row) ends below the page:
				// the tabs and Exit move down by what it needs.
				int growTemp = Math.Max(0, diCnt.Top + diCnt.Height + 5 - this.tbAI.Height);
				this.tabAI.Height += growTemp;
				this.btnExit.Top += growTemp;
				
				
				// Passing false keeps the type code combo visible, and true creates the WDT
				// control.
				ConfigTypeWDT(false,true);				
				tabWDT.Controls.Add(wdt);

				//remove extra TABS
				for (byte type = 0x08; type <= 0x0d; type++)
				{
					cboTypeCode.Items.Add("["+Utility.Hex(type,2)+"] " +Var.gsRangeCode[type]);
				}
				// These two removals take the two pages that now follow the AI page; which pages
				// they are depends on the removals made earlier.
				tabAI.TabPages.RemoveAt(2);				
				tabAI.TabPages.RemoveAt(2);							
			}
			else if(md_ID.IndexOf("tAD") >= 0 && md_ID != "tAD4P2C2" && md_ID != "tAD2") 
			{
				// These IDs use a module-wide type code, and the combo is filled with exactly the
				// codes in the support array. Any other tAD ID keeps the 256-byte default array
				// and an empty combo.
				supportModuleTypeCode = true;
				
				if (md_ID == "tAD5")
				{
		    		supportChannelTypeCode = new byte[4];
					supportChannelTypeCode[0] = 0x05;
					supportChannelTypeCode[1] = 0x08;
					supportChannelTypeCode[2] = 0x09;
					supportChannelTypeCode[3] = 0x0a;
				    cboTypeCode.Items.Add("["+Utility.Hex(0x05,2)+"] " +Var.gsRangeCode[0x05]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x08,2)+"] " +Var.gsRangeCode[0x08]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x09,2)+"] " +Var.gsRangeCode[0x09]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x0a,2)+"] " +Var.gsRangeCode[0x0a]);
				}
				else if (md_ID == "tAD5C")
				{
		    		supportChannelTypeCode = new byte[3];
					supportChannelTypeCode[0] = 0x07;
					supportChannelTypeCode[1] = 0x0d;
					supportChannelTypeCode[2] = 0x1a;
				    cboTypeCode.Items.Add("["+Utility.Hex(0x07,2)+"] " +Var.gsRangeCode[0x07]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x0d,2)+"] " +Var.gsRangeCode[0x0d]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
				}
				else if (md_ID == "tAD8")
				{
		    		supportChannelTypeCode = new byte[5];
					supportChannelTypeCode[0] = 0x05;
					supportChannelTypeCode[1] = 0x08;
					supportChannelTypeCode[2] = 0x09;
					supportChannelTypeCode[3] = 0x0a;
					supportChannelTypeCode[4] = 0x0b;
				    cboTypeCode.Items.Add("["+Utility.Hex(0x05,2)+"] " +Var.gsRangeCode[0x05]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x08,2)+"] " +Var.gsRangeCode[0x08]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x09,2)+"] " +Var.gsRangeCode[0x09]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x0a,2)+"] " +Var.gsRangeCode[0x0a]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x0b,2)+"] " +Var.gsRangeCode[0x0b]);
				}
				else if (md_ID == "tAD8C")
				{
		    		supportChannelTypeCode = new byte[3];
					supportChannelTypeCode[0] = 0x07;
					supportChannelTypeCode[1] = 0x0d;
					supportChannelTypeCode[2] = 0x1a;
				    cboTypeCode.Items.Add("["+Utility.Hex(0x07,2)+"] " +Var.gsRangeCode[0x07]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x0d,2)+"] " +Var.gsRangeCode[0x0d]);
				    cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
				}
						
						// ConfigCtrl and the AI control are built after the ID checks, so they
						// receive the array chosen for this ID.
						ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
						this.tbConfiguration.Controls.Add(ioConfig);
						
						ai = new AICtrl(gIO, OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
						this.tbAI.Controls.Add(ai);
						
						ConfigTypeWDT(false,false);				
						useChannelTypeCode = new byte[AICh];
			}//end tAD, support diffrent typecode, for 4/5 series	
			else if (md_ID.IndexOf("17mC16") >= 0)
			{
				// The logger tab was kept at the top of ConfigID only for ID "7017mC16".
				// RunMonitor updates the log control only for that same ID.
				supportParity =true;
				supportDelay =true;
				supportModbusEngineer = true;

				supportModuleTypeCode = false;

				this.cboInputFilter.Visible =false;
				this.lbFilter.Visible = false;

				multiTypeCode = true;
				supportChannelTypeCode = new byte[3];
				supportChannelTypeCode[0] = 0x07;
				supportChannelTypeCode[1] = 0x0d;
				supportChannelTypeCode[2] = 0x1a;

				cboTypeCode.Items.Add("["+Utility.Hex(0x07,2)+"] " +Var.gsRangeCode[0x07]);
				cboTypeCode.Items.Add("["+Utility.Hex(0x0d,2)+"] " +Var.gsRangeCode[0x0d]);
				cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);	

				ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				ConfigTypeWDT(true,false);				
				this.tbConfiguration.Controls.Add(ioConfig);
			
				ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
				this.tbAI.Controls.Add(ai);

				//add log ui
				log = new logCtrl((CIO)this.gIO,OfflineFlag);
				// logCtrl receives gIO as a CIO.
				this.tbLogger.Controls.Add(log);
			}//end else if 17mC16
			else
			{

			//socket tcp-232
		    if (gIO.useProtocol >0)
		    {
				// The same protocol-dependent delay rule as in the single-ended branch: 45569 at
				// protocol 1 or more, and 45825 otherwise.
				if (DCONDatabase.ToFirmware(this.gIO.module.Firmware) >= 45569)
					supportDelay = true;
				else
					supportDelay = false;
		    }
		    else
		    { 
				if (DCONDatabase.ToFirmware(this.gIO.module.Firmware) >= 45825)
					supportDelay = true;
				else
					supportDelay = false;
		    }
			
			// 7017R with firmware 45833 or more works per channel. The combo also gets an entry
			// for 0xff, which RunMonitor and LoadConfig treat as a separate state.
			if (md_ID == "7017R"&& Firmware >= 45833)
			{
					supportModuleTypeCode = false;
					supportChannelTypeCode = new byte[8];
					for (byte i=0x07;i<=0x0d;i++)
					{
						supportChannelTypeCode[i-0x07] = i;
						cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
					}
					supportChannelTypeCode[7]=0x1a;
					cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
				 	cboTypeCode.Items.Add("["+Utility.Hex(0xff,2)+"] " +Var.gsRangeCode[0xff]);

				// hasWDT is still false at this point, so the call hides nothing extra and no WDT
				// control is created.
				ConfigTypeWDT(true,hasWDT);
	 			ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
	    		this.tbAI.Controls.Add(ai);
			}//end if 7017R
			else if (md_ID.IndexOf("7017RM") >= 0)
			{
				// 7017RM uses five codes, 0x08 to 0x0c, and labels them from gRMSRangeCode instead
				// of gsRangeCode.
				supportModuleTypeCode = false;
				supportChannelTypeCode = new byte[5];
				//I-7017RM 20/24V
				//1.range  code 0x08 (4~20 mA) for CH0~CH3
				//2.range  code 0x09 (1~5 V) for CH0~CH3
				//3.range  code 0xff , see 7017
				
				for (byte i=0x08;i<=0x0c;i++)
				{
					supportChannelTypeCode[i-0x08] = i;
					cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gRMSRangeCode[i]);
				}

				cboTypeCode.Items.Add("["+Utility.Hex(0xff,2)+"] " +Var.gsRangeCode[0xff]);
				ConfigTypeWDT(true,hasWDT);
	 			ai = new AICtrl(gIO, OfflineFlag,true,supportChannelTypeCode,useChannelTypeCode);
	    		this.tbAI.Controls.Add(ai);

			}
			else
			{
			// The remaining IDs use one module-wide type code. The sub-branches test ID substrings
			// in order, so an ID containing "C" takes the first branch even if it also contains
			// "ML", "E5" or "A5".
			supportModuleTypeCode = true;							 				
			if ((ID.IndexOf("C") >= 0))
			{
			// A firmware of 0 counts as new here. Example: firmware 0 gets three codes, firmware
			// 45000 gets only 0x0d, and firmware 45570 gets three.
			if (!(this.Firmware < 45570 && this.Firmware !=0))
			{
				supportChannelTypeCode = new byte[3];
				supportChannelTypeCode[0] = 0x07;
				supportChannelTypeCode[1] = 0x0d;
				supportChannelTypeCode[2] = 0x1a;				
			    cboTypeCode.Items.Add("["+Utility.Hex(0x07,2)+"] " +Var.gsRangeCode[0x07]);
			    cboTypeCode.Items.Add("["+Utility.Hex(0x0d,2)+"] " +Var.gsRangeCode[0x0d]);
			    cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);	
			}
			else
			{
				supportChannelTypeCode = new byte[1];
				supportChannelTypeCode[0] = 0x0d;
			    cboTypeCode.Items.Add("["+Utility.Hex(0x0d,2)+"] " +Var.gsRangeCode[0x0d]);
			}
			}//end if "C"
			else if ((ID.IndexOf("ML") >= 0||ID.IndexOf("E5") >=0))
			{
				// The same rule at threshold 45320: at or above it, or with firmware 0, the codes
				// are 0x08 and 0x1b; below it they are 0x1b and 0x1c.
				if (!((this.Firmware < 45320) && (this.Firmware !=0)))
				{
					supportChannelTypeCode = new byte[2];
					supportChannelTypeCode[0] = 0x08;
					supportChannelTypeCode[1] = 0x1b;

					cboTypeCode.Items.Add("["+Utility.Hex(0x08,2)+"] " +Var.gsRangeCode[0x08]);
					cboTypeCode.Items.Add("["+Utility.Hex(0x1b,2)+"] " +Var.gsRangeCode[0x1b]);	
				}
				else
				{
					supportChannelTypeCode = new byte[2];
					supportChannelTypeCode[0] = 0x1b;
					supportChannelTypeCode[1] = 0x1c;
				
					for (byte i=0x1b;i<=0x1c;i++)
					{
						cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
					}
				}
				
				
			}//end else if (ID.IndexOf("ML") >= 0||ID.IndexOf("E5") >=0)
			//7017A5
			else if ((ID.IndexOf("A5") >= 0))
			{
					supportChannelTypeCode = new byte[2];
					supportChannelTypeCode[0] = 0x1b;
					supportChannelTypeCode[1] = 0x1c;
					
					
					for (byte i=0x1b;i<=0x1c;i++)
					{
						cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
					}
						
			}//end if A5
			else								
			{
			// 7017 and 87017R with firmware 62208 or more get a ninth code, 0x1d, and lose delay
			// support.
			if (((ID == "7017")&& Firmware >= 62208)||((ID== "87017R"&&Firmware >= 62208)))
			{
				supportDelay = false;

				supportChannelTypeCode = new byte[9];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				supportChannelTypeCode[8]=0x1d;
				// These writes change the shared Var tables for code 0x1d, so every later use of
				// those tables sees this label and these limits, not only this form.
				Var.gsRangeCode[0x1d]= "0 ~ 5.5V[FFFFh]";
				Var.gTypeMax[0x1d] = 5.5f;
				Var.gTypeMin[0x1d] = 0f;
				for (byte i=0x07;i<=0x0d;i++)
				{
					cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
				}
				cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
				cboTypeCode.Items.Add("["+Utility.Hex(0x1d,2)+"] " +Var.gsRangeCode[0x1d]);
			}
			else if(( ID == "87017R"&& Firmware < 61440 && Firmware >= 45570)) //87017R ver 8.x  //
			{
				
				// 87017R with firmware from 45570 up to 61439 gets the eight-code list. Firmware
				// from 61440 to 62207 falls through to the next test.
				supportChannelTypeCode = new byte[8];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				for (byte i=0x07;i<=0x0d;i++)
				{
					cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
				}
				cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
			
			}//end else if 87017R
			else if (Firmware >= 45570) //7017
			{
				supportChannelTypeCode = new byte[8];
				for (byte i=0x07;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x07] = i;
				}
				supportChannelTypeCode[7]=0x1a;
				for (byte i=0x07;i<=0x0d;i++)
				{
					cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
				}
				cboTypeCode.Items.Add("["+Utility.Hex(0x1a,2)+"] " +Var.gsRangeCode[0x1a]);
			}//end if 7017
			else    //7017 version 4.xx
			{
				// Below 45570 only the six codes 0x08 to 0x0d are offered.
				supportChannelTypeCode = new byte[6];
				for (byte i=0x08;i<=0x0d;i++)
				{
					supportChannelTypeCode[i-0x08] = i;
				}
				for (byte i=0x08;i<=0x0d;i++)
				{
					cboTypeCode.Items.Add("["+Utility.Hex(i,2)+"] " +Var.gsRangeCode[i]);
				}
			}//end else 7017 version 4.xx
			}//end else C version

			// false keeps the type combo visible. No WDT control is created on this path.
			ConfigTypeWDT(false,false);
			ai = new AICtrl(gIO, OfflineFlag,false,supportChannelTypeCode,useChannelTypeCode);
    		this.tbAI.Controls.Add(ai);
			}//7017R

			// Re-enabled after the branches above set it false, so ConfigCtrl is built with
			// module-type-code support for 7017R and 7017RM.
			if (ID == "7017R" || ID.IndexOf("7017RM") >= 0)
			{
				this.supportModuleTypeCode = true;
			}

			ioConfig = new ConfigCtrl(gIO, OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
			this.tbConfiguration.Controls.Add(ioConfig);
			useChannelTypeCode = new byte[AICh];
   		}//end else
   		
   		// Filled only if nothing else has filled the list yet. Below protocol 1 it holds formats 0
   		// to 2; otherwise format 2 first and then format 0, as in OnProtocolChanged.
   		if (this.cboDataFormat.Items.Count == 0)
   		{
   		if (gIO.useProtocol ==0)
   		{
   			this.cboDataFormat.Items.Clear();
			for (byte i=0;i<3;i++)
			{
				cboDataFormat.Items.Add(Var.formatString[i]);
			}										
   		}
   		else
   		{
	        // This exemption list also covers 7003, the XV, ZT and 17mC IDs, unlike the one in
	        // OnProtocolChanged.
	        if(!(Firmware < 45577 && ID!="7002"&&ID!="7003"&&ID!="87002"&&ID!="2002" && ID!="7017HL" && ID.IndexOf("tAD") < 0
	        	&& ID.Substring(0,2)!="XV"  && ID.IndexOf("ZT") < 0 && ID.IndexOf("17mC") < 0))
			{
				this.cboDataFormat.Items.Clear();
				supportModbusEngineer = true;
				cboDataFormat.Items.Add(Var.formatString[2]);
				cboDataFormat.Items.Add(Var.formatString[0]);
			}
			else
			{
				this.cboDataFormat.Items.Clear();
				cboDataFormat.Items.Add(Var.formatString[2]);
			}	   			
   		}//end if gIO.useProtocol ==0
   		}//end if ...Items.Count ==0
		}//end else 7H17
   		
   		//optimize for ICon Mode
   		if (this.gIO.module.autoConfig && !this.gIO.isOffline)
   		{
   		// When gIO.module.autoConfig is set on a live module, every configuration input and the
   		// Set button are locked.
   		cboFastMode.Enabled = false;
   		cboDataFormat.Enabled = false;
   		cboTypeCode.Enabled = false;
   		cboDataFormat.Enabled = false;
   		btnSetting.Enabled = false;
   		ckSoftWDT.Enabled = false;
   		cboInputFilter.Enabled = false;
   		}
		}

		/// <summary>
		/// Looks a page up by Name, not by reference. If no page matches, index ends equal to the
		/// page count, and RemoveAt then throws an ArgumentOutOfRangeException, which reaches the
		/// constructor's catch.
		/// </summary>
		private void removeTab(TabPage tb)
		{
			int index = 0;
			foreach (TabPage page in tabAI.TabPages)
			{
				if (page.Name == tb.Name) break;
				index++;
			}
			// Example: asking for the DI page while the pages are Configuration, AI, AO, DO/Alarm,
			// DI gives index 4.
			tabAI.TabPages.RemoveAt(index);
		}

		private bool multiTypeCode = false;
		/// <summary>
		/// Records whether the model uses per-channel type codes and whether it has a host WDT.
		/// Callers that pass ifWdt = true add the new wdt control to tabWDT themselves.
		/// </summary>
		private void ConfigTypeWDT(bool multitype,bool ifWdt)
		{
		multiTypeCode = multitype;
		hasWDT = ifWdt;
		   		
		// Per-channel models hide the module-wide combo. 7017R and 7017RM keep it, because for
		// them it also writes one code to every channel in btnSetting_Click.
		if (multitype && gIO.module.ID != "7017R" && gIO.module.ID.IndexOf("7017RM") < 0)
		{
		   	this.cboTypeCode.Visible =false;
			this.lbTypeCode.Visible =false;
		}
		if (ifWdt)
    	{
    		wdt = new WDTCtrl(gIO, OfflineFlag);
    	}		
    	
		}

		/// <summary>
		/// The low two bits of gIO.FF (0 to 3), kept in step by LoadConfig, RunMonitor and the
		/// format handler.
		/// </summary>
		short useDataFormat = 0;



		/// <summary>
		/// Receive the type and format values returned by ioConfig.GetConfig in frmAI_VC_Load and
		/// UIRefresh.
		/// </summary>
		private byte useTT = 0;
		private byte useFF = 0;
		
		#endregion 
		#region "timer part"
		/// <summary>
		/// Translates visible text. Each control's trimmed Text is compared with the entries of
		/// gIO.uiName and, on the first match, replaced by the gIO.uiValue entry at the same
		/// position. The walk covers top-level controls, panels, and tab pages two levels deep.
		/// Combo boxes, text boxes, numeric boxes and list boxes inside pages are skipped. Any
		/// exception stops the walk, so later controls stay untranslated.
		/// </summary>
		private void LoadUIText()
		{
			System.Drawing.FontStyle fs = new System.Drawing.FontStyle();			
			float size = 10;
			int index = 0;
			//1. Assume all comboBox don't need change language
			//2. Assume you have used a panel to place multi container
			try
			{
			// Document.LoadUIText fills gIO.uiName and gIO.uiValue, so it must run before the
			// matching below.
			Document.LoadUIText(ref gIO);
			
			foreach (Control thisControl in  this.Controls)
			{
				fs = thisControl.Font.Style;
				size = thisControl.Font.Size;
				#region "Language"
				// The font is set before the type checks, so even the controls that are skipped
				// next get Tahoma at their old size and style.
				thisControl.Font = new Font("Tahoma",size, fs);
				if (thisControl is ComboBox)
				{
					continue;
				}
				
				if (thisControl is TextBox)
				{
					continue;
				}
				
				if (thisControl is RadioButton)
				{
					continue;
				}
				
				
				// A top-level Panel is not a TabControl, so after its children are done it also
				// reaches the "Labels and others" step below, and its own Text is matched too.
				if (thisControl is Panel)
				{
					foreach (Control subControl in thisControl.Controls)
					{
						index = 0;
						// index counts the uiName entries, so uiValue needs at least as many
						// entries as uiName.
						foreach ( string name in gIO.uiName)
						{
							if (subControl.Text.Trim() == name)
							{
								subControl.Text = gIO.uiValue[index];
					     		break;
							}
							index++;
						}// end foreach
					}// end foreach
				}//end if thisControl is Panel
				
				
				
				// A page title and a control inside the page are matched separately, so one title
				// and one label with the same English text both get translated.
				if (thisControl is TabControl)
				{
					TabControl tabControl =(TabControl)thisControl;

					for(int i=0;i< tabControl.TabPages.Count;i++)
					{
						index = 0;
						foreach ( string name in gIO.uiName)
						{
							if (tabControl.TabPages[i].Text.Trim() == name)
							{
								tabControl.TabPages[i].Text = gIO.uiValue[index];
					  			
								break;
							}
							index++;
						}//end foreach

						// The same skip rules as at the top level, plus NumericUpDown and ListBox.
						// Nested tab controls are handled one level deeper by the loop below.
						foreach (Control subControl in tabControl.TabPages[i].Controls)
						{
							// don't change page has ComboBox
							if (subControl is ComboBox)
							{
								continue;
							}
							if (subControl is TextBox)
							{
								continue;
							}
							if (subControl is NumericUpDown)
							{
								continue;
							}
							
							if (subControl is ListBox)
							{
								continue;
							}
							
							if (subControl is Panel)
							{
								foreach (Control subControlPanel in subControl.Controls)
								{
									index = 0;
									foreach ( string name in gIO.uiName)
									{
										if (subControlPanel.Text.Trim() == name)
										{
											subControlPanel.Text = gIO.uiValue[index];
					     					break;
										}
										index++;
									}// end foreach
								}// end foreach
							}//end if subControl is Panel
							
							if (subControl is TabControl)
							{
								TabControl tabControl2 =(TabControl)subControl;
							
								for(int i2=0;i2< tabControl2.TabPages.Count;i2++)
								{
									index = 0;
									foreach ( string name in gIO.uiName)
									{
										if (tabControl2.TabPages[i2].Text.Trim() == name)
										{
											tabControl2.TabPages[i2].Text = gIO.uiValue[index];
											break;
										}//end if TabPages
										index++;
									}//end foreach

									foreach (Control subControl2 in tabControl2.TabPages[i2].Controls)
									{
										if (subControl2 is ComboBox)
										{
											continue;
										}
										if (subControl2 is TextBox)
										{
											continue;
										}
										if (subControl2 is NumericUpDown)
										{
											continue;
										}
										
										if (subControl2 is ListBox)
										{
											continue;
										}
										
										if (subControl2 is Panel)
										{
											foreach (Control subControl2Panel in subControl2.Controls)
											{
												index = 0;
												foreach ( string name in gIO.uiName)
												{
													if (subControl2Panel.Text.Trim() == name)
													{
														subControl2Panel.Text = gIO.uiValue[index];
					     								break;
													}
													index++;
												}// end foreach
											}// end foreach
										}//end if subControl is Panel										
									
										else
										{
										index = 0;
										foreach ( string name in gIO.uiName)
										{
											if (subControl2.Text.Trim() == name)
											{
												subControl2.Text = gIO.uiValue[index];
												break;
											}
											index++;
										}//end foreach
										}//end else thisContorl2 not comoboBox,TextBox
									}// end foreach
								}//end for
							}//end if subControl is TabControl


							else
							{
							index = 0;
							foreach ( string name in gIO.uiName)
							{
								if (subControl.Text.Trim() == name)
								{
									subControl.Text = gIO.uiValue[index];
					     			break;
								}
								index++;
							}//end foreach
							}//end if else subcontrol not comboBox Textbox
						}//end foreach
					}//end for
				}// end if thisControl is TabControl 
				#endregion 
				else
				{
				#region "ListBox 'About"
				// A top-level list box has only its own Text matched; its items are never
				// translated.
				if (thisControl is ListBox)
				{
					index = 0;
					foreach ( string name in gIO.uiName)
					{
						if (thisControl.Text.Trim() == name)
						{
							thisControl.Text = gIO.uiValue[index];
							break;
						}
						index++;
					}
					continue;	

				}//end if is ListBox
				#endregion 
				#region "Labels and others"				
				// Buttons, labels and any other top-level control land here.
				index = 0;
				foreach ( string name in gIO.uiName)
				{
					if (thisControl.Text.Trim() == name)
					{
						thisControl.Text = gIO.uiValue[index];
						break;
					}
					index++;
				}// end foreach

				#endregion 
				}//end  "Labels and others"
			}//end foreach
			}//end try
			catch (System.Exception err)
			{
			EventCenter.Raise(err.Message,"Exception at LoadUILanguage");
			}//end catch
		}

		/// <summary>
		/// Does the reverse walk of LoadUIText: it records each control's name and trimmed text
		/// through Document.AddUITextToIO, skipping the same control types. frmAI_VC_Load calls it
		/// before any translation, so the recorded texts are the ones set in code.
		/// </summary>
		private void GetUIText()
		{
			string thisName,thisText,xp;
			TabControl tabControl;
			try
			{
			foreach (Control thisControl in  this.Controls)
			{
				#region "language"
				if (thisControl is ComboBox)
				{				
					continue;
				}
				
				if (thisControl is TextBox)
				{	
					continue;
				}
				
				if (thisControl is Panel)
				{
					foreach(Control subControl in thisControl.Controls)
					{
						thisName = subControl.Name.Trim();
						thisText = subControl.Text.Trim();
						if (thisText != "" && thisText != null)
						{
							Document.AddUITextToIO(thisName,thisText,gIO); 
						}
					}				
					continue;
				}
				
				if (thisControl is TabControl)
				{
					tabControl =(TabControl)thisControl;
					  
			
					for(int i=0;i< tabControl.TabPages.Count;i++)
					{
						// Tab page titles are recorded even when empty; every other control is
						// recorded only when its trimmed text is non-empty.
						thisName = tabControl.TabPages[i].Name.Trim();
						thisText = tabControl.TabPages[i].Text.Trim();
						Document.AddUITextToIO(thisName,thisText,gIO);
					  			
						foreach (Control subControl in tabControl.TabPages[i].Controls)
						{
							// don't change page has ComboBox
							if (subControl is ComboBox)
							{
								continue;
							}
							if (subControl is TextBox)
							{
								continue;
							}
							
							if (subControl is NumericUpDown)
							{
								continue;
							}
							
							if (subControl is ListBox)
							{
								continue;
							}
							
							if (subControl is Panel)
							{
								foreach (Control subControlPanel in subControl.Controls)
								{
									thisName = subControlPanel.Name.Trim();
									thisText = subControlPanel.Text.Trim();
									if (thisText != "" && thisText != null)
									{
										Document.AddUITextToIO(thisName,thisText,gIO);
									}
								}									
								continue;
							}//end if subControl is Panel
							if (subControl is TabControl)
							{
							TabControl tabControl2 =(TabControl)subControl;
							
							for(int i2=0;i2< tabControl2.TabPages.Count;i2++)
							{
								thisName = tabControl2.TabPages[i2].Name.Trim();
								thisText = tabControl2.TabPages[i2].Text.Trim();
								Document.AddUITextToIO(thisName,thisText,gIO);
									
								foreach (Control subControl2 in tabControl2.TabPages[i2].Controls)
								{
									if (subControl2 is ComboBox)
									{
										continue;
									}
									if (subControl2 is TextBox)
									{
										continue;
									}
									
									if (subControl2 is NumericUpDown)
									{
										continue;
									}
									
									if (subControl2 is ListBox)
									{
										continue;
									}
									
									if (subControl2 is Panel)
									{
										foreach (Control subControl2Panel in subControl2.Controls)
										{
											thisName = subControl2Panel.Name.Trim();
											thisText = subControl2Panel.Text.Trim();
											if (thisText != "" && thisText != null)
											{
												Document.AddUITextToIO(thisName,thisText,gIO);
											}
										}										
										continue;
									}//end if subControl is Panel	
									
									thisName = subControl2.Name.Trim();
									thisText = subControl2.Text.Trim();
									if (thisText != "" && thisText != null)
									{
										Document.AddUITextToIO(thisName,thisText,gIO);
									}
								}//end Foreach									 
							}//end for
							}//end if subControl is TabControl
							
							else
							{
							thisName = subControl.Name.Trim();							
							thisText = subControl.Text.Trim();
							if (thisText != "" && thisText != null)
							{
								Document.AddUITextToIO(thisName,thisText,gIO);
							}//end if thiText !="" null
							}//end if subcontrol not ComboBox,textbox
						}//end foreach
					}//end for
				}// end if thisControl is TabControl 
				#endregion 
				else
				{
				#region "ListBox 'About"
				// A top-level list box is skipped here; LoadUIText instead matches its Text.
				if (thisControl is ListBox)
				{
					continue;

				}//end if is ListBox
				#endregion 
				#region "Labels and others"
				thisName = thisControl.Name.Trim();
				thisText = thisControl.Text.Trim();
				if (thisText != "" && thisText != null)
				{
					Document.AddUITextToIO(thisName,thisText,gIO);
				}
				#endregion //end "Labels and others" 	
				}//end else can't find
			}//end foreach
			}
			catch (System.Exception err)
			{
			EventCenter.Raise(err.Message,"Exception at SaveUILanguage");
			}
		}
		#endregion //end Form event

		/// <summary>
		/// One monitor pass in a fixed order: AI and type-code check, DIP switch, WDT, DO alarm, DI
		/// with latch and counter, DSub, AO, logger. The step number is shown on the status bar if
		/// a later stage throws, and the rest of that pass is skipped. The return value is the
		/// elapsed time in GetTicks units, cast to uint.
		/// </summary>
		public uint RunMonitor()
		{
			int step = 0;
			bool change = false;
			byte TT1 = 0, FF1 = 0;
			// Allocated even when the pass is skipped. For XV IDs it stays all zeros and is handed
			// unchanged to doAlarm.
			short[] DOStatus = new short[DOCh];			
				// The work is skipped until frmActivated_Activated raises runFlag and after exit
				// or a close clears it; gIO.updateFinished is still set to true in that case.
				if (runFlag)
				{
				startLoopTime= gIO.GetTicks();
				gIO.updateFinished = false;
				try{
				if (hasAI) 
				{
					try
					{
					// An exception from UpdateAI is swallowed and the previous array is kept, so
					// the checks below still use valid codes.
					useChannelTypeCode = ai.UpdateAI();
					}
					catch(System.Exception)
					{
					}
				
					// For these modules, channels with different codes, while gIO.TT is not 0xff,
					// or all channels equal while gIO.TT is 0xff, trigger a re-read of the
					// configuration. Example: codes 08, 08, 09 with TT 0x08 differ, so the
					// configuration is read again.
					if ((this.gIO.module.ID == "7017R" && this.Firmware >= 45833)
					  || this.gIO.module.ID.IndexOf("7017RM") >= 0)
					{
						typecChanged = false;
					byte currentTypec = useChannelTypeCode[0];
						// Starts at channel 1, because channel 0 is the reference.
						// useChannelTypeCode needs at least aiCh entries.
						for (int i=1;i < this.gIO.module.aiCh;i++)
						{
							if (useChannelTypeCode[i] != currentTypec )
							{
							typecChanged = true;
							break;
							}	
						}
						if (typecChanged && this.gIO.TT != 0xff)
						{
							this.ioConfig.GetConfig(ref this.gIO, ref TT1, ref FF1);	
							typecChanged = false;
						 	LoadConfig(gIO);																	  						   
						}//end if typecChanged
						// typecChanged was reset above, so if the first re-read leaves gIO.TT at
						// 0xff, this block reads the configuration a second time.
						if (!typecChanged && this.gIO.TT == 0xff)
						{
							this.ioConfig.GetConfig(ref this.gIO, ref TT1, ref FF1);							
							LoadConfig(gIO);																						
						}						
					}//end if 7017R, etc..
				}// end if hasAI
				if (hasDipSW)
				{
					step =0;
					// Fills dipArray and the four hardware* values, and sets change when the
					// switches differ from the last reading.
					this.dipSW.UpdateDipSwitch(dipArray,ref this.hardwareAddress,ref this.hardwareConfig,ref this.hardwareFormat, ref this.hardwareTypeCode, ref change);
					step=1;
				
					// IDs starting with "Z" or "LC" take the configuration source from
					// UpdateZTSoftwareConfig. Hardware configuration is its inverse, and any
					// toggle counts as a change.
					if(gIO.module.ID.Substring(0,1) == "Z" || gIO.module.ID.Substring(0,2) == "LC")
					{
						step = 4;
						enableSoftwareConfig=ioConfig.UpdateZTSoftwareConfig(dipArray);
						if (enableSoftwareConfig != preSoftwareFlag)
						{
							change =true;
							preSoftwareFlag = enableSoftwareConfig;
						}
						this.hardwareConfig = !enableSoftwareConfig;						
					}
					// Under hardware configuration the DIP format replaces gIO.FF. The combo index
					// mapping follows the list order: at protocol 1 or more, low bits 0 give index
					// 1; otherwise the index is FF & 3. Example: FF = 0x02 at protocol 0 selects
					// index 2. Setting SelectedIndex also raises
					// cboDataFormat_SelectedIndexChanged.
					if (hardwareConfig)
					{
						gIO.FF = (byte)hardwareFormat;
						if (gIO.useProtocol >=1) 
						{
							if ((gIO.FF&0x3) == 0)
							cboDataFormat.SelectedIndex = 1;
							else
						   	cboDataFormat.SelectedIndex = 0;
							
						}
						else cboDataFormat.SelectedIndex =  gIO.FF &03;
					}//end if hardwareConfig
					else
					{
						// In software mode the configuration is read again only when something
						// changed, and TT and FF are copied into gIO by hand.
						if (change)
						{
							step=2;
							this.ioConfig.GetConfig(ref gIO, ref TT1, ref FF1);
							step =3;
							this.gIO.TT = TT1;
							this.gIO.FF = FF1;
							if (this.gIO.useProtocol >= 1) 
							{
								if ((gIO.FF&0x3) == 0)cboDataFormat.SelectedIndex = 1;
							   	else cboDataFormat.SelectedIndex = 0;
							}
							else cboDataFormat.SelectedIndex = gIO.FF &03;
						}//end if change
					}
					// The format combo is locked while the hardware setting is in force, so the
					// two cannot disagree.
					if (AICh > 0)
					{
						useDataFormat = (short)(gIO.FF&0x03);
						step =4;
						if (hardwareConfig)
							this.cboDataFormat.Enabled = false;
						else
							this.cboDataFormat.Enabled = true;
						
						ai.UpdateZTDipswitchConfig(false,this.hardwareAddress,
							this.hardwareConfig, this.hardwareTypeCode,change);
						step = 5;
					}					
				}//end if HasDipSW
				
				step = 3;
				if (hasWDT)
				{
					step = 0;	
					wdt.UpdateWDT();	
				}//end if WDT
				
				// Only non-XV IDs compute alarm outputs from the AI alarm control; XV IDs have no
				// AI alarm control, so the DO alarm gets the zeroed array.
				if (gIO.module.doCh > 0) 
				{
					step = 1;

					if (ID.Substring(0,2) != "XV")
					{
					step =2;
					DOStatus = aiAlarm.UpdateUseTypeCode(useChannelTypeCode);
					}
					doAlarm.UpdateAlarmDO(DOStatus);
				}//end if hasDOAlarm

				// The latch and counter controls are updated only when the DI flag is set, and
				// each has its own flag as well.
				if (hasDI)
				{
					short diValue = 0, doValue = 0, latchValue = 0;
					step =4;
					di.UpdateAlarmDIO(ref diValue, ref doValue, ref latchValue);
					step=5;
					if(hasDILatch)						
						diLatch.UpdateDILatch();
					step=6;
					if (hasCnt)
						diCnt.UpdateCnt();
				}//end if hasDI
				step = 7;
				// GetDSubStatus talks to the module, so a live DSub poll costs a round trip on
				// every pass.
				if(hasDSub) GetDSubStatus();
				
				if (hasAO) useAoChannelTypeCode = ao.UpdateAO();
				if ((ID == "7017mC16" ))
					log.UpdateLogStatus();
					
				}
				catch(System.Exception err)
				{
				// Example: a failure in wdt.UpdateWDT shows "RunMonitor Exception at step  0"
				// followed by the exception message.
				statusBar.Text="RunMonitor Exception at step  "+step+err.Message;
				}
				// Measured only for passes that did work. Cleared runFlag leaves the previous
				// value.
				gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
				gIO.updateFinished =true;
				}
				else 
				{
					gIO.updateFinished = true;
				}
				
				// Set even on skipped passes. Closing clears it again.
				gIO.hasFinishFirstUpdate = true;
				
			// When the pass was skipped, startLoopTime still holds the start of the last active
			// pass.
			return (uint)(gIO.GetTicks() - startLoopTime);
  		}


		private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (frmActivated == true&& activated ==true)
			{
			// Skipped until both activation flags are set. The SelectedIndex writes made by
			// LoadConfig during frmAI_VC_Load therefore do not reach ioConfig.
			byte index =  (byte)this.cboInputFilter.SelectedIndex;
			//07h:Frequency Response, MSB = Ch7 ~ Ch4, LSB = CH3 ~ CH0, 1: 50Hz, 0:60Hz
			this.ioConfig.SetFFBit(7,index);
			}
		}

		private void cboFastMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (frmActivated == true && activated ==true)
			{
			// The same guard as the filter handler. The index (0 or 1) is written unchanged as the
			// bit value.
			byte index =  (byte)this.cboFastMode.SelectedIndex;
			//07h:Fast Mode, bit5=0:Normal Mode, 1:Fast Mode
			this.ioConfig.SetFFBit(5,index);
			}		
		}

		/// <summary>
		/// Maps the combo index to a format number and writes it into FF bits 0 and 1 through
		/// ioConfig. For remote configurations the mapping follows gIO.wantSetProtocol; otherwise
		/// it follows gIO.useProtocol.
		/// </summary>
		private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			byte index = 0;
			if (frmActivated == true && activated ==true)
			{
				// Remote files follow the protocol that will be set, not the one in use, matching
				// LoadConfig.
				if (gIO.isRemote)
				{
					// With two entries the list is [format 2, format 0]. Example: index 0 becomes
					// format 2, so bit 0 is cleared and bit 1 is set.
					if (gIO.wantSetProtocol > 0)
					{
						switch (this.cboDataFormat.SelectedIndex)
						{
							case 0: index = 2; break;
							case 1: index = 0; break;
						}//end switch
					}
					else index = (byte)this.cboDataFormat.SelectedIndex;
					// Format 3 sets both bits, and only the remote path handles it. Formats 0 and
					// 1 go into bit 0 with bit 1 cleared.
					switch(index)
					{
					case 0:
					case 1:
						this.ioConfig.SetFFBit(0,index);
						this.ioConfig.SetFFBit(1,(byte)0);
						break;
					case 2:
						this.ioConfig.SetFFBit(0,(byte)0);
						this.ioConfig.SetFFBit(1,(byte)1);
						break;
					case 3:
						this.ioConfig.SetFFBit(0,(byte)1);
						this.ioConfig.SetFFBit(1,(byte)1);				
						break;
					}
				}//end if isRemote
				else
				{
					if (gIO.useProtocol > 0)
					{
						switch (this.cboDataFormat.SelectedIndex)
						{
							case 0: index = 2; break;
							case 1: index = 0; break;
						}//end switch
					}
					else index = (byte)this.cboDataFormat.SelectedIndex;
					switch(index)
					{
					case 0:
					case 1:
						this.ioConfig.SetFFBit(0,index);
						this.ioConfig.SetFFBit(1,(byte)0);
						break;
					case 2:
						this.ioConfig.SetFFBit(0,(byte)0);
						this.ioConfig.SetFFBit(1,(byte)1);
						break;
					}
				}//end else 
			}//end if frmActivated
			// Before activation index stays 0, so useDataFormat is reset to 0 even though FF is
			// unchanged.
			useDataFormat = index;
		}

		/// <summary>
		/// Writes the configuration. Remote configurations go to the file control. Otherwise the
		/// chosen type code and settings go to the module through UpdateModuleConfig. A nonzero
		/// result closes the form; otherwise the per-channel codes are updated where needed and the
		/// combos are reloaded.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			byte vTypeCode = 0;
			
			short typeChange=0;//only work for multi-typecode
			// waitFlag stays raised for the whole write, and the finally block lowers it even if
			// something throws.
			Var.waitFlag = true;
			try
			{
			if (LANNOTRA.Var.waitReady())
			{	
				if (gIO.isRemote == true)
				{
					iniCtrl.ToRemote();
				}
				else
				{
				if (gIO.module.ID.IndexOf("7H17") <  0)
				{
					// Per-channel models other than 7017R/7017RM, and 7H17, send type code 0.
					if (!(multiTypeCode && gIO.module.ID != "7017R" && gIO.module.ID.IndexOf("7017RM") < 0))
					{
						string str = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
						// Entries look like "[0D] ...", so characters 1 and 2 are the hex code;
						// here that gives 0x0D.
						vTypeCode = System.Convert.ToByte(str.Substring(1, 2),16);
					}//end if
				}//end
				
				// A nonzero return closes the form.
				typeChange = ioConfig.UpdateModuleConfig(ref this.gIO,vTypeCode);
				
				// runFlag is cleared before Close, so no later pass touches the closing form.
				if (typeChange !=0)
				{
					LANNOTRA.Var.waitFlag =false;
					runFlag = false;
					this.Close();		
					}//end if typeChange !=0
				else
				{
					if ((this.Firmware >= 45833 && this.gIO.module.ID == "7017R")
						|| this.gIO.module.ID.IndexOf("7017RM") >= 0) //7017R
					{
					// 0xff is not written to the channels. For any other code, every AI channel
					// takes the chosen code, matching the module-wide write.
					if (vTypeCode != 0xff)
					{
						for (short i=0;i< AICh;i++)
						{
							ai.GetChTypeCode(i);
							useChannelTypeCode[i]= vTypeCode;
						}
					}
					}				
					
				LoadConfig(gIO);
				
				}
				}//end if  isRemote
			}
			}
			finally
			{
			// Runs whether or not waitReady succeeded.
			LANNOTRA.Var.waitFlag = false;			
			}
			
		}
		

		/// <summary>
		/// Clearing runFlag first stops further passes before the Closing handler checks
		/// gIO.updateFinished.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			this.Close();					
		}

		/// <summary>
		/// Pushes the FF and TT values in gIO into the combos and the soft-WDT checkbox. It is
		/// called at load, after a write, and after re-reads triggered by range changes.
		/// </summary>
		public void LoadConfig(CIO io)
		{
			bool configured =false;
			short i;
			//copy pointer from parent form
			gIO = io;
			int wToP = 0;
			// Remote configurations are shown in the protocol that will be set; live modules in
			// the protocol in use.
			if (gIO.isRemote) wToP = gIO.wantSetProtocol;
			else wToP = gIO.useProtocol;
			// 7H17 has its combos hidden and its format combo empty, so nothing is loaded.
			if (gIO.module.ID.IndexOf("7H17") >=0) return;
				
			// Below protocol 1 the index is the format itself. Otherwise format 0 is index 1 when
			// a second entry exists, and everything else is index 0.
			if (wToP < 1)
			{
				cboDataFormat.SelectedIndex = gIO.FF &03;					
			}
			else
			{
				// A single-entry list always selects index 0.
				if ((gIO.FF&0x3) == 0 && cboDataFormat.Items.Count > 1)cboDataFormat.SelectedIndex = 1;
				else cboDataFormat.SelectedIndex = 0; 
			}
			
			
			useDataFormat = (short)(gIO.FF &0x03);
			// Fast mode is FF bit 5 and the filter is bit 7. Example: FF = 0xA2 gives format 2,
			// Fast Mode (0xA2 & 0x20 = 0x20, shifted down to 1), and filter index 1.
			cboFastMode.SelectedIndex = (gIO.FF & 0x20)>>5;
			// These IDs hide the filter and leave its combo empty, so setting its index is
			// skipped.
			if (ID != "87002"&&ID!="tAD4P2C2" && ID != "XV308" && ID !="XV310")
			{
			cboInputFilter.SelectedIndex = (gIO.FF & 0x80)>>7;
			}
			// Only 7017 with firmware 49412 or more maps FF bit 4 onto the soft WDT checkbox.
			if (ID == "7017" && Firmware >= 49412)
			{
				if ((gIO.FF&0x10)>0)
				ckSoftWDT.Checked = true;
				else ckSoftWDT.Checked = false;
			}
			//Find current typeCode setting
			if (!(this.multiTypeCode && gIO.module.ID != "7017R" && gIO.module.ID.IndexOf("7017RM") < 0))
			{
			// Searches the combo for the entry whose bracketed hex code equals gIO.TT and selects
			// it.
			for (i=0;i<cboTypeCode.Items.Count;i++)
			{
				string str = (string)cboTypeCode.Items[i];
				if (System.Convert.ToByte(str.Substring(1,2),16) == gIO.TT)
				{
					useChannelTypeCode[0]= (byte)gIO.TT;
					cboTypeCode.SelectedIndex = i;
					configured = true;
					break;
				}
			}//end for loop
			// A fresh offline configuration reads TT as 0xff. The first listed code is selected
			// and written back into gIO.TT, so the first combo entry becomes the offline default.
			if (gIO.isOffline)  //4.6, for setconfig
			{
				//for the first time getconfig, device has tc 0xff
				if (gIO.TT == 0xff)
				{ 
					cboTypeCode.SelectedIndex = 0;
					gIO.TT =System.Convert.ToByte(cboTypeCode.Text.Substring(1,2),16);
					configured = true;
				}
			}//end if
			
			// Reached when no entry matched gIO.TT and the offline default did not apply. The
			// combo keeps its previous selection.
			if (!configured)
				MessageBox.Show(gIO.module.ID +"has not type "+gIO.TT.ToString("X2")+"h","Error");
			}
		}

		/// <summary>
		/// Re-reads the configuration and asks each existing sub-control to refresh, using the
		/// channel counts to decide which controls exist. The combos themselves are not reloaded
		/// here; LoadConfig does that.
		/// </summary>
		public void UIRefresh()
		{
			// useTT and useFF only receive the returned values; nothing here reads them
			// afterwards.
			ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
			if (ID == "87017Z" || ID == "87017D")
			{
				UpdateSingleEndedUI();
			}
			if (DOCh > 0)
			{
				doAlarm.GetPowerOnSafeConfig();
			}
			if (DICh > 0)
			{
				di.updateRefresh();
				diCnt.LoadCntEdgeUI();
				diCnt.CheckDICntBytes(0);
			}
			if (hasAI) ai.updateRefresh();
			if (gIO.module.aoCh > 0) ao.updateRefresh();
			// The WDT control is checked for null, since only some models create one.
			if (wdt != null) wdt.GetWDTConfig();
			UpdateSummarize();
		}

		/// <summary>
		/// Set to true once, on the first Activated event, and never cleared afterwards.
		/// </summary>
		private bool frmActivated = false;
		
		/// <summary>
		/// Enabled by Closing when a monitor pass was still running. Each tick checks whether that
		/// pass has finished and, once it has, completes the shutdown and stops the timer.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			waitTicks ++;
			// Until gIO.updateFinished is true, the tick does nothing but count.
			if(gIO.updateFinished )
			{
				gIO.quit = true;
				runFlag = false;
				// In debug mode the command pool of the protocol in use is saved before shutdown.
				if (Utility.Debug)
				{
					if (gIO.useProtocol >=1)
					{
						if(!gIO.hasModbusTable)
							gIO.SaveModbusPool(true,false);
						else 
							gIO.SaveModbusPool(true,false);
					}
					
					if (gIO.useProtocol <1)
					{
						gIO.SaveDCONPool(true,false);
					}
					
				}// if Utility.Debug
				
				canShutdown = true;
				activated = false;
				updateFinished = true;
				// Removes the handler added in the constructor, so protocol changes no longer
				// reach this form.
				EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
				// Stops further ticks once shutdown is complete.
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Stops the monitor, waits 100 ms for a running pass, and completes the shutdown at once
		/// if gIO.updateFinished is already set. Otherwise it enables timer1 to finish later. The
		/// close itself is not cancelled.
		/// </summary>
		private void frmAI_VC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			runFlag = false;//to stop thread and release updateFinished
			gIO.hasFinishFirstUpdate = false;
			
			// Gives a pass that is already running time to set gIO.updateFinished before the check
			// below.
			System.Threading.Thread.Sleep(100);
			waitTicks ++;
			// The same shutdown steps as timer1_Tick, minus stopping the timer.
			if(gIO.updateFinished )
			{
				gIO.quit = true;
				runFlag = false;
				if (Utility.Debug)
				{
					if (gIO.useProtocol >=1)
					{
						if(!gIO.hasModbusTable)
							gIO.SaveModbusPool(true,false);
						else 
							gIO.SaveModbusPool(true,false);
					}
									
					if (gIO.useProtocol <1)
					{
						gIO.SaveDCONPool(true,false);
					}
				}// if Utility.Debug
				canShutdown = true;
				activated = false;
				updateFinished = true;
				EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
			}
			else timer1.Enabled = true;
		}

		/// <summary>
		/// Replaces the event list with the command table of the protocol in use: four lines per
		/// entry (name, command, reply, status).
		/// </summary>
		private void btnShowCmd_Click(object sender, System.EventArgs e)
		{
			this.lstEvent.Items.Clear();
			if (gIO.useProtocol <1)
			{
				// Below protocol 1 the protocol-0 table is used; at 1 or more, the Modbus table.
				List<DCONReg> list = gIO.ShowDCONTable();
				if (list.Count > 0)
				{
					foreach(DCONReg item in list)
					{
						lstEvent.Items.Add(item.cmdName);
						lstEvent.Items.Add("cmd = "+item.cmd);
						lstEvent.Items.Add("rec = "+item.rec);
						lstEvent.Items.Add("err = "+item.recStatus);				
					}				
				}			
			}
			else
			{
				List<ModbusReg> list = gIO.ShowModbusTable();
				if (list.Count > 0)
				{
					foreach(ModbusReg item in list)
					{
						lstEvent.Items.Add(item.cmdName);
						lstEvent.Items.Add("cmd = "+item.cmd);
						lstEvent.Items.Add("rec = "+item.rec);
						lstEvent.Items.Add("err = "+item.recStatus);				
					}				
				}
			}

		}

		private void ckSoftWDT_CheckStateChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
		
			this.lstEvent.Items.Clear();
		}

		/// <summary>
		/// Lays out the Set button and the file control, sizes the window, records and translates
		/// UI text, reads and loads the configuration, and sets the title. It then runs one monitor
		/// pass; runFlag is still off because Load comes before Activated, so that pass only sets
		/// the finished flags. The summary is refreshed even when a step throws.
		/// </summary>
		private void frmAI_VC_Load(object sender, System.EventArgs e)
		{
			try
			{
		tabAI.SelectedIndex = 0;
		
		// For modules without ru87K set, the file control is added: visible beside the Set button
		// for remote configurations, hidden beside Exit otherwise. ru87K modules only have the Set
		// button placed.
		if (!(gIO.module.ru87K))
		{
		if (gIO.isRemote == true)		
		{
						
			// For remote configurations the Set button moves from the Configuration page to the
			// form, beside Exit, so it is visible from every tab.
			this.tbConfiguration.Controls.Remove(this.btnSetting);			
			this.Controls.Add(this.btnSetting);//move to parent form
			this.btnSetting.Location = new System.Drawing.Point(this.btnExit.Left+ this.btnExit.Width + 10,this.btnExit.Top);
			this.btnSetting.Text = "Write Configurations to I/O Module";
			iniCtrl = new iniComment(gIO);
			this.Controls.Add(iniCtrl);
			this.iniCtrl.Location =new System.Drawing.Point(this.btnSetting.Left+ this.btnSetting.Width +10,this.btnSetting.Top);
			this.iniCtrl.Height = this.btnSetting.Height+10;
			

		}
		else
		{	
		// Placed 30 pixels in from the Configuration page's right and bottom edges.
		this.btnSetting.Location = new System.Drawing.Point(this.tbConfiguration.Width - this.btnSetting.Width-30,
				this.tbConfiguration.Bottom -this.btnSetting.Height-30 );
		iniCtrl = new iniComment(gIO);
		this.Controls.Add(iniCtrl);
		this.iniCtrl.Location =new System.Drawing.Point(this.btnExit.Left+ this.btnExit.Width +20,this.btnExit.Top);
		this.iniCtrl.btnSaveAs.Height = this.btnExit.Height;
		this.iniCtrl.Visible = false;		
		}//end if is not remote
		iniCtrl.AdjustUI(btnSetting);
		}
		else
		{
			this.btnSetting.Location = new System.Drawing.Point(this.tbConfiguration.Width - this.btnSetting.Width-30,
				this.tbConfiguration.Bottom -this.btnSetting.Height-30 );
		}
		this.btnSetting.Height=btnExit.Height;
		// The window height follows the Exit button, which the 7012 branch of ConfigID may have
		// moved down.
		this.Height = this.btnExit.Top+this.btnExit.Height + this.statusBar.Height+35;
		this.Width = this.tbConfiguration.Left+this.tbConfiguration.Width + 15;
		
		
		if (this.gIO.module.autoConfig && !this.gIO.isOffline)
   		{
   		btnSetting.Enabled = false;
   		}
		activated = false;
		// Records the English texts before any translation replaces them.
		GetUIText();
		// The English texts are saved once per gIO, on the first form opened for it.
		if (gIO.LangSaved == false)
		{
			gIO.LangSaved = true;
			Document.SaveUILanguage(gIO,"English",gIO.uiName, gIO.uiValue,false);				
		}
		// Runs after the texts are recorded, so the recording is never made from translated text.
		LoadUIText();

		//for 7017HL
		if (ID == "7017HL")
		{
			// For 7017HL the filter combo becomes the mode of channels 4 to 7 and writes FF bit 7,
			// while the fast-mode combo covers channels 0 to 3 with bit 5.
			this.lbFilter.Text = "Mode CH:4~7";
			cboInputFilter.Items.Clear();
			cboInputFilter.Items.Add("Normal Mode");
			cboInputFilter.Items.Add("Fast Mode");
			this.lbFastMode.Text = "Mode Ch:0~3";
		}
		
		// LoadConfig reads gIO.TT and gIO.FF, so GetConfig, which is handed gIO by reference, is
		// called first.
		ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
		this.LoadConfig(this.gIO);
		// The alarm outputs' power-on and safe values and the DI counters' counting edge are shown
		// from the start, as UIRefresh shows them.
		if (DOCh > 0) doAlarm.GetPowerOnSafeConfig();
		if (DICh > 0) diCnt.LoadCntEdgeUI();
		
		// Firmware is shown as four hex digits; for example, 4660 is shown as "1234".
		if (this.gIO.isRemote ==true)
		{	
		// A remote configuration shows the firmware but is still labelled as offline.
		this.Text = this.ID + " Firmware[" + string.Format("{0:X4}",Firmware)+"] [Offline Configuration]";	
		} 
		else
		{
		if (this.gIO.isOffline && !this.gIO.isRemote) this.Text = this.ID +" [Offline Configuration]";
		else this.Text = this.ID + " Firmware[" + string.Format("{0:X4}", Firmware)+"]";
		}
		
		// Must run after ConfigID, because it reads the version of each sub-control that was
		// created.
		LoadVer();		
		
		// runFlag is still false here, so this call only sets gIO.updateFinished and
		// gIO.hasFinishFirstUpdate.
		this.RunMonitor();		
		
		System.Threading.Thread.Sleep(100);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message,"Exception at Form Load");
			
			}
			// Outside the try, so the summary is filled even when loading failed.
			UpdateSummarize();			
		}

		/// <summary>
		/// Lists one version line per sub-control, guarded by the same flags that decided whether
		/// each control was created.
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(assemName+".dll Version :"+assemVer);
			lstAbout.Items.Add(IOModule.assemName+".dll Version :"+IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName+".dll Version :"+IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName+".dll Version :"+IOModule.assemVer);
			lstAbout.Items.Add(ioConfig.assemName+".dll Version :"+ioConfig.assemVer);
			if (hasAI) lstAbout.Items.Add(ai.assemName+".dll Version :"+ai.assemVer);
			// The AI alarm and DO alarm lines are tied to the WDT flag.
			if (hasWDT){
			lstAbout.Items.Add(aiAlarm.assemName+".dll Version :"+aiAlarm.assemVer);
			lstAbout.Items.Add(wdt.assemName+".dll Version :"+wdt.assemVer);
			lstAbout.Items.Add(doAlarm.assemName+".dll Version :"+doAlarm.assemVer);
			}
			if (hasAO) lstAbout.Items.Add(ao.assemName+".dll Version :"+ao.assemVer);
			if (hasDI)
			{
			lstAbout.Items.Add(di.assemName+".dll Version :"+di.assemVer);
			if (hasCnt) lstAbout.Items.Add(diCnt.assemName+".dll Version :"+diCnt.assemVer);
			if (hasDILatch) lstAbout.Items.Add(diLatch.assemName+".dll Version :"+diLatch.assemVer);
			}
			// The LED line needs an ID ending in "D", other than 87017D, and an LED control; only
			// the 7012 branch creates one.
			if (gIO.module.ID.Substring(ID.Length-1,1) == "D" && ID !="87017D" && led != null) lstAbout.Items.Add(led.assemName+".dll Version :"+led.assemVer);
			if (gIO.isRemote) 
				lstAbout.Items.Add(iniCtrl.assemName+".dll Version :"+iniCtrl.assemVer);
		}
        /// <summary>
        /// For remote configurations, writes the chosen type code into the stored MODULE_CONFIG
        /// command; live modules take the type code only when Set is pressed.
        /// </summary>
        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
		int index = -1;
		string sCmd = string.Empty;
		string newCmd = string.Empty;
		string dummy;
		byte TT;
		// Runs for every selection change, including those made from code in LoadConfig.
		if (gIO.isRemote == true)
		{
			TT = 0;
			string selText = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];			
			TT = System.Convert.ToByte(selText.Substring(1,2),16);		
			// index stays -1 when no MODULE_CONFIG command is stored, and then nothing is written.
			sCmd = gIO.GetCmd("MODULE_CONFIG",ref index);
			if (index != -1)
			{	
				// Takes 8 characters from position 2 and replaces characters 2 and 3 with the
				// code. Example: "01080600" with code 0x0D becomes "010D0600".
				dummy = sCmd.Substring(2,8);
				//FF
				dummy = dummy.Substring(0,2)+TT.ToString("X2")+dummy.Substring(4,4);
				//send 7017 config				
				gIO.SetCmd(ref index,"25" ,"MODULE_CONFIG",dummy,ref newCmd);
			}
		}
        }

		private void btnRefresh_Click_1(object sender, System.EventArgs e)
		{
			UpdateSummarize();
		}

		private void btnCmdConfig_Click(object sender, System.EventArgs e)
		{
    	gIO.SaveIOSummary();
		}
		#region "Summary Tab"
		/// <summary>
		/// Fills the Summary tab. With operateMode 0 it lists the values read from the module. With
		/// operateMode 1 it shows file values beside module values and marks differing pairs with
		/// "&gt;&gt; " in both lists. Any other mode leaves the lists as they are.
		/// </summary>
		public void UpdateSummarize()
		{
			int temp = 0;
			
			//first load from io config
			string mdFW = "VERSION = " + gIO.module.Firmware;
			// Written only when operateMode is 1.
			string fileFW = "VERSION = " + gIO.module.configFirmware;			
			
			// With operateMode 0 only the module list is rebuilt; the file list is left alone.
			if (gIO.operateMode == 0)
			{
				//refresh
				this.lstIO.Items.Clear();
				
				
				if (gIO.useProtocol < 1)
				{
					// Titles and values are paired by position, and entries with an empty value
					// are skipped.
					if (gIO.offlineTitleList.Count >0)
					{
					foreach (String title in gIO.offlineTitleList)
					{
						string iValue="",item;

						// cmdDescList needs at least as many entries as offlineTitleList.
						iValue = gIO.cmdDescList[temp];
						if (iValue.Length > 0)
						{
						item = string.Format("{0} = {1}",title,gIO.cmdDescList[temp]);
						lstIO.Items.Add(item);	
						}
						temp++;
					}//end foreach
					}//end if offlineTitleList.Count>0
				}//end if <1
				else //protocol >=1
				{
					// At protocol 1 or more, every title is listed, even one with an empty value.
					if (gIO.modGETTitleList.Count >0)
					{					
					foreach (String title in gIO.modGETTitleList)
					{
						string item;
						
						item = string.Format("{0} = {1}",title,gIO.cmdDescList[temp]);
						lstIO.Items.Add(item);	
						temp ++;
					}//end foreach
					}//end if modGETTitleList.Count>0	
				}//end else >=1
			}//end if gIO.operateMode == 0
			else if (gIO.operateMode==1) //append temp.ini to file
			{
					// Both lists start with their firmware lines; the module line is added only
					// for a live module.
					temp = 0;
					lstFile.Items.Clear();
					lstFile.Items.Add(fileFW);
					lstIO.Items.Clear();
					if (!gIO.isOffline)
					{
						lstIO.Items.Add(mdFW);
					}
					
					if (gIO.useProtocol < 1)
					{
						int modIndex = 0;
						// Each file title is looked up among the module's commands. Titles the
						// module does not have are left out of both lists, but temp still
						// advances, so file values stay paired with their titles.
						if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
						{
						foreach(string title in gIO.tempTitleList)
						{
							string f1 =string.Empty,item;
							modIndex = -1;
							// GetCmd sets modIndex to the module's position for that title, or
							// leaves it at -1.
							string f=gIO.GetCmd(title,ref modIndex);
							
							//change diff string					
							if (modIndex!=-1)
							{
							item = string.Format("{0} = {1}",title,gIO.tempDescList[temp]);
							if (gIO.isOffline) {lstFile.Items.Add(item);}
							else 
							{
								if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count >0)
								{
								f1 = string.Format("{0} = {1}",title,gIO.cmdDescList[modIndex]);
								// Example: "A = 1" from the module and "A = 2" from the file
								// appear as ">> A = 1" and ">> A = 2".
								if (f1!=item)
								{
									lstIO.Items.Add(">> "+f1);
									lstFile.Items.Add(">> "+item);
								}
								else 
								{
									lstIO.Items.Add(f1);
									lstFile.Items.Add(item);									
								}
								}
								
							}//end if !gIO.isOffline
							
							}//end if modIndex found cmd from module
							// Advances for every file title, whether or not it matched.
							temp++;
						}//end foreach
						}//end if tempTitleList.Cout>0

						// Offline there is no module to compare against, so Refresh is disabled.
						if (gIO.isOffline)
							btnRefresh.Enabled = false;
					}//end if protocol <1
					else
					{
						if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
						{
						// At protocol 1 or more, module titles are paired with file values by
						// position instead of being looked up by name.
						foreach(string title in gIO.modGETTitleList)
						{
							string item,f1;
							item = string.Format("{0} = {1}",title,gIO.tempDescList[temp]);
							if (gIO.isOffline) lstFile.Items.Add(item);
							else 
							{
							if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count >0)
							{
								f1 = string.Format("{0} = {1}",title,gIO.cmdDescList[temp]);
								if (f1!=item)
								{
									lstIO.Items.Add(">> "+f1);
									lstFile.Items.Add(">> "+item);
								}
								else 
								{
									lstIO.Items.Add(f1);
									lstFile.Items.Add(item);									
								}
							}
							}//end if !gIO.isOffline
							temp++;
						}//end foreach
						}//end if tempTitleList.Cout>0

						if (gIO.isOffline)
							btnRefresh.Enabled = false;
					}//end else protocol >=1

			}//end if gIO.operateMode == 1			
		}
		
		/// <summary>
		/// Writes the offline command list to an ini file in Document.searchResultPath, for
		/// protocols below 1 only. The content is a [COMMENTS] section, a TOTAL line, and one
		/// title=command line per command.
		/// </summary>
		public void SaveOffCmd()
		{
			if (gIO.useProtocol < 1)
			{
			//MA_XXXX.ini
			string p = Document.searchResultPath;
			// The file name comes from Utility.ToIOParameter on this module, plus ".ini".
			string n = Utility.ToIOParameter(this.gIO)+".ini";
			Log log = new Log(p,n);
			log.OpenOverwrite("[SYSTEM]");
			
			List<string> content = new List<string>();
			content.Add("[COMMENTS]");
			foreach (string value in OffLineIO.INIComment)
				{
					content.Add(value);
				}
			// TOTAL is written in hex; for example, 26 commands give "TOTAL=1A".
			content.Add("TOTAL="+string.Format("{0:X}",gIO.offlineCmdList.Count));

			int temp=0;
			foreach (string value in gIO.offlineCmdList)
			{
				content.Add(string.Format("{0}={1}",gIO.offlineTitleList[temp],value));
				temp++;
			}
			log.Overwrite(content);
			}

		}
		#endregion 

		/// <summary>
		/// Only the first activation raises runFlag and the two activation flags. frmActivated
		/// stays true afterwards, so an activation after shutdown does not raise them again.
		/// </summary>
		private void frmAI_VC_Activated(object sender, System.EventArgs e)
		{
			if (frmActivated == false)
			{
				runFlag = true;	//to lunch update thread		
				frmActivated = true;
				activated = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The pages are added to tabAI in a fixed order. The index-based RemoveAt(2) calls and the
		/// TabPages[0]/[1] uses in ConfigID depend on that order.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.txtDSub = new System.Windows.Forms.TextBox();
			this.lbDSub = new System.Windows.Forms.Label();
			this.btnSetting = new System.Windows.Forms.Button();
			this.ckSoftWDT = new System.Windows.Forms.CheckBox();
			this.lbDataFormat = new System.Windows.Forms.Label();
			this.cboDataFormat = new System.Windows.Forms.ComboBox();
			this.lbFastMode = new System.Windows.Forms.Label();
			this.cboFastMode = new System.Windows.Forms.ComboBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.cboInputFilter = new System.Windows.Forms.ComboBox();
			this.lbTypeCode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.lbSingleEnd = new System.Windows.Forms.Label();
			this.ckSingleEnded = new System.Windows.Forms.CheckBox();
			this.tbAO = new System.Windows.Forms.TabPage();
			this.tabAlarm = new System.Windows.Forms.TabPage();
			this.tbDI = new System.Windows.Forms.TabPage();
			this.tabWDT = new System.Windows.Forms.TabPage();
			this.tbLogger = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.btnShowCmd = new System.Windows.Forms.Button();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbSummary = new System.Windows.Forms.TabPage();
			this.btnCmdConfig = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lstFile = new System.Windows.Forms.ListBox();
			this.lstIO = new System.Windows.Forms.ListBox();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.imgList = new System.Windows.Forms.ImageList();
			this.timer1 = new System.Windows.Forms.Timer();
			this.tabAI.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbAI.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbSummary.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 450);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(849, 24);
			// 
			// tabAI
			// 
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tbAO);
			this.tabAI.Controls.Add(this.tabAlarm);
			this.tabAI.Controls.Add(this.tbDI);
			this.tabAI.Controls.Add(this.tabWDT);
			this.tabAI.Controls.Add(this.tbLogger);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbSummary);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(1, 3);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(845, 398);
			this.tabAI.TabIndex = 56;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.txtDSub);
			this.tbConfiguration.Controls.Add(this.lbDSub);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Controls.Add(this.ckSoftWDT);
			this.tbConfiguration.Controls.Add(this.lbDataFormat);
			this.tbConfiguration.Controls.Add(this.cboDataFormat);
			this.tbConfiguration.Controls.Add(this.lbFastMode);
			this.tbConfiguration.Controls.Add(this.cboFastMode);
			this.tbConfiguration.Controls.Add(this.lbFilter);
			this.tbConfiguration.Controls.Add(this.cboInputFilter);
			this.tbConfiguration.Controls.Add(this.lbTypeCode);
			this.tbConfiguration.Controls.Add(this.cboTypeCode);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(837, 369);
			this.tbConfiguration.Text = "Configuration";
			// 
			// txtDSub
			// 
			this.txtDSub.Location = new System.Drawing.Point(114, 313);
			this.txtDSub.Name = "txtDSub";
			this.txtDSub.Size = new System.Drawing.Size(94, 23);
			this.txtDSub.TabIndex = 112;
			this.txtDSub.Text = "0";
			this.txtDSub.Visible = false;
			// 
			// lbDSub
			// 
			this.lbDSub.Location = new System.Drawing.Point(8, 313);
			this.lbDSub.Name = "lbDSub";
			this.lbDSub.Size = new System.Drawing.Size(109, 19);
			this.lbDSub.Text = "DSub Connector";
			this.lbDSub.Visible = false;
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(426, 236);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(234, 27);
			this.btnSetting.TabIndex = 106;
			this.btnSetting.Text = "Set Module Configurations";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// ckSoftWDT
			// 
			this.ckSoftWDT.Location = new System.Drawing.Point(7, 288);
			this.ckSoftWDT.Name = "ckSoftWDT";
			this.ckSoftWDT.Size = new System.Drawing.Size(375, 22);
			this.ckSoftWDT.TabIndex = 101;
			this.ckSoftWDT.Text = "Enable timeout checking when receiving Commands";
			this.ckSoftWDT.Visible = false;
			this.ckSoftWDT.CheckStateChanged += new System.EventHandler(this.ckSoftWDT_CheckStateChanged);
			// 
			// lbDataFormat
			// 
			this.lbDataFormat.Location = new System.Drawing.Point(5, 147);
			this.lbDataFormat.Name = "lbDataFormat";
			this.lbDataFormat.Size = new System.Drawing.Size(109, 16);
			this.lbDataFormat.Text = "Analog Format";
			// 
			// cboDataFormat
			// 
			this.cboDataFormat.Location = new System.Drawing.Point(126, 142);
			this.cboDataFormat.Name = "cboDataFormat";
			this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
			this.cboDataFormat.TabIndex = 78;
			this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
			// 
			// lbFastMode
			// 
			this.lbFastMode.Location = new System.Drawing.Point(5, 171);
			this.lbFastMode.Name = "lbFastMode";
			this.lbFastMode.Size = new System.Drawing.Size(110, 16);
			this.lbFastMode.Text = "Sample Mode";
			// 
			// cboFastMode
			// 
			this.cboFastMode.Location = new System.Drawing.Point(125, 166);
			this.cboFastMode.Name = "cboFastMode";
			this.cboFastMode.Size = new System.Drawing.Size(124, 23);
			this.cboFastMode.TabIndex = 75;
			this.cboFastMode.SelectedIndexChanged += new System.EventHandler(this.cboFastMode_SelectedIndexChanged);
			// 
			// lbFilter
			// 
			this.lbFilter.Location = new System.Drawing.Point(5, 195);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(110, 16);
			this.lbFilter.Text = "60/50 Hz";
			// 
			// cboInputFilter
			// 
			this.cboInputFilter.Location = new System.Drawing.Point(125, 190);
			this.cboInputFilter.Name = "cboInputFilter";
			this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
			this.cboInputFilter.TabIndex = 72;
			this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
			// 
			// lbTypeCode
			// 
			this.lbTypeCode.Location = new System.Drawing.Point(5, 219);
			this.lbTypeCode.Name = "lbTypeCode";
			this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
			this.lbTypeCode.Text = "Type Code";
			// 
			// cboTypeCode
			// 
			this.cboTypeCode.Location = new System.Drawing.Point(125, 214);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
			this.cboTypeCode.TabIndex = 69;
			this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
			// 
			// tbAI
			// 
			this.tbAI.Controls.Add(this.lbSingleEnd);
			this.tbAI.Controls.Add(this.ckSingleEnded);
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(837, 369);
			this.tbAI.Text = "AI";
			// 
			// lbSingleEnd
			// 
			this.lbSingleEnd.Location = new System.Drawing.Point(161, 337);
			this.lbSingleEnd.Name = "lbSingleEnd";
			this.lbSingleEnd.Size = new System.Drawing.Size(108, 20);
			this.lbSingleEnd.Text = "SingleEnd";
			this.lbSingleEnd.Visible = false;
			// 
			// ckSingleEnded
			// 
			this.ckSingleEnded.Location = new System.Drawing.Point(4, 335);
			this.ckSingleEnded.Name = "ckSingleEnded";
			this.ckSingleEnded.Size = new System.Drawing.Size(138, 22);
			this.ckSingleEnded.TabIndex = 59;
			this.ckSingleEnded.Text = "Enable SingleEnded";
			this.ckSingleEnded.Visible = false;
			this.ckSingleEnded.CheckStateChanged += new System.EventHandler(this.ckSingleEnded_CheckStateChanged);
			// 
			// tbAO
			// 
			this.tbAO.Location = new System.Drawing.Point(4, 25);
			this.tbAO.Name = "tbAO";
			this.tbAO.Size = new System.Drawing.Size(837, 369);
			this.tbAO.Text = "AO";
			// 
			// tabAlarm
			// 
			this.tabAlarm.Location = new System.Drawing.Point(4, 25);
			this.tabAlarm.Name = "tabAlarm";
			this.tabAlarm.Size = new System.Drawing.Size(837, 369);
			this.tabAlarm.Text = "DO/Alarm";
			// 
			// tbDI
			// 
			this.tbDI.Location = new System.Drawing.Point(4, 25);
			this.tbDI.Name = "tbDI";
			this.tbDI.Size = new System.Drawing.Size(837, 369);
			this.tbDI.Text = "DI";
			// 
			// tabWDT
			// 
			this.tabWDT.Location = new System.Drawing.Point(4, 25);
			this.tabWDT.Name = "tabWDT";
			this.tabWDT.Size = new System.Drawing.Size(837, 369);
			this.tabWDT.Text = "Host WDT";
			// 
			// tbLogger
			// 
			this.tbLogger.Location = new System.Drawing.Point(4, 25);
			this.tbLogger.Name = "tbLogger";
			this.tbLogger.Size = new System.Drawing.Size(837, 369);
			this.tbLogger.Text = "Logger Configuration";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.btnShowCmd);
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(837, 369);
			this.tbEvent.Text = "Commands Log";
			// 
			// btnShowCmd
			// 
			this.btnShowCmd.Location = new System.Drawing.Point(391, 338);
			this.btnShowCmd.Name = "btnShowCmd";
			this.btnShowCmd.Size = new System.Drawing.Size(149, 25);
			this.btnShowCmd.TabIndex = 128;
			this.btnShowCmd.Text = "Export Commands";
			this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(195, 338);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 25);
			this.ckLogOption.TabIndex = 110;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(831, 322);
			this.lstEvent.TabIndex = 109;
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 338);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
			this.btnSaveEvent.TabIndex = 108;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(578, 338);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 25);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbSummary
			// 
			this.tbSummary.Controls.Add(this.btnCmdConfig);
			this.tbSummary.Controls.Add(this.label5);
			this.tbSummary.Controls.Add(this.btnRefresh);
			this.tbSummary.Controls.Add(this.label4);
			this.tbSummary.Controls.Add(this.lstFile);
			this.tbSummary.Controls.Add(this.lstIO);
			this.tbSummary.Location = new System.Drawing.Point(4, 25);
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.Size = new System.Drawing.Size(837, 369);
			this.tbSummary.Text = "Summary";
			// 
			// btnCmdConfig
			// 
			this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnCmdConfig.Location = new System.Drawing.Point(100, 339);
			this.btnCmdConfig.Name = "btnCmdConfig";
			this.btnCmdConfig.Size = new System.Drawing.Size(234, 27);
			this.btnCmdConfig.TabIndex = 151;
			this.btnCmdConfig.Text = "save to path\\cmd_config\\";
			this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(411, 2);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(233, 22);
			this.label5.Text = "Configurations loaded from file";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnRefresh.Location = new System.Drawing.Point(3, 338);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(91, 28);
			this.btnRefresh.TabIndex = 149;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click_1);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 2);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(272, 22);
			this.label4.Text = "Configurations loaded from module";
			// 
			// lstFile
			// 
			this.lstFile.Location = new System.Drawing.Point(406, 27);
			this.lstFile.Name = "lstFile";
			this.lstFile.Size = new System.Drawing.Size(428, 306);
			this.lstFile.TabIndex = 148;
			// 
			// lstIO
			// 
			this.lstIO.Location = new System.Drawing.Point(6, 27);
			this.lstIO.Name = "lstIO";
			this.lstIO.Size = new System.Drawing.Size(394, 306);
			this.lstIO.TabIndex = 147;
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(837, 369);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(8, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(815, 338);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(5, 412);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 55;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frmAI_VC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(849, 474);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.tabAI);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAI_VC";
			this.Text = "frmAI_VC";
			this.Load += new System.EventHandler(this.frmAI_VC_Load);
			this.Activated += new System.EventHandler(this.frmAI_VC_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAI_VC_Closing);
			this.tabAI.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbAI.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbSummary.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
