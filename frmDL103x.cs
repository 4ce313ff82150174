/*
 * Declares the Windows Forms controls a partial Form class works with, plus one I/O object and
 * seven controller references, and releases the form's component container when the form is
 * disposed. The controls follow repeating patterns keyed by suffix: a value text box with a label
 * and a clear button, an offset text box with up and down buttons, and an enable check box, mode
 * combo box and limit text box. The CIO instance is built with the form, while the controller
 * fields start out null and must be assigned before they are used. Dispose releases the components
 * container first and then hands off to Form's own disposal.
 */
using LANNOTRA;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frmDL103x : Form
    {
        #region controls

        /// <summary>
        /// Six labels with suffixes Cnt5 down to Cnt0. Other groups declared below use the same 0
        /// to 5 numbering, so a change to one index usually has to be repeated across every PMCnt,
        /// pCnt and Cnt group.
        /// </summary>
        private System.Windows.Forms.Label lbPMAlarmCnt5;
        private System.Windows.Forms.Label lbPMAlarmCnt4;
        private System.Windows.Forms.Label lbPMAlarmCnt3;
        private System.Windows.Forms.Label lbPMAlarmCnt2;
        private System.Windows.Forms.Label lbPMAlarmCnt1;
        private System.Windows.Forms.Label lbPMAlarmCnt0;
        /// <summary>
        /// Check box, combo box and text box triplets for suffixes PMCnt5 down to PMCnt2 come in
        /// that order. The PMCnt1 and PMCnt0 triplets sit much further down, next to tbAlarm, so a
        /// search must cover both places.
        /// </summary>
        private System.Windows.Forms.CheckBox ckHPMCnt5;
        private System.Windows.Forms.ComboBox cboModePMCnt5;
        private System.Windows.Forms.TextBox txtHLimitPMCnt5;
        private System.Windows.Forms.CheckBox ckHPMCnt4;
        private System.Windows.Forms.ComboBox cboModePMCnt4;
        private System.Windows.Forms.TextBox txtHLimitPMCnt4;
        private System.Windows.Forms.CheckBox ckHPMCnt3;
        private System.Windows.Forms.ComboBox cboModePMCnt3;
        private System.Windows.Forms.TextBox txtHLimitPMCnt3;
        private System.Windows.Forms.CheckBox ckHPMCnt2;
        private System.Windows.Forms.ComboBox cboModePMCnt2;
        private System.Windows.Forms.TextBox txtHLimitPMCnt2;
        /// <summary>
        /// tabAI is the TabControl itself, and tbAI is one of its pages. The fields hold nine
        /// TabPage objects in all: tbConfiguration, tbAI, tbAlarm, tbDO, tbWDT, tbLogger, tbEvent,
        /// tbSummary and tbAbout. The two similar names are easy to mix up when editing.
        /// </summary>
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Most of the Humid, DewC, DewF, TempF and TempC displays come with two label and button
        /// pairs, one prefixed L and one prefixed H. TempC's pair is declared further down, next to
        /// its picture boxes.
        /// </summary>
        private System.Windows.Forms.Label lbLAlarmHumid;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnLClearHumid;
        private System.Windows.Forms.TextBox txtAIDewF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbHAlarmHumid;
        private System.Windows.Forms.TextBox txtAITempF;
        private System.Windows.Forms.Button btnHClearHumid;
        private System.Windows.Forms.Label lbLAlarmDewC;
        private System.Windows.Forms.Button btnLClearDewC;
        private System.Windows.Forms.Label lbLAlarmDewF;
        private System.Windows.Forms.Button btnLClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewF;
        private System.Windows.Forms.Button btnHClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewC;
        private System.Windows.Forms.Label lbLAlarmTempF;
        private System.Windows.Forms.Button btnHClearDewC;
        private System.Windows.Forms.Button btnLClearTempF;
        private System.Windows.Forms.Label lbHAlarmTempF;
        private System.Windows.Forms.Button btnHClearTempF;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// rdo01th and rdo1th are a pair of radio buttons. Only one radio button can be checked
        /// within a single container, but the container they are placed in is not set by these
        /// declarations.
        /// </summary>
        private System.Windows.Forms.RadioButton rdo01th;
        private System.Windows.Forms.RadioButton rdo1th;
        /// <summary>
        /// Each offset here comes as an up button, a down button and a text box, declared in that
        /// order for humidity and temperature. The PM10, PM1 and PM groups below follow the same
        /// order.
        /// </summary>
        private System.Windows.Forms.Button btnHumidityUp;
        private System.Windows.Forms.Button btnHumidityDown;
        private System.Windows.Forms.TextBox txtHumidityOffset;
        private System.Windows.Forms.Button btnTemperatureUp;
        private System.Windows.Forms.Button btnTemperatureDown;
        private System.Windows.Forms.TextBox txtTemperatureOffset;
        private System.Windows.Forms.Label lbHumidity;
        private System.Windows.Forms.PictureBox picDT;
        private System.Windows.Forms.Label lbLAlarmTempC;
        private System.Windows.Forms.PictureBox picDTF;
        private System.Windows.Forms.Button btnLClearTempC;
        private System.Windows.Forms.PictureBox picT;
        private System.Windows.Forms.Label lbDew;
        private System.Windows.Forms.TextBox txtAIDewC;
        private System.Windows.Forms.PictureBox picTF;
        private System.Windows.Forms.TextBox txtAIHumid;
        private System.Windows.Forms.Label lbHAlarmTempC;
        private System.Windows.Forms.TextBox txtAITempC;
        private System.Windows.Forms.Button btnHClearTempC;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Button and label pairs numbered 5 down to 0, each button declared just before its label.
        /// The PM10 and PM1 pairs that follow use the same button-then-label order.
        /// </summary>
        private System.Windows.Forms.Button btnHClearCnt5;
        private System.Windows.Forms.Label lbHAlarmCnt5;
        private System.Windows.Forms.Button btnHClearCnt4;
        private System.Windows.Forms.Label lbHAlarmCnt4;
        private System.Windows.Forms.Button btnHClearCnt3;
        private System.Windows.Forms.Label lbHAlarmCnt3;
        private System.Windows.Forms.Button btnHClearCnt2;
        private System.Windows.Forms.Label lbHAlarmCnt2;
        private System.Windows.Forms.Button btnHClearCnt1;
        private System.Windows.Forms.Label lbHAlarmCnt1;
        private System.Windows.Forms.Button btnHClearCnt0;
        private System.Windows.Forms.Label lbHAlarmCnt0;
        private System.Windows.Forms.Button btnHClearPM10;
        private System.Windows.Forms.Label lbHAlarmPM10;
        private System.Windows.Forms.Button btnHClearPM1;
        private System.Windows.Forms.Label lbHAlarmPM1;
        /// <summary>
        /// Label and text box pairs for counts 5 down to 0. The text boxes use a lowercase p in
        /// txtpCnt, unlike the PMCnt prefix used elsewhere, so a search on PMCnt will not find
        /// them.
        /// </summary>
        private System.Windows.Forms.Label lbPMCnt5;
        private System.Windows.Forms.TextBox txtpCnt5;
        private System.Windows.Forms.Label lbPMCnt4;
        private System.Windows.Forms.TextBox txtpCnt4;
        private System.Windows.Forms.Label lbPMCnt3;
        private System.Windows.Forms.TextBox txtpCnt3;
        private System.Windows.Forms.Label lbPMCnt2;
        private System.Windows.Forms.TextBox txtpCnt2;
        private System.Windows.Forms.Label lbPMCnt1;
        private System.Windows.Forms.TextBox txtpCnt1;
        private System.Windows.Forms.Label lbPMCnt0;
        private System.Windows.Forms.TextBox txtpCnt0;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbPM10;
        private System.Windows.Forms.TextBox txtAIPM10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbPM1;
        private System.Windows.Forms.TextBox txtAIPM1;
        private System.Windows.Forms.Label lbHAlm;
        private System.Windows.Forms.Label lbLAlm;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// PM10, PM1 and PM offsets each follow the up, down, text box order.
        /// </summary>
        private System.Windows.Forms.Button btnPM10_Up_Offset;
        private System.Windows.Forms.Button btnPM10_Down_Offset;
        private System.Windows.Forms.TextBox txtPM10Offset;
        private System.Windows.Forms.Button btnPM1_Up_Offset;
        private System.Windows.Forms.Button btnPM1_Down_Offset;
        private System.Windows.Forms.TextBox txtPM1Offset;
        private System.Windows.Forms.Label lbDegree;
        private System.Windows.Forms.Button btnPM_Up_Offset;
        private System.Windows.Forms.Button btnPM_Down_Offset;
        private System.Windows.Forms.TextBox txtPMOffset;
        /// <summary>
        /// The CO and CO2 offset controls are interleaved: both up buttons, then both down buttons,
        /// then both text boxes. Matching each button to its box therefore depends on the CO or CO2
        /// in its name, not on where it is declared.
        /// </summary>
        private System.Windows.Forms.Button btnCO_Up_Offset;
        private System.Windows.Forms.Button btnCO2_Up_Offset;
        private System.Windows.Forms.Button btnCO_Down_Offset;
        private System.Windows.Forms.Button btnCO2_Down_Offset;
        private System.Windows.Forms.TextBox txtCOOffset;
        private System.Windows.Forms.TextBox txtCO2Offset;
        /// <summary>
        /// A second radio button pair, rdo1 and rdo10, kept separate from rdo01th and rdo1th above.
        /// </summary>
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdo10;
        private System.Windows.Forms.Button btnHClearCO;
        private System.Windows.Forms.Button btnHClearCO2;
        private System.Windows.Forms.Label lbCO;
        private System.Windows.Forms.TextBox txtAICO;
        private System.Windows.Forms.Label lbCO2;
        private System.Windows.Forms.TextBox txtAICO2;
        private System.Windows.Forms.PictureBox picPM;
        private System.Windows.Forms.Label lbHAlarmCO;
        private System.Windows.Forms.Label lbPM25;
        private System.Windows.Forms.TextBox txtAIPM25;
        private System.Windows.Forms.Label lbHAlarmCO2;
        private System.Windows.Forms.Button btnHClearPM;
        private System.Windows.Forms.Label lbHAlarmPM25;
        private System.Windows.Forms.TabPage tbAlarm;
        /// <summary>
        /// The remaining PMCnt1 and PMCnt0 triplets, in the same check box, combo box, text box
        /// order as PMCnt5 to PMCnt2.
        /// </summary>
        private System.Windows.Forms.CheckBox ckHPMCnt1;
        private System.Windows.Forms.ComboBox cboModePMCnt1;
        private System.Windows.Forms.TextBox txtHLimitPMCnt1;
        private System.Windows.Forms.CheckBox ckHPMCnt0;
        private System.Windows.Forms.ComboBox cboModePMCnt0;
        private System.Windows.Forms.TextBox txtHLimitPMCnt0;
        /// <summary>
        /// PM10 and PM1 each get a check box, picture box, label, combo box and high-limit text
        /// box.
        /// </summary>
        private System.Windows.Forms.CheckBox ckHPM10;
        private System.Windows.Forms.PictureBox pic10;
        private System.Windows.Forms.Label lbPM10Alarm;
        private System.Windows.Forms.ComboBox cboModePM10;
        private System.Windows.Forms.TextBox txtHLimitPM10;
        private System.Windows.Forms.CheckBox ckHPM1;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label lbPM1Alarm;
        private System.Windows.Forms.ComboBox cboModePM1;
        private System.Windows.Forms.TextBox txtHLimitPM1;
        /// <summary>
        /// The buzzer controls are declared twice over. cboBuzzerMode and txtBuzzerTime are here,
        /// and cboBuzzer and txtBuzzer come further down. They are four separate fields, so
        /// changing one does not affect the other pair.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBuzzerMode;
        private System.Windows.Forms.Label lbTimeSec;
        private System.Windows.Forms.TextBox txtBuzzerTime;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Only five quantities have a txtLLimit text box: TempF, DewF, Humid, DewC and TempC. CO,
        /// CO2, PM25, PM10, PM1, the six PMCnt counts, TVOC and HCHO have only a txtHLimit box, so
        /// code that reads low limits has to handle just those five.
        /// </summary>
        private System.Windows.Forms.CheckBox ckHTemF;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtLLimitTempF;
        private System.Windows.Forms.ComboBox cboModeTempF;
        private System.Windows.Forms.TextBox txtHLimitTempF;
        private System.Windows.Forms.CheckBox ckHDewF;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboModeDewF;
        private System.Windows.Forms.TextBox txtHLimitDewF;
        private System.Windows.Forms.TextBox txtLLimitDewF;
        private System.Windows.Forms.CheckBox ckHCO;
        private System.Windows.Forms.Label lbCOppm;
        private System.Windows.Forms.ComboBox cboModeCO;
        private System.Windows.Forms.TextBox txtHLimitCO;
        /// <summary>
        /// The check boxes for DewC, TemC, Hum, CO2 and PM25 are declared together, apart from
        /// their combo boxes and limit boxes. The temperature check boxes use Tem rather than Temp,
        /// unlike txtHLimitTempC and cboModeTempC.
        /// </summary>
        private System.Windows.Forms.CheckBox ckHDewC;
        private System.Windows.Forms.CheckBox ckHTemC;
        private System.Windows.Forms.CheckBox ckHHum;
        private System.Windows.Forms.CheckBox ckHCO2;
        private System.Windows.Forms.CheckBox ckHPM25;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pic25;
        private System.Windows.Forms.Label lbCO2ppm;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbPM25Alarm;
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
        private System.Windows.Forms.ComboBox cboModePM25;
        private System.Windows.Forms.TextBox txtHLimitPM25;
        private System.Windows.Forms.Button btnSetAlarm;
        private System.Windows.Forms.Label lbLowLimit;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbHighLimit;
        /// <summary>
        /// The tbDO page fields: a panel, four check boxes numbered 0 to 3 with a capital K in
        /// cKDO, three radio buttons, and two buttons.
        /// </summary>
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.Panel panelDO;
        private System.Windows.Forms.CheckBox cKDO3;
        private System.Windows.Forms.CheckBox cKDO2;
        private System.Windows.Forms.CheckBox cKDO1;
        private System.Windows.Forms.CheckBox cKDO0;
        private System.Windows.Forms.Label lbDO;
        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbLogger;
        private System.Windows.Forms.TabPage tbEvent;
        /// <summary>
        /// These event-list controls come as a ListBox with buttons to clear it and save it, plus a
        /// log option check box.
        /// </summary>
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        /// <summary>
        /// Summary controls include two list boxes, lstFile and lstIO, and a refresh button.
        /// </summary>
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Button btnCmdConfig;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.ComboBox cboBuzzer;
        private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// This is a System.Windows.Forms.Timer, so its Tick event runs on the form's UI thread. A
        /// Tick handler can update these controls directly without Invoke, but a long-running
        /// handler will freeze the form.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txtBuzzer;
        private System.Windows.Forms.Label lbAlmBuzzer;
        private System.Windows.Forms.CheckBox ckBaseLine;
        /// <summary>
        /// This is the StatusBar class, not StatusStrip, so it is driven through its Text and
        /// Panels members rather than a ToolStrip item collection.
        /// </summary>
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Label lbSec;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbTVOC;
        private System.Windows.Forms.TextBox txtTVOC;
        private System.Windows.Forms.Label lbHCHO;
        private System.Windows.Forms.TextBox txtHCHO;
        private System.Windows.Forms.Button btnHClearTVOC;
        private System.Windows.Forms.Button btnHClearHCHO;
        private System.Windows.Forms.Label lbHAlarmTVOC;
        private System.Windows.Forms.Label lbHAlarmHCHO;
        /// <summary>
        /// The TVOC and HCHO offset buttons are interleaved in the same way as CO and CO2: both up
        /// buttons, both down buttons, then the two text boxes.
        /// </summary>
        private System.Windows.Forms.Button btn_TVOC_up_offset;
        private System.Windows.Forms.Button btn_HCHO_up_offset;
        private System.Windows.Forms.Button btn_TVOC_down_offset;
        private System.Windows.Forms.Button btn_HCHO_down_offset;
        private System.Windows.Forms.TextBox txtTVOCOffset;
        private System.Windows.Forms.TextBox txtHCHOOffset;
        /// <summary>
        /// Unlike the other alarm check boxes, ckTVOC has no H prefix. In the HCHO group, the label
        /// is named lbalmCHOH, so searching for the HCHO suffix will not find it.
        /// </summary>
        private System.Windows.Forms.CheckBox ckTVOC;
        private System.Windows.Forms.Label lbalmTVOC;
        private System.Windows.Forms.ComboBox cboModeTVOC;
        private System.Windows.Forms.TextBox txtHLimitTVOC;
        private System.Windows.Forms.CheckBox ckHCHO;
        private System.Windows.Forms.Label lbalmCHOH;
        private System.Windows.Forms.ComboBox cboModeHCHO;
        private System.Windows.Forms.TextBox txtHLimitHCHO;

        #endregion

        #region define

        /// <summary>
        /// The field initializer creates this object when the form is constructed, before any
        /// constructor body runs. Because it is public and never null at that point, other code
        /// holding the form can reach it right away.
        /// </summary>
        public CIO gIO = new CIO();

        /// <summary>
        /// None of these seven fields has an initializer, so each stays null until some code
        /// assigns it. Calling a member on one before then throws a NullReferenceException.
        /// </summary>
        ConfigCtrl ioConfig;    //DL103x config contorl.
        WDTCtrl wdt;         //DL103x WDT contorl.
        logCtrl log;             //DL103x log contorl.
        wifiConfig wifiCtrl;   //wifi cmd control.
        bleCtrl ble;     //ble cmd control.
        iniComment iniCtrl;      //Ini control.
        dipSwCtrl dipSW;         //Dip switch control.
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call. On the finalizer path it is
            // false, and managed objects such as components must not be touched. The null check
            // covers a form that never created a components container.
            if (disposing && (components != null))
            {
                // This disposes every component that was added to the container, separately from
                // the child controls that Form disposes through its Controls collection.
                components.Dispose();
            }
            // Calling base.Dispose last lets Form release its child controls and window handle
            // after the container has been cleaned up. Skipping this call would leave those
            // resources to the finalizer.
            base.Dispose(disposing);
        }
    }
}
