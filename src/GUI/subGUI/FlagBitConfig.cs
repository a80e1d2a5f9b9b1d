/*
 * Shows a borderless pop-up form that lays out one flag variable's bits in a grid, eight per row,
 * and lets the user toggle them and send the result through the WriteToChip delegate. The
 * constructor copies the incoming BitArray into the FlagBitStruct list, builds the grid and shows
 * the form itself. Double-clicking a bit cell flips its colour and its struct state. Writing reads
 * the cell colours back into the same BitArray. Every open instance is kept in a static list until
 * it is closed, and losing focus closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;

namespace Fennovel.BP.GUI.subGUI {
	internal class FlagBitConfig : Form {
		private const int bitCountPerLine = 8;
		private static readonly Color backgroundColor = Color.WhiteSmoke;
		private static readonly Color nonselectedColor = Color.LightGreen;
		private static readonly Color selectedColor = Color.PaleVioletRed;
		private static readonly Color reservedColor = Color.LightGray;

		/// <summary>
		/// Shared by all instances: the constructor adds each form and closing removes it.
		/// </summary>
		private static List<FlagBitConfig> ListFlagBitConfig;
		/// <summary>
		/// Invoked with the form's own BitArray by reference once the grid has been read back, so
		/// the receiver sees and may replace the array this form holds.
		/// </summary>
		public WRITEBitTData WriteToChip;

		private ToolTip toolTip_FlagBitConfig;

		private string FlagVariableName;
		private List<FlagBitStruct> FlagStruct;
		private BitArray bitArray;
		private string bitname;
		
		private IContainer components = null;
		private Label label1;
		private Button button_Close;
		private Button button_Write2Flash;
		private DataGridView gridView;

		public void InitDataGridView(ref DataGridView grid1) {

			grid1.AutoGenerateColumns = false;
			grid1.RowHeadersVisible = false;
			grid1.Font = new Font(new FontFamily("Microsoft Sans Serif"), 8f);
			grid1.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			grid1.BackgroundColor = backgroundColor;
			grid1.AutoGenerateColumns = true;
			int GridViewWidth = grid1.Width;
			// Splits the width into ten equal parts: eight for the bits and the remainder for the
			// name column. For the designer width of 612, each bit column is 61 and the name
			// column is 124 - 3 = 121.
			int columnBitWidth = GridViewWidth / (bitCountPerLine + 2);
			int otherColumnWidth = GridViewWidth - columnBitWidth * bitCountPerLine;
			int columnNameWidth = otherColumnWidth - 3;
			grid1.Columns.Add("Name", "Name");
			grid1.Columns[0].Width = columnNameWidth;
			grid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			int count = 1;
			for (int i = bitCountPerLine - 1; i >= 0; i--) {
				string header = "Bit" + i.ToString();
				grid1.Columns.Add(header, header);
				grid1.Columns[count].Width = columnBitWidth;
				grid1.Columns[count].SortMode = DataGridViewColumnSortMode.NotSortable;
				count++;
			}
			foreach (DataGridViewColumn item in grid1.Columns) {
				item.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				item.ReadOnly = true;
			}

			grid1.AllowUserToAddRows = false;
			// Ceiling division, so a partial last group still gets a row; 10 structs give 2 rows.
			int maxCountPerLine = FlagStruct.Count / bitCountPerLine;
			if (FlagStruct.Count % bitCountPerLine != 0) {
				maxCountPerLine += 1;
			}
			for (int i = 0; i < maxCountPerLine; i++) {
				grid1.Rows.Add();
			}

			// This replaces the states set in the constructor with a reversed mapping: struct k
			// takes bit Count-1-k.
			int positionOfFlagStruct = FlagStruct.Count - 1;
			for (int i = 0; i <= positionOfFlagStruct; i++) {
				FlagStruct[i].setBitState(bitArray[positionOfFlagStruct - i]);
			}
			// Fills from the last row and the rightmost column backwards, starting from the last
			// struct. With 10 structs, row 1 holds structs 9..2 in columns 8..1, and row 0 holds
			// structs 1 and 0 in columns 8 and 7. The cells to the left of those stay empty.
			for (int i = maxCountPerLine - 1; i >= 0; i--) {
				grid1.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				grid1.Rows[i].Cells[0].Value = FlagVariableName + "_" + i.ToString();
				grid1.Rows[i].Cells[0].Style.BackColor = backgroundColor;
				for (int j = bitCountPerLine; j >= 1; j--) {
					grid1.Rows[i].Cells[j].Value = FlagStruct[positionOfFlagStruct].getBitName();
					grid1.Rows[i].Cells[j].Style.BackColor = FlagStruct[positionOfFlagStruct].getBitColor();
					positionOfFlagStruct--;
					if (positionOfFlagStruct < 0) break;
				}
			}
			grid1.AllowUserToAddRows = false;
			grid1.AllowUserToOrderColumns = false;
			grid1.AllowUserToOrderColumns = false;
			grid1.AllowUserToResizeColumns = false;
			grid1.AllowUserToResizeRows = false;	
		}

		public FlagBitConfig(string FlagVariableName, List<FlagBitStruct> FlagStruct, BitArray bitarray, Point point, int RightAngle) {
			// With a null array the form is neither built nor shown, and it is not added to the
			// list.
			if (bitarray == null) return;
			InitializeComponent();
			// The designer code does not create the container, so it is made here to own the
			// tooltip and dispose of it with the form.
			components = new Container();
			toolTip_FlagBitConfig = new ToolTip(components);
			toolTip_FlagBitConfig.ShowAlways = true;
			toolTip_FlagBitConfig.SetToolTip(this, "Double Click to Config");
			toolTip_FlagBitConfig.AutomaticDelay = 0;

			this.FlagVariableName = FlagVariableName;
			label1.Text = FlagVariableName;
			this.FlagStruct = FlagStruct;
			bitArray = bitarray;

			for (int i = 0; i < FlagStruct.Count; i++) {
				FlagStruct[i].setBitState(bitarray[i]);
			}

			InitDataGridView(ref gridView);

			if (ListFlagBitConfig == null) {
				ListFlagBitConfig = new List<FlagBitConfig>();
			}
			ListFlagBitConfig.Add(this);

			this.StartPosition = FormStartPosition.Manual;
			this.Location = point;
			// Keeps the right edge inside RightAngle: X=500, Width=636, RightAngle=1000 moves the
			// form to X=364.
			if (this.Location.X + this.Width >= RightAngle) {
				point.X = RightAngle - this.Width;
				this.Location = point;
			}
			this.Show();
		}

		private void button_Write2Flash_Click(object sender, EventArgs e) {
			if (WriteToChip == null) {
				MessageBox.Show("Err: This BitFlag Window does not connect to any Flash Variable!");
				return;
			}
			ConvertGridviewToBitarray();
			WriteToChip(ref this.bitArray);
		}

		/**
		 * Close this window
		 * 
		 * @see: Deactivate Event: Close this window
		 * */
		private void button_Close_Click(object sender, EventArgs e) {
			// Closing also runs when the form is deactivated, so the form leaves the shared list
			// in either case.
			ListFlagBitConfig.Remove(this);
			this.Close();
			this.Dispose();
		}

		/// <summary>
		/// Replaces the stored array without redrawing the grid, so the cells keep their current
		/// colours.
		/// </summary>
		public void setValue(BitArray bitArray) {
			this.bitArray = bitArray;
		}

		public BitArray getValue() {
			return this.bitArray;
		}

		/// <summary>
		/// Walks the cells in the same order InitDataGridView filled them, but counts the index
		/// upward. bitArray[0] is the last row's rightmost cell, which shows struct Count-1,
		/// matching the reversed mapping. A cell counts as set only if its colour is selectedColor.
		/// </summary>
		private void ConvertGridviewToBitarray() {
			int maxCountPerLine = FlagStruct.Count / bitCountPerLine;
			if (FlagStruct.Count % bitCountPerLine != 0) {
				maxCountPerLine += 1;
			}
			int positionOfFlagStruct = 0;
			for (int i = maxCountPerLine - 1; i >= 0; i--) {
				for (int j = bitCountPerLine; j > 0; j--) {
					this.bitname = gridView.Rows[i].Cells[j].Value.ToString();
					if (gridView.Rows[i].Cells[j].Style.BackColor == selectedColor) {
						this.bitArray[positionOfFlagStruct] = true;
					}
					else {
						this.bitArray[positionOfFlagStruct] = false;
					}
					positionOfFlagStruct++;
					if (positionOfFlagStruct > FlagStruct.Count - 1) break;
				}
			}
		}

		private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex != 0 && e.RowIndex >= 0) {
				int rowIndex = e.RowIndex;
				int columnIndex = e.ColumnIndex;
				bool bitState = false;
				Color bitColor = gridView.Rows[rowIndex].Cells[columnIndex].Style.BackColor;
				// Only the two toggle colours switch. A cell in any other colour keeps its colour,
				// and bitState stays false.
				if (bitColor == selectedColor) {
					gridView.Rows[rowIndex].Cells[columnIndex].Style.BackColor = nonselectedColor;
					bitState = false;
				} else if (bitColor == nonselectedColor) {
					gridView.Rows[rowIndex].Cells[columnIndex].Style.BackColor = selectedColor;
					bitState = true;
				}
				gridView.Rows[rowIndex].Cells[columnIndex].Selected = false;

				// Repeats the fill order to find the clicked cell's struct index. With 10 structs,
				// row 0 column 7 gives 9 - 8 - 1 = 0. Row 0 column 1 goes below zero, which the
				// check after the loop rejects.
				int flagStructPos = FlagStruct.Count - 1;
				int maxRow = gridView.Rows.Count - 1;
				bool isFind = false;
				for (int m = maxRow; m >= 0; m--) {
					for (int n = bitCountPerLine; n >= 1; n--) {
						if (m == rowIndex && n == columnIndex) {
							isFind = true;
							break;
						}
						flagStructPos -= 1;
					}
					if (isFind) break;
				}

				if (isFind && flagStructPos >= 0) {
					FlagStruct[flagStructPos].setBitState(bitState);
					// The cell text is read again from the struct after its state changes.
					gridView.Rows[rowIndex].Cells[columnIndex].Value = FlagStruct[flagStructPos].getBitName();
				}
			}
		}

		/**
		 * 进入状态不活跃的时候，默认调用close按钮的功能
		 * */
		private void FlagBitConfig_Deactivate(object sender, EventArgs e) {
			// Because any loss of focus closes the form, one form is disposed before another
			// window takes focus.
			button_Close_Click(sender, e);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.button_Write2Flash = new System.Windows.Forms.Button();
            this.gridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(35, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 7;
            this.label1.Text = "label1";
            // 
            // button_Close
            // 
            this.button_Close.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Close.Location = new System.Drawing.Point(454, 11);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(132, 31);
            this.button_Close.TabIndex = 6;
            this.button_Close.Text = "Quit and Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_Write2Flash
            // 
            this.button_Write2Flash.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Write2Flash.Location = new System.Drawing.Point(252, 11);
            this.button_Write2Flash.Name = "button_Write2Flash";
            this.button_Write2Flash.Size = new System.Drawing.Size(117, 31);
            this.button_Write2Flash.TabIndex = 5;
            this.button_Write2Flash.Text = "Write to Chip";
            this.button_Write2Flash.UseVisualStyleBackColor = true;
            this.button_Write2Flash.Click += new System.EventHandler(this.button_Write2Flash_Click);
            // 
            // gridView
            // 
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Location = new System.Drawing.Point(12, 48);
            this.gridView.Name = "gridView";
            this.gridView.RowTemplate.Height = 23;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.gridView.Size = new System.Drawing.Size(612, 117);
            this.gridView.TabIndex = 4;
            this.gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // FlagBitConfig
            // 
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(636, 176);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Write2Flash);
            this.Controls.Add(this.gridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlagBitConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.FlagBitConfig_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
