using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Fennovel.BP.DataStruct;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The MCU view: data-flash parameters of one channel. One tab per page (the _0 and _1 lists
    /// side by side); AFI and UFI tabs only when the chip's lists hold items (303 family).
    /// </summary>
    public partial class Form_Flash : Form
    {
        private static Dictionary<int, Form_Flash> dict;
        public readonly int ChannelIndex;
        public static bool m_bEnterInput = false;

        public static event ProgressBarNotify<long> ProBar1;
        public static event LabelTextNotify ProChipFlash;

        private const string column_State = "State";
        private static readonly Color color_Normal = SystemColors.Control;
        private static readonly Color color_Changed = Color.Yellow;
        private static readonly Color color_Err = Color.Red;

        /// <summary>
        /// The lists of each tab, in the order of tabPages.
        /// </summary>
        private BindingList<FlashDataListItem>[][] pages;
        private TabPage[] tabPages;
        private readonly List<DataGridView> grids = new List<DataGridView>();

        /// <summary>
        /// Completes when the view gets its window, that is when the main window shows, after its
        /// constructor has configured the port.
        /// </summary>
        private readonly TaskCompletionSource<bool> windowCreated = new TaskCompletionSource<bool>();

        public Form_Flash(int index)
        {
            InitializeComponent();
            ChannelIndex = index;
            if (dict == null)
            {
                dict = new Dictionary<int, Form_Flash>();
                // The class layer reports "Read/Write Class n OK/Fail"; it reaches the main
                // window through this view's event.
                FlashClass.ProChipFlash += SetProChipFlash;
            }
            dict.Add(index, this);
            FlashDataListItem.UpdateWinformGUI_FlashScan += RefreshGrids;

            FlashGridView_Initialize();
            LanguageUpdate();
        }

        public static Form_Flash GetSelectForm(int ChannelIndex)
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
                WinformGUIInvoke.SetEnabled(button_Read, value);
                WinformGUIInvoke.SetEnabled(button_Write, value);
            }
        }

        #region GridView

        private void FlashGridView_Initialize()
        {
            Data data = Data.GetData(ChannelIndex);
            pages = new BindingList<FlashDataListItem>[][]
            {
                new BindingList<FlashDataListItem>[] { data.FlashPage1_0, data.FlashPage1_1 },
                new BindingList<FlashDataListItem>[] { data.FlashPage2_0, data.FlashPage2_1 },
                new BindingList<FlashDataListItem>[] { data.FlashPage3_0, data.FlashPage3_1 },
                new BindingList<FlashDataListItem>[] { data.FlashPage4_0, data.FlashPage4_1 },
                new BindingList<FlashDataListItem>[] { data.FlashPageAFI },
                new BindingList<FlashDataListItem>[] { data.FlashPageUFI }
            };
            tabPages = new TabPage[] { tabPage_System, tabPage_Charge, tabPage_Discharge, tabPage_Calibration, tabPage_AFI, tabPage_UFI };

            for (int i = 0; i < pages.Length; i++)
            {
                if (pages[i].All(list => list.Count == 0))
                {
                    tabControl_Flash.TabPages.Remove(tabPages[i]);
                    continue;
                }
                // Single values are written only from the parameter pages: the AFI and UFI items
                // reach the chip through the sealed classes (Write).
                bool normal = i < 4;
                if (pages[i].Length == 1)
                {
                    FlashGridView_Create(tabPages[i], pages[i][0], normal);
                    continue;
                }
                TableLayoutPanel table = new TableLayoutPanel();
                table.Dock = DockStyle.Fill;
                table.ColumnCount = pages[i].Length;
                table.RowCount = 1;
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                tabPages[i].Controls.Add(table);
                for (int j = 0; j < pages[i].Length; j++)
                {
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / pages[i].Length));
                    table.SetColumn(FlashGridView_Create(table, pages[i][j], normal), j);
                }
            }
        }

        /// <summary>
        /// Columns Name, Value and Unit are bound to m_Name, m_Value and m_Unit of the items;
        /// State is filled while formatting. Only Value can be edited.
        /// </summary>
        private DataGridView FlashGridView_Create(Control parent, BindingList<FlashDataListItem> list, bool normal)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            parent.Controls.Add(grid);
            grid.AutoGenerateColumns = false;
            grid.RowHeadersVisible = false;
            grid.Font = new Font(new FontFamily("Microsoft Sans Serif"), 9);
            grid.BackgroundColor = SystemColors.Control;
            grid.DefaultCellStyle.BackColor = color_Normal;
            grid.DefaultCellStyle.SelectionBackColor = Color.LightSkyBlue;
            grid.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            string[] names = { "m_Name", "m_Value", "m_Unit", column_State };
            int[] widths = { 170, 90, 50, 100 };
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = names[i];
                column.DataPropertyName = i < 3 ? names[i] : "";
                column.Width = widths[i];
                column.ReadOnly = names[i] != "m_Value";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                grid.Columns.Add(column);
            }
            grid.DataSource = new BindingSource(list, null);

            grid.CellBeginEdit += FlashGridView_CellBeginEdit;
            grid.EditingControlShowing += FlashGridView_EditingControlShowing;
            grid.CellFormatting += FlashGridView_CellFormatting;
            if (normal)
            {
                ToolStripMenuItem writeValue = new ToolStripMenuItem();
                writeValue.Click += (sender, e) => WriteValueToChip(grid);
                grid.ContextMenuStrip = new ContextMenuStrip();
                grid.ContextMenuStrip.Items.Add(writeValue);
                grid.CellMouseDown += FlashGridView_CellMouseDown;
            }
            grids.Add(grid);
            return grid;
        }

        private static FlashDataListItem GetItem(DataGridView grid, int rowIndex)
        {
            return (FlashDataListItem)grid.Rows[rowIndex].DataBoundItem;
        }

        private void FlashGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = GetItem((DataGridView)sender, e.RowIndex).IsReadOnly();
        }

        private void FlashGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            int maxLength = GetItem(grid, grid.CurrentCell.RowIndex).GetMaxLength();
            // Items built without a length (AFI, UFI) report 0: the text box's default limit then
            // holds. The box is shared by all cells, so it is set every time.
            ((TextBox)e.Control).MaxLength = maxLength > 0 ? maxLength : 32767;
        }

        /// <summary>
        /// A right click selects the row, so Write Value takes the row under the mouse.
        /// </summary>
        private void FlashGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells["m_Value"];
            }
        }

        /// <summary>
        /// The State column and the colour of Value show the item's state: an update that failed
        /// (red, with its message), a value that changed since the last read or write (yellow), or
        /// OK.
        /// </summary>
        private void FlashGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            string column = grid.Columns[e.ColumnIndex].Name;
            if (e.RowIndex < 0 || (column != "m_Value" && column != column_State))
            {
                return;
            }
            FlashDataListItem item = GetItem(grid, e.RowIndex);
            bool chinese = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED;
            string state;
            Color color = color_Normal;
            if (item.GetUpdateStatus() == FlashUpdateStatus.OutRange)
            {
                state = item.GetErrMessage();
                color = color_Err;
            }
            else if (item.GetUpdateStatus() == FlashUpdateStatus.ValueChangeFail)
            {
                state = chinese ? "写入失败" : "Write Fail";
                color = color_Err;
            }
            else if (item.GetValueStatus() == FlashValueStatus.Err)
            {
                state = chinese ? "已改变" : "Changed";
                color = color_Changed;
            }
            else if (item.GetValueStatus() == FlashValueStatus.OK)
            {
                state = "OK";
            }
            else
            {
                state = "";
            }
            if (column == column_State)
            {
                e.Value = state;
                e.FormattingApplied = true;
            }
            e.CellStyle.BackColor = color;
        }

        /// <summary>
        /// Items change on worker threads (reads, writes) and on the UI thread (edits): the grids
        /// repaint later on the UI thread. Before the view has a window there is nothing to paint.
        /// </summary>
        private void RefreshGrids()
        {
            if (!IsHandleCreated)
            {
                return;
            }
            try
            {
                BeginInvoke(new Action(() => grids.ForEach(grid => grid.Invalidate())));
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion GridView

        #region FlashDelegate

        private static void SetProBar1(long Index, long Len)
        {
            if (ProBar1 != null)
                ProBar1(Index, Len);
        }

        private static bool SetProChipFlash(string str)
        {
            if (ProChipFlash != null)
                return ProChipFlash(str);
            return false;
        }

        private IEnumerable<FlashDataListItem> PageItems(int page)
        {
            return pages[page].SelectMany(list => list);
        }

        private IEnumerable<FlashDataListItem> AllItems()
        {
            return pages.SelectMany(page => page).SelectMany(list => list);
        }

        /// <summary>
        /// Each item takes its bytes from its class buffer.
        /// </summary>
        private static void SetItemsFromClass(IEnumerable<FlashDataListItem> items)
        {
            foreach (FlashDataListItem item in items)
            {
                byte[] buf = FlashClass.GetClassBuffer(item.GetClassID());
                item.SetFlashBuffer(ref buf, item.GetClassInternalOffset());
            }
        }

        /// <summary>
        /// Reads every class (the unsealed ones are not on the chip); on success the 303 family
        /// unseals the AFI into the UFI classes, and every item is filled. A failed read leaves
        /// the items as they were; the failing class is reported through ProChipFlash.
        /// </summary>
        private bool ReadAllFromChip()
        {
            foreach (ushort key in FlashClass.GetAllKeys())
            {
                FlashClass.AddClassSelected(key);
            }
            bool ret = FlashClass.ReadSelectedClassFromChip(ChannelIndex, SetProBar1);
            if (ret)
            {
                if (FlashClass.UnsealFlashClass != null)
                {
                    FlashClass.UnsealFlashClass();
                }
                SetItemsFromClass(AllItems());
            }
            RefreshGrids();
            return ret;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            windowCreated.TrySetResult(true);
        }

        /// <summary>
        /// The main window asks for the first read from its timer thread, and its first tick may
        /// come while the window is still being built: the read then waits for the view's window.
        /// </summary>
        public Task RefreshFromFlash_AllAsync()
        {
            return windowCreated.Task.ContinueWith(created => ReadAllFromChip(), TaskScheduler.Default);
        }

        /// <summary>
        /// Writes every class the page's items live in (each item's bytes at its offset), and the
        /// write reads them back. UFI items live in the unsealed classes, which are sealed into the
        /// AFI classes first; after an AFI write the unsealed view is rebuilt and the text of
        /// AfterWriteAFI is returned (null otherwise, or when the write failed).
        /// </summary>
        private string WritePageToChip(int page)
        {
            bool afi = false;
            bool unsealed = false;
            foreach (FlashDataListItem item in PageItems(page))
            {
                FlashClass.AddClassSelected(item.GetClassID(), item.GetClassInternalOffset(), item.GetFlashValue());
                afi |= item.ClassType != ClassTypes.Normal;
                unsealed |= item.ClassType == ClassTypes.Unsealed367303;
            }
            if (unsealed)
            {
                FlashClass.SealFlashClass();
                FlashClass.ClrAllClassSelected();
                foreach (ushort key in FlashClass.GetAllKeys(ClassTypes.Sealed367303))
                {
                    FlashClass.AddClassSelected(key);
                }
            }
            bool ret = FlashClass.WriteSelectedClassToChip(ChannelIndex, SetProBar1);
            if (!ret)
            {
                RefreshGrids();
                return null;
            }
            if (afi)
            {
                FlashClass.UnsealFlashClass();
                SetItemsFromClass(PageItems(4).Concat(PageItems(5)));
            }
            else
            {
                SetItemsFromClass(PageItems(page));
            }
            RefreshGrids();
            return afi ? FlashClass.AfterWriteAFI() : null;
        }

        #endregion FlashDelegate

        #region EventFunc

        private async void button_Read_Click(object sender, EventArgs e)
        {
            Enabled = false;
            try
            {
                await RefreshFromFlash_AllAsync();
            }
            catch (Exception ex)
            {
                new Form_MessageBox(ex.Message).Show();
            }
            Enabled = true;
        }

        private async void button_Write_Click(object sender, EventArgs e)
        {
            int page = Array.IndexOf(tabPages, tabControl_Flash.SelectedTab);
            if (page < 0)
            {
                return;
            }
            Enabled = false;
            string result;
            try
            {
                result = await Task.Run(() => WritePageToChip(page));
            }
            catch (Exception ex)
            {
                // The 303 AFI check throws: its message is shown.
                result = ex.Message;
            }
            Enabled = true;
            if (result != null)
            {
                new Form_MessageBox(result).Show();
            }
        }

        /// <summary>
        /// Write Value of the grid's menu: writes the current row's value alone. The item checks
        /// the range and shows its own message; the row shows the outcome when the item reports
        /// back.
        /// </summary>
        private void WriteValueToChip(DataGridView grid)
        {
            if (grid.CurrentRow == null)
            {
                return;
            }
            FlashDataListItem item = GetItem(grid, grid.CurrentRow.Index);
            if (item.IsReadOnly())
            {
                return;
            }
            item.WriteFlashValueToChipAsync(item.m_Value);
        }

        #endregion EventFunc

        #region DataFlashFile

        /// <summary>
        /// One line per item after the [FlashData] header: its address (class and offset) as
        /// 0xCCOO, name, value and unit, separated by tabs. Only the address and the value are read
        /// back.
        /// </summary>
        public bool WriteDataflashFile(StreamWriter writer)
        {
            foreach (FlashDataListItem item in AllItems())
            {
                writer.WriteLine("0x" + item.GetCommand().ToString("X4") + "\t" + item.m_Name + "\t" + item.m_Value + "\t" + item.m_Unit);
            }
            return true;
        }

        /// <summary>
        /// Takes the values of a file written by WriteDataflashFile into the items (locally; Write
        /// sends them). A file without the header, with a line that is not an item line, or with
        /// an address no item has, changes nothing and gives false. Read-only items and empty
        /// values are skipped.
        /// </summary>
        public bool OpenDataflashFile(StreamReader reader)
        {
            if (reader.ReadLine() != "[FlashData]")
            {
                return false;
            }
            Dictionary<ushort, FlashDataListItem> items = AllItems().ToDictionary(item => item.GetCommand());
            List<KeyValuePair<FlashDataListItem, string>> values = new List<KeyValuePair<FlashDataListItem, string>>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split('\t');
                ushort address;
                if (fields.Length != 4 || !fields[0].StartsWith("0x")
                    || !ushort.TryParse(fields[0].Substring(2), NumberStyles.HexNumber, null, out address)
                    || !items.ContainsKey(address))
                {
                    return false;
                }
                values.Add(new KeyValuePair<FlashDataListItem, string>(items[address], fields[2]));
            }
            foreach (KeyValuePair<FlashDataListItem, string> value in values)
            {
                if (!value.Key.IsReadOnly() && value.Value != "")
                {
                    value.Key.SetFlashm_Value(value.Value);
                }
            }
            return true;
        }

        #endregion DataFlashFile

        public void LanguageUpdate()
        {
            bool chinese = Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED;
            if (chinese)
            {
                button_Read.Text = "读取";
                button_Write.Text = "写入";
                tabPage_System.Text = "系统参数";
                tabPage_Charge.Text = "充电参数";
                tabPage_Discharge.Text = "放电参数";
                tabPage_Calibration.Text = "校准参数";
            }
            else
            {
                button_Read.Text = "Read";
                button_Write.Text = "Write";
                tabPage_System.Text = "System";
                tabPage_Charge.Text = "Charge";
                tabPage_Discharge.Text = "Discharge";
                tabPage_Calibration.Text = "Calibration";
            }
            foreach (DataGridView grid in grids)
            {
                if (chinese)
                {
                    grid.Columns["m_Name"].HeaderText = "名称";
                    grid.Columns["m_Value"].HeaderText = "数值";
                    grid.Columns["m_Unit"].HeaderText = "单位";
                    grid.Columns[column_State].HeaderText = "状态";
                    if (grid.ContextMenuStrip != null)
                        grid.ContextMenuStrip.Items[0].Text = "写入该值";
                }
                else
                {
                    grid.Columns["m_Name"].HeaderText = "Name";
                    grid.Columns["m_Value"].HeaderText = "Value";
                    grid.Columns["m_Unit"].HeaderText = "Unit";
                    grid.Columns[column_State].HeaderText = "State";
                    if (grid.ContextMenuStrip != null)
                        grid.ContextMenuStrip.Items[0].Text = "Write Value";
                }
            }
            // Only the parameter pages have names in both languages; the AFI and UFI items keep
            // the one name they were built with.
            for (int i = 0; i < 4; i++)
            {
                foreach (FlashDataListItem item in PageItems(i))
                {
                    item.SetFlashName(chinese);
                }
            }
            foreach (DataGridView grid in grids)
            {
                grid.Invalidate();
            }
        }
    }
}
