/*
 * Main window of a battery-monitoring desktop tool. Its constructor builds one child page per
 * function for channel 0 inside panel_Main. SetFormVisible, driven by the page buttons through
 * _SwitchPanel, hides every page and shows the chosen one for the current channel. A
 * self-re-arming thread-pool timer hands a tick to the window thread about once a second, and each
 * tick redraws the clock, the SOC picture, the protection-flag labels and the port labels from
 * Data and from the link-state text UART_SH367303.g_TargetState, which the constructor and the
 * tick both write. Menu handlers switch language, scanning and logging, open the port and
 * firmware-update dialogs, and load or save data-flash text files through the Flash page;
 * PictureBoxInitial has to run before the timers start, because each tick reads the picture lists
 * it fills.
 */
using Fennovel.BP.DataStruct;
using Fennovel.BP.GUI;
using Fennovel.BP.GUI.subGUI;
using Fennovel.BP.USBCOM;
using Fennovel.BP.USBCOM.UART;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace Fennovel.BP
{
    public class MainForm : Form
    {
        /// <summary>
        /// Per-channel view of the scanning flag, so callers can write MainForm.IsScaning[i].
        /// Indices below MaxChannel read and write the IsScaning property of that channel's
        /// Form_SBS; a larger index reads as false and a write to it is dropped.
        /// </summary>
        public class IsScaningClass
        {
            public bool this[int ChannelIndex]
            {
                get
                {
                    if (ChannelIndex < MaxChannel)
                    {
                        // Each channel has its own SBS page, and the flag is held there rather
                        // than in this class.
                        return GUI.Form_SBS.GetSelectForm(ChannelIndex).IsScaning;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {
                    if (ChannelIndex < MaxChannel)
                    {
                        GUI.Form_SBS.GetSelectForm(ChannelIndex).IsScaning = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as IsScaningClass for the logging flag: indices below MaxChannel go to that
        /// channel's Form_SBS.IsLoging, larger ones read false and ignore writes.
        /// </summary>
        public class IsLogingClass
        {
            public bool this[int ChannelIndex]
            {
                get
                {
                    if (ChannelIndex < MaxChannel)
                    {
                        return GUI.Form_SBS.GetSelectForm(ChannelIndex).IsLoging;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {
                    if (ChannelIndex < MaxChannel)
                    {
                        GUI.Form_SBS.GetSelectForm(ChannelIndex).IsLoging = value;
                    }
                }
            }
        }
        /// <summary>
        /// Values used by the last picture redraw; a tick redraws only when the link text, SOC
        /// bucket or charge flag differs from these. pic_PrevSOC starts at -1, which no bucket from
        /// a non-negative SOC equals, so the first such tick always draws.
        /// </summary>
        private string pic_PrevStatus = "";
        private int pic_PrevSOC = -1;
        private bool pic_PrevCHG = false;
        /// <summary>
        /// Five pictures each, indexed by SOC bucket 0 to 4: charging images in picList_BATCHG,
        /// idle images in picList_BAT. PictureBoxInitial fills both, and BackgroundTimer and
        /// PictureBoxConfig read them expecting the same count in each.
        /// </summary>
        private List<PictureBox> picList_BATCHG;
        private List<PictureBox> picList_BAT;
        /// <summary>
        /// Exclusive upper bound for the channel indexers, read from Configure on each access.
        /// </summary>
        public static int MaxChannel
        {
            get
            {
                return Configure.MaxChannel;
            }
        }
        /// <summary>
        /// Maps each page button to the page it shows. The click handlers look up the sender here,
        /// so a button wired to one of them must be added in the constructor or the lookup throws
        /// KeyNotFoundException. It is static, so building another MainForm replaces it.
        /// </summary>
        private static Dictionary<Button, FormType> _SwitchPanel;
        /// <summary>
        /// Channel whose pages, data and flags the window shows; every per-channel lookup in this
        /// class goes through it.
        /// </summary>
        private static int _currentChanIndex = 0;
        /// <summary>
        /// Page last passed to SetFormVisible; it is set even when the type matches no case there.
        /// </summary>
        public static FormType formTypeSelected;
        public static int CurrentChanIndex
        {
            get
            {
                return _currentChanIndex;
            }
        }

        /// <summary>
        /// Static, so the one-time data-flash refresh in BackgroundTimer runs at most once per
        /// process, not once per window.
        /// </summary>
        private static bool FlashSet = false;
        /// <summary>
        /// Both timers are one-shot (period -1) and are re-armed at the end of their own callbacks
        /// through these fields.
        /// </summary>
        private System.Threading.Timer timer_Background;
        private System.Threading.Timer timer_BackgroundGC;
        /// <summary>
        /// Firmware-update pages keyed by channel index; the constructor stores a hidden one for
        /// channel 0.
        /// </summary>
        private Dictionary<int, GUI.subGUI.Form_ISP> dictFormFWUpdate;
        private GUI.Form_SBS formSBS;
        private GUI.Form_Flash formFlash;
        private GUI.Form_BackUp formBackUp;
        private GUI.Form_Calibrate formCalibrate;
        private GUI.Form_PRO formPRO;
        private GUI.subGUI.Form_AFE formAFE;
        /// <summary>
        /// Shared indexers over all channels; IsScaningCurrent and IsLogingCurrent read them at
        /// CurrentChanIndex.
        /// </summary>
        public static IsScaningClass IsScaning = new IsScaningClass();
        public static IsLogingClass IsLoging = new IsLogingClass();
        /// <summary>
        /// Run by MainForm_FormClosed when set, so the owner can act once the window has closed.
        /// </summary>
        public Action quitApplication;

        /// <summary>
        /// Status texts in both languages for the four protection labels and the port label.
        /// BackgroundTimer and the port checks overwrite them, and the language code reads
        /// whichever set matches Program.g_Language, so a change of language shows the current
        /// state at once rather than the defaults.
        /// </summary>
        private string VoltStatus_EN = "Volt Status";
        private string VoltStatus_CN = "电压状态";
        private string CurrStatus_EN = "Curr Status";
        private string CurrStatus_CN = "电流状态";
        private string TempStatus_EN = "Temp Status";
        private string TempStatus_CN = "温度状态";
        private string PowStatus_EN = "Pow Status";
        private string PowStatus_CN = "开机状态";
        private string portStatus_EN = "Port Status";
        private string portStatus_CN = "端口状态";

        private IContainer components = null;
        private MenuStrip menuStrip_English;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem ExitToolStripMenuItem;
        private ToolStripMenuItem optionToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem helpFileToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Button button_Flash;
        private Button button_BackUp;
        private Button button_Calibrate;
        private ToolStripMenuItem setLogTimeSpanToolStripMenuItem;
        private BackgroundWorker backgroundWorker1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel label_USBStatus;
        private ToolStripStatusLabel Label_SelectedIC;
        private ToolStripStatusLabel label_MassCommStatus;
        private ToolStripProgressBar progressBar1;
        private ToolStripStatusLabel label_Clock;
        private Button button_Information;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolStripMenuItem scanToolStripMenuItem;
        private ToolStripMenuItem scanonToolStripMenuItem;
        private ToolStripMenuItem scanoffToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem chineseToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem startLogFileToolStripMenuItem;
        private ToolStripMenuItem ComConfigToolStripMenuItem;
        private Button button_PRO;
        private ToolStripMenuItem iSPToolStripMenuItem;
        private Panel panel_Main;
        private GroupBox groupBox1;
        private PictureBox pictureBox_USBOK;
        private PictureBox pictureBox_ArrowGray;
        private Label label_Port;
        private Label label_Power;
        private Label label_Temp;
        private Label label_Cur;
        private Label label_Volt;
        private PictureBox pictureBox_BATFail;
        private PictureBox pictureBox_BAT4;
        private PictureBox pictureBox_BATChgarge0;
        private PictureBox pictureBox_BATChgarge4;
        private PictureBox pictureBox_BAT2;
        private PictureBox pictureBox_BATChgarge3;
        private PictureBox pictureBox_Arrow;
        private PictureBox pictureBox_BAT0;
        private Label labelSOC;
        private PictureBox pictureBox_BATChgarge2;
        private PictureBox pictureBox_USBFail;
        private PictureBox pictureBox_BAT1;
        private PictureBox pictureBox_BAT3;
        private PictureBox pictureBox_BATChgarge1;
        private SplitContainer splitContainer1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem openDataFlashFiletxtToolStripMenuItem;
        private ToolStripMenuItem saveDataFlashTiletxtToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private Button button_Exit;
        private Button button_AFEReg;
        private CheckBox checkBox_DOUBLE;
        private CheckBox checkBox_SINGLE;

        /// <summary>
        /// Builds the whole window around the already opened serial port. InitializeComponent must
        /// come first, since everything after it touches its controls. Order matters twice more:
        /// PictureBoxInitial fills the picture lists before the timers start, and the sub-pages are
        /// assigned after the first tick may already be running, which is why the tick checks
        /// formFlash for null.
        /// </summary>
        public MainForm(SerialPort serialPort)
        {
            // 初始化窗体
            InitializeComponent();

            #region «·配置语言»

            // The Chinese path applies its texts now; the English path only sets the menu checks,
            // because InitializeComponent already gives English texts.
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                ChineseDisplay();
            }
            else
            {
                englishToolStripMenuItem.CheckState = CheckState.Checked;
                chineseToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
            #endregion

            #region «·通信方式»
            // The two line-mode boxes start from Program.ComLine with exactly one checked, and
            // their Click handlers keep it that way.
            if (Program.ComLine == COMMLINE.DOUBLE)
            {
                checkBox_DOUBLE.Checked = true;
                checkBox_SINGLE.Checked = false;
            }
            else
            {
                checkBox_DOUBLE.Checked = false;
                checkBox_SINGLE.Checked = true;
            }

            #endregion

            #region «·扫描通信配置»

            // Scanning starts on, so the On item is checked and disabled and only Off can be
            // chosen.
            scanonToolStripMenuItem.CheckState = CheckState.Checked;
            scanonToolStripMenuItem.Enabled = false;

            #endregion

            #region «·串口是否打开»

            // Port state is judged once here from the passed port. Both branches also write
            // UART_SH367303.g_TargetState, which each tick copies into label_USBStatus, so the
            // text set here is what the first ticks show.
            if (!serialPort.IsOpen)
            {
                label_Port.BackColor = Color.OrangeRed;
                portStatus_CN = "端口异常";
                portStatus_EN = "Port Fail";
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    label_Port.Text = portStatus_CN;
                }
                else
                {
                    label_Port.Text = portStatus_EN;
                }

                pictureBox_USBFail.SetPicVisible(true);
                pictureBox_USBOK.SetPicVisible(false);
                label_USBStatus.Text = "USB Disconnected";
                UART_SH367303.g_TargetState = "USB Disconnected";
            }
            else
            {
                label_Port.BackColor = Color.SpringGreen;
                portStatus_CN = "端口正常";
                portStatus_EN = "Port OK";
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    label_Port.Text = portStatus_CN;
                }
                else
                {
                    label_Port.Text = portStatus_EN;
                }

                pictureBox_USBFail.SetPicVisible(false);
                pictureBox_USBOK.SetPicVisible(true);
                label_USBStatus.Text = "USB Connected";
                UART_SH367303.g_TargetState = "USB Connected";
            }
            #endregion

            PictureBoxInitial();

            // Set up for the selected IC and channel 0 before the timers start, since each tick
            // reads SOC, current and status through Data for the current channel.
            Data.Create(Program.SelectedIC, 0);

            // Each timer is made stopped and started once its field is set, since its callback
            // re-arms it through the field. Due time 0 with period -1 fires once right away, and
            // each callback re-arms itself, so two ticks never run at the same time.
            timer_Background = new System.Threading.Timer(new TimerCallback(this.BackgroundTimer), null, Timeout.Infinite, -1);
            timer_BackgroundGC = new System.Threading.Timer(new TimerCallback(this.BackgroundGCTimer), null, Timeout.Infinite, -1);
            timer_Background.Change(0, -1);
            timer_BackgroundGC.Change(0, -1);

            // This Form_Calibrate for channel 1 is built only so its two progress setters can be
            // subscribed to Calibration's events; it is never parented or shown here.
            Form_Calibrate pcal = new Form_Calibrate(1, this);
            Calibration.ProBar1 += pcal.ProgressBar_Cur1_SetValue;
            Calibration.ProBar2 += pcal.ProgressBar_Voltage_SetValue;
            // Page events feed the shared status strip: progress goes through
            // ProgressBar_SetValue, which moves the call to the window thread, and task text
            // through SetMasComStatus. These are static events, so each MainForm built adds its
            // own handlers.
            Form_Flash.ProBar1 += ProgressBar_SetValue;
            Form_Flash.ProChipFlash += SetMasComStatus;

            Form_SBS.progressBarNotify += ProgressBar_SetValue;
            Form_SBS.SBSTaskStatus += SetMasComStatus;
            Form_BackUp.BKBar += ProgressBar_SetValue;

            GUI.subGUI.Form_AFE.AFEBar += ProgressBar_SetValue;


            string strIC = "";
            string strTopName = "";
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                strTopName = "中颖锂电管理工具";
            }
            else
            {
                strTopName = "Fennovel BMS Tool";
            }
            // The last two IC cases show the AFEReg button and hide the power label, matching the
            // tick, where their PowerMask is 0 and the power label stays gray. An IC with no case
            // gets an empty name in the title and has the AFEReg and BackUp buttons disabled.
            switch (Program.SelectedIC)
            {
                case SelectIC.SH367303:
                    strIC = "SH367303";
                    button_AFEReg.Visible = false;
                    label_Power.Visible = true;
                    break;
                case SelectIC.SH39F003:
                    strIC = "SH39F003";
                    button_AFEReg.Visible = false;
                    label_Power.Visible = true;
                    break;
                case SelectIC.SH367305:
                    strIC = "SH367305";
                    button_AFEReg.Visible = false;
                    label_Power.Visible = true;
                    break;
                case SelectIC.SH367306:
                    strIC = "SH367306";
                    button_AFEReg.Visible = false;
                    label_Power.Visible = true;
                    break;
                case SelectIC.SH39F004:
                    strIC = "SH39F004";
                    button_AFEReg.Visible = false;
                    label_Power.Visible = true;
                    break;
                case SelectIC.SH367309:
                    strIC = "SH367309";
                    button_AFEReg.Visible = true;
                    label_Power.Visible = false;
                    break;
                case SelectIC.SH39F005:
                    strIC = "SH39F005";
                    button_AFEReg.Visible = true;
                    label_Power.Visible = false;
                    break;
                default:
                    button_AFEReg.Enabled = false;
                    button_BackUp.Enabled = false;
                    break;
            }

            // Title is the language-dependent name, then " V0.1-", then the IC text;
            // ApplicationNameUpdate rebuilds it the same way after a language change.
            this.Text = strTopName + " V0.1-" + strIC;
            // Load Sub Form
            formSBS = new Form_SBS(0);

            // Each page becomes a non-top-level child filling panel_Main, so all six pages lie
            // over the same area and SetFormVisible picks the one that shows by hiding the rest.
            // All start visible; the SBS page, parented first, is at the top of the z-order until
            // a page button is pressed.
            formSBS.TopLevel = false;
            formSBS.Parent = panel_Main;
            formSBS.Dock = DockStyle.Fill;
            formSBS.Visible = true;

            formFlash = new Form_Flash(0);
            formFlash.TopLevel = false;
            formFlash.Parent = panel_Main;
            formFlash.Dock = DockStyle.Fill;
            formFlash.Visible = true;

            formBackUp = new Form_BackUp(0, this);
            formBackUp.TopLevel = false;
            formBackUp.Parent = panel_Main;
            formBackUp.Dock = DockStyle.Fill;
            formBackUp.Visible = true;


            formCalibrate = new Form_Calibrate(0, this);
            formCalibrate.TopLevel = false;
            formCalibrate.Parent = panel_Main;
            formCalibrate.Dock = DockStyle.Fill;
            formCalibrate.Visible = true;

            formPRO = new Form_PRO(0, this);
            formPRO.TopLevel = false;
            formPRO.Parent = panel_Main;
            formPRO.Dock = DockStyle.Fill;
            formPRO.Visible = true;

            formAFE = new GUI.subGUI.Form_AFE(0);
            formAFE.TopLevel = false;
            formAFE.Parent = panel_Main;
            formAFE.Dock = DockStyle.Fill;
            formAFE.Visible = true;

            USB_Configuration.Initial(0);

            groupBox1.Focus();

            // Static map rebuilt on each construction; button_Exit is not in it because it has its
            // own handler.
            _SwitchPanel = new Dictionary<Button, FormType>();
            _SwitchPanel.Add(button_Information, FormType.FormSBS);
            _SwitchPanel.Add(button_Flash, FormType.FormFlash);
            _SwitchPanel.Add(button_Calibrate, FormType.FormCalibrate);
            _SwitchPanel.Add(this.button_BackUp, FormType.FormBackUp);
            _SwitchPanel.Add(this.button_PRO, FormType.FormPRO);
            _SwitchPanel.Add(this.button_AFEReg, FormType.FormAFE);

            // Key under which the hidden firmware-update page goes into dictFormFWUpdate.
            int index = 0;
            #region «·固件升级窗体相关 事件绑定»
            GUI.subGUI.Form_ISP formisp = new GUI.subGUI.Form_ISP();
            formisp.TopLevel = false;
            formisp.Parent = panel_Main;
            formisp.Dock = DockStyle.Fill;
            formisp.Visible = false;

            // Each registered callback takes one bool and sets one part of the other pages with
            // it: scanning and button state on the SBS page, Enabled on the rest.
            formisp.Add_GUIEnabledList(value => formSBS.IsScaning = value);
            formisp.Add_GUIEnabledList(value => formSBS.ButtonEnabled = value);
            formisp.Add_GUIEnabledList(value => formFlash.Enabled = value);
            formisp.Add_GUIEnabledList(value => formCalibrate.Enabled = value);
            formisp.Add_GUIEnabledList(value => formPRO.Enabled = value);
            formisp.Add_GUIEnabledList(value => formBackUp.Enabled = value);
            formisp.Add_GUIEnabledList(value => formAFE.Enabled = value);

            if (dictFormFWUpdate == null)
            {
                dictFormFWUpdate = new Dictionary<int, GUI.subGUI.Form_ISP>();
            }
            dictFormFWUpdate.Add(index, formisp);
            #endregion
        }

        #region «·窗口显示切换»
        /// <summary>
        /// First hides every instance of each page type through their HideAll, then shows only the
        /// page of the requested type for _currentChanIndex. Example: FormFlash leaves only
        /// Form_Flash.GetSelectForm(_currentChanIndex) visible. A type with no case leaves every
        /// page hidden.
        /// </summary>
        public static void SetFormVisible(FormType type)
        {
            Form_Calibrate.HideAll();
            Form_BackUp.HideAll();
            Form_Flash.HideAll();
            Form_SBS.HideAll();
            Form_PRO.HideAll();
            GUI.subGUI.Form_AFE.HideAll();
            switch (type)
            {
                case FormType.FormPRO:
                    Form_PRO.GetSelectForm(_currentChanIndex).Show();
                    break;
                case FormType.FormCalibrate:
                    Form_Calibrate.GetSelectForm(_currentChanIndex).Show();
                    break;
                case FormType.FormBackUp:
                    Form_BackUp.GetSelectForm(_currentChanIndex).Show();
                    break;
                case FormType.FormFlash:
                    Form_Flash.GetSelectForm(_currentChanIndex).Show();
                    break;
                case FormType.FormSBS:
                    Form_SBS.GetSelectForm(_currentChanIndex).Show();
                    break;
                case FormType.FormAFE:
                    GUI.subGUI.Form_AFE.GetSelectForm(_currentChanIndex).Show();
                    break;
            }
            formTypeSelected = type;
        }

        #endregion



        #region «·LOGO按键事件»
        /// <summary>
        /// The page buttons share one pattern: the sender is looked up in _SwitchPanel, so the page
        /// shown is the one mapped to the button that was clicked, whichever of these handlers it
        /// is wired to.
        /// </summary>
        private void button_Information_Click(object sender, System.EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }

        private void button_Flash_Click(object sender, System.EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }

        private void button_BackUp_Click(object sender, EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }

        private void button_Calibrate_Click(object sender, System.EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }

        private void button_PRO_Click(object sender, System.EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }
        private void button_AFEReg_Click(object sender, System.EventArgs e)
        {
            SetFormVisible(_SwitchPanel[sender as Button]);
        }

        /// <summary>
        /// Closes only when the exit dialog returns Yes; any other result keeps the window open.
        /// </summary>
        private void button_Quit_Click(object sender, EventArgs e)
        {
            Form_Exit frmExit = new Form_Exit();
            if (frmExit.ShowDialog() == DialogResult.Yes)
            {
                Close();
            }
        }
        #endregion

        #region «·刷新背景数据事件»
        /// <summary>
        /// Fires on a thread-pool thread about once per second and runs its body on the window's
        /// thread, which owns the labels it writes. A window closed meanwhile ends the ticks.
        /// </summary>
        private void BackgroundTimer(object obj)
        {
            // On the pool thread this branch hands the whole callback to the window thread and
            // waits. The nested call runs the body and re-arms the timer, so this outer call
            // returns without re-arming and each tick schedules one next tick.
            if (InvokeRequired)
            {
                try
                {
                    // Invoke raises InvalidOperationException when the window handle is gone or
                    // not yet created; the tick then returns without re-arming.
                    Invoke(new TimerCallback(BackgroundTimer), obj);
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            try
            {
                // Update current time
                DateTime currentTime = DateTime.Now;
                // 24-hour time followed by year/month/day.
                label_Clock.Text = currentTime.ToString("HH:mm:ss yyyy/MM/dd");

                #region «·图片界面显示»


                //****************************************************************
                //赋值给PictureBox中的GroupBox
                //================================================================

                int SOC = 0;
                // A text that does not parse leaves SOC at 0, so an unreadable reading draws as
                // the lowest bucket and shows "SOC = 0%".
                int.TryParse(Data.GetSBSSOC(_currentChanIndex), out SOC);

                // Buckets round up in steps of 25: SOC 60 gives 60 / 25 = 2 with remainder 10, so
                // bucket 3; SOC 50 gives exactly 2; SOC 1 gives 1; SOC 0 gives 0; SOC 100 gives 4.
                int socBucket = SOC / 25;
                if (SOC % 25 != 0)//大于25%的区间.
                    socBucket++;

                // Clamped to the last picture index, 4 with five pictures, so SOC 110 (bucket 5)
                // shows the full picture.
                if (socBucket > picList_BAT.Count - 1)
                {
                    socBucket = picList_BAT.Count - 1;
                }
                int current = 0;
                // Current above 100 counts as charging; a reading that fails to parse counts as 0,
                // so not charging.
                int.TryParse(Data.GetCurrent(_currentChanIndex), out current);
                bool CHG = current > 100;

                // This SOC text and the redraw below both use label_USBStatus as it stood before
                // this tick copies g_TargetState into it, so they follow a link change one tick
                // later.
                if (label_USBStatus.Text == "USB Disconnected")
                {
                    labelSOC.Text = "SOC Error";
                }
                else
                {
                    labelSOC.Text = "SOC = " + SOC.ToString() + "%";
                }


                // Pictures are set again only on a change, and the cached values are updated only
                // after a redraw, so they always describe what is on screen.
                if (pic_PrevStatus != label_USBStatus.Text || socBucket != pic_PrevSOC || CHG != pic_PrevCHG)
                {
                    PictureBoxConfig(label_USBStatus.Text, socBucket, CHG);
                    pic_PrevStatus = label_USBStatus.Text;
                    pic_PrevSOC = socBucket;
                    pic_PrevCHG = CHG;
                }

                //====================================================================

                #endregion

                label_USBStatus.Text = UART_SH367303.g_TargetState;


                // 电池状态机更新
                string batteryStatus;
                // The first four characters are read as two hex bytes, high byte first. Example:
                // "1A03" gives statusFlags 0x1A03. A shorter or non-hex string throws and lands in
                // the catch below, so the labels keep their last state.
                batteryStatus = Data.GetBatteryStatus(_currentChanIndex);
                // Flags are decoded only while connected and with a non-empty status text;
                // otherwise the else branch grays all four labels and restores the neutral texts.
                if (label_USBStatus.Text == "USB Connected" && batteryStatus != "")
                {
                    // 电池状态更新
                    string str1 = batteryStatus.Substring(0, 2);
                    string str2 = batteryStatus.Substring(2, 2);

                    string[] Strings = new string[] { str1, str2 };
                    byte[] statusBytes = Array.ConvertAll<string, byte>(Strings, s => Convert.ToByte(s, 16));

                    ushort VoltMask;
                    ushort CurMask;
                    ushort TempMask;
                    ushort PowerMask;

                    // The flag layout differs by IC. SH367309/SH39F005: volt bits 0,1,6,7; current
                    // bits 2-5; temperature bits 8-11. Others: volt bits 0,1,12; current bits
                    // 2-6,13; temperature bits 8-11; power bit 14. Example: statusFlags 0x0004 on
                    // SH367309 gives Volt OK, Curr Fail.
                    if (Program.SelectedIC == SelectIC.SH367309 || Program.SelectedIC == SelectIC.SH39F005)
                    {
                        VoltMask = 0xC3;
                        CurMask = 0x3C;
                        TempMask = 0xF00;
                        PowerMask = 0;
                    }
                    else
                    {
                        VoltMask = 0x1003;
                        CurMask = 0x207C;
                        TempMask = 0xF00;
                        PowerMask = 0x4000;
                    }
                    ushort statusFlags = (ushort)((statusBytes[0] << 8) | statusBytes[1]);
                    // A label is OK only when none of its mask bits is set. Example for an IC
                    // using the second mask set with 0x1A03: volt 0x1A03 & 0x1003 = 0x1003, Fail;
                    // current & 0x207C = 0, OK; temperature & 0xF00 = 0x0A00, Fail; power & 0x4000
                    // = 0, OK.
                    if ((statusFlags & VoltMask) == 0)
                    {
                        label_Volt.BackColor = Color.SpringGreen;
                        VoltStatus_EN = "Volt OK";
                        VoltStatus_CN = "电压正常";
                    }
                    else
                    {
                        label_Volt.BackColor = Color.OrangeRed;
                        VoltStatus_EN = "Volt Fail";
                        VoltStatus_CN = "电压保护";
                    }
                    if ((statusFlags & CurMask) == 0)
                    {
                        label_Cur.BackColor = Color.SpringGreen;
                        CurrStatus_EN = "Curr OK";
                        CurrStatus_CN = "电流正常";
                    }
                    else
                    {
                        label_Cur.BackColor = Color.OrangeRed;
                        CurrStatus_EN = "Curr Fail";
                        CurrStatus_CN = "电流保护";
                    }
                    if ((statusFlags & TempMask) == 0)
                    {
                        label_Temp.BackColor = Color.SpringGreen;
                        TempStatus_EN = "Temp OK";
                        TempStatus_CN = "温度正常";
                    }
                    else
                    {
                        label_Temp.BackColor = Color.OrangeRed;
                        TempStatus_EN = "Temp Fail";
                        TempStatus_CN = "温度保护";
                    }
                    // The ICs with the first mask set have no power bit, so their power label is
                    // forced to gray with the OK text; the constructor has already hidden it for
                    // them.
                    if (Program.SelectedIC == SelectIC.SH367309 || Program.SelectedIC == SelectIC.SH39F005)
                    {
                        label_Power.BackColor = Color.LightGray;
                        PowStatus_EN = "Power OK";
                        PowStatus_CN = "开机正常";
                    }
                    else
                    {
                        if ((statusFlags & PowerMask) == 0)
                        {
                            label_Power.BackColor = Color.SpringGreen;
                            PowStatus_EN = "Power OK";
                            PowStatus_CN = "开机正常";
                        }
                        else
                        {
                            label_Power.BackColor = Color.OrangeRed;
                            PowStatus_EN = "Power Fail";
                            PowStatus_CN = "开机保护";
                        }
                    }

                }
                else
                {
                    // Not connected or no status text: all four labels go gray and back to their
                    // neutral texts.
                    label_Volt.BackColor = Color.LightGray;
                    label_Cur.BackColor = Color.LightGray;
                    label_Temp.BackColor = Color.LightGray;
                    label_Power.BackColor = Color.LightGray;


                    #region «·选择语言后的字符显示»
                    VoltStatus_EN = "Volt Status";
                    CurrStatus_EN = "Curr Status";
                    TempStatus_EN = "Temp Status";
                    PowStatus_EN = "Pow Status";

                    VoltStatus_CN = "电压状态";
                    CurrStatus_CN = "电流状态";
                    TempStatus_CN = "温度状态";
                    PowStatus_CN = "开机状态";
                    #endregion
                }
                //设置相关控件的语言



                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    string strFont = "宋体";
                    SetText(label_Volt, VoltStatus_CN, strFont);
                    SetText(label_Cur, CurrStatus_CN, strFont);
                    SetText(label_Temp, TempStatus_CN, strFont);
                    SetText(label_Power, PowStatus_CN, strFont);
                }
                else
                {
                    string strFont = "Microsoft Sans Serif";
                    SetText(label_Volt, VoltStatus_EN, strFont);
                    SetText(label_Cur, CurrStatus_EN, strFont);
                    SetText(label_Temp, TempStatus_EN, strFont);
                    SetText(label_Power, PowStatus_EN, strFont);
                }

                #region «·判断USB线是否连接(不靠radio数据)»
                // A second, direct port check, run only while UART_SH367303.g_SerialPortOpen is
                // set. It asks the port through _SerialPortOpen and overwrites label_USBStatus and
                // g_TargetState, so a closed port shows as disconnected from the port state alone,
                // not from replies of the target.
                if (UART_SH367303.g_SerialPortOpen == true)
                {
                    if (UART_SH367303._SerialPortOpen() == false)
                    {
                        label_Port.BackColor = Color.OrangeRed;
                        portStatus_CN = "端口异常";
                        portStatus_EN = "Port Fail";
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            label_Port.Text = portStatus_CN;
                        }
                        else
                        {
                            label_Port.Text = portStatus_EN;
                        }

                        pictureBox_USBFail.SetPicVisible(true);
                        pictureBox_USBOK.SetPicVisible(false);
                        label_USBStatus.Text = "USB Disconnected";
                        UART_SH367303.g_TargetState = "USB Disconnected";
                    }
                    else
                    {
                        label_Port.BackColor = Color.SpringGreen;
                        portStatus_CN = "端口正常";
                        portStatus_EN = "Port OK";
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            label_Port.Text = portStatus_CN;
                        }
                        else
                        {
                            label_Port.Text = portStatus_EN;
                        }

                        pictureBox_USBFail.SetPicVisible(false);
                        pictureBox_USBOK.SetPicVisible(true);
                        label_USBStatus.Text = "USB Connected";
                        UART_SH367303.g_TargetState = "USB Connected";
                    }
                }

                #endregion

                // formFlash is assigned in the constructor after the timer starts, so an early
                // tick can find it null and leave the refresh to a later tick. Once started,
                // FlashSet keeps it from running again.
                if (formFlash != null && FlashSet == false)
                {
                    formFlash.RefreshFromFlash_AllAsync();
                    FlashSet = true;
                }
            }
            catch (Exception error)
            {

                // Any failure in the body shows its message and the tick still re-arms below, so a
                // fault that persists shows a box every second while it lasts.
                MessageBox.Show(error.Message);
            }

            // Re-armed only after the body has finished, so the next tick comes 1000 ms after this
            // one ends, not 1000 ms after it started.
            timer_Background.Change(1000, -1);
        }
        #endregion



        #region «·刷新GC的数据事件»
        /// <summary>
        /// Forces a full collection right after start and then every 10 minutes. It touches no
        /// controls, so unlike BackgroundTimer it runs on the pool thread without moving to the
        /// window thread.
        /// </summary>
        private void BackgroundGCTimer(object obj)
        {

            GC.Collect();

            timer_BackgroundGC.Change(System.TimeSpan.FromMinutes(10.0), System.TimeSpan.FromMilliseconds(-1));
        }

        #endregion

        #region «·刷新USB连接和数据状态»
        /// <summary>
        /// Writes task text into label_MassCommStatus by finding its index in the strip and passing
        /// that to the strip's SetText, returning its result. A NullReferenceException is swallowed
        /// and gives false.
        /// </summary>
        private bool SetMasComStatus(string str)
        {
            bool r = false;
            try
            {
                int index = statusStrip1.Items.IndexOf(label_MassCommStatus);
                r = statusStrip1.SetText(index, str);
            }
            catch (NullReferenceException)
            {

            }

            return r;
        }
        /// <summary>
        /// Text for label_USBStatus, applied only when Index is the current channel; updates for
        /// other channels are dropped.
        /// </summary>
        private void SetStripText(int Index, string str)
        {
            if (_currentChanIndex != Index)
            {
                return;
            }
            //StatusStrip
            try
            {
                int index = statusStrip1.Items.IndexOf(label_USBStatus);
                statusStrip1.SetText(index, str);
            }
            catch (NullReferenceException)
            {

            }

        }
        #endregion

        #region «·进度条控制»
        /// <summary>
        /// Scales a position to a 0 to 100 bar, multiplying before dividing so long integer
        /// division keeps precision: Index 30 of length 120 gives 100 * 30 / 120 = 25. Only
        /// NullReferenceException is caught: length 0 raises DivideByZeroException, and an Index
        /// above length gives a value over 100, which the bar's Value setter rejects with
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void ProgressBar_SetValue1(long Index, long length)
        {

            try
            {
                progressBar1.Maximum = 100;
                progressBar1.Value = (int)(progressBar1.Maximum * Index / length);
            }
            catch (NullReferenceException)
            {

            }
        }
        /// <summary>
        /// Target of the page progress events, callable from any thread. Off the window thread it
        /// re-enters itself through Invoke with the two values boxed in an object array; an
        /// ObjectDisposedException from a closed window is ignored.
        /// </summary>
        public void ProgressBar_SetValue(long Index, long length)
        {
            if (statusStrip1.InvokeRequired == true)
            {
                try
                {
                    PROGRESSBAR_SETVALUE Fun = new PROGRESSBAR_SETVALUE(ProgressBar_SetValue);
                    object[] args = new object[] { Index, length };
                    this.Invoke(Fun, args);
                }
                catch (System.ObjectDisposedException)
                { }
            }
            else
            {
                ProgressBar_SetValue1(Index, length);
            }
        }
        #endregion


        /// <summary>
        /// Asks through the exit dialog and closes only on Yes, like button_Exit.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Exit frmExit = new Form_Exit();
            if (frmExit.ShowDialog() == DialogResult.Yes)
            {
                Close();
            }
        }

        /// <summary>
        /// Off and On are kept opposite: the chosen item becomes checked and disabled, the other
        /// unchecked and enabled, and only the current channel's scanning changes.
        /// startLogFileToolStripMenuItem_Click and comConfigToolStripMenuItem_Click read these
        /// check states, so they must stay in step with the flag.
        /// </summary>
        private void offToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_SBS.GetSelectForm(_currentChanIndex).IsScaning = false;
            scanonToolStripMenuItem.CheckState = CheckState.Unchecked;
            scanoffToolStripMenuItem.CheckState = CheckState.Checked;
            scanonToolStripMenuItem.Enabled = true;
            scanoffToolStripMenuItem.Enabled = false;
        }

        private void onToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_SBS.GetSelectForm(_currentChanIndex).IsScaning = true;
            scanoffToolStripMenuItem.CheckState = CheckState.Unchecked;
            scanonToolStripMenuItem.CheckState = CheckState.Checked;
            scanonToolStripMenuItem.Enabled = false;
            scanoffToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Config key per channel: channel 0 gives "LogTimeSpan0".
        /// </summary>
        private static string strLogTimeSpan(int index)
        {
            return "LogTimeSpan" + index;
        }
        /// <summary>
        /// Stores the span in the program configuration under that key first, then applies it to
        /// the channel's SBS page.
        /// </summary>
        public static void SetLogTimeGap(int ChannelIndex, int span)
        {

            Program.SetConfigValue(strLogTimeSpan(ChannelIndex), span.ToString());

            Form_SBS.GetSelectForm(ChannelIndex).LogTimeSpan = span;
        }

        /// <summary>
        /// Menu items turned off while logging runs and back on when it stops; Exit, the log item
        /// itself and Help stay usable.
        /// </summary>
        private void ToolStripMenuItemSetEnabled(bool value)
        {
            saveDataFlashTiletxtToolStripMenuItem.Enabled = value;
            openDataFlashFiletxtToolStripMenuItem.Enabled = value;
            languageToolStripMenuItem.Enabled = value;
            scanToolStripMenuItem.Enabled = value;
            setLogTimeSpanToolStripMenuItem.Enabled = value;
            ComConfigToolStripMenuItem.Enabled = value;
            iSPToolStripMenuItem.Enabled = value;
        }
        /// <summary>
        /// Toggles logging for the current channel. The flag is read back after the write, so the
        /// menu follows the value the page holds. Starting a log while scanning is off first turns
        /// scanning on through the On handler; stopping does not turn it off again. While logging,
        /// this channel's Flash, BackUp, Calibrate and AFE pages and most menu items are disabled.
        /// </summary>
        private void startLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool enable = Form_SBS.GetSelectForm(_currentChanIndex).IsLoging;
            Form_SBS.GetSelectForm(_currentChanIndex).IsLoging = !enable;
            enable = Form_SBS.GetSelectForm(_currentChanIndex).IsLoging;
            if (enable == true)
            {
                if (scanoffToolStripMenuItem.CheckState == CheckState.Checked && scanonToolStripMenuItem.CheckState == CheckState.Unchecked)
                {
                    //启动扫描

                    onToolStripMenuItem_Click(sender, e);
                }
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    startLogFileToolStripMenuItem.Text = "停止记录数据";
                }
                else
                {
                    startLogFileToolStripMenuItem.Text = "Stop Log File";
                }

                Form_Flash.GetSelectForm(_currentChanIndex).Enabled = false;
                Form_BackUp.GetSelectForm(_currentChanIndex).Enabled = false;
                Form_Calibrate.GetSelectForm(_currentChanIndex).Enabled = false;
                GUI.subGUI.Form_AFE.GetSelectForm(_currentChanIndex).Enabled = false;
            }
            else
            {

                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    startLogFileToolStripMenuItem.Text = "开始记录数据";
                }
                else
                {
                    startLogFileToolStripMenuItem.Text = "Start Log File";
                }

                Form_Flash.GetSelectForm(_currentChanIndex).Enabled = true;
                Form_BackUp.GetSelectForm(_currentChanIndex).Enabled = true;
                Form_Calibrate.GetSelectForm(_currentChanIndex).Enabled = true;
                GUI.subGUI.Form_AFE.GetSelectForm(_currentChanIndex).Enabled = true;
            }
            ToolStripMenuItemSetEnabled(!enable);
        }
        /// <summary>
        /// Closes at once, without the exit dialog that ExitToolStripMenuItem_Click shows.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog starts from the channel's current span; the new value is stored and applied
        /// only when it returns OK.
        /// </summary>
        private void setLogTimeSpanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI.subGUI.Form_SetLogSpan frmSetLogSpan = new GUI.subGUI.Form_SetLogSpan(_currentChanIndex, Form_SBS.GetSelectForm(_currentChanIndex).LogTimeSpan);
            if (frmSetLogSpan.ShowDialog() == DialogResult.OK)
            {
                SetLogTimeGap(_currentChanIndex, frmSetLogSpan.LogTimeSpan);
            }
        }
        /// <summary>
        /// Shorthand for the indexer at CurrentChanIndex, so it reads false and ignores writes if
        /// that index is not below MaxChannel.
        /// </summary>
        public static bool IsScaningCurrent
        {
            get
            {
                return IsScaning[CurrentChanIndex];
            }
            set
            {
                IsScaning[CurrentChanIndex] = value;
            }
        }

        /// <summary>
        /// Same shorthand for the logging flag.
        /// </summary>
        public static bool IsLogingCurrent
        {
            get
            {
                return IsLoging[CurrentChanIndex];
            }
            set
            {
                IsLoging[CurrentChanIndex] = value;
            }
        }
        /// <summary>
        /// Scanning is paused while the port dialog is open. Afterwards it follows the Scan menu
        /// again: on if On is checked, off if the user had turned it off.
        /// </summary>
        private void comConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUI.subGUI.Form_ComSelect comSelect = new GUI.subGUI.Form_ComSelect(false);
            Form_SBS.GetSelectForm(_currentChanIndex).IsScaning = false;
            comSelect.ShowDialog();
            Form_SBS.GetSelectForm(_currentChanIndex).IsScaning = scanonToolStripMenuItem.CheckState == CheckState.Checked;
        }

        /// <summary>
        /// Scanning is turned off before the modal firmware-update dialog opens, and this handler
        /// does not turn it back on after ShowDialog returns. A new dialog is built on each click
        /// with the same callbacks as the hidden one from the constructor.
        /// </summary>
        private void iSPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_SBS.GetSelectForm(_currentChanIndex).IsScaning = false;
            GUI.subGUI.Form_ISP formisp = new GUI.subGUI.Form_ISP();
            formisp.Add_GUIEnabledList(value => formSBS.IsScaning = value);
            formisp.Add_GUIEnabledList(value => formSBS.ButtonEnabled = value);
            formisp.Add_GUIEnabledList(value => formFlash.Enabled = value);
            formisp.Add_GUIEnabledList(value => formCalibrate.Enabled = value);
            formisp.Add_GUIEnabledList(value => formPRO.Enabled = value);
            formisp.Add_GUIEnabledList(value => formBackUp.Enabled = value);
            formisp.Add_GUIEnabledList(value => formAFE.Enabled = value);
            formisp.ShowDialog();
        }

        private void openDataFlashFiletxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenDataFlashFile(_currentChanIndex);
        }

        /// <summary>
        /// Static so it can serve any channel. Cancelling the dialog does nothing; otherwise one
        /// message box follows, with the success or fail text chosen by the Flash page's
        /// OpenDataflashFile, or the message of any exception. The reader is closed in finally on
        /// every path.
        /// </summary>
        public static void OpenDataFlashFile(int ChannelIndex)
        {
            OpenFileDialog Open = new OpenFileDialog();
            string strTitle;
            string strFilter;
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                strTitle = "选择DataFlash文件";
                strFilter = "Txt文件|*.txt";
            }
            else
            {
                strTitle = "Select DataFlash File";
                strFilter = "Txt File|*.txt";
            }
            Open.Title = strTitle;
            Open.Filter = strFilter;
            Open.Multiselect = false;
            string strMsg = "";
            if (Open.ShowDialog() == DialogResult.OK)
            {
                StreamReader Operation = null;
                try
                {
                    Operation = new StreamReader(Open.FileName);

                    if (Form_Flash.GetSelectForm(ChannelIndex).OpenDataflashFile(Operation))
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            strMsg = "打开DataFlash文件成功！";
                        }
                        else
                        {
                            strMsg = "Open DataFlash File Success!";
                        }
                    }
                    else
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            strMsg = "打开DataFlash文件失败！";
                        }
                        else
                        {
                            strMsg = "Open DataFlash File Fail!";
                        }
                    }
                }
                catch (Exception ex)
                {
                    strMsg = ex.Message;
                }
                finally
                {
                    if (Operation != null)
                        Operation.Close();
                }
                Form_MessageBox frmMsg = new Form_MessageBox(strMsg);
                frmMsg.ShowDialog();
            }
        }

        private void saveDataFlashTiletxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveDataFlashFile(_currentChanIndex);
        }


        /// <summary>
        /// Opening the writer creates or overwrites the chosen file, and a "[FlashData]" header
        /// line is written before the Flash page adds its data, so the file holds that line even
        /// when WriteDataflashFile reports failure. The writer is closed in finally, which also
        /// flushes what was written.
        /// </summary>
        public static void SaveDataFlashFile(int ChannelIndex)
        {
            SaveFileDialog Save = new SaveFileDialog();
            string strTitle;
            string strFilter;
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {

                strTitle = "选择DataFlash文件";
                strFilter = "Txt文件|*.txt";
            }
            else
            {
                strTitle = "Select DataFlash File";
                strFilter = "Txt File|*.txt";
            }
            Save.Title = strTitle;
            Save.Filter = strFilter;

            string strMsg = "";
            if (Save.ShowDialog() == DialogResult.OK)
            {
                StreamWriter Operation = null;
                try
                {
                    Operation = new StreamWriter(Save.FileName);
                    Operation.WriteLine("[FlashData]");
                    if (Form_Flash.GetSelectForm(ChannelIndex).WriteDataflashFile(Operation))
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            strMsg = "保存DataFlash文件成功！";
                        }
                        else
                        {
                            strMsg = "Save DataFlash File Success!";
                        }
                    }
                    else
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            strMsg = "保存DataFlash文件失败！";
                        }
                        else
                        {
                            strMsg = "Save DataFlash File Fail!";
                        }
                    }
                }
                catch (Exception ex)
                {
                    strMsg = ex.Message;
                }
                finally
                {
                    if (Operation != null)
                        Operation.Close();
                }
                Form_MessageBox frmMsg = new Form_MessageBox(strMsg);
                frmMsg.ShowDialog();
            }
        }



        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_About frmAbout = new Form_About();
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Opens the help PDF next to the executable through Process.Start, which hands it to the
        /// program registered for the file type. Any failure, such as a missing file or no such
        /// program, shows the same message.
        /// </summary>
        private void helpFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string path = Application.StartupPath + "\\Fennovel BMS Tool Introduction V0.0.pdf";//exe文件的路径
                Process.Start(path);
            }
            catch
            {
                Form_MessageBox frmMsg = new Form_MessageBox("Open \"Fennovel BMS Tool Introduction V0.0.pdf\" Fail");
                frmMsg.ShowDialog();
            }
        }


        #region «·PictureBox的初始化»
        /// <summary>
        /// List position is the SOC bucket, so the Add order 0 to 4 must follow the picture names.
        /// The gray arrow image is converted once here, so it is gray from the first redraw.
        /// </summary>
        private void PictureBoxInitial()
        {

            this.picList_BATCHG = new List<PictureBox>();
            picList_BATCHG.Add(pictureBox_BATChgarge0);
            picList_BATCHG.Add(pictureBox_BATChgarge1);
            picList_BATCHG.Add(pictureBox_BATChgarge2);
            picList_BATCHG.Add(pictureBox_BATChgarge3);
            picList_BATCHG.Add(pictureBox_BATChgarge4);

            this.picList_BAT = new List<PictureBox>();
            picList_BAT.Add(pictureBox_BAT0);
            picList_BAT.Add(pictureBox_BAT1);
            picList_BAT.Add(pictureBox_BAT2);
            picList_BAT.Add(pictureBox_BAT3);
            picList_BAT.Add(pictureBox_BAT4);



            //将控件的按钮图片进行所有的灰度转换
            pictureBoxToGray(ref pictureBox_ArrowGray);
        }
        #endregion
        #region «·使用GroupBox下的方法显示图片实现了控制»
        /// <summary>
        /// Draws the left status column for one link text. Three texts are handled: "USB
        /// Disconnected" and "Target Board Not Responding" show the fail battery and the gray arrow
        /// with every SOC picture hidden, the first also with the USB fail icon; "USB Connected"
        /// shows the live arrow and one SOC picture. Any other text changes nothing. Returns true
        /// only for the connected case.
        /// </summary>
        private bool PictureBoxConfig(string info, int socBucket, bool CHG)
        {
            bool r = false;
            // USB断开
            if (info == "USB Disconnected")
            {
                // USB图标更新
                this.pictureBox_USBFail.SetPicVisible(true);
                this.pictureBox_USBOK.SetPicVisible(false);
                //灰色箭头
                this.pictureBox_ArrowGray.SetPicVisible(true);
                //原来箭头关闭
                this.pictureBox_Arrow.SetPicVisible(false);
                //电池通信异常图片可见
                this.pictureBox_BATFail.SetPicVisible(true);
                //关闭所有的图片
                picList_BATCHG.ForEach(x =>
                {
                    x.SetPicVisible(false);
                });

                picList_BAT.ForEach(x =>
                {
                    x.SetPicVisible(false);
                });
            }
            else if (info == "Target Board Not Responding")
            {
                // USB图标更新
                this.pictureBox_USBFail.SetPicVisible(false);
                this.pictureBox_USBOK.SetPicVisible(true);

                //箭头更新
                this.pictureBox_ArrowGray.SetPicVisible(true);
                this.pictureBox_Arrow.SetPicVisible(false);
                //电池通信异常图片可见
                this.pictureBox_BATFail.SetPicVisible(true);
                picList_BATCHG.ForEach(x =>
                {
                    x.SetPicVisible(false);
                });
                picList_BAT.ForEach(x =>
                {
                    x.SetPicVisible(false);
                });
            }



            else if (info == "USB Connected")
            {


                r = true;

                // USB图标更新
                this.pictureBox_USBFail.SetPicVisible(false);
                this.pictureBox_USBOK.SetPicVisible(true);

                //灰色箭头
                this.pictureBox_ArrowGray.SetPicVisible(false);
                //原来箭头
                this.pictureBox_Arrow.SetPicVisible(true);
                //电池通信异常图片不可见
                this.pictureBox_BATFail.SetPicVisible(false);
                // Clamped again, so a bucket above 4 still shows the last picture.
                if (socBucket > picList_BAT.Count - 1)
                {
                    socBucket = picList_BAT.Count - 1;
                }

                // All battery pictures share one position, so one list is fully hidden and in the
                // other only index socBucket shows. Example: bucket 3 while charging leaves only
                // pictureBox_BATChgarge3 visible. The loops count by picList_BAT but index both
                // lists, so the two must hold the same number of pictures.
                if (CHG == true)
                {
                    picList_BAT.ForEach(x =>
                    {
                        x.SetPicVisible(false);
                    });
                    for (int i = 0; i < picList_BAT.Count; i++)
                    {
                        picList_BATCHG[i].SetPicVisible(socBucket == i);
                    }
                }
                else
                {
                    picList_BATCHG.ForEach(x =>
                    {
                        x.SetPicVisible(false);
                    });
                    for (int i = 0; i < picList_BAT.Count; i++)
                    {
                        picList_BAT[i].SetPicVisible(socBucket == i);
                    }
                }
            }


            return r;
        }

        #endregion




        /// <summary>
        /// Runs quitApplication after the window has closed, if one was set.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (quitApplication != null)
            {
                quitApplication();
            }

        }

        #region «·图片灰度化处理»
        //将指定picBox的中的图片进行灰度化处理
        private void pictureBoxToGray(ref PictureBox picBox)
        {
            #region «·图片的灰度化»
            // Builds a gray copy pixel by pixel and replaces the box's image with it. A new Bitmap
            // starts fully transparent and transparent source pixels are skipped, so they stay
            // transparent; every other pixel becomes opaque gray, since Color.FromArgb with three
            // values sets alpha to 255.
            int height = picBox.Image.Height;
            int width = picBox.Image.Width;
            Bitmap newBitmap = new Bitmap(width, height);
            Bitmap oldBitmap = (Bitmap)picBox.Image;
            Color pixel;
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    pixel = oldBitmap.GetPixel(x, y);
                    if (pixel.A != 0)
                    {
                        int r, g, b, Result = 0;
                        r = pixel.R;
                        g = pixel.G;
                        b = pixel.B;

                        //实例程序以加权平均值法产生黑白图像
                        int iType = 2;
                        // iType is fixed at 2, so only the weighted branch runs: r 200, g 100, b
                        // 50 gives 140 + 20 + 5 = 165. Each term is truncated on its own, so white
                        // gives 178 + 51 + 25 = 254, and the result never passes 255.
                        switch (iType)
                        {
                            case 0://平均值法
                                Result = ((r + g + b) / 3);
                                break;
                            case 1://最大值法
                                Result = r > g ? r : g;
                                Result = Result > b ? Result : b;
                                break;
                            case 2://加权平均值法
                                Result = (int)(0.7 * r) + (int)(0.2 * g) + (int)(0.1 * b);
                                break;
                        }

                        newBitmap.SetPixel(x, y, Color.FromArgb(Result, Result, Result));
                    }
                }
            }
            picBox.Image = newBitmap;
            #endregion
        }
        #endregion

        #region «·更改指定控件的语言或字体»
        private delegate void PICBOXVISUAL(ref PictureBox picBox, bool ShoworHide);
        /// <summary>
        /// Signature SetText uses to pass SetText1 to Control.Invoke.
        /// </summary>
        private delegate void SETTEXT(Control control, string value, string strFont);
        /// <summary>
        /// Static; sets text and font family on the control's own thread, keeping the current font
        /// size. Off that thread it calls SetText1 through Invoke and ignores an
        /// ObjectDisposedException from a control already gone.
        /// </summary>
        public static void SetText(Control control, string value, string strFont)
        {
            if (control.InvokeRequired == true)
            {
                try
                {
                    SETTEXT Fun = new SETTEXT(SetText1);
                    control.Invoke(Fun, new object[] { control, value, strFont });
                }
                catch (System.ObjectDisposedException)
                { }
            }
            else
            {
                control.Font = new Font(strFont, control.Font.Size);
                control.Text = value;
            }
        }

        /// <summary>
        /// Body run on the control's thread when SetText hands the call over; same steps as
        /// SetText's direct branch.
        /// </summary>
        private static void SetText1(Control control, string value, string strFont)
        {
            control.Font = new Font(strFont, control.Font.Size);
            control.Text = value;
        }
        #endregion

        /// <summary>
        /// Applies the Chinese texts and checks the Chinese menu item. The status labels take the
        /// _CN fields as they stand, so they show the current state. ToolStripMenuItem is not a
        /// Control, so menu texts are set through .Text directly on the calling thread.
        /// </summary>
        public void ChineseDisplay()
        {
            #region «·字符显示中文»
            englishToolStripMenuItem.CheckState = CheckState.Unchecked;
            chineseToolStripMenuItem.CheckState = CheckState.Checked;

            string fontName = "宋体";
            SetText(label_Volt, VoltStatus_CN, fontName);
            SetText(label_Cur, CurrStatus_CN, fontName);
            SetText(label_Temp, TempStatus_CN, fontName);
            SetText(label_Power, PowStatus_CN, fontName);
            SetText(label_Port, portStatus_CN, fontName);

            SetText(button_Information, "信息", fontName);
            SetText(button_BackUp, "备份", fontName);
            SetText(button_Calibrate, "校准", fontName);
            SetText(button_PRO, "命令", fontName);
            SetText(button_Exit, "退出", fontName);
            // The strip font changes family here, and its items take the strip's font unless set
            // on their own.
            this.menuStrip_English.Font = new Font(fontName, menuStrip_English.Font.Size);

            fileToolStripMenuItem.Text = "文件(F)";
            openDataFlashFiletxtToolStripMenuItem.Text = "打开DataFlash文件";
            saveDataFlashTiletxtToolStripMenuItem.Text = "保存DataFlash文件";
            // Always the start text here; LanguageUpdate corrects it afterwards while logging is
            // on.
            startLogFileToolStripMenuItem.Text = "开始记录数据";
            ExitToolStripMenuItem.Text = "退出";
            optionToolStripMenuItem.Text = "选项(O)";
            languageToolStripMenuItem.Text = "语言";
            scanToolStripMenuItem.Text = "扫描";
            scanoffToolStripMenuItem.Text = "关";
            scanonToolStripMenuItem.Text = "开";
            setLogTimeSpanToolStripMenuItem.Text = "设置Log时间间隔";
            ComConfigToolStripMenuItem.Text = "串口配置";
            iSPToolStripMenuItem.Text = "软件升级";
            helpToolStripMenuItem.Text = "帮助(H)";
            helpFileToolStripMenuItem.Text = "帮助文档";
            aboutToolStripMenuItem.Text = "关于";
            #endregion
            ApplicationNameUpdate();
        }

        /// <summary>
        /// Re-applies all texts for Program.g_Language. The Chinese path reuses ChineseDisplay and
        /// then overrides the log item while logging; the English path picks the log text directly.
        /// Both end by rebuilding the title.
        /// </summary>
        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                ChineseDisplay();
                if (Form_SBS.GetSelectForm(_currentChanIndex).IsLoging)
                {
                    startLogFileToolStripMenuItem.Text = "停止记录数据";
                }
            }
            else
            {
                englishToolStripMenuItem.CheckState = CheckState.Checked;
                chineseToolStripMenuItem.CheckState = CheckState.Unchecked;

                string fontName = "Microsoft Sans Serif";
                SetText(label_Volt, VoltStatus_EN, fontName);
                SetText(label_Cur, CurrStatus_EN, fontName);
                SetText(label_Temp, TempStatus_EN, fontName);
                SetText(label_Power, PowStatus_EN, fontName);
                SetText(label_Port, portStatus_EN, fontName);

                SetText(button_Information, "Info", fontName);
                SetText(button_Flash, "MCU", fontName);
                SetText(button_BackUp, "BackUp", fontName);
                SetText(button_Calibrate, "Calibrate", fontName);
                SetText(button_PRO, "PRO", fontName);
                SetText(button_AFEReg, "AFEReg", fontName);
                SetText(button_Exit, "Exit", fontName);
                this.menuStrip_English.Font = new Font(fontName, menuStrip_English.Font.Size);

                fileToolStripMenuItem.Text = "File(&F)";
                openDataFlashFiletxtToolStripMenuItem.Text = "Open Data Flash File";
                saveDataFlashTiletxtToolStripMenuItem.Text = "Save Data Flash File";
                if (Form_SBS.GetSelectForm(_currentChanIndex).IsLoging)
                {
                    startLogFileToolStripMenuItem.Text = "Stop Log File";
                }
                else
                {
                    startLogFileToolStripMenuItem.Text = "Start Log File";
                }
                ExitToolStripMenuItem.Text = "Exit";
                optionToolStripMenuItem.Text = "Option(O)";
                languageToolStripMenuItem.Text = "Language";
                scanToolStripMenuItem.Text = "Scan";
                scanoffToolStripMenuItem.Text = "Off";
                scanonToolStripMenuItem.Text = "On";
                setLogTimeSpanToolStripMenuItem.Text = "Set Log TimeSpan";
                ComConfigToolStripMenuItem.Text = "Comm Config";
                iSPToolStripMenuItem.Text = "ISP";
                helpToolStripMenuItem.Text = "Help(H)";
                helpFileToolStripMenuItem.Text = "Help'File";
                aboutToolStripMenuItem.Text = "About";
            }
            ApplicationNameUpdate();
        }

        /// <summary>
        /// Rebuilds the title the same way the constructor does; an IC with no case leaves only "
        /// V0.1-" after the name.
        /// </summary>
        public void ApplicationNameUpdate()
        {
            string strIC = "";
            string strTopName = "";
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                strTopName = "中颖锂电管理工具";
            }
            else
            {
                strTopName = "Fennovel BMS Tool";
            }
            switch (Program.SelectedIC)
            {
                case SelectIC.SH367303:
                    strIC = "SH367303";
                    break;
                case SelectIC.SH39F003:
                    strIC = "SH39F003";
                    break;
                case SelectIC.SH367305:
                    strIC = "SH367305";
                    break;
                case SelectIC.SH367306:
                    strIC = "SH367306";
                    break;
                case SelectIC.SH39F004:
                    strIC = "SH39F004";
                    break;
                case SelectIC.SH367309:
                    strIC = "SH367309";
                    break;
                case SelectIC.SH39F005:
                    strIC = "SH39F005";
                    break;
            }
            this.Text = strTopName + " V0.1-" + strIC;
        }

        /// <summary>
        /// Program.g_Language is set first, since every LanguageUpdate reads it.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.g_Language = LANGUAGE.ENGLISH_US;
            UpdateAllFormLanguage();
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.g_Language = LANGUAGE.CHINESE_SIMPLIFIED;
            UpdateAllFormLanguage();
        }

        /// <summary>
        /// Main window first, then the channel-0 pages kept in fields; pages of other channels are
        /// not reached from here.
        /// </summary>
        private void UpdateAllFormLanguage()
        {
            LanguageUpdate();
            formSBS.LanguageUpdate();
            formFlash.LanguageUpdate();
            formBackUp.LanguageUpdate();
            formCalibrate.LanguageUpdate();
            formAFE.LanguageUpdate();
        }

        /// <summary>
        /// The two boxes behave as a radio pair. By the time Click runs the box has already toggled
        /// itself, so Checked is its new state: checking SINGLE selects the single line and clears
        /// DOUBLE, unchecking it falls back to DOUBLE. Setting Checked in code raises no Click, so
        /// the handlers never call each other.
        /// </summary>
        private void checkBox_SINGLE_Click(object sender, EventArgs e)
        {
            if (checkBox_SINGLE.Checked == true)
            {
                Program.ComLine = COMMLINE.SINGLE;
                checkBox_DOUBLE.Checked = false;
            }
            else
            {
                Program.ComLine = COMMLINE.DOUBLE;
                checkBox_DOUBLE.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of checkBox_SINGLE_Click with the roles swapped, so Program.ComLine always
        /// matches the one checked box.
        /// </summary>
        private void checkBox_DOUBLE_Click(object sender, EventArgs e)
        {
            if (checkBox_DOUBLE.Checked == true)
            {
                Program.ComLine = COMMLINE.DOUBLE;
                checkBox_SINGLE.Checked = false;
            }
            else
            {
                Program.ComLine = COMMLINE.SINGLE;
                checkBox_SINGLE.Checked = true;
            }
        }

        /// <summary>
        /// Disposes the components container when called from Dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. All battery pictures
        /// and the fail picture share position (6, 195), both arrows share (19, 121) and both USB
        /// icons share (7, 25), so PictureBoxConfig relies on visibility to show one of each. The
        /// status strip runs right to left, button_PRO starts hidden, the scan Off and On items go
        /// to offToolStripMenuItem_Click and onToolStripMenuItem_Click, and the Exit item to
        /// ExitToolStripMenuItem_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.menuStrip_English = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openDataFlashFiletxtToolStripMenuItem = new ToolStripMenuItem();
            this.saveDataFlashTiletxtToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.startLogFileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.ExitToolStripMenuItem = new ToolStripMenuItem();
            this.optionToolStripMenuItem = new ToolStripMenuItem();
            this.languageToolStripMenuItem = new ToolStripMenuItem();
            this.chineseToolStripMenuItem = new ToolStripMenuItem();
            this.englishToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.scanToolStripMenuItem = new ToolStripMenuItem();
            this.scanoffToolStripMenuItem = new ToolStripMenuItem();
            this.scanonToolStripMenuItem = new ToolStripMenuItem();
            this.setLogTimeSpanToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.ComConfigToolStripMenuItem = new ToolStripMenuItem();
            this.iSPToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.helpFileToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.backgroundWorker1 = new BackgroundWorker();
            this.statusStrip1 = new StatusStrip();
            this.label_Clock = new ToolStripStatusLabel();
            this.progressBar1 = new ToolStripProgressBar();
            this.label_MassCommStatus = new ToolStripStatusLabel();
            this.Label_SelectedIC = new ToolStripStatusLabel();
            this.label_USBStatus = new ToolStripStatusLabel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.button_Information = new Button();
            this.button_Flash = new Button();
            this.button_Calibrate = new Button();
            this.button_BackUp = new Button();
            this.button_AFEReg = new Button();
            this.button_Exit = new Button();
            this.button_PRO = new Button();
            this.panel_Main = new Panel();
            this.groupBox1 = new GroupBox();
            this.pictureBox_BATFail = new PictureBox();
            this.pictureBox_USBOK = new PictureBox();
            this.pictureBox_BATChgarge2 = new PictureBox();
            this.pictureBox_BAT4 = new PictureBox();
            this.pictureBox_BAT1 = new PictureBox();
            this.pictureBox_ArrowGray = new PictureBox();
            this.pictureBox_BATChgarge0 = new PictureBox();
            this.label_Port = new Label();
            this.pictureBox_BAT3 = new PictureBox();
            this.pictureBox_BAT0 = new PictureBox();
            this.pictureBox_BATChgarge3 = new PictureBox();
            this.pictureBox_BAT2 = new PictureBox();
            this.pictureBox_BATChgarge4 = new PictureBox();
            this.label_Power = new Label();
            this.label_Temp = new Label();
            this.label_Cur = new Label();
            this.label_Volt = new Label();
            this.pictureBox_Arrow = new PictureBox();
            this.labelSOC = new Label();
            this.pictureBox_USBFail = new PictureBox();
            this.pictureBox_BATChgarge1 = new PictureBox();
            this.splitContainer1 = new SplitContainer();
            this.checkBox_DOUBLE = new CheckBox();
            this.checkBox_SINGLE = new CheckBox();
            this.menuStrip_English.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_BATFail)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_USBOK)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BAT4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BAT1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_ArrowGray)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge0)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BAT3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BAT0)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BAT2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_Arrow)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_USBFail)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge1)).BeginInit();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_English
            // 
            this.menuStrip_English.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip_English.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip_English.Location = new Point(0, 0);
            this.menuStrip_English.Name = "menuStrip_English";
            this.menuStrip_English.Padding = new Padding(0);
            this.menuStrip_English.Size = new Size(1008, 24);
            this.menuStrip_English.TabIndex = 0;
            this.menuStrip_English.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openDataFlashFiletxtToolStripMenuItem,
            this.saveDataFlashTiletxtToolStripMenuItem,
            this.toolStripSeparator3,
            this.startLogFileToolStripMenuItem,
            this.toolStripSeparator4,
            this.ExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(60, 24);
            this.fileToolStripMenuItem.Text = "File(F)";
            // 
            // openDataFlashFiletxtToolStripMenuItem
            // 
            this.openDataFlashFiletxtToolStripMenuItem.Name = "openDataFlashFiletxtToolStripMenuItem";
            this.openDataFlashFiletxtToolStripMenuItem.Size = new Size(209, 22);
            this.openDataFlashFiletxtToolStripMenuItem.Text = "Open Data Flash File";
            this.openDataFlashFiletxtToolStripMenuItem.Click += new EventHandler(this.openDataFlashFiletxtToolStripMenuItem_Click);
            // 
            // saveDataFlashTiletxtToolStripMenuItem
            // 
            this.saveDataFlashTiletxtToolStripMenuItem.Name = "saveDataFlashTiletxtToolStripMenuItem";
            this.saveDataFlashTiletxtToolStripMenuItem.Size = new Size(209, 22);
            this.saveDataFlashTiletxtToolStripMenuItem.Text = "Save Data Flash File";
            this.saveDataFlashTiletxtToolStripMenuItem.Click += new EventHandler(this.saveDataFlashTiletxtToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(206, 6);
            // 
            // startLogFileToolStripMenuItem
            // 
            this.startLogFileToolStripMenuItem.Name = "startLogFileToolStripMenuItem";
            this.startLogFileToolStripMenuItem.Size = new Size(209, 22);
            this.startLogFileToolStripMenuItem.Text = "Start Log File";
            this.startLogFileToolStripMenuItem.Click += new EventHandler(this.startLogFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(206, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new Size(209, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            this.ExitToolStripMenuItem.Click += new EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.toolStripSeparator2,
            this.scanToolStripMenuItem,
            this.setLogTimeSpanToolStripMenuItem,
            this.toolStripSeparator1,
            this.ComConfigToolStripMenuItem,
            this.iSPToolStripMenuItem});
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new Size(83, 24);
            this.optionToolStripMenuItem.Text = "Option(O)";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.chineseToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new Size(193, 22);
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // chineseToolStripMenuItem
            // 
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Size = new Size(132, 22);
            this.chineseToolStripMenuItem.Text = "简体中文";
            this.chineseToolStripMenuItem.Click += new EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new Size(132, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(190, 6);
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.scanoffToolStripMenuItem,
            this.scanonToolStripMenuItem});
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new Size(193, 22);
            this.scanToolStripMenuItem.Text = "Scan";
            // 
            // scanoffToolStripMenuItem
            // 
            this.scanoffToolStripMenuItem.Name = "scanoffToolStripMenuItem";
            this.scanoffToolStripMenuItem.Size = new Size(95, 22);
            this.scanoffToolStripMenuItem.Text = "Off";
            this.scanoffToolStripMenuItem.Click += new EventHandler(this.offToolStripMenuItem_Click);
            // 
            // scanonToolStripMenuItem
            // 
            this.scanonToolStripMenuItem.Name = "scanonToolStripMenuItem";
            this.scanonToolStripMenuItem.Size = new Size(95, 22);
            this.scanonToolStripMenuItem.Text = "On";
            this.scanonToolStripMenuItem.Click += new EventHandler(this.onToolStripMenuItem_Click);
            // 
            // setLogTimeSpanToolStripMenuItem
            // 
            this.setLogTimeSpanToolStripMenuItem.Name = "setLogTimeSpanToolStripMenuItem";
            this.setLogTimeSpanToolStripMenuItem.Size = new Size(193, 22);
            this.setLogTimeSpanToolStripMenuItem.Text = "Set Log TimeSpan";
            this.setLogTimeSpanToolStripMenuItem.Click += new EventHandler(this.setLogTimeSpanToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(190, 6);
            // 
            // ComConfigToolStripMenuItem
            // 
            this.ComConfigToolStripMenuItem.Name = "ComConfigToolStripMenuItem";
            this.ComConfigToolStripMenuItem.Size = new Size(193, 22);
            this.ComConfigToolStripMenuItem.Text = "Com Config";
            this.ComConfigToolStripMenuItem.Click += new EventHandler(this.comConfigToolStripMenuItem_Click);
            // 
            // iSPToolStripMenuItem
            // 
            this.iSPToolStripMenuItem.Name = "iSPToolStripMenuItem";
            this.iSPToolStripMenuItem.Size = new Size(193, 22);
            this.iSPToolStripMenuItem.Text = "ISP";
            this.iSPToolStripMenuItem.Click += new EventHandler(this.iSPToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.helpFileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(69, 24);
            this.helpToolStripMenuItem.Text = "Help(H)";
            // 
            // helpFileToolStripMenuItem
            // 
            this.helpFileToolStripMenuItem.Name = "helpFileToolStripMenuItem";
            this.helpFileToolStripMenuItem.Size = new Size(141, 22);
            this.helpFileToolStripMenuItem.Text = "Help's File";
            this.helpFileToolStripMenuItem.Click += new EventHandler(this.helpFileToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(141, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.label_Clock,
            this.progressBar1,
            this.label_MassCommStatus,
            this.Label_SelectedIC,
            this.label_USBStatus});
            this.statusStrip1.Location = new Point(0, 646);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = RightToLeft.Yes;
            this.statusStrip1.Size = new Size(1008, 22);
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // label_Clock
            // 
            this.label_Clock.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Clock.Name = "label_Clock";
            this.label_Clock.Size = new Size(98, 17);
            this.label_Clock.Text = "Data and Time";
            // 
            // progressBar1
            // 
            this.progressBar1.Alignment = ToolStripItemAlignment.Right;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(150, 16);
            // 
            // label_MassCommStatus
            // 
            this.label_MassCommStatus.Name = "label_MassCommStatus";
            this.label_MassCommStatus.Size = new Size(117, 17);
            this.label_MassCommStatus.Text = "SBS Task Scanning";
            // 
            // Label_SelectedIC
            // 
            this.Label_SelectedIC.Name = "Label_SelectedIC";
            this.Label_SelectedIC.Size = new Size(313, 17);
            this.Label_SelectedIC.Spring = true;
            this.Label_SelectedIC.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_USBStatus
            // 
            this.label_USBStatus.Name = "label_USBStatus";
            this.label_USBStatus.Size = new Size(313, 17);
            this.label_USBStatus.Spring = true;
            this.label_USBStatus.Text = "USB Status";
            this.label_USBStatus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.flowLayoutPanel1.BackColor = SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.button_Information);
            this.flowLayoutPanel1.Controls.Add(this.button_Flash);
            this.flowLayoutPanel1.Controls.Add(this.button_Calibrate);
            this.flowLayoutPanel1.Controls.Add(this.button_BackUp);
            this.flowLayoutPanel1.Controls.Add(this.button_AFEReg);
            this.flowLayoutPanel1.Controls.Add(this.button_Exit);
            this.flowLayoutPanel1.Controls.Add(this.button_PRO);
            this.flowLayoutPanel1.Location = new Point(3, 27);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(1005, 45);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // button_Information
            // 
            this.button_Information.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_Information.BackColor = SystemColors.Control;
            this.button_Information.BackgroundImageLayout = ImageLayout.None;
            this.button_Information.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_Information.FlatStyle = FlatStyle.Flat;
            this.button_Information.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_Information.Image = ((Image)(resources.GetObject("button_Information.Image")));
            this.button_Information.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Information.Location = new Point(3, 3);
            this.button_Information.Name = "button_Information";
            this.button_Information.Size = new Size(114, 40);
            this.button_Information.TabIndex = 2;
            this.button_Information.Text = "Info";
            this.button_Information.TextAlign = ContentAlignment.MiddleRight;
            this.button_Information.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_Information.UseVisualStyleBackColor = false;
            this.button_Information.Click += new EventHandler(this.button_Information_Click);
            // 
            // button_Flash
            // 
            this.button_Flash.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_Flash.BackColor = SystemColors.Control;
            this.button_Flash.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_Flash.FlatStyle = FlatStyle.Flat;
            this.button_Flash.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_Flash.Image = ((Image)(resources.GetObject("button_Flash.Image")));
            this.button_Flash.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Flash.Location = new Point(123, 3);
            this.button_Flash.Name = "button_Flash";
            this.button_Flash.Size = new Size(114, 40);
            this.button_Flash.TabIndex = 3;
            this.button_Flash.Text = "MCU";
            this.button_Flash.TextAlign = ContentAlignment.MiddleRight;
            this.button_Flash.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_Flash.UseVisualStyleBackColor = false;
            this.button_Flash.Click += new EventHandler(this.button_Flash_Click);
            // 
            // button_Calibrate
            // 
            this.button_Calibrate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_Calibrate.BackColor = SystemColors.Control;
            this.button_Calibrate.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_Calibrate.FlatStyle = FlatStyle.Flat;
            this.button_Calibrate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_Calibrate.Image = ((Image)(resources.GetObject("button_Calibrate.Image")));
            this.button_Calibrate.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Calibrate.Location = new Point(243, 3);
            this.button_Calibrate.Name = "button_Calibrate";
            this.button_Calibrate.Size = new Size(114, 40);
            this.button_Calibrate.TabIndex = 6;
            this.button_Calibrate.Text = "Calibrate";
            this.button_Calibrate.TextAlign = ContentAlignment.MiddleRight;
            this.button_Calibrate.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_Calibrate.UseVisualStyleBackColor = false;
            this.button_Calibrate.Click += new EventHandler(this.button_Calibrate_Click);
            // 
            // button_BackUp
            // 
            this.button_BackUp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_BackUp.BackColor = SystemColors.Control;
            this.button_BackUp.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_BackUp.FlatStyle = FlatStyle.Flat;
            this.button_BackUp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_BackUp.Image = ((Image)(resources.GetObject("button_BackUp.Image")));
            this.button_BackUp.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_BackUp.Location = new Point(363, 3);
            this.button_BackUp.Name = "button_BackUp";
            this.button_BackUp.Size = new Size(114, 40);
            this.button_BackUp.TabIndex = 5;
            this.button_BackUp.Text = "BackUp";
            this.button_BackUp.TextAlign = ContentAlignment.MiddleRight;
            this.button_BackUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_BackUp.UseVisualStyleBackColor = false;
            this.button_BackUp.Click += new EventHandler(this.button_BackUp_Click);
            // 
            // button_AFEReg
            // 
            this.button_AFEReg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_AFEReg.BackColor = SystemColors.Control;
            this.button_AFEReg.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_AFEReg.FlatStyle = FlatStyle.Flat;
            this.button_AFEReg.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_AFEReg.Image = ((Image)(resources.GetObject("button_AFEReg.Image")));
            this.button_AFEReg.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_AFEReg.Location = new Point(483, 3);
            this.button_AFEReg.Name = "button_AFEReg";
            this.button_AFEReg.Size = new Size(114, 40);
            this.button_AFEReg.TabIndex = 9;
            this.button_AFEReg.Text = "AFEReg";
            this.button_AFEReg.TextAlign = ContentAlignment.MiddleRight;
            this.button_AFEReg.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_AFEReg.UseVisualStyleBackColor = false;
            this.button_AFEReg.Click += new EventHandler(this.button_AFEReg_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_Exit.BackColor = SystemColors.Control;
            this.button_Exit.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_Exit.FlatStyle = FlatStyle.Flat;
            this.button_Exit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_Exit.Image = ((Image)(resources.GetObject("button_Exit.Image")));
            this.button_Exit.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Exit.Location = new Point(603, 3);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new Size(114, 40);
            this.button_Exit.TabIndex = 7;
            this.button_Exit.Text = "Exit";
            this.button_Exit.TextAlign = ContentAlignment.MiddleRight;
            this.button_Exit.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_Exit.UseVisualStyleBackColor = false;
            this.button_Exit.Click += new EventHandler(this.button_Quit_Click);
            // 
            // button_PRO
            // 
            this.button_PRO.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.button_PRO.BackColor = SystemColors.Control;
            this.button_PRO.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.button_PRO.FlatStyle = FlatStyle.Flat;
            this.button_PRO.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_PRO.Image = ((Image)(resources.GetObject("button_PRO.Image")));
            this.button_PRO.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_PRO.Location = new Point(723, 3);
            this.button_PRO.Name = "button_PRO";
            this.button_PRO.Size = new Size(114, 40);
            this.button_PRO.TabIndex = 8;
            this.button_PRO.Text = "PRO";
            this.button_PRO.TextAlign = ContentAlignment.MiddleRight;
            this.button_PRO.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button_PRO.UseVisualStyleBackColor = false;
            this.button_PRO.Visible = false;
            this.button_PRO.Click += new EventHandler(this.button_PRO_Click);
            // 
            // panel_Main
            // 
            this.panel_Main.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel_Main.Location = new Point(-2, 2);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new Size(889, 568);
            this.panel_Main.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_DOUBLE);
            this.groupBox1.Controls.Add(this.checkBox_SINGLE);
            this.groupBox1.Controls.Add(this.pictureBox_BATFail);
            this.groupBox1.Controls.Add(this.pictureBox_USBOK);
            this.groupBox1.Controls.Add(this.pictureBox_BATChgarge2);
            this.groupBox1.Controls.Add(this.pictureBox_BAT4);
            this.groupBox1.Controls.Add(this.pictureBox_BAT1);
            this.groupBox1.Controls.Add(this.pictureBox_ArrowGray);
            this.groupBox1.Controls.Add(this.pictureBox_BATChgarge0);
            this.groupBox1.Controls.Add(this.label_Port);
            this.groupBox1.Controls.Add(this.pictureBox_BAT3);
            this.groupBox1.Controls.Add(this.pictureBox_BAT0);
            this.groupBox1.Controls.Add(this.pictureBox_BATChgarge3);
            this.groupBox1.Controls.Add(this.pictureBox_BAT2);
            this.groupBox1.Controls.Add(this.pictureBox_BATChgarge4);
            this.groupBox1.Controls.Add(this.label_Power);
            this.groupBox1.Controls.Add(this.label_Temp);
            this.groupBox1.Controls.Add(this.label_Cur);
            this.groupBox1.Controls.Add(this.label_Volt);
            this.groupBox1.Controls.Add(this.pictureBox_Arrow);
            this.groupBox1.Controls.Add(this.labelSOC);
            this.groupBox1.Controls.Add(this.pictureBox_USBFail);
            this.groupBox1.Controls.Add(this.pictureBox_BATChgarge1);
            this.groupBox1.Font = new Font("Consolas", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(5, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(105, 566);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // pictureBox_BATFail
            // 
            this.pictureBox_BATFail.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATFail.BackgroundImage")));
            this.pictureBox_BATFail.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATFail.Location = new Point(6, 195);
            this.pictureBox_BATFail.Name = "pictureBox_BATFail";
            this.pictureBox_BATFail.Size = new Size(90, 90);
            this.pictureBox_BATFail.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_BATFail.TabIndex = 12;
            this.pictureBox_BATFail.TabStop = false;
            // 
            // pictureBox_USBOK
            // 
            this.pictureBox_USBOK.Image = ((Image)(resources.GetObject("pictureBox_USBOK.Image")));
            this.pictureBox_USBOK.Location = new Point(7, 25);
            this.pictureBox_USBOK.Name = "pictureBox_USBOK";
            this.pictureBox_USBOK.Size = new Size(90, 90);
            this.pictureBox_USBOK.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_USBOK.TabIndex = 14;
            this.pictureBox_USBOK.TabStop = false;
            // 
            // pictureBox_BATChgarge2
            // 
            this.pictureBox_BATChgarge2.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATChgarge2.BackgroundImage")));
            this.pictureBox_BATChgarge2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATChgarge2.Location = new Point(6, 195);
            this.pictureBox_BATChgarge2.Name = "pictureBox_BATChgarge2";
            this.pictureBox_BATChgarge2.Size = new Size(90, 90);
            this.pictureBox_BATChgarge2.TabIndex = 5;
            this.pictureBox_BATChgarge2.TabStop = false;
            // 
            // pictureBox_BAT4
            // 
            this.pictureBox_BAT4.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BAT4.BackgroundImage")));
            this.pictureBox_BAT4.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BAT4.Location = new Point(6, 195);
            this.pictureBox_BAT4.Name = "pictureBox_BAT4";
            this.pictureBox_BAT4.Size = new Size(90, 90);
            this.pictureBox_BAT4.TabIndex = 8;
            this.pictureBox_BAT4.TabStop = false;
            // 
            // pictureBox_BAT1
            // 
            this.pictureBox_BAT1.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BAT1.BackgroundImage")));
            this.pictureBox_BAT1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BAT1.Location = new Point(6, 195);
            this.pictureBox_BAT1.Name = "pictureBox_BAT1";
            this.pictureBox_BAT1.Size = new Size(90, 90);
            this.pictureBox_BAT1.TabIndex = 0;
            this.pictureBox_BAT1.TabStop = false;
            // 
            // pictureBox_ArrowGray
            // 
            this.pictureBox_ArrowGray.Image = ((Image)(resources.GetObject("pictureBox_ArrowGray.Image")));
            this.pictureBox_ArrowGray.Location = new Point(19, 121);
            this.pictureBox_ArrowGray.Name = "pictureBox_ArrowGray";
            this.pictureBox_ArrowGray.Size = new Size(67, 67);
            this.pictureBox_ArrowGray.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_ArrowGray.TabIndex = 15;
            this.pictureBox_ArrowGray.TabStop = false;
            // 
            // pictureBox_BATChgarge0
            // 
            this.pictureBox_BATChgarge0.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATChgarge0.BackgroundImage")));
            this.pictureBox_BATChgarge0.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATChgarge0.Location = new Point(6, 195);
            this.pictureBox_BATChgarge0.Name = "pictureBox_BATChgarge0";
            this.pictureBox_BATChgarge0.Size = new Size(90, 90);
            this.pictureBox_BATChgarge0.TabIndex = 7;
            this.pictureBox_BATChgarge0.TabStop = false;
            // 
            // label_Port
            // 
            this.label_Port.BackColor = SystemColors.Control;
            this.label_Port.BorderStyle = BorderStyle.FixedSingle;
            this.label_Port.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Port.Location = new Point(6, 482);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new Size(90, 23);
            this.label_Port.TabIndex = 20;
            this.label_Port.Text = "Port Status";
            this.label_Port.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox_BAT3
            // 
            this.pictureBox_BAT3.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BAT3.BackgroundImage")));
            this.pictureBox_BAT3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BAT3.Location = new Point(6, 195);
            this.pictureBox_BAT3.Name = "pictureBox_BAT3";
            this.pictureBox_BAT3.Size = new Size(90, 90);
            this.pictureBox_BAT3.TabIndex = 9;
            this.pictureBox_BAT3.TabStop = false;
            // 
            // pictureBox_BAT0
            // 
            this.pictureBox_BAT0.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BAT0.BackgroundImage")));
            this.pictureBox_BAT0.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BAT0.Location = new Point(6, 195);
            this.pictureBox_BAT0.Name = "pictureBox_BAT0";
            this.pictureBox_BAT0.Size = new Size(90, 90);
            this.pictureBox_BAT0.TabIndex = 13;
            this.pictureBox_BAT0.TabStop = false;
            // 
            // pictureBox_BATChgarge3
            // 
            this.pictureBox_BATChgarge3.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATChgarge3.BackgroundImage")));
            this.pictureBox_BATChgarge3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATChgarge3.Location = new Point(6, 195);
            this.pictureBox_BATChgarge3.Name = "pictureBox_BATChgarge3";
            this.pictureBox_BATChgarge3.Size = new Size(90, 90);
            this.pictureBox_BATChgarge3.TabIndex = 4;
            this.pictureBox_BATChgarge3.TabStop = false;
            // 
            // pictureBox_BAT2
            // 
            this.pictureBox_BAT2.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BAT2.BackgroundImage")));
            this.pictureBox_BAT2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BAT2.Location = new Point(6, 195);
            this.pictureBox_BAT2.Name = "pictureBox_BAT2";
            this.pictureBox_BAT2.Size = new Size(90, 90);
            this.pictureBox_BAT2.TabIndex = 10;
            this.pictureBox_BAT2.TabStop = false;
            // 
            // pictureBox_BATChgarge4
            // 
            this.pictureBox_BATChgarge4.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATChgarge4.BackgroundImage")));
            this.pictureBox_BATChgarge4.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATChgarge4.Location = new Point(6, 195);
            this.pictureBox_BATChgarge4.Name = "pictureBox_BATChgarge4";
            this.pictureBox_BATChgarge4.Size = new Size(90, 90);
            this.pictureBox_BATChgarge4.TabIndex = 3;
            this.pictureBox_BATChgarge4.TabStop = false;
            // 
            // label_Power
            // 
            this.label_Power.BackColor = SystemColors.Control;
            this.label_Power.BorderStyle = BorderStyle.FixedSingle;
            this.label_Power.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Power.Location = new Point(6, 443);
            this.label_Power.Name = "label_Power";
            this.label_Power.Size = new Size(90, 23);
            this.label_Power.TabIndex = 19;
            this.label_Power.Text = "Pow Status";
            this.label_Power.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Temp
            // 
            this.label_Temp.BackColor = SystemColors.Control;
            this.label_Temp.BorderStyle = BorderStyle.FixedSingle;
            this.label_Temp.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Temp.Location = new Point(6, 404);
            this.label_Temp.Name = "label_Temp";
            this.label_Temp.Size = new Size(90, 23);
            this.label_Temp.TabIndex = 19;
            this.label_Temp.Text = "Temp Status";
            this.label_Temp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Cur
            // 
            this.label_Cur.BackColor = SystemColors.Control;
            this.label_Cur.BorderStyle = BorderStyle.FixedSingle;
            this.label_Cur.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Cur.Location = new Point(6, 365);
            this.label_Cur.Name = "label_Cur";
            this.label_Cur.Size = new Size(90, 23);
            this.label_Cur.TabIndex = 18;
            this.label_Cur.Text = "Curr Status";
            this.label_Cur.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Volt
            // 
            this.label_Volt.BackColor = SystemColors.Control;
            this.label_Volt.BorderStyle = BorderStyle.FixedSingle;
            this.label_Volt.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Volt.Location = new Point(6, 326);
            this.label_Volt.Name = "label_Volt";
            this.label_Volt.Size = new Size(90, 23);
            this.label_Volt.TabIndex = 17;
            this.label_Volt.Text = "Volt Status";
            this.label_Volt.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox_Arrow
            // 
            this.pictureBox_Arrow.BackColor = SystemColors.Control;
            this.pictureBox_Arrow.Image = ((Image)(resources.GetObject("pictureBox_Arrow.Image")));
            this.pictureBox_Arrow.Location = new Point(19, 121);
            this.pictureBox_Arrow.Name = "pictureBox_Arrow";
            this.pictureBox_Arrow.Size = new Size(67, 67);
            this.pictureBox_Arrow.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_Arrow.TabIndex = 2;
            this.pictureBox_Arrow.TabStop = false;
            // 
            // labelSOC
            // 
            this.labelSOC.AutoSize = true;
            this.labelSOC.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelSOC.Location = new Point(14, 287);
            this.labelSOC.Name = "labelSOC";
            this.labelSOC.Size = new Size(46, 17);
            this.labelSOC.TabIndex = 11;
            this.labelSOC.Text = "label1";
            // 
            // pictureBox_USBFail
            // 
            this.pictureBox_USBFail.Image = ((Image)(resources.GetObject("pictureBox_USBFail.Image")));
            this.pictureBox_USBFail.Location = new Point(7, 25);
            this.pictureBox_USBFail.Name = "pictureBox_USBFail";
            this.pictureBox_USBFail.Size = new Size(90, 90);
            this.pictureBox_USBFail.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox_USBFail.TabIndex = 1;
            this.pictureBox_USBFail.TabStop = false;
            // 
            // pictureBox_BATChgarge1
            // 
            this.pictureBox_BATChgarge1.BackgroundImage = ((Image)(resources.GetObject("pictureBox_BATChgarge1.BackgroundImage")));
            this.pictureBox_BATChgarge1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox_BATChgarge1.Location = new Point(6, 195);
            this.pictureBox_BATChgarge1.Name = "pictureBox_BATChgarge1";
            this.pictureBox_BATChgarge1.Size = new Size(90, 90);
            this.pictureBox_BATChgarge1.TabIndex = 6;
            this.pictureBox_BATChgarge1.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(3, 73);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel_Main);
            this.splitContainer1.Size = new Size(1005, 571);
            this.splitContainer1.SplitterDistance = 111;
            this.splitContainer1.TabIndex = 13;
            this.splitContainer1.TabStop = false;
            // 
            // checkBox_DOUBLE
            // 
            this.checkBox_DOUBLE.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.checkBox_DOUBLE.Location = new Point(4, 536);
            this.checkBox_DOUBLE.Name = "checkBox_DOUBLE";
            this.checkBox_DOUBLE.Size = new Size(99, 24);
            this.checkBox_DOUBLE.TabIndex = 24;
            this.checkBox_DOUBLE.Text = "DoubleLine";
            this.checkBox_DOUBLE.UseVisualStyleBackColor = true;
            this.checkBox_DOUBLE.Click += new EventHandler(this.checkBox_DOUBLE_Click);
            // 
            // checkBox_SINGLE
            // 
            this.checkBox_SINGLE.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.checkBox_SINGLE.Location = new Point(4, 511);
            this.checkBox_SINGLE.Name = "checkBox_SINGLE";
            this.checkBox_SINGLE.Size = new Size(95, 24);
            this.checkBox_SINGLE.TabIndex = 23;
            this.checkBox_SINGLE.Text = "SingleLine";
            this.checkBox_SINGLE.UseVisualStyleBackColor = true;
            this.checkBox_SINGLE.Click += new EventHandler(this.checkBox_SINGLE_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1008, 668);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip_English);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_English;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(1022, 650);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fennovel BMS Tool V0.1";
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuStrip_English.ResumeLayout(false);
            this.menuStrip_English.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox_BATFail)).EndInit();
            ((ISupportInitialize)(this.pictureBox_USBOK)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge2)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BAT4)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BAT1)).EndInit();
            ((ISupportInitialize)(this.pictureBox_ArrowGray)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge0)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BAT3)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BAT0)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge3)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BAT2)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge4)).EndInit();
            ((ISupportInitialize)(this.pictureBox_Arrow)).EndInit();
            ((ISupportInitialize)(this.pictureBox_USBFail)).EndInit();
            ((ISupportInitialize)(this.pictureBox_BATChgarge1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
