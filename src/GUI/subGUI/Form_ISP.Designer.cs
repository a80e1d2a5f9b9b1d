namespace Fennovel.BP.GUI.subGUI
{
    partial class Form_ISP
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
            this.groupBox_Code = new System.Windows.Forms.GroupBox();
            this.button_OpenCode = new System.Windows.Forms.Button();
            this.textBox_CodeFile = new System.Windows.Forms.TextBox();
            this.label_CodeInfo = new System.Windows.Forms.Label();
            this.groupBox_E2ROM = new System.Windows.Forms.GroupBox();
            this.button_OpenE2ROM = new System.Windows.Forms.Button();
            this.textBox_E2ROMFile = new System.Windows.Forms.TextBox();
            this.label_E2ROMInfo = new System.Windows.Forms.Label();
            this.progressBar_ISP = new System.Windows.Forms.ProgressBar();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_Start = new System.Windows.Forms.Button();
            this.groupBox_Code.SuspendLayout();
            this.groupBox_E2ROM.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Code
            // 
            this.groupBox_Code.Controls.Add(this.button_OpenCode);
            this.groupBox_Code.Controls.Add(this.textBox_CodeFile);
            this.groupBox_Code.Controls.Add(this.label_CodeInfo);
            this.groupBox_Code.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Code.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Code.Name = "groupBox_Code";
            this.groupBox_Code.Size = new System.Drawing.Size(496, 84);
            this.groupBox_Code.TabIndex = 0;
            this.groupBox_Code.TabStop = false;
            this.groupBox_Code.Text = "Code Region";
            // 
            // button_OpenCode
            // 
            this.button_OpenCode.Location = new System.Drawing.Point(10, 22);
            this.button_OpenCode.Name = "button_OpenCode";
            this.button_OpenCode.Size = new System.Drawing.Size(120, 29);
            this.button_OpenCode.TabIndex = 0;
            this.button_OpenCode.Text = "Open HEX File";
            this.button_OpenCode.UseVisualStyleBackColor = true;
            this.button_OpenCode.Click += new System.EventHandler(this.button_OpenCode_Click);
            // 
            // textBox_CodeFile
            // 
            this.textBox_CodeFile.Location = new System.Drawing.Point(140, 24);
            this.textBox_CodeFile.Name = "textBox_CodeFile";
            this.textBox_CodeFile.ReadOnly = true;
            this.textBox_CodeFile.Size = new System.Drawing.Size(346, 23);
            this.textBox_CodeFile.TabIndex = 1;
            // 
            // label_CodeInfo
            // 
            this.label_CodeInfo.Location = new System.Drawing.Point(10, 56);
            this.label_CodeInfo.Name = "label_CodeInfo";
            this.label_CodeInfo.Size = new System.Drawing.Size(476, 20);
            this.label_CodeInfo.TabIndex = 2;
            // 
            // groupBox_E2ROM
            // 
            this.groupBox_E2ROM.Controls.Add(this.button_OpenE2ROM);
            this.groupBox_E2ROM.Controls.Add(this.textBox_E2ROMFile);
            this.groupBox_E2ROM.Controls.Add(this.label_E2ROMInfo);
            this.groupBox_E2ROM.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_E2ROM.Location = new System.Drawing.Point(12, 104);
            this.groupBox_E2ROM.Name = "groupBox_E2ROM";
            this.groupBox_E2ROM.Size = new System.Drawing.Size(496, 84);
            this.groupBox_E2ROM.TabIndex = 1;
            this.groupBox_E2ROM.TabStop = false;
            this.groupBox_E2ROM.Text = "E2ROM Region";
            // 
            // button_OpenE2ROM
            // 
            this.button_OpenE2ROM.Location = new System.Drawing.Point(10, 22);
            this.button_OpenE2ROM.Name = "button_OpenE2ROM";
            this.button_OpenE2ROM.Size = new System.Drawing.Size(120, 29);
            this.button_OpenE2ROM.TabIndex = 0;
            this.button_OpenE2ROM.Text = "Open HEX File";
            this.button_OpenE2ROM.UseVisualStyleBackColor = true;
            this.button_OpenE2ROM.Click += new System.EventHandler(this.button_OpenE2ROM_Click);
            // 
            // textBox_E2ROMFile
            // 
            this.textBox_E2ROMFile.Location = new System.Drawing.Point(140, 24);
            this.textBox_E2ROMFile.Name = "textBox_E2ROMFile";
            this.textBox_E2ROMFile.ReadOnly = true;
            this.textBox_E2ROMFile.Size = new System.Drawing.Size(346, 23);
            this.textBox_E2ROMFile.TabIndex = 1;
            // 
            // label_E2ROMInfo
            // 
            this.label_E2ROMInfo.Location = new System.Drawing.Point(10, 56);
            this.label_E2ROMInfo.Name = "label_E2ROMInfo";
            this.label_E2ROMInfo.Size = new System.Drawing.Size(476, 20);
            this.label_E2ROMInfo.TabIndex = 2;
            // 
            // progressBar_ISP
            // 
            this.progressBar_ISP.Location = new System.Drawing.Point(12, 198);
            this.progressBar_ISP.Name = "progressBar_ISP";
            this.progressBar_ISP.Size = new System.Drawing.Size(496, 23);
            this.progressBar_ISP.TabIndex = 2;
            // 
            // label_Status
            // 
            this.label_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Status.Location = new System.Drawing.Point(12, 230);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(380, 20);
            this.label_Status.TabIndex = 3;
            // 
            // button_Start
            // 
            this.button_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Start.Location = new System.Drawing.Point(408, 226);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(100, 29);
            this.button_Start.TabIndex = 4;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // Form_ISP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(520, 266);
            this.Controls.Add(this.groupBox_Code);
            this.Controls.Add(this.groupBox_E2ROM);
            this.Controls.Add(this.progressBar_ISP);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.button_Start);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ISP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ISP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ISP_FormClosing);
            this.groupBox_Code.ResumeLayout(false);
            this.groupBox_Code.PerformLayout();
            this.groupBox_E2ROM.ResumeLayout(false);
            this.groupBox_E2ROM.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Code;
        private System.Windows.Forms.Button button_OpenCode;
        private System.Windows.Forms.TextBox textBox_CodeFile;
        private System.Windows.Forms.Label label_CodeInfo;
        private System.Windows.Forms.GroupBox groupBox_E2ROM;
        private System.Windows.Forms.Button button_OpenE2ROM;
        private System.Windows.Forms.TextBox textBox_E2ROMFile;
        private System.Windows.Forms.Label label_E2ROMInfo;
        private System.Windows.Forms.ProgressBar progressBar_ISP;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_Start;
    }
}
