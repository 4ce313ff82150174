namespace LANNOTRA
{
    public partial class frmDL302 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.TabPage tbSystem;
        private System.Windows.Forms.Label lbLCD;
        private System.Windows.Forms.CheckBox ckBaseLine;
        private System.Windows.Forms.Label lbBackLigh;
        private System.Windows.Forms.TextBox txtBackLight;
        private System.Windows.Forms.TrackBar trkBackLight;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Panel panelSys;
        private System.Windows.Forms.Panel panelDO;
        private System.Windows.Forms.CheckBox cKDO0;
        private System.Windows.Forms.Label lbDO0;
        private System.Windows.Forms.Label lbSec;
        private System.Windows.Forms.TextBox txtBuzzer;
        private System.Windows.Forms.Label lbAlmBuzzer;
        private System.Windows.Forms.TrackBar trkBuzzer;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.Button btnHClearCO2;
        private System.Windows.Forms.Label lbHAlarmDewC;
        private System.Windows.Forms.Button btnHClearDewC;
        private System.Windows.Forms.Label lbHAlarmHumid;
        private System.Windows.Forms.Button btnHClearHumid;
        private System.Windows.Forms.Label lbHAlarmTempC;
        private System.Windows.Forms.Button btnHClearTempC;
        private System.Windows.Forms.Label lbHAlarmCO2;
        private System.Windows.Forms.Button btnHClearCO;
        private System.Windows.Forms.Label lbHAlarmCO;
        private System.Windows.Forms.Label lbHAlm;
        private System.Windows.Forms.Label lbCO2;
        private System.Windows.Forms.TextBox txtAICO2;
        private System.Windows.Forms.PictureBox picDTF;
        private System.Windows.Forms.Button btnHumidityUp;
        private System.Windows.Forms.TextBox txtAIHumid;
        private System.Windows.Forms.Button btnHumidityDown;
        private System.Windows.Forms.PictureBox picTF;
        private System.Windows.Forms.TextBox txtHumidityOffset;
        private System.Windows.Forms.PictureBox picDT;
        private System.Windows.Forms.Label lbHumidity;
        private System.Windows.Forms.TextBox txtAIDewC;
        private System.Windows.Forms.Label lbDew;
        private System.Windows.Forms.Button btnTemperatureUp;
        private System.Windows.Forms.PictureBox picT;
        private System.Windows.Forms.Button btnTemperatureDown;
        private System.Windows.Forms.TextBox txtTemperatureOffset;
        private System.Windows.Forms.TextBox txtAITempC;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbCO;
        private System.Windows.Forms.TextBox txtAICO;
        private System.Windows.Forms.RadioButton rdo1th;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.Label lbDegree;
        private System.Windows.Forms.Label lbCO2ppm;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbCOppm;
        private System.Windows.Forms.TextBox txtLLimitHumid;
        private System.Windows.Forms.ComboBox cboModeDewC;
        private System.Windows.Forms.TextBox txtHLimitDewC;
        private System.Windows.Forms.TextBox txtLLimitDewC;
        private System.Windows.Forms.ComboBox cboModeCO2;
        private System.Windows.Forms.TextBox txtHLimitCO2;
        private System.Windows.Forms.TextBox txtLLimitTempC;
        private System.Windows.Forms.ComboBox cboModeHumid;
        private System.Windows.Forms.TextBox txtHLimitHumid;
        private System.Windows.Forms.ComboBox cboModeTempC;
        private System.Windows.Forms.TextBox txtHLimitTempC;
        private System.Windows.Forms.ComboBox cboModeCO;
        private System.Windows.Forms.TextBox txtHLimitCO;
        private System.Windows.Forms.Button btnSetAlarm;
        private System.Windows.Forms.Label lbLowLimit;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbHighLimit;
        private System.Windows.Forms.Label lbLAlarmDewC;
        private System.Windows.Forms.Button btnLClearDewC;
        private System.Windows.Forms.Label lbLAlarmHumid;
        private System.Windows.Forms.Button btnLClearHumid;
        private System.Windows.Forms.Label lbLAlarmTempC;
        private System.Windows.Forms.Button btnLClearTempC;
        private System.Windows.Forms.Label lbLAlm;
        private System.Windows.Forms.TabPage tbLogger;
        private System.Windows.Forms.CheckBox cKDO3;
        private System.Windows.Forms.Label lbDO3;
        private System.Windows.Forms.CheckBox cKDO2;
        private System.Windows.Forms.Label lbDO2;
        private System.Windows.Forms.CheckBox cKDO1;
        private System.Windows.Forms.Label lbDO1;
        private System.Windows.Forms.TabPage tbBlueTooth;
        private System.Windows.Forms.Label lbLAlarmTempF;
        private System.Windows.Forms.Button btnLClearTempF;
        private System.Windows.Forms.Label lbHAlarmTempF;
        private System.Windows.Forms.Button btnHClearTempF;
        private System.Windows.Forms.TextBox txtAITempF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbLAlarmDewF;
        private System.Windows.Forms.Button btnLClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewF;
        private System.Windows.Forms.Button btnHClearDewF;
        private System.Windows.Forms.TextBox txtAIDewF;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboModeDewF;
        private System.Windows.Forms.TextBox txtHLimitDewF;
        private System.Windows.Forms.TextBox txtLLimitDewF;
        private System.Windows.Forms.TextBox txtLLimitTempF;
        private System.Windows.Forms.ComboBox cboModeTempF;
        private System.Windows.Forms.TextBox txtHLimitTempF;
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCO_Up_Offset;
        private System.Windows.Forms.Button btnCO2_Up_Offset;
        private System.Windows.Forms.Button btnCO_Down_Offset;
        private System.Windows.Forms.Button btnCO2_Down_Offset;
        private System.Windows.Forms.TextBox txtCOOffset;
        private System.Windows.Forms.TextBox txtCO2Offset;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rdo10;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCmdConfig;

        public CIO gIO;
        private ConfigCtrl ioConfig;
        private WDTCtrl wdt;
        private iniComment iniCtrl;
        private wifiConfig wifiCtrl;
        private logCtrl log;
        private bleCtrl ble;
        private dipSwCtrl dipSW;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
