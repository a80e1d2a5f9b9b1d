using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Fennovel.BP.Config;
using Fennovel.BP.DataStruct;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The Calibrate view of one channel: one grid row per calibration the chip family registers,
    /// with the chip-measured value, a reference box and a tick. A reference that Calibration
    /// refuses marks its box red, as Form_PRO marks a bad field.
    /// </summary>
    public partial class Form_Calibrate : Form
    {
        #region CaliRows
        private const int columnOffset_Name = 0;
        private const int columnOffset_Measured = 1;
        private const int columnOffset_Reference = 2;
        private const int columnOffset_Select = 3;
        private const int columnOffset_Calibrate = 4;

        private static readonly Color color_Normal = SystemColors.Window;
        private static readonly Color color_Err = Color.Red;

        /// <summary>
        /// English and Chinese row names, with the unit or the order the reference is typed in.
        /// </summary>
        private static readonly Dictionary<CaliCMD, string[]> caliNames = new Dictionary<CaliCMD, string[]>
        {
            { CaliCMD.CaliBOR,       new[] { "Board Offset", "板偏移" } },
            { CaliCMD.CaliZeroCur1,  new[] { "Zero Current1 (mA)", "零点电流1 (mA)" } },
            { CaliCMD.CaliZeroCur2,  new[] { "Zero Current2 (mA)", "零点电流2 (mA)" } },
            { CaliCMD.CaliCUR1Int16, new[] { "Current1 Int16 (mA)", "电流1 Int16 (mA)" } },
            { CaliCMD.CaliCUR2Int16, new[] { "Current2 Int16 (mA)", "电流2 Int16 (mA)" } },
            { CaliCMD.CaliCUR1,      new[] { "Current1 (mA)", "电流1 (mA)" } },
            { CaliCMD.CaliCUR2,      new[] { "Current2 (mA)", "电流2 (mA)" } },
            { CaliCMD.CaliVOLTotal,  new[] { "Total Voltage (mV)", "总电压 (mV)" } },
            { CaliCMD.CaliCellVolt,  new[] { "Selected Cell Voltages in One Frame", "所选电芯电压一帧校准" } },
            { CaliCMD.CaliTemp1,     new[] { "External Tempe1 (℃)", "外部温度1 (℃)" } },
            { CaliCMD.CaliTemp2,     new[] { "External Tempe2 (℃)", "外部温度2 (℃)" } },
            { CaliCMD.CaliTemp3,     new[] { "External Tempe3 (℃)", "外部温度3 (℃)" } },
            { CaliCMD.CaliVOL1,      new[] { "Cell1 Voltage (mV)", "电芯1电压 (mV)" } },
            { CaliCMD.CaliVOL2,      new[] { "Cell2 Voltage (mV)", "电芯2电压 (mV)" } },
            { CaliCMD.CaliVOL3,      new[] { "Cell3 Voltage (mV)", "电芯3电压 (mV)" } },
            { CaliCMD.CaliVOL4,      new[] { "Cell4 Voltage (mV)", "电芯4电压 (mV)" } },
            { CaliCMD.CaliVOL5,      new[] { "Cell5 Voltage (mV)", "电芯5电压 (mV)" } },
            { CaliCMD.CaliVOL6,      new[] { "Cell6 Voltage (mV)", "电芯6电压 (mV)" } },
            { CaliCMD.CaliVOL7,      new[] { "Cell7 Voltage (mV)", "电芯7电压 (mV)" } },
            { CaliCMD.CaliVOL8,      new[] { "Cell8 Voltage (mV)", "电芯8电压 (mV)" } },
            { CaliCMD.CaliVOL9,      new[] { "Cell9 Voltage (mV)", "电芯9电压 (mV)" } },
            { CaliCMD.CaliVOL10,     new[] { "Cell10 Voltage (mV)", "电芯10电压 (mV)" } },
            { CaliCMD.CaliRTC,       new[] { "RTC (ss-mm-hh-DD-MM-YY)", "RTC (秒-分-时-日-月-年)" } }
        };

        /// <summary>
        /// The rows Calibration has a measured value for. Zero current and RTC have none.
        /// </summary>
        private static readonly Dictionary<CaliCMD, Func<int, string>> measuredValues = new Dictionary<CaliCMD, Func<int, string>>
        {
            { CaliCMD.CaliVOLTotal, Calibration.GetMeasuredVoltage },
            { CaliCMD.CaliCUR1,     Calibration.GetMeasuredCurrent1 },
            { CaliCMD.CaliTemp1,    Calibration.GetMeasuredTemper },
            { CaliCMD.CaliTemp2,    Calibration.GetMeasuredTemper2 },
            { CaliCMD.CaliTemp3,    Calibration.GetMeasuredTemper3 },
            { CaliCMD.CaliVOL1,     Calibration.GetMeasuredVoltage1 },
            { CaliCMD.CaliVOL2,     Calibration.GetMeasuredVoltage2 },
            { CaliCMD.CaliVOL3,     Calibration.GetMeasuredVoltage3 },
            { CaliCMD.CaliVOL4,     Calibration.GetMeasuredVoltage4 },
            { CaliCMD.CaliVOL5,     Calibration.GetMeasuredVoltage5 },
            { CaliCMD.CaliVOL6,     Calibration.GetMeasuredVoltage6 },
            { CaliCMD.CaliVOL7,     Calibration.GetMeasuredVoltage7 },
            { CaliCMD.CaliVOL8,     Calibration.GetMeasuredVoltage8 },
            { CaliCMD.CaliVOL9,     Calibration.GetMeasuredVoltage9 },
            { CaliCMD.CaliVOL10,    Calibration.GetMeasuredVoltage10 }
        };

        /// <summary>
        /// The cell rows that the CaliCellVolt row sends together. Only these may be selected for
        /// DoCellVoltCalibrate, which sizes its frame at 2 bytes per selected row.
        /// </summary>
        private static readonly CaliCMD[] cellCMDs =
        {
            CaliCMD.CaliVOL1, CaliCMD.CaliVOL2, CaliCMD.CaliVOL3, CaliCMD.CaliVOL4, CaliCMD.CaliVOL5,
            CaliCMD.CaliVOL6, CaliCMD.CaliVOL7, CaliCMD.CaliVOL8, CaliCMD.CaliVOL9, CaliCMD.CaliVOL10
        };

        /// <summary>
        /// One row per registered calibration, in the registry's order (the order DoCalibrate
        /// writes in). A calibration without an SBS row has nothing to turn its reference into
        /// bytes: AddSelection throws for it and DoCalibrate would send no buffer. Such a row only
        /// shows its name, except CaliCellVolt, whose button sends the ticked cell rows.
        /// </summary>
        private void CaliGridView_Initialize()
        {
            Dictionary<CaliCMD, Calibration> caliDict = Calibration.GetCaliCMDDict(ChannelIndex);
            Dictionary<CaliCMD, SBSDataListItem> sbsDict = Calibration.GetSBSListDict(ChannelIndex);
            if (caliDict == null)
            {
                return;
            }
            foreach (CaliCMD cmd in caliDict.Keys)
            {
                // The row is built with its own cells: Mono inserts, instead of replacing, a cell
                // set through the indexer.
                bool hasSBS = sbsDict != null && sbsDict.ContainsKey(cmd);
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.AddRange(new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell(),
                    hasSBS ? (DataGridViewCell)new DataGridViewCheckBoxCell() : new DataGridViewTextBoxCell(),
                    hasSBS || cmd == CaliCMD.CaliCellVolt ? (DataGridViewCell)new DataGridViewButtonCell { UseColumnTextForButtonValue = true } : new DataGridViewTextBoxCell());
                row = dataGridView_Cali.Rows[dataGridView_Cali.Rows.Add(row)];
                row.Tag = cmd;
                if (!hasSBS)
                {
                    row.Cells[columnOffset_Reference].ReadOnly = true;
                    row.Cells[columnOffset_Reference].Style.BackColor = SystemColors.Control;
                    row.Cells[columnOffset_Select].ReadOnly = true;
                }
            }
            timer_Measured.Enabled = dataGridView_Cali.Rows.Count > 0;
        }

        /// <summary>
        /// The measured values are the Info view's last scan, so they move only while it scans.
        /// </summary>
        private void timer_Measured_Tick(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            Func<int, string> measured;
            foreach (DataGridViewRow row in dataGridView_Cali.Rows)
            {
                if (measuredValues.TryGetValue((CaliCMD)row.Tag, out measured))
                {
                    row.Cells[columnOffset_Measured].Value = measured(ChannelIndex);
                }
            }
        }
        #endregion CaliRows

        private static Dictionary<int, Form_Calibrate> dict;
        public readonly int ChannelIndex;
        private MainForm panel_Main;

        public Form_Calibrate(int index, MainForm parent)
        {
            InitializeComponent();
            ChannelIndex = index;
            panel_Main = parent;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_Calibrate>();
            }
            dict.Add(index, this);
            CaliGridView_Initialize();
            LanguageUpdate();
        }

        public static Form_Calibrate GetSelectForm(int ChannelIndex)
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

        private volatile int _EnabledCounter;
        private bool _isEnabled = true;
        /// <summary>
        /// Disabling nests, as in Form_BackUp: the view is enabled again only when every false has
        /// been matched by a true.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (value == false)
                    _EnabledCounter++;
                else
                {
                    _EnabledCounter--;
                    if (_EnabledCounter < 0)
                        _EnabledCounter = 0;
                    else if (_EnabledCounter > 0)
                        return;
                }
                _isEnabled = value;
                base.Enabled = value;
                WinformGUIInvoke.SetEnabled(dataGridView_Cali, value);
                WinformGUIInvoke.SetEnabled(button_CaliSelected, value);
            }
        }

        #region CaliDelegate
        /// <summary>
        /// Hands Calibration the references of the rows in cmds: the one row of a single run
        /// whatever its tick, otherwise the ticked ones. Each refused reference is marked red and
        /// nothing is sent; else job runs on a worker thread. The selection is cleared either way.
        /// </summary>
        private async void Calibrate(CaliCMD[] cmds, bool single, Func<bool> job)
        {
            dataGridView_Cali.EndEdit();
            Calibration.CurrentChannel = ChannelIndex;
            bool chinese = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED;
            string refused = null;
            foreach (DataGridViewRow row in dataGridView_Cali.Rows)
            {
                CaliCMD cmd = (CaliCMD)row.Tag;
                bool selected = true.Equals(row.Cells[columnOffset_Select].Value);
                if (!cmds.Contains(cmd) || !(single || selected))
                {
                    continue;
                }
                DataGridViewCell box = row.Cells[columnOffset_Reference];
                if (Calibration.AddSelection(cmd, selected, box.Value as string))
                {
                    box.Style.BackColor = color_Normal;
                }
                else
                {
                    box.Style.BackColor = color_Err;
                    refused = refused ?? (string)row.Cells[columnOffset_Name].Value;
                }
            }
            if (refused != null)
            {
                Calibration.ClearSelection();
                label_Result.SetText(refused + (chinese ? " 参考值输入错误！" : " reference input wrong!"));
                return;
            }

            Enabled = false;
            bool result = await Task.Run(job);
            Calibration.ClearSelection();
            if (chinese)
                label_Result.SetText(result ? "校准成功！" : "校准失败！");
            else
                label_Result.SetText(result ? "Calibrate Success!" : "Calibrate Fail!");
            Enabled = true;
        }

        private void dataGridView_Cali_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(dataGridView_Cali[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell))
            {
                return;
            }
            CaliCMD cmd = (CaliCMD)dataGridView_Cali.Rows[e.RowIndex].Tag;
            if (cmd == CaliCMD.CaliCellVolt)
            {
                Calibrate(cellCMDs, false, Calibration.DoCellVoltCalibrate);
            }
            else
            {
                Calibrate(new[] { cmd }, true, () => Calibration.DoCalibrate(cmd));
            }
        }

        private void button_CaliSelected_Click(object sender, EventArgs e)
        {
            // Every ticked row, in the registry's order.
            Calibrate(caliNames.Keys.ToArray(), false, Calibration.DoCalibrate);
        }

        /// <summary>
        /// MainForm attaches the progress handlers to its hidden channel-1 instance, so they show
        /// the progress on the view of the current channel and on MainForm's status strip.
        /// </summary>
        private static void SetProgress(ProgressBar bar, long Index, long length)
        {
            if (bar.InvokeRequired)
            {
                try
                {
                    bar.Invoke(new Action<ProgressBar, long, long>(SetProgress), bar, Index, length);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
                bar.Value = (int)(bar.Maximum * Index / length);
        }

        private Form_Calibrate ShownForm()
        {
            return GetSelectForm(MainForm.CurrentChanIndex) ?? this;
        }

        public void ProgressBar_Cur1_SetValue(long Index, long length)
        {
            SetProgress(ShownForm().progressBar_Cur1, Index, length);
            panel_Main.ProgressBar_SetValue(Index, length);
        }

        public void ProgressBar_Voltage_SetValue(long Index, long length)
        {
            SetProgress(ShownForm().progressBar_Voltage, Index, length);
            panel_Main.ProgressBar_SetValue(Index, length);
        }

        public void LanguageUpdate()
        {
            int lang = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED ? 1 : 0;
            if (lang == 1)
            {
                column_Name.HeaderText = "名称";
                column_Measured.HeaderText = "测量值";
                column_Reference.HeaderText = "参考值";
                column_Select.HeaderText = "选择";
                column_Calibrate.Text = "校准";
                button_CaliSelected.Text = "校准所选";
                label_ProgressOne.Text = "单项";
                label_ProgressAll.Text = "所选";
            }
            else
            {
                column_Name.HeaderText = "Name";
                column_Measured.HeaderText = "Measured";
                column_Reference.HeaderText = "Reference";
                column_Select.HeaderText = "Select";
                column_Calibrate.Text = "Calibrate";
                button_CaliSelected.Text = "Calibrate Selected";
                label_ProgressOne.Text = "Single";
                label_ProgressAll.Text = "Selected";
            }
            foreach (DataGridViewRow row in dataGridView_Cali.Rows)
            {
                row.Cells[columnOffset_Name].Value = caliNames[(CaliCMD)row.Tag][lang];
            }
        }
        #endregion CaliDelegate
    }
}
