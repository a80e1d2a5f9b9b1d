namespace Fennovel.BP.GUI
{
    partial class Form_SBS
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
            this.dataGridView_SBS = new System.Windows.Forms.DataGridView();
            this.column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Scan = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column_Log = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label_PackStatus = new System.Windows.Forms.Label();
            this.dataGridView_PackStatus = new System.Windows.Forms.DataGridView();
            this.label_BatteryStatus = new System.Windows.Forms.Label();
            this.dataGridView_BatteryStatus = new System.Windows.Forms.DataGridView();
            this.groupBox_ControlCMD = new System.Windows.Forms.GroupBox();
            this.label_Command = new System.Windows.Forms.Label();
            this.comboBox_ControlCMD = new System.Windows.Forms.ComboBox();
            this.button_Send = new System.Windows.Forms.Button();
            this.label_Result = new System.Windows.Forms.Label();
            this.textBox_Result = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PackStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_BatteryStatus)).BeginInit();
            this.groupBox_ControlCMD.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_SBS
            // 
            this.dataGridView_SBS.AllowUserToAddRows = false;
            this.dataGridView_SBS.AllowUserToDeleteRows = false;
            this.dataGridView_SBS.AllowUserToResizeRows = false;
            this.dataGridView_SBS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView_SBS.AutoGenerateColumns = false;
            this.dataGridView_SBS.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_SBS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_SBS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_Name,
            this.column_Value,
            this.column_Unit,
            this.column_Scan,
            this.column_Log});
            this.dataGridView_SBS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dataGridView_SBS.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_SBS.Name = "dataGridView_SBS";
            this.dataGridView_SBS.RowHeadersVisible = false;
            this.dataGridView_SBS.RowTemplate.Height = 20;
            this.dataGridView_SBS.Size = new System.Drawing.Size(520, 562);
            this.dataGridView_SBS.TabIndex = 0;
            this.dataGridView_SBS.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_SBS_CellBeginEdit);
            this.dataGridView_SBS.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_SBS_CellValidating);
            this.dataGridView_SBS.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_SBS_CellContentClick);
            // 
            // column_Name
            // 
            this.column_Name.DataPropertyName = "m_Name";
            this.column_Name.HeaderText = "Name";
            this.column_Name.Name = "column_Name";
            this.column_Name.ReadOnly = true;
            this.column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Name.Width = 170;
            // 
            // column_Value
            // 
            this.column_Value.DataPropertyName = "m_Value";
            this.column_Value.HeaderText = "Value";
            this.column_Value.Name = "column_Value";
            this.column_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Value.Width = 130;
            // 
            // column_Unit
            // 
            this.column_Unit.DataPropertyName = "m_Unit";
            this.column_Unit.HeaderText = "Unit";
            this.column_Unit.Name = "column_Unit";
            this.column_Unit.ReadOnly = true;
            this.column_Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.column_Unit.Width = 60;
            // 
            // column_Scan
            // 
            this.column_Scan.DataPropertyName = "m_Scan";
            this.column_Scan.HeaderText = "Scan";
            this.column_Scan.Name = "column_Scan";
            this.column_Scan.Width = 65;
            // 
            // column_Log
            // 
            this.column_Log.DataPropertyName = "m_Log";
            this.column_Log.HeaderText = "Log";
            this.column_Log.Name = "column_Log";
            this.column_Log.Width = 65;
            // 
            // label_PackStatus
            // 
            this.label_PackStatus.AutoSize = true;
            this.label_PackStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.label_PackStatus.Location = new System.Drawing.Point(532, 8);
            this.label_PackStatus.Name = "label_PackStatus";
            this.label_PackStatus.Size = new System.Drawing.Size(86, 17);
            this.label_PackStatus.TabIndex = 1;
            this.label_PackStatus.Text = "Pack Status";
            // 
            // dataGridView_PackStatus
            // 
            this.dataGridView_PackStatus.AllowUserToResizeColumns = false;
            this.dataGridView_PackStatus.AllowUserToResizeRows = false;
            this.dataGridView_PackStatus.Location = new System.Drawing.Point(532, 28);
            this.dataGridView_PackStatus.Name = "dataGridView_PackStatus";
            this.dataGridView_PackStatus.RowTemplate.Height = 22;
            this.dataGridView_PackStatus.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView_PackStatus.Size = new System.Drawing.Size(346, 48);
            this.dataGridView_PackStatus.TabIndex = 2;
            // 
            // label_BatteryStatus
            // 
            this.label_BatteryStatus.AutoSize = true;
            this.label_BatteryStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.label_BatteryStatus.Location = new System.Drawing.Point(532, 88);
            this.label_BatteryStatus.Name = "label_BatteryStatus";
            this.label_BatteryStatus.Size = new System.Drawing.Size(103, 17);
            this.label_BatteryStatus.TabIndex = 3;
            this.label_BatteryStatus.Text = "Battery Status";
            // 
            // dataGridView_BatteryStatus
            // 
            this.dataGridView_BatteryStatus.AllowUserToResizeColumns = false;
            this.dataGridView_BatteryStatus.AllowUserToResizeRows = false;
            this.dataGridView_BatteryStatus.Location = new System.Drawing.Point(532, 108);
            this.dataGridView_BatteryStatus.Name = "dataGridView_BatteryStatus";
            this.dataGridView_BatteryStatus.RowTemplate.Height = 22;
            this.dataGridView_BatteryStatus.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView_BatteryStatus.Size = new System.Drawing.Size(346, 48);
            this.dataGridView_BatteryStatus.TabIndex = 4;
            // 
            // groupBox_ControlCMD
            // 
            this.groupBox_ControlCMD.Controls.Add(this.label_Command);
            this.groupBox_ControlCMD.Controls.Add(this.comboBox_ControlCMD);
            this.groupBox_ControlCMD.Controls.Add(this.button_Send);
            this.groupBox_ControlCMD.Controls.Add(this.label_Result);
            this.groupBox_ControlCMD.Controls.Add(this.textBox_Result);
            this.groupBox_ControlCMD.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.groupBox_ControlCMD.Location = new System.Drawing.Point(532, 172);
            this.groupBox_ControlCMD.Name = "groupBox_ControlCMD";
            this.groupBox_ControlCMD.Size = new System.Drawing.Size(346, 100);
            this.groupBox_ControlCMD.TabIndex = 5;
            this.groupBox_ControlCMD.TabStop = false;
            this.groupBox_ControlCMD.Text = "Control Command";
            // 
            // label_Command
            // 
            this.label_Command.AutoSize = true;
            this.label_Command.Location = new System.Drawing.Point(10, 29);
            this.label_Command.Name = "label_Command";
            this.label_Command.Size = new System.Drawing.Size(72, 17);
            this.label_Command.TabIndex = 0;
            this.label_Command.Text = "Command";
            // 
            // comboBox_ControlCMD
            // 
            this.comboBox_ControlCMD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ControlCMD.Location = new System.Drawing.Point(90, 25);
            this.comboBox_ControlCMD.Name = "comboBox_ControlCMD";
            this.comboBox_ControlCMD.Size = new System.Drawing.Size(240, 25);
            this.comboBox_ControlCMD.TabIndex = 1;
            // 
            // button_Send
            // 
            this.button_Send.Location = new System.Drawing.Point(252, 60);
            this.button_Send.Name = "button_Send";
            this.button_Send.Size = new System.Drawing.Size(78, 29);
            this.button_Send.TabIndex = 4;
            this.button_Send.Text = "Send";
            this.button_Send.UseVisualStyleBackColor = true;
            this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
            // 
            // label_Result
            // 
            this.label_Result.AutoSize = true;
            this.label_Result.Location = new System.Drawing.Point(10, 65);
            this.label_Result.Name = "label_Result";
            this.label_Result.Size = new System.Drawing.Size(48, 17);
            this.label_Result.TabIndex = 2;
            this.label_Result.Text = "Result";
            // 
            // textBox_Result
            // 
            this.textBox_Result.Location = new System.Drawing.Point(90, 62);
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            this.textBox_Result.Size = new System.Drawing.Size(150, 23);
            this.textBox_Result.TabIndex = 3;
            // 
            // Form_SBS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(888, 568);
            this.Controls.Add(this.dataGridView_SBS);
            this.Controls.Add(this.label_PackStatus);
            this.Controls.Add(this.dataGridView_PackStatus);
            this.Controls.Add(this.label_BatteryStatus);
            this.Controls.Add(this.dataGridView_BatteryStatus);
            this.Controls.Add(this.groupBox_ControlCMD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_SBS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_SBS";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PackStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_BatteryStatus)).EndInit();
            this.groupBox_ControlCMD.ResumeLayout(false);
            this.groupBox_ControlCMD.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_SBS;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Unit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn column_Scan;
        private System.Windows.Forms.DataGridViewCheckBoxColumn column_Log;
        private System.Windows.Forms.Label label_PackStatus;
        private System.Windows.Forms.DataGridView dataGridView_PackStatus;
        private System.Windows.Forms.Label label_BatteryStatus;
        private System.Windows.Forms.DataGridView dataGridView_BatteryStatus;
        private System.Windows.Forms.GroupBox groupBox_ControlCMD;
        private System.Windows.Forms.Label label_Command;
        private System.Windows.Forms.ComboBox comboBox_ControlCMD;
        private System.Windows.Forms.Button button_Send;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.TextBox textBox_Result;
    }
}
