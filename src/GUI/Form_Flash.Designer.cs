namespace Fennovel.BP.GUI
{
    partial class Form_Flash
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
            this.tabControl_Flash = new System.Windows.Forms.TabControl();
            this.tabPage_System = new System.Windows.Forms.TabPage();
            this.tabPage_Charge = new System.Windows.Forms.TabPage();
            this.tabPage_Discharge = new System.Windows.Forms.TabPage();
            this.tabPage_Calibration = new System.Windows.Forms.TabPage();
            this.tabPage_AFI = new System.Windows.Forms.TabPage();
            this.tabPage_UFI = new System.Windows.Forms.TabPage();
            this.panel_Button = new System.Windows.Forms.Panel();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.tabControl_Flash.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Flash
            // 
            this.tabControl_Flash.Controls.Add(this.tabPage_System);
            this.tabControl_Flash.Controls.Add(this.tabPage_Charge);
            this.tabControl_Flash.Controls.Add(this.tabPage_Discharge);
            this.tabControl_Flash.Controls.Add(this.tabPage_Calibration);
            this.tabControl_Flash.Controls.Add(this.tabPage_AFI);
            this.tabControl_Flash.Controls.Add(this.tabPage_UFI);
            this.tabControl_Flash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Flash.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl_Flash.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Flash.Name = "tabControl_Flash";
            this.tabControl_Flash.SelectedIndex = 0;
            this.tabControl_Flash.Size = new System.Drawing.Size(888, 516);
            this.tabControl_Flash.TabIndex = 0;
            // 
            // tabPage_System
            // 
            this.tabPage_System.Name = "tabPage_System";
            this.tabPage_System.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_System.TabIndex = 0;
            this.tabPage_System.Text = "System";
            // 
            // tabPage_Charge
            // 
            this.tabPage_Charge.Name = "tabPage_Charge";
            this.tabPage_Charge.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Charge.TabIndex = 1;
            this.tabPage_Charge.Text = "Charge";
            // 
            // tabPage_Discharge
            // 
            this.tabPage_Discharge.Name = "tabPage_Discharge";
            this.tabPage_Discharge.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Discharge.TabIndex = 2;
            this.tabPage_Discharge.Text = "Discharge";
            // 
            // tabPage_Calibration
            // 
            this.tabPage_Calibration.Name = "tabPage_Calibration";
            this.tabPage_Calibration.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Calibration.TabIndex = 3;
            this.tabPage_Calibration.Text = "Calibration";
            // 
            // tabPage_AFI
            // 
            this.tabPage_AFI.Name = "tabPage_AFI";
            this.tabPage_AFI.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_AFI.TabIndex = 4;
            this.tabPage_AFI.Text = "AFI";
            // 
            // tabPage_UFI
            // 
            this.tabPage_UFI.Name = "tabPage_UFI";
            this.tabPage_UFI.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_UFI.TabIndex = 5;
            this.tabPage_UFI.Text = "UFI";
            // 
            // panel_Button
            // 
            this.panel_Button.Controls.Add(this.button_Read);
            this.panel_Button.Controls.Add(this.button_Write);
            this.panel_Button.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Button.Location = new System.Drawing.Point(0, 516);
            this.panel_Button.Name = "panel_Button";
            this.panel_Button.Size = new System.Drawing.Size(888, 52);
            this.panel_Button.TabIndex = 1;
            // 
            // button_Read
            // 
            this.button_Read.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Read.Location = new System.Drawing.Point(305, 12);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(78, 29);
            this.button_Read.TabIndex = 0;
            this.button_Read.Text = "Read";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // button_Write
            // 
            this.button_Write.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Write.Location = new System.Drawing.Point(505, 12);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(78, 29);
            this.button_Write.TabIndex = 1;
            this.button_Write.Text = "Write";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // Form_Flash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(888, 568);
            this.Controls.Add(this.tabControl_Flash);
            this.Controls.Add(this.panel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Flash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Flash";
            this.tabControl_Flash.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_Flash;
        private System.Windows.Forms.TabPage tabPage_System;
        private System.Windows.Forms.TabPage tabPage_Charge;
        private System.Windows.Forms.TabPage tabPage_Discharge;
        private System.Windows.Forms.TabPage tabPage_Calibration;
        private System.Windows.Forms.TabPage tabPage_AFI;
        private System.Windows.Forms.TabPage tabPage_UFI;
        private System.Windows.Forms.Panel panel_Button;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.Button button_Write;
    }
}
