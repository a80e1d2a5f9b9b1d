/*
 * Shows the backup records read from one channel's device EEPROM in a grid, with one form per
 * channel registered in a static dictionary keyed by the channel index. A Read click turns the
 * chosen EEPROM size into a byte count, disables the form and runs the read on a pool thread. That
 * thread fetches 4096-byte blocks through Communicator, has each block parsed into list rows on
 * the UI thread, then reorders the rows by time and rebinds the grid. Progress goes to the static
 * BKBar event and the success flag is kept in Commresult. Erase sends one command, Clear empties
 * the rows, and Save writes the non-empty rows to a text file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

using Fennovel.BP.DataStruct;

namespace Fennovel.BP.GUI
{
    public partial class Form_BackUp : Form
    {
        private static readonly Color listBackgroundColor = Color.FromKnownColor(KnownColor.Window);
        private static readonly Color listBackgroundColor_Scan = Color.LightGray;
        /// <summary>
        /// Static backing field of BKBar, shared by every channel's form; reads pass it (current
        /// step, total steps).
        /// </summary>
        private static ProgressBarNotify<long> bkBarHandlers = null;
        public static event ProgressBarNotify<long> BKBar
        {
            // Handlers are combined with a compare-exchange retry loop so concurrent subscribers
            // do not lose each other's changes. The loop repeats until bkBarHandlers was not
            // replaced between reading and writing it.
            add
            {
                ProgressBarNotify<long> actual;
                ProgressBarNotify<long> expected;
                actual = bkBarHandlers;
                do
                {
                    expected = actual;
                    actual = Interlocked.CompareExchange(ref bkBarHandlers, (ProgressBarNotify<long>)Delegate.Combine(expected, value), expected);
                } while (actual != expected);
            }
            // Mirrors add with Delegate.Remove; removing a handler that was never added leaves the
            // list unchanged, and removing the last one sets the field back to null.
            remove
            {
                ProgressBarNotify<long> actual;
                ProgressBarNotify<long> expected;
                actual = bkBarHandlers;
                do
                {
                    expected = actual;
                    actual = Interlocked.CompareExchange(ref bkBarHandlers, (ProgressBarNotify<long>)Delegate.Remove(expected, value), expected);
                } while (actual != expected);
            }
        }

        private const int columnOffset_Time = 0;
        private const int columnOffset_PackStatus = 1;
        private const int columnOffset_BatteryStatus = 2;
        private const int columnOffset_FCC = 3;
        private const int columnOffset_RC = 4;
        private const int columnOffset_Voltage = 5;
        private const int columnOffset_Current = 6;
        private const int columnOffset_Tempe1 = 7;
        private const int columnOffset_CycleCount = 8;
        private const int columnOffset_BackupType = 9;
        private const int DataGriw_Gap = 3;
        private const int DataGriw_Rowbar_Gap = 1;
        private const double DataGriw0_Ratio = 10.0 / 21.0;
        /// <summary>
        /// sectorLength times PageNum is 128 * 32 = 4096 bytes, the largest block fetched per class
        /// number in ReadFromEEprom.
        /// </summary>
        private const int PageNum = 32;

        private const int sectorLength = 128;
        /// <summary>
        /// First class number read; ReadFromEEprom counts up from here and caps the end at 256, so
        /// a read makes at most 128 requests.
        /// </summary>
        private const ushort classNoStart = 128;

        /// <summary>
        /// Number of EEPROM bytes to read; each Read click sets it from the combo box, so the
        /// default 512 holds only until then.
        /// </summary>
        private int EEpromLength = 512;

        private bool[] listDataGridEditing;

        private System.Windows.Forms.DataGridViewTextBoxColumn column_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_PackStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_BatteryStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_FCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_RC;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Tempe1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_CycleCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_BackupType;

        /// <summary>
        /// Rows bound to the grid; ReadFromEEprom replaces this field with a reordered list, so
        /// code should read the field each time rather than keep an older reference.
        /// </summary>
        private BindingList<BackUpDataListItem> BackUp;
        private MainForm panel_Main;

        /// <summary>
        /// Needs BackUp to exist already, because the call below binds it to the grid; the
        /// constructor creates the list before calling this.
        /// </summary>
        private void BackUpGridView_Initialize()
        {
            BackUpGridView_ColumnInitialize();

            listDataGridEditing = new bool[3];

            BackUpGridView_Initialize1(ref dataGridView_BackUp, 0, ref BackUp);
        }

        /// <summary>
        /// Setting DataSource makes the grid generate its columns, and every later step addresses
        /// them by position; if fewer than ten columns are generated, the indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void BackUpGridView_Initialize1(ref DataGridView grid1, int index, ref BindingList<BackUpDataListItem> list1)
        {
            // Columns are generated when DataSource is set (Mono does it only then).
            grid1.AutoGenerateColumns = true;
            grid1.RowHeadersVisible = false;
            grid1.Font = new Font(new FontFamily("Microsoft Sans Serif"), 9);
            grid1.BackgroundColor = SystemColors.Control;
            grid1.DataSource = new BindingSource(list1, null);
            grid1.AutoGenerateColumns = true;

            // Together with AllowUserToAddRows below, the user cannot add or delete rows, so the
            // list length changes only through code.
            grid1.AllowUserToDeleteRows = false;

            grid1.DefaultCellStyle.BackColor = SystemColors.Control;
            grid1.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
            grid1.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSkyBlue;

            // Columns are addressed by the columnOffset_ constants, positions 0 to 9 in the order
            // of the saved file's columns.
            grid1.Columns[columnOffset_Time].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_PackStatus].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_PackStatus].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_BatteryStatus].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_BatteryStatus].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_FCC].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_FCC].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_RC].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_RC].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Voltage].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Voltage].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Current].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Current].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Tempe1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_Tempe1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_CycleCount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_CycleCount].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_BackupType].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid1.Columns[columnOffset_BackupType].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The widths add up to 4 * 132 + 6 * 130 = 1308 pixels, more than the 882-pixel grid
            // set in the designer.
            grid1.Columns[columnOffset_Time].Width = 132;
            grid1.Columns[columnOffset_PackStatus].Width = 132;
            grid1.Columns[columnOffset_BatteryStatus].Width = 132;
            grid1.Columns[columnOffset_FCC].Width = 132;
            grid1.Columns[columnOffset_RC].Width = 130;
            grid1.Columns[columnOffset_Voltage].Width = 130;
            grid1.Columns[columnOffset_Current].Width = 130;
            grid1.Columns[columnOffset_Tempe1].Width = 130;
            grid1.Columns[columnOffset_CycleCount].Width = 130;
            grid1.Columns[columnOffset_BackupType].Width = 130;

            grid1.Columns[columnOffset_Time].HeaderText = "Time";
            grid1.Columns[columnOffset_PackStatus].HeaderText = "PackStatus";
            grid1.Columns[columnOffset_BatteryStatus].HeaderText = "BatteryStatus";
            grid1.Columns[columnOffset_FCC].HeaderText = "FCC(mAh)";
            grid1.Columns[columnOffset_RC].HeaderText = "RC(mAh)";
            grid1.Columns[columnOffset_Voltage].HeaderText = "Voltage(mV)";
            grid1.Columns[columnOffset_Current].HeaderText = "Current(mA)";
            grid1.Columns[columnOffset_Tempe1].HeaderText = "Temperature1(℃)";
            grid1.Columns[columnOffset_CycleCount].HeaderText = "CycleCount";
            grid1.Columns[columnOffset_BackupType].HeaderText = "BackupType";

            // Every column is read-only, so with adding and deleting also turned off the grid only
            // displays data.
            grid1.Columns[columnOffset_Time].ReadOnly = true;
            grid1.Columns[columnOffset_PackStatus].ReadOnly = true;
            grid1.Columns[columnOffset_BatteryStatus].ReadOnly = true;
            grid1.Columns[columnOffset_FCC].ReadOnly = true;
            grid1.Columns[columnOffset_RC].ReadOnly = true;
            grid1.Columns[columnOffset_Voltage].ReadOnly = true;
            grid1.Columns[columnOffset_Current].ReadOnly = true;
            grid1.Columns[columnOffset_Tempe1].ReadOnly = true;
            grid1.Columns[columnOffset_CycleCount].ReadOnly = true;
            grid1.Columns[columnOffset_BackupType].ReadOnly = true;

            grid1.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Builds ten non-sortable, read-only text columns in the column_ fields, with the same
        /// widths as the grid columns get in BackUpGridView_Initialize1.
        /// </summary>
        private void BackUpGridView_ColumnInitialize()
        {
            this.column_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_PackStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_BatteryStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_FCC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_RC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Tempe1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_CycleCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_BackupType = new System.Windows.Forms.DataGridViewTextBoxColumn();

            // 
            // column_Time
            // 
            this.column_Time.HeaderText = "Time";
            this.column_Time.Name = "Time";
            this.column_Time.ReadOnly = true;
            this.column_Time.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_Time.Width = 132;
            // 
            // column_PackStatus
            // 
            this.column_PackStatus.HeaderText = "PackStatus";
            this.column_PackStatus.Name = "PackStatus";
            this.column_PackStatus.ReadOnly = true;
            this.column_PackStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_PackStatus.Width = 132;
            // 
            // column_BatteryStatus
            // 
            this.column_BatteryStatus.HeaderText = "BatteryStatus";
            this.column_BatteryStatus.Name = "BatteryStatus";
            this.column_BatteryStatus.ReadOnly = true;
            this.column_BatteryStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_BatteryStatus.Width = 132;
            // 
            // column_FCC
            // 
            this.column_FCC.HeaderText = "FCC";
            this.column_FCC.Name = "FCC";
            this.column_FCC.ReadOnly = true;
            this.column_FCC.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_FCC.Width = 132;
            // 
            // column_RC
            // 
            this.column_RC.HeaderText = "RC";
            this.column_RC.Name = "RC";
            this.column_RC.ReadOnly = true;
            this.column_RC.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_RC.Width = 130;
            // 
            // column_Voltage
            // 
            this.column_Voltage.HeaderText = "Voltage";
            this.column_Voltage.Name = "Voltage";
            this.column_Voltage.ReadOnly = true;
            this.column_Voltage.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_Voltage.Width = 130;
            // 
            // column_Current
            // 
            this.column_Current.HeaderText = "Current";
            this.column_Current.Name = "Current";
            this.column_Current.ReadOnly = true;
            this.column_Current.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_Current.Width = 130;
            // 
            // column_Tempe1
            // 
            this.column_Tempe1.HeaderText = "Temperature1";
            this.column_Tempe1.Name = "Temperature1";
            this.column_Tempe1.ReadOnly = true;
            this.column_Tempe1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_Tempe1.Width = 130;
            // 
            // column_CycleCount
            // 
            this.column_CycleCount.HeaderText = "CycleCount";
            this.column_CycleCount.Name = "CycleCount";
            this.column_CycleCount.ReadOnly = true;
            this.column_CycleCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_CycleCount.Width = 130;
            // 
            // column_BackupType
            // 
            this.column_BackupType.HeaderText = "BackupType";
            this.column_BackupType.Name = "BackupType";
            this.column_BackupType.ReadOnly = true;
            this.column_BackupType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.column_BackupType.Width = 130;
        }

        // Define a form hash table.
        private static Dictionary<Int32, Form_BackUp> dict;
        /// <summary>
        /// Row count created by the constructor (21). ClearBackUpList trims the list down to this
        /// number and RefreshFromEEprom1 pads it back up to it.
        /// </summary>
        public readonly int BkListMin;
        /// <summary>
        /// Key of this form in dict and the channel passed to every Communicator read.
        /// </summary>
        public readonly int ChannelIndex;

        /// <summary>
        /// Registers the form under its channel, builds the 21 empty rows, binds them, selects the
        /// smallest EEPROM size and sets the captions for the current language.
        /// </summary>
        public Form_BackUp(int index, MainForm parent)
        {
            InitializeComponent();
            this.ChannelIndex = index;
            // This is a static, so it holds the index of whichever form was constructed last.
            BackUpDataListItem.CurrentIndex = index;
            // The 21 rows created here set BkListMin below, so the grid never shows fewer rows
            // than this.
            BackUp = new BindingList<BackUpDataListItem>{
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create(),
            BackUpDataListItem.Create()
        };
            panel_Main = parent;

            if (Form_BackUp.dict == null)//创建Hashtable来储存键和值。
            {
                Form_BackUp.dict = new Dictionary<Int32, Form_BackUp>();
            }
            // Dictionary.Add throws ArgumentException if a form is already registered for this
            // index, so the constructor fails for a second form on the same channel.
            Form_BackUp.dict.Add(index, this);

            BackUpGridView_Initialize();

            // With a DropDownList style, setting Text selects the matching "512" entry, so
            // SelectedIndex is 0 before the user picks anything.
            comboBox_EEPROM.Text = "512";
            BkListMin = BackUp.Count;
            LanguageUpdate();
        }

        /// <summary>
        /// Checks if the input index is valid for dict. "
        /// If the form is available, a reference to it is "
        /// returned. Otherwise, null is returned.
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public static Form_BackUp GetSelectForm(int ChannelIndex)
        {
            if (dict == null)
            {
                return null;
            }
            if (!dict.Keys.Contains(ChannelIndex))
            {
                return null;
            }
            return dict[ChannelIndex];
        }

        /// <summary>
        /// Hides every registered form; does nothing if no form has been constructed yet.
        /// </summary>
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

        /// <summary>
        /// Counts how many disables are still outstanding; only Enabled changes it.
        /// </summary>
        private volatile int _EnabledCounter;
        private bool _isEnabled = true;
        /// <summary>
        /// Hides Form.Enabled with a counted version: each false adds one disable, and true
        /// re-enables only once every disable has been matched. Example: two false sets give a
        /// count of 2; the first true leaves 1 and returns early, and the second reaches 0 and
        /// enables the controls. Code that reaches the form through a Control or Form reference
        /// calls the base property and skips the count.
        /// </summary>
        public new Boolean Enabled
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
                    // A true set with no disable pending would go to -1; it is clamped to 0 and
                    // still applies the enable.
                    _EnabledCounter--;
                    if (_EnabledCounter < 0)
                        _EnabledCounter = 0;
                    else if (_EnabledCounter > 0)
                        return;
                }
                _isEnabled = value;
                base.Enabled = value;
                comboBox_EEPROM.Enabled = value;
                WinformGUIInvoke.SetEnabled(button_Read, value);
                WinformGUIInvoke.SetEnabled(button_Erase, value);
                WinformGUIInvoke.SetEnabled(button_Clear, value);
                WinformGUIInvoke.SetEnabled(button_Save, value);
            }
        }

        #region AsyncWinformFunc

        private delegate void SETTEXT(Control control, string value);

        /// <summary>
        /// Sets a control's text from any thread. Off the UI thread it uses Invoke, which blocks
        /// until the UI thread has applied the text; if the control has been disposed, the text is
        /// simply not set.
        /// </summary>
        public static void SetText(Control control, String value)
        {
            if (control.InvokeRequired)
            {
                try
                {
                    SETTEXT st = new SETTEXT(SetText1);
                    control.Invoke(st, control, value);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
                control.Text = value;
        }
        private static void SetText1(Control control, String value)
        {
            control.Text = value;
        }

        #endregion AsyncWinformFunc


        #region BKDelegate
        /// <summary>
        /// Sets the button and label captions for Program.g_Language; the constructor calls it once
        /// and it is public so the captions can be refreshed later.
        /// </summary>
        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                SetText(button_Read, "读取");
                SetText(button_Save, "保存");
                SetText(button_Erase, "擦除");
                SetText(button_Clear, "清空列表");
                SetText(label_EEPROM, "EEPROM大小");
            }
            else
            {
                SetText(button_Read, "Read");
                SetText(button_Save, "Save");
                SetText(button_Erase, "Erase");
                SetText(button_Clear, "Clear List");
                SetText(label_EEPROM, "EEPROM Size");
            }
        }

        /// <summary>
        /// Parses readLenSum bytes of a block into consecutive rows, starting at ListIndex and
        /// moving it forward. With an item length of 32 and readLenSum 100, itemAmount is 3, the
        /// bytes from offset 4 to 99 fill three rows, and the last 4 counted bytes are ignored.
        /// Returns false at the first row that fails to parse.
        /// </summary>
        private bool SetBackUpList(byte[] Buffer, int readLenSum, ref int ListIndex, ref BindingList<BackUpDataListItem> list)
        {
            int itemLen = list[0].GetDataLength();
            int itemAmount = readLenSum / itemLen;
            byte[] ItemData = new byte[itemLen];
            int i = 0;
            while (i < itemAmount)
            {
                if (ListIndex >= list.Count)
                {
                    // Adds exactly enough rows to make ListIndex valid; in the usual case
                    // ListIndex equals Count and one row is added, e.g. 21 -> 22.
                    for (int j = 0; j < ListIndex - list.Count + 1; ++j)
                    {
                        list.Add(BackUpDataListItem.Create());
                    }
                }

                // The + 4 skips the Int32 length prefix that ReadFromEEprom reads at offset 0.
                System.Array.Copy(Buffer, i * itemLen + 4, ItemData, 0, itemLen);
                // On failure the rows filled so far stay filled and ListIndex still points at the
                // failed row.
                if (!list[ListIndex].SetListFromBuffer(ItemData))
                {
                    return false;
                }
                ++i;
                ++ListIndex;
            }
            return true;
        }

        /// <summary>
        /// Cuts the list back to BkListMin rows and blanks those rows in place; it always returns
        /// true.
        /// </summary>
        private bool ClearBackUpList(ref BindingList<BackUpDataListItem> list)
        {
            if (list.Count > BkListMin)
            {
                // Removes Count - BkListMin rows from the end, e.g. 30 rows lose 9 and 21 are
                // left.
                for (int i = list.Count; i > BkListMin; --i)
                {
                    list.RemoveAt(list.Count - 1);
                }
            }

            // The kept rows are cleared rather than replaced, so the grid stays bound to the same
            // objects.
            foreach (BackUpDataListItem item in list)
            {
                item.ClearItem();
            }


            return true;
        }

        /// <summary>
        /// Starts a background refresh and returns at once without waiting for it to finish.
        /// </summary>
        private void UpdateBackUpGUI()
        {
            RefreshFromEEprom_Async();
        }

        /// <summary>
        /// The pool thread only hands the work back to the UI thread through Invoke, so the grid is
        /// still updated on its own thread.
        /// </summary>
        public Task RefreshFromEEprom_Async()
        {
            return Task.Run(() =>
            {
                RefreshFromEEprom(ref dataGridView_BackUp, ref BackUp);
            });
        }

        private delegate void UPDATEBKDATAGUI(ref DataGridView grid1, ref BindingList<BackUpDataListItem> list1);

        /// <summary>
        /// Runs RefreshFromEEprom1 on the grid's thread. Through Invoke the arguments go in an
        /// object array, so any reassignment of the ref parameters there does not reach the caller.
        /// An ObjectDisposedException from a closed form is swallowed.
        /// </summary>
        private void RefreshFromEEprom(ref DataGridView grid1, ref BindingList<BackUpDataListItem> list1)
        {
            if (grid1.InvokeRequired)
            {
                try
                {
                    UPDATEBKDATAGUI c = new UPDATEBKDATAGUI(RefreshFromEEprom1);
                    this.Invoke(c, new object[] { grid1, list1 });
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                RefreshFromEEprom1(ref grid1, ref list1);
            }
        }

        /// <summary>
        /// Pads the list back to BkListMin rows, then binds a new BindingSource so the grid shows
        /// whatever list the BackUp field holds now, including one that ReadFromEEprom has just
        /// replaced.
        /// </summary>
        private void RefreshFromEEprom1(ref DataGridView grid1, ref BindingList<BackUpDataListItem> list1)
        {
            if (list1.Count < BkListMin)
            {
                for (int i = list1.Count; i < BkListMin; ++i)
                {
                    list1.Add(BackUpDataListItem.Create());
                }
            }

            grid1.DataSource = new BindingSource(list1, null);
        }

        /// <summary>
        /// Runs on a pool thread through ReadFromEEpromAsync; every change to the bound list goes
        /// through Invoke to the UI thread.
        /// </summary>
        private void ReadFromEEprom()
        {
            // The channel's IsScaning flag stays false for the whole read and is set back to true
            // after the loop, whatever the result.
            MainForm.IsScaning[ChannelIndex] = false;

            bool result = false;
            // The old list is cleared and redrawn before reading so stale rows are not shown
            // during the read. ListIndex starts at 0, so the kept items are filled first. The
            // list is bound to the grid, so it is changed on the grid's thread only.
            Invoke(new Action(() => ClearBackUpList(ref BackUp)));
            UpdateBackUpGUI();
            // Number of 4096-byte blocks, rounded up: 512 bytes gives 0 and then 1 for the
            // remainder; 8K gives 2 with no remainder; 512K gives 128.
            int sectorAmount = EEpromLength / sectorLength / PageNum;
            if (EEpromLength % 4096 != 0)
                sectorAmount++;
            // The cap of 256 keeps the ushort class number within range; 512K reaches exactly 128
            // + 128 = 256.
            int classNoEnd = Math.Min(256, classNoStart + sectorAmount);
            int readLenRest = EEpromLength;
            int ListIndex = 0;
            ushort classNo;
            for (classNo = classNoStart; classNo < classNoEnd; classNo++)
            {
                // Bytes requested: a full 4096-byte block or the rest, plus the 4-byte length
                // prefix, e.g. 516 for a 512-byte EEPROM and 4100 for each block of a larger one.
                int readLenTry = Math.Min(4096, readLenRest) + 4;
                // Progress runs from 1 to one more than the number of reads, so it only reaches
                // the total in the call after the loop, which comes on success or failure.
                // bkBarHandlers is invoked directly, so a handler must be subscribed to BKBar
                // before a read starts.
                bkBarHandlers((classNo - classNoStart + 1), (classNoEnd - classNoStart + 1));
                result = Communicator.ReadBackUp(ChannelIndex, classNo, readLenTry);
                if (!result)
                {
                    break;
                }
                byte[] Buffer = Communicator.GetBuffer();
                // Number of data bytes the device returned, read as an Int32 in the machine's byte
                // order from the start of the buffer.
                int readLenSum = BitConverter.ToInt32(Buffer, 0);
                int readLenCom;
                // Only the last block is capped, at 4096 - 32 = 4064 bytes to parse; earlier
                // blocks parse all they return.
                if (classNo == classNoEnd - 1)
                {
                    readLenCom = Math.Min(readLenSum, 4096 - 32);
                }
                else
                {
                    readLenCom = readLenSum;
                }
                // The lambda captures ListIndex, so the advance made by SetBackUpList carries over
                // to the next block.
                result = (bool)Invoke(new Func<bool>(() => SetBackUpList(Buffer, readLenCom, ref ListIndex, ref BackUp)));
                if (!result)
                {
                    break;
                }
                // A block shorter than requested ends the loop with result still true; otherwise
                // the requested size is subtracted from the bytes left, e.g. 8192 -> 4096 -> 0.
                if (readLenSum < readLenTry - 4)
                {
                    break;
                }
                else
                {
                    readLenRest -= (readLenTry - 4);
                }
            }
            // Rotates the rows to start at the first one whose time is lower than the first row's.
            // For times 5, 6, 7, 1, 2 the start is index 3, giving 1, 2, 5, 6, 7. If no row is
            // lower, the order stays as read. Non-empty rows from the start index come first, then
            // the non-empty ones before it, then every empty row.
            if (result)
            {
                // BackUp[0] exists because the list was restored to BkListMin rows before reading.
                UInt32 minTime = BackUp[0].GetItemTime();
                int minItemIndex = 0;
                for (int i = 0; i < BackUp.Count; i++)
                {
                    if (BackUp[i].GetItemTime() < minTime)
                    {
                        minItemIndex = i;
                        break;
                    }
                }
                List<BackUpDataListItem> temp = new List<BackUpDataListItem>();
                for (int i = minItemIndex; i < BackUp.Count; i++)
                {
                    if (!BackUp[i].ListIsEmpty())
                    {
                        temp.Add(BackUp[i]);
                    }
                }
                for (int i = 0; i < minItemIndex; i++)
                {
                    if (!BackUp[i].ListIsEmpty())
                    {
                        temp.Add(BackUp[i]);
                    }
                }
                for (int i = 0; i < BackUp.Count; i++)
                {
                    if (BackUp[i].ListIsEmpty())
                    {
                        temp.Add(BackUp[i]);
                    }
                }
                // A new list replaces the field, and UpdateBackUpGUI rebinds the grid to it.
                BackUp = new BindingList<BackUpDataListItem>(temp);
                UpdateBackUpGUI();
            }

            MainForm.IsScaning[ChannelIndex] = true;
            // Commresult must be set before the final progress call; ReadBKFromEEprom reads it
            // after the await.
            Commresult = result;
            // This call sends the total as both values, so progress reaches 100% whether the read
            // ended early or not.
            bkBarHandlers(classNoEnd - classNoStart + 1, classNoEnd - classNoStart + 1);
        }

        private Task ReadFromEEpromAsync()
        {
            return Task.Run(() =>
            {
                ReadFromEEprom();
            });
        }

        /// <summary>
        /// Runs on the UI thread from the click: it disables the form, awaits the pool-thread read,
        /// then shows the result and re-enables. The code after the await also runs on the UI
        /// thread, so the message box and Enabled are set from there.
        /// </summary>
        private async void ReadBKFromEEprom()
        {
            Enabled = false;
            await ReadFromEEpromAsync();

            string result = "";
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                if (Commresult)
                    result = "读取成功！";
                else
                    result = "读取失败！";
            }
            else
            {
                if (Commresult)
                    result = "Read Success!";
                else
                    result = "Read Fail!";
            }
            Form_MessageBox submsg = new Form_MessageBox(result);
            // Show is not modal, so re-enabling below does not wait for the message to be closed.
            submsg.Show();
            Enabled = true;
        }

        /// <summary>
        /// Written by the pool-thread read or erase and read by the UI thread after the await; the
        /// await orders the write before the read.
        /// </summary>
        private bool Commresult = false;

        /// <summary>
        /// Stores the write's result in Commresult for EraseEEprom to report.
        /// </summary>
        private void EraseTheEEprom()
        {
            Commresult = Communicator.WriteByte(0xb0, 0x55);//Erase Command
        }

        private Task EraseEEpromAsync()
        {
            return Task.Run(() =>
            {
                EraseTheEEprom();
            });
        }

        /// <summary>
        /// Follows the same disable, await, report and re-enable sequence as ReadBKFromEEprom,
        /// using the erase result.
        /// </summary>
        private async void EraseEEprom()
        {
            Enabled = false;
            await EraseEEpromAsync();
            string result = "";
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                if (Commresult)
                    result = "擦除成功！";
                else
                    result = "擦除失败！";
            }
            else
            {
                if (Commresult)
                    result = "Erase Success!";
                else
                    result = "Erase Fail!";
            }
            Form_MessageBox submsg = new Form_MessageBox(result);
            submsg.Show();
            Enabled = true;
        }
        #endregion BKDelegate

        #region EventFunc

        private void button_Read_Click(object sender, EventArgs e)
        {
            // Size is 512 * 2^SelectedIndex, which matches the list order: index 0 gives 512,
            // index 3 gives 4096 ("4K"), and index 10 gives 524288 ("512K").
            EEpromLength = (int)(Math.Pow(2, comboBox_EEPROM.SelectedIndex) * 512);
            ReadBKFromEEprom();
        }

        private void button_Erase_Click(object sender, EventArgs e)
        {
            EraseEEprom();
        }

        /// <summary>
        /// Runs on the UI thread, so the list is cleared directly; the grid is then rebound in the
        /// background.
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            ClearBackUpList(ref BackUp);
            UpdateBackUpGUI();
        }

        /// <summary>
        /// Writes a "[BackUpData]" line, a column header and one line per non-empty row to a chosen
        /// .txt file, then shows a modal message with the result or the exception text.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog BKFileDialog = new SaveFileDialog();

            string Title;
            string Filter;

            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                Title = "选择备份文件";
                Filter = "Txt文件|*.txt";
            }
            else
            {
                Title = "Select BackUp File";
                Filter = "Txt File|*.txt";
            }

            BKFileDialog.Title = Title;
            BKFileDialog.Filter = Filter;

            string info = "";
            // Nothing is written if the dialog is cancelled, and no message is shown.
            if (BKFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The writer is closed in finally, so the file is released even when writing
                // throws; the exception message is then shown instead.
                StreamWriter writer = null;
                try
                {
                    writer = new StreamWriter(BKFileDialog.FileName);
                    writer.WriteLine("[BackUpData]");

                    //每行添加数据直到结束                
                    if (WriteBackUpDataFile(writer))
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            info = "保存备份文件成功！";
                        }
                        else
                        {
                            info = "Save BackUp File Success!";
                        }
                    }
                    else
                    {
                        if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                        {
                            info = "保存备份文件失败！";
                        }
                        else
                        {
                            info = "Save BackUp File Fail!";
                        }
                    }
                }
                catch (Exception ex)
                {
                    info = ex.Message;
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }
                Form_MessageBox sub = new Form_MessageBox(info);
                sub.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the header and the non-empty rows in fixed-width columns: 26 characters for Time,
        /// 16 for each column after it, and BackupType unpadded at the end. It always returns true,
        /// so any failure reaches the caller as an exception.
        /// </summary>
        public bool WriteBackUpDataFile(StreamWriter writer)
        {
            writer.WriteLine(("Time").PadRight(26) +
                             ("PackStatus").PadRight(16) +
                             ("BatteryStatus").PadRight(16) +
                             ("FCC(mAh)").PadRight(16) +
                             ("RC(mAh)").PadRight(16) +
                             ("Voltage(mV)").PadRight(16) +
                             ("Current(mA)").PadRight(16) +
                             ("Temperature1(C)").PadRight(16) +
                             ("CycleCount").PadRight(16) +
                             ("BackupType"));
            foreach (BackUpDataListItem item in BackUp)
            {
                // Empty rows, including the padding rows kept up to BkListMin, are left out of the
                // file.
                if (!item.ListIsEmpty())
                {
                    // PadRight never shortens a string, so a value longer than its width pushes
                    // the columns after it to the right.
                    writer.WriteLine(item.m_Time.PadRight(26) +
                                       item.m_PackStatus.PadRight(16) +
                                       item.m_BatteryStatus.PadRight(16) +
                                       item.m_FCC.PadRight(16) +
                                       item.m_RC.PadRight(16) +
                                       item.m_Voltage.PadRight(16) +
                                       item.m_Current.PadRight(16) +
                                       item.m_Tempe1.PadRight(16) +
                                       item.m_CycleCount.PadRight(16) +
                                       item.m_BackupType);
                }
            }
            return true;
        }

        #endregion EventFunc
    }
}
