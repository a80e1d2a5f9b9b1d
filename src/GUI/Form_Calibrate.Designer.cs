namespace Fennovel.BP.GUI
{
    partial class Form_Calibrate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView_Cali = new System.Windows.Forms.DataGridView();
            this.column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Measured = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column_Calibrate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_CaliSelected = new System.Windows.Forms.Button();
            this.label_ProgressOne = new System.Windows.Forms.Label();
            this.progressBar_Cur1 = new System.Windows.Forms.ProgressBar();
            this.label_ProgressAll = new System.Windows.Forms.Label();
            this.progressBar_Voltage = new System.Windows.Forms.ProgressBar();
            this.label_Result = new System.Windows.Forms.Label();
            this.timer_Measured = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Cali)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Cali
            // 
            this.dataGridView_Cali.AllowUserToAddRows = false;
            this.dataGridView_Cali.AllowUserToDeleteRows = false;
            this.dataGridView_Cali.AllowUserToResizeRows = false;
            this.dataGridView_Cali.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Cali.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_Cali.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Cali.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_Name,
            this.column_Measured,
            this.column_Reference,
            this.column_Select,
            this.column_Calibrate});
            this.dataGridView_Cali.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dataGridView_Cali.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_Cali.Name = "dataGridView_Cali";
            this.dataGridView_Cali.RowHeadersVisible = false;
            this.dataGridView_Cali.RowTemplate.Height = 23;
            this.dataGridView_Cali.Size = new System.Drawing.Size(882, 492);
            this.dataGridView_Cali.TabIndex = 0;
            this.dataGridView_Cali.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Cali_CellContentClick);
            // 
            // column_Name
            // 
            this.column_Name.HeaderText = "Name";
            this.column_Name.Name = "column_Name";
            this.column_Name.ReadOnly = true;
            this.column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Name.Width = 300;
            // 
            // column_Measured
            // 
            this.column_Measured.HeaderText = "Measured";
            this.column_Measured.Name = "column_Measured";
            this.column_Measured.ReadOnly = true;
            this.column_Measured.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Measured.Width = 160;
            // 
            // column_Reference
            // 
            this.column_Reference.HeaderText = "Reference";
            this.column_Reference.Name = "column_Reference";
            this.column_Reference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Reference.Width = 200;
            // 
            // column_Select
            // 
            this.column_Select.HeaderText = "Select";
            this.column_Select.Name = "column_Select";
            this.column_Select.Width = 80;
            // 
            // column_Calibrate
            // 
            this.column_Calibrate.HeaderText = "";
            this.column_Calibrate.Name = "column_Calibrate";
            this.column_Calibrate.Text = "Calibrate";
            this.column_Calibrate.UseColumnTextForButtonValue = true;
            this.column_Calibrate.Width = 110;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.button_CaliSelected);
            this.panel2.Controls.Add(this.label_ProgressOne);
            this.panel2.Controls.Add(this.progressBar_Cur1);
            this.panel2.Controls.Add(this.label_ProgressAll);
            this.panel2.Controls.Add(this.progressBar_Voltage);
            this.panel2.Controls.Add(this.label_Result);
            this.panel2.Location = new System.Drawing.Point(3, 498);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(882, 67);
            this.panel2.TabIndex = 1;
            // 
            // button_CaliSelected
            // 
            this.button_CaliSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.button_CaliSelected.Location = new System.Drawing.Point(10, 7);
            this.button_CaliSelected.Name = "button_CaliSelected";
            this.button_CaliSelected.Size = new System.Drawing.Size(160, 29);
            this.button_CaliSelected.TabIndex = 0;
            this.button_CaliSelected.Text = "Calibrate Selected";
            this.button_CaliSelected.UseVisualStyleBackColor = true;
            this.button_CaliSelected.Click += new System.EventHandler(this.button_CaliSelected_Click);
            // 
            // label_ProgressOne
            // 
            this.label_ProgressOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.label_ProgressOne.Location = new System.Drawing.Point(190, 12);
            this.label_ProgressOne.Name = "label_ProgressOne";
            this.label_ProgressOne.Size = new System.Drawing.Size(70, 20);
            this.label_ProgressOne.TabIndex = 1;
            this.label_ProgressOne.Text = "Single";
            // 
            // progressBar_Cur1
            // 
            this.progressBar_Cur1.Location = new System.Drawing.Point(262, 10);
            this.progressBar_Cur1.Name = "progressBar_Cur1";
            this.progressBar_Cur1.Size = new System.Drawing.Size(200, 23);
            this.progressBar_Cur1.TabIndex = 2;
            // 
            // label_ProgressAll
            // 
            this.label_ProgressAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.label_ProgressAll.Location = new System.Drawing.Point(480, 12);
            this.label_ProgressAll.Name = "label_ProgressAll";
            this.label_ProgressAll.Size = new System.Drawing.Size(90, 20);
            this.label_ProgressAll.TabIndex = 3;
            this.label_ProgressAll.Text = "Selected";
            // 
            // progressBar_Voltage
            // 
            this.progressBar_Voltage.Location = new System.Drawing.Point(572, 10);
            this.progressBar_Voltage.Name = "progressBar_Voltage";
            this.progressBar_Voltage.Size = new System.Drawing.Size(200, 23);
            this.progressBar_Voltage.TabIndex = 4;
            // 
            // label_Result
            // 
            this.label_Result.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.label_Result.Location = new System.Drawing.Point(10, 42);
            this.label_Result.Name = "label_Result";
            this.label_Result.Size = new System.Drawing.Size(860, 20);
            this.label_Result.TabIndex = 5;
            // 
            // timer_Measured
            // 
            this.timer_Measured.Interval = 1000;
            this.timer_Measured.Tick += new System.EventHandler(this.timer_Measured_Tick);
            // 
            // Form_Calibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(888, 568);
            this.Controls.Add(this.dataGridView_Cali);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Calibrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Calibrate";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Cali)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_Cali;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Measured;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Reference;
        private System.Windows.Forms.DataGridViewCheckBoxColumn column_Select;
        private System.Windows.Forms.DataGridViewButtonColumn column_Calibrate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button_CaliSelected;
        private System.Windows.Forms.Label label_ProgressOne;
        private System.Windows.Forms.ProgressBar progressBar_Cur1;
        private System.Windows.Forms.Label label_ProgressAll;
        private System.Windows.Forms.ProgressBar progressBar_Voltage;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.Timer timer_Measured;
    }
}
