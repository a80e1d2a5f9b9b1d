/*
 * Keeps each channel's flag groups for chip registers and draws their bits into two eight-column
 * DataGridViews. Add stores a group in its channel's list and gives it a startLine equal to the
 * rows that channel's earlier groups already take. Init makes the next Add start a list anew.
 * InitDataGridView must run before UpdateDataGridView: it adds the rows and grey name cells,
 * putting the group with the lowest startLine in grid1 and every other group in grid2, and
 * UpdateDataGridView only rewrites those rows. Between the two calls, setBitArray gives a group
 * its latest bits, which UpdateDataGridView copies into the FlagBitStruct list before recolouring
 * the cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Fennovel.BP.BP_Log;
using Fennovel.BP.GUI;

namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Lays out the flag bits of one chip register in rows of eight. Groups are kept per channel.
    /// Each group takes lineCount rows starting at startLine, numbered within its channel in the
    /// order that channel's groups are added.
    /// </summary>
    class FlagBitGroup
    {
        private const int DataGriw_Gap = 3;
        private const int DataGriw_Rowbar_Gap = 0;

        private static readonly Color backgroundColor = Color.WhiteSmoke;

        /// <summary>
        /// Columns per grid row. A group's lineCount is its bit count divided by this.
        /// </summary>
        private const int bitCountPerLine = 8;

        /// <summary>
        /// Maps a channel index to that channel's groups, in the order Add stored them. It stays
        /// null until the first Add; after that, looking up a channel that never had an Add throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<int, List<FlagBitGroup>> dictFlagGroup;
        private List<FlagBitGroup> BitGroupList;

        /// <summary>
        /// The register command this group belongs to; GetFlagBitGroup matches on it.
        /// </summary>
        public readonly uint u_targetCommand;
        public readonly string s_flagName;

        /// <summary>
        /// The row the group being constructed starts at: Add sets it to the rows its channel's
        /// groups already take.
        /// </summary>
        private static int nextStartLine = 0;

        /// <summary>
        /// Set by Init: the next Add starts its channel's groups anew.
        /// </summary>
        private static bool rebuild = false;

        /// <summary>
        /// The group's first row among its channel's rows, fixed at construction from
        /// nextStartLine.
        /// </summary>
        private readonly int startLine;
        /// <summary>
        /// Rows the group fills: bitList.Count / 8, rounded down. A 16-bit list takes 2 rows, while
        /// a 12-bit list takes only 1 and leaves its top four bits unshown.
        /// </summary>
        private readonly int lineCount;

        /// <summary>
        /// Bits in register order, so index 0 is bit 0; rows draw them from the highest index down.
        /// </summary>
        private List<FlagBitStruct> bitList;

        string sValue;
        /// <summary>
        /// The latest raw bits from setBitArray. It is null until then, and UpdateDataGridView
        /// skips the group while it is null.
        /// </summary>
        BitArray bitarray;

        private readonly int ChannelIndex;

        #region Interface

        /// <summary>
        /// Searches the channel's groups in order and returns the first whose command matches, or
        /// null if none does.
        /// </summary>
        public static FlagBitGroup GetFlagBitGroup(int ChannelIndex, uint command)
        {
            foreach (var v in dictFlagGroup[ChannelIndex])
            {
                if (v.u_targetCommand == command)
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// Both grids get eight read-only, unsortable columns, each Width / 8 pixels wide (integer
        /// division). Groups are drawn in grey with their current bit names, the first group by
        /// startLine in grid1 and all later groups in grid2.
        /// </summary>
        public static void InitDataGridView(int ChanIndex, ref DataGridView grid1, ref DataGridView grid2)
        {
            grid1.AutoGenerateColumns = false;
            grid1.RowHeadersVisible = false;
            grid1.ColumnHeadersVisible = false;
            grid1.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8F);
            grid1.BackgroundColor = backgroundColor;
            grid1.GridColor = Color.Black;
            grid1.AutoGenerateColumns = true;

            int ColumnWidth = grid1.Width / bitCountPerLine;
            int ColumnIndex = 0;
            string ColumnName;

            // Counts down so that column 0 is Bit7 and column 7 is Bit0, which puts the most
            // significant bit on the left.
            for (int i = bitCountPerLine - 1; i >= 0; i--)
            {
                ColumnName = "Bit" + i.ToString();

                grid1.Columns.Add(ColumnName, ColumnName);
                grid1.Columns[ColumnIndex].Width = ColumnWidth;
                grid1.Columns[ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;

                ColumnIndex++;
            }

            foreach (DataGridViewColumn col in grid1.Columns)
            {
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.ReadOnly = true;
            }


            grid2.AutoGenerateColumns = false;
            grid2.RowHeadersVisible = false;
            grid2.ColumnHeadersVisible = false;
            grid2.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8F);
            grid2.BackgroundColor = backgroundColor;
            grid2.GridColor = Color.Black;
            grid2.AutoGenerateColumns = true;


            ColumnIndex = 0;


            for (int i = bitCountPerLine - 1; i >= 0; i--)
            {
                ColumnName = "Bit" + i.ToString();

                grid2.Columns.Add(ColumnName, ColumnName);
                grid2.Columns[ColumnIndex].Width = ColumnWidth;
                grid2.Columns[ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;

                ColumnIndex++;
            }

            foreach (DataGridViewColumn col in grid2.Columns)
            {
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.ReadOnly = true;
            }

            int line;
            bool firstGroupDone = false;
            int firstGroupLineCount = 0;
            // Sorting by startLine sends the group at row 0 to grid1; the rest follow in grid2 in
            // row order.
            foreach (var p in dictFlagGroup[ChanIndex].OrderBy(x => x.startLine))
            {

                if (!firstGroupDone)
                {
                    for (line = 0; line < p.lineCount; line++)
                    {
                        grid1.Rows.Add();

                        // This treats the blank new-row as still being last, since
                        // AllowUserToAddRows is cleared only at the end, so the row just added is
                        // second from last.
                        int row = grid1.Rows.Count - 2 - DataGriw_Rowbar_Gap;
                        grid1.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        // Index one past the row's highest bit. For a 2-line group at startLine 0,
                        // row 0 gives 16, so the loop reads bitList[15] down to [8]; row 1 gives 8
                        // and reads [7] down to [0].
                        int bit = p.lineCount - (row - p.startLine);
                        bit *= bitCountPerLine;
                        for (int j = 0; j < bitCountPerLine; j++)
                        {
                            bit--;
                            grid1.Rows[row].Cells[j].Value = p.bitList[bit].getBitName();
                            // Grey marks a row with no bit data yet; UpdateDataGridView replaces
                            // it with each bit's own colour.
                            grid1.Rows[row].Cells[j].Style.BackColor = Color.LightGray;
                        }
                    }
                    firstGroupDone = true;
                    firstGroupLineCount = p.lineCount;
                }
                else
                {
                    for (line = 0; line < p.lineCount; line++)
                    {
                        grid2.Rows.Add();

                        int row = grid2.Rows.Count - 2 - DataGriw_Rowbar_Gap;
                        grid2.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        // p.startLine - firstGroupLineCount is where this group begins in grid2.
                        // For example, if the first group has 2 lines and the next is a one-line
                        // group at startLine 2, that group's first grid2 row is 0 and shows bits
                        // 7..0.
                        int bit = p.lineCount - (row - (p.startLine - firstGroupLineCount));
                        bit *= bitCountPerLine;
                        for (int j = 0; j < bitCountPerLine; j++)
                        {
                            bit--;
                            grid2.Rows[row].Cells[j].Value = p.bitList[bit].getBitName();
                            grid2.Rows[row].Cells[j].Style.BackColor = Color.LightGray;
                        }
                    }
                }
            }

            // Clearing AllowUserToAddRows here removes the blank last row that the row arithmetic
            // above relied on.
            grid1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid1.AllowUserToAddRows = false;
            grid1.AllowUserToOrderColumns = false;

            grid2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid2.AllowUserToAddRows = false;
            grid2.AllowUserToOrderColumns = false;

        }

        public static void Resize(ref DataGridView grid)
        {

        }

        /// <summary>
        /// Needs the rows made by InitDataGridView, because it writes by index and adds none. It
        /// walks the groups in the order Add stored them, which is also startLine order, since each
        /// startLine is the sum of the earlier groups' lines.
        /// </summary>
        public static void UpdateDataGridView(int ChanIndex, ref DataGridView grid1, ref DataGridView grid2)
        {

            // The last grid1 row written; the first group's rows are counted up from 0.
            int row = -1;
            bool firstGroupDone = false;
            int firstGroupLineCount = 0;
            foreach (var v in dictFlagGroup[ChanIndex])
            {
                int index;

                if (!firstGroupDone)
                {
                    // A first group with no data yet keeps its grey placeholder. The flag still
                    // flips and its line count is kept, so the next group goes to grid2 as in
                    // InitDataGridView.
                    if (v.bitarray == null)
                    {
                        firstGroupDone = true;
                        firstGroupLineCount = v.lineCount;
                        continue;
                    }
                    // Copies each stored bit into its FlagBitStruct so names and colours follow
                    // the set or clear state. bitarray must hold at least bitList.Count entries,
                    // or its indexer throws.
                    for (index = 0; index < v.bitList.Count; index++)
                    {
                        v.bitList[index].setBitState(v.bitarray[index]);
                    }

                    for (index = 0; index < v.lineCount; index++)
                    {
                        row += 1;
                        int bit = v.lineCount - (row - v.startLine);
                        bit *= bitCountPerLine;
                        for (int j = 0; j < bitCountPerLine; j++)
                        {
                            bit--;
                            grid1.Rows[row].Cells[j].Value = v.bitList[bit].getBitName();
                            grid1.Rows[row].Cells[j].Style.BackColor = v.bitList[bit].getBitColor();
                        }
                    }
                    firstGroupDone = true;
                    firstGroupLineCount = v.lineCount;
                }
                else
                {
                    // The row before this group's first row in grid2.
                    row = v.startLine - firstGroupLineCount - 1;
                    // A later group with no data stays grey. Because row has already been reset
                    // from startLine, skipping this group does not shift the groups after it.
                    if (v.bitarray == null)
                    {
                        continue;
                    }
                    for (index = 0; index < v.bitList.Count; index++)
                    {
                        v.bitList[index].setBitState(v.bitarray[index]);
                    }

                    for (index = 0; index < v.lineCount; index++)
                    {
                        row += 1;
                        int bit = v.lineCount - (row - (v.startLine - firstGroupLineCount));
                        bit *= bitCountPerLine;
                        for (int j = 0; j < bitCountPerLine; j++)
                        {
                            bit--;
                            grid2.Rows[row].Cells[j].Value = v.bitList[bit].getBitName();
                            grid2.Rows[row].Cells[j].Style.BackColor = v.bitList[bit].getBitColor();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Call this before rebuilding a channel's groups: the next Add drops that channel's old
        /// groups, so startLine numbering begins at 0 again.
        /// </summary>
        public static void Init()
        {
            // Only the next Add clears a list, whichever channel that Add names; later Adds append
            // again.
            FlagBitGroup.rebuild = true;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// startLine is read from nextStartLine, which Add sets just before constructing. A group
        /// built without Add takes whatever value the last Add left there.
        /// </summary>
        public FlagBitGroup(int ChannelIndex, uint targetCommand, string flagName, List<FlagBitStruct> bitList)
        {
            if (BitGroupList == null)
            {
                BitGroupList = new List<FlagBitGroup>();
            }

            this.ChannelIndex = ChannelIndex;
            this.u_targetCommand = targetCommand;
            this.s_flagName = flagName;
            this.bitList = bitList;
            this.startLine = FlagBitGroup.nextStartLine;
            this.lineCount = this.bitList.Count / bitCountPerLine;
        }

        /// <summary>
        /// Appends a group to its channel's list, creating the list on the first Add for that
        /// channel or after Init. Adding 16-bit, 8-bit and 24-bit groups to one channel gives
        /// startLines 0, 2 and 3, taking 2, 1 and 3 rows.
        /// </summary>
        public static void Add(int ChannelIndex, uint targetCommand, string flagName, List<FlagBitStruct> bitList)
        {
            if (dictFlagGroup == null)
            {
                dictFlagGroup = new Dictionary<int, List<FlagBitGroup>>();
            }

            if (!dictFlagGroup.Keys.Contains(ChannelIndex) || FlagBitGroup.rebuild)
            {
                dictFlagGroup[ChannelIndex] = new List<FlagBitGroup>();
                // Cleared at once, so only this Add starts a fresh list.
                FlagBitGroup.rebuild = false;
            }
            // The rows this channel's groups already take become the new group's startLine.
            FlagBitGroup.nextStartLine = dictFlagGroup[ChannelIndex].Sum(x => x.lineCount);

            dictFlagGroup[ChannelIndex].Add(new FlagBitGroup(ChannelIndex, targetCommand, flagName, bitList));
        }

        #endregion

        /// <summary>
        /// Only stores the bits; nothing is drawn until the next UpdateDataGridView.
        /// </summary>
        public void setBitArray(BitArray bitarray, string sValue)
        {
            this.sValue = sValue;
            this.bitarray = bitarray;
        }

        public string getValueString(int line)
        {
            int value = 0;

            int TempIndexStart = ((this.lineCount - (line - this.startLine) - 1) * bitCountPerLine);
            int TempIndexEnd = TempIndexStart + bitCountPerLine;
            // If bitList ends partway through the row, the out-of-range index stops the loop and
            // the bits read so far are kept. A line outside the group starts out of range and
            // gives 0x00.
            try
            {
                for (int TempIndex = TempIndexStart, bit = 0; TempIndex < TempIndexEnd; TempIndex++, bit++)
                {
                    value |= this.bitList[TempIndex].getBitValue() << bit;
                }
            }
            catch (ArgumentOutOfRangeException){}

            // Two uppercase hex digits after 0x; for example, bits 1 and 3 set gives 0x0A.
            return "0x" + value.ToString("X" + 2.ToString());
        }

    }
}
