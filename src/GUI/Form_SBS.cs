using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Fennovel.BP.BP_Log;
using Fennovel.BP.DataStruct;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The Info view: live battery data of one channel. A background thread reads the rows whose
    /// Scan is ticked over and over while IsScaning is set; those reads also feed the status
    /// panel. The view sends control commands (303 family) and writes the log file.
    /// </summary>
    public partial class Form_SBS : Form
    {
        /// <summary>
        /// Pause between two rounds of reads, in ms.
        /// </summary>
        private const int ScanGap = 500;
        /// <summary>
        /// Log span in seconds while the INI holds none.
        /// </summary>
        private const int DefaultLogTimeSpan = 1;

        private static readonly Color color_Err = Color.Red;

        private static Dictionary<int, Form_SBS> dict;
        public readonly int ChannelIndex;

        public static event ProgressBarNotify<long> progressBarNotify;
        public static event LabelTextNotify SBSTaskStatus;

        /// <summary>
        /// SBS0 then SBS1 of the channel, the rows of the grid.
        /// </summary>
        private BindingList<SBSDataListItem> SBSList;
        private List<ControlCMDList> controlList;

        /// <summary>
        /// Held by the scan thread for each read, and by the IsScaning setter, so a pause waits for
        /// the read still on the wire.
        /// </summary>
        private readonly object scanLock = new object();
        private bool isScaning = true;
        private Thread scanThread;

        /// <summary>
        /// Guards logFile between the log timer and IsLoging.
        /// </summary>
        private readonly object logLock = new object();
        private LogFile logFile;
        private List<SBSDataListItem> logRows;
        private System.Threading.Timer logTimer;

        public Form_SBS(int index)
        {
            InitializeComponent();
            ChannelIndex = index;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_SBS>();
            }
            dict.Add(index, this);

            // Every row starts ticked for Log, which ticks Scan too, so the status panel and the
            // log have their values without the user ticking anything.
            SBSList = new BindingList<SBSDataListItem>(Data.GetData(index).EnumSBSList().ToList());
            foreach (SBSDataListItem item in SBSList)
            {
                item.m_Log = true;
            }
            dataGridView_SBS.DataSource = new BindingSource(SBSList, null);
            FlagBitGroup.InitDataGridView(index, ref dataGridView_PackStatus, ref dataGridView_BatteryStatus);

            // Only the 303 family has a command table; the 309 family leaves it empty.
            if (Data.GetDictCMD() == null || Data.GetDictCMD().Count == 0)
            {
                groupBox_ControlCMD.Visible = false;
            }
            else
            {
                controlList = Data.GetData(index).EnumControlList().ToList();
                foreach (ControlCMDList cmd in controlList)
                {
                    comboBox_ControlCMD.Items.Add(cmd.CMDID.ToString("X4") + " " + cmd.CMDName);
                }
                comboBox_ControlCMD.SelectedIndex = 0;
            }

            int span;
            if (!int.TryParse(Program.GetConfigValue("LogTimeSpan" + index), out span))
            {
                span = DefaultLogTimeSpan;
            }
            LogTimeSpan = span;
            LanguageUpdate();
        }

        public static Form_SBS GetSelectForm(int ChannelIndex)
        {
            if (dict == null)
            {
                return null;
            }
            if (!dict.ContainsKey(ChannelIndex))
            {
                return null;
            }
            return dict[ChannelIndex];
        }

        public static void HideAll()
        {
            if (dict == null)
            {
                return;
            }
            foreach (int index in dict.Keys)
            {
                dict[index].Hide();
            }
        }

        #region Scan

        /// <summary>
        /// Starts true, as the Scan "On" item MainForm starts with. Setting false returns only once
        /// no scan read is on the wire, so the caller's transfers have the line to themselves.
        /// </summary>
        public bool IsScaning
        {
            get
            {
                return isScaning;
            }
            set
            {
                lock (scanLock)
                {
                    isScaning = value;
                    Monitor.PulseAll(scanLock);
                }
            }
        }

        /// <summary>
        /// The scan starts once the message loop runs, so every window of MainForm that the
        /// progress and status events reach has its handle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (scanThread == null)
            {
                scanThread = new Thread(ScanLoop);
                scanThread.IsBackground = true;
                BeginInvoke(new Action(scanThread.Start));
            }
        }

        /// <summary>
        /// Ends when the view is gone. The grids are refreshed with BeginInvoke, and the events are
        /// raised outside scanLock, so a pause set on the UI thread never waits for the UI thread.
        /// </summary>
        private void ScanLoop()
        {
            try
            {
                while (!IsDisposed)
                {
                    lock (scanLock)
                    {
                        if (!isScaning)
                        {
                            Monitor.Wait(scanLock, ScanGap);
                            continue;
                        }
                    }
                    ScanOnce();
                    Thread.Sleep(ScanGap);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// One round over the rows ticked for Scan. A pause ends the round at once; the next round
        /// starts again from the first row.
        /// </summary>
        private void ScanOnce()
        {
            List<SBSDataListItem> rows = SBSList.Where(x => x.m_Scan).ToList();
            int failed = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                lock (scanLock)
                {
                    if (!isScaning)
                    {
                        return;
                    }
                    if (!rows[i].GetListFromUSBCOM())
                    {
                        failed++;
                    }
                }
                progressBarNotify?.Invoke(i + 1, rows.Count);
            }
            BeginInvoke(new Action(UpdateSBSGUI));
            bool chinese = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED;
            if (failed == 0)
            {
                SBSTaskStatus?.Invoke(chinese ? "扫描正常" : "Scan OK");
            }
            else
            {
                SBSTaskStatus?.Invoke(chinese ? "扫描失败" : "Scan Fail");
            }
        }

        /// <summary>
        /// Redraws the values and the status bits. A row whose value is being edited is left alone.
        /// </summary>
        private void UpdateSBSGUI()
        {
            for (int i = 0; i < SBSList.Count; i++)
            {
                if (!dataGridView_SBS.IsCurrentCellInEditMode || dataGridView_SBS.CurrentCell.RowIndex != i)
                {
                    SBSList.ResetItem(i);
                }
            }
            FlagBitGroup.UpdateDataGridView(ChannelIndex, ref dataGridView_PackStatus, ref dataGridView_BatteryStatus);
            // Mono does not repaint a cell whose style colour changes.
            dataGridView_PackStatus.Invalidate();
            dataGridView_BatteryStatus.Invalidate();
        }

        #endregion

        #region Edit

        /// <summary>
        /// Only RW rows (ManufactureAccess) take a value.
        /// </summary>
        private void dataGridView_SBS_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == column_Value.Index && SBSList[e.RowIndex].GetAccess() != ACCESS.RW)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Marks a value red that the row cannot turn into bytes; the row's setter then sends
        /// nothing.
        /// </summary>
        private void dataGridView_SBS_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != column_Value.Index || !dataGridView_SBS.IsCurrentCellInEditMode)
            {
                return;
            }
            bool bad = SBSList[e.RowIndex].GetBufferFromString(Convert.ToString(e.FormattedValue)) == null;
            dataGridView_SBS.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = bad ? color_Err : Color.Empty;
        }

        /// <summary>
        /// A click on a Scan or Log box takes effect at once, and the row shows the other box it
        /// changed.
        /// </summary>
        private void dataGridView_SBS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == column_Scan.Index || e.ColumnIndex == column_Log.Index)
            {
                dataGridView_SBS.EndEdit();
                dataGridView_SBS.InvalidateRow(e.RowIndex);
            }
        }

        #endregion

        #region Control command

        private int _ButtonCounter;

        /// <summary>
        /// Disabling nests as in the other views' Enabled: each false adds one, each true removes
        /// one, and the buttons come back only at zero.
        /// </summary>
        public bool ButtonEnabled
        {
            set
            {
                if (value == false)
                    _ButtonCounter++;
                else
                {
                    _ButtonCounter--;
                    if (_ButtonCounter < 0)
                        _ButtonCounter = 0;
                    else if (_ButtonCounter > 0)
                        return;
                }
                WinformGUIInvoke.SetEnabled(button_Send, value);
            }
        }

        /// <summary>
        /// Sends the chosen command and shows the word read back. Scanning is paused for the
        /// transfer and then left as it was.
        /// </summary>
        private async void button_Send_Click(object sender, EventArgs e)
        {
            ushort code = controlList[comboBox_ControlCMD.SelectedIndex].CMDID;
            ButtonEnabled = false;
            bool scan = IsScaning;
            IsScaning = false;
            bool result = await Communicator.RW_ControlCMDAsync(ChannelIndex, code);
            IsScaning = scan;
            if (result)
            {
                textBox_Result.Text = "0x" + Communicator.GetDualByte().ToString("X4");
            }
            else
            {
                textBox_Result.Text = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "无应答" : "No Answer";
            }
            ButtonEnabled = true;
        }

        #endregion

        #region Log

        /// <summary>
        /// In seconds.
        /// </summary>
        public int LogTimeSpan { get; set; }

        /// <summary>
        /// Setting true asks for the file; a cancelled or failed choice leaves it false. Setting
        /// false closes the file.
        /// </summary>
        public bool IsLoging
        {
            get
            {
                return logFile != null;
            }
            set
            {
                if (value && logFile == null)
                {
                    StartLog();
                }
                else if (!value && logFile != null)
                {
                    StopLog();
                }
            }
        }

        /// <summary>
        /// The columns are the rows ticked for Log now; the first line follows one span later.
        /// </summary>
        private void StartLog()
        {
            bool chinese = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED;
            SaveFileDialog LogFileDialog = new SaveFileDialog();
            LogFileDialog.Title = chinese ? "选择记录文件" : "Select Log File";
            LogFileDialog.Filter = chinese ? "Txt文件|*.txt" : "Txt File|*.txt";
            if (LogFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            logRows = SBSList.Where(x => x.m_Log).ToList();
            try
            {
                logFile = new LogFile(LogFileDialog.FileName, logRows.Select(x => x.GetLogString()).ToList());
            }
            catch (Exception ex)
            {
                new Form_MessageBox(ex.Message).ShowDialog();
                return;
            }
            int period = LogTimeSpan * 1000;
            logTimer = new System.Threading.Timer(LogTimer_Tick, null, period, period);
        }

        private void StopLog()
        {
            logTimer.Dispose();
            lock (logLock)
            {
                logFile.Close();
                logFile = null;
            }
        }

        private void LogTimer_Tick(object state)
        {
            lock (logLock)
            {
                if (logFile != null)
                {
                    logFile.WriteLine(DateTime.Now, logRows.Select(x => x.m_Value).ToList());
                }
            }
        }

        #endregion

        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                column_Name.HeaderText = "名称";
                column_Value.HeaderText = "数值";
                column_Unit.HeaderText = "单位";
                column_Scan.HeaderText = "扫描";
                column_Log.HeaderText = "记录";
                label_PackStatus.Text = "电池包状态";
                label_BatteryStatus.Text = "电池状态";
                groupBox_ControlCMD.Text = "控制命令";
                label_Command.Text = "命令";
                label_Result.Text = "返回值";
                button_Send.Text = "发送";
            }
            else
            {
                column_Name.HeaderText = "Name";
                column_Value.HeaderText = "Value";
                column_Unit.HeaderText = "Unit";
                column_Scan.HeaderText = "Scan";
                column_Log.HeaderText = "Log";
                label_PackStatus.Text = "Pack Status";
                label_BatteryStatus.Text = "Battery Status";
                groupBox_ControlCMD.Text = "Control Command";
                label_Command.Text = "Command";
                label_Result.Text = "Result";
                button_Send.Text = "Send";
            }
        }
    }
}
