using Fennovel.BP.DataStruct;
using Fennovel.BP.Module;
using Fennovel.BP.Property;

namespace Fennovel.BP.GUI.subGUI {
    partial class Form_AFE {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.groupBox_Config = new System.Windows.Forms.GroupBox();
            this.comboBox_UVOP = new MyComboBox();
            this.label_BatCnt = new System.Windows.Forms.Label();
            this.label_UVCHG = new System.Windows.Forms.Label();
            this.comboBox_BatCnt = new MyComboBox();
            this.label_LockLoad = new System.Windows.Forms.Label();
            this.comboBox_EUVR = new MyComboBox();
            this.label_OCRA = new System.Windows.Forms.Label();
            this.comboBox_OCRA = new MyComboBox();
            this.label_CTLC = new System.Windows.Forms.Label();
            this.comboBox_CTLC = new MyComboBox();
            this.label_LDRT = new System.Windows.Forms.Label();
            this.comboBox_LDRT = new MyComboBox();
            this.label_E0VB = new System.Windows.Forms.Label();
            this.comboBox_E0VB = new MyComboBox();
            this.label_DISPF = new System.Windows.Forms.Label();
            this.comboBox_DISPF = new MyComboBox();
            this.label_BAL = new System.Windows.Forms.Label();
            this.comboBox_BAL = new MyComboBox();
            this.label_OCPM = new System.Windows.Forms.Label();
            this.comboBox_OCPM = new MyComboBox();
            this.label_ENMOS = new System.Windows.Forms.Label();
            this.comboBox_ENMOS = new MyComboBox();
            this.label_ENPCH = new System.Windows.Forms.Label();
            this.comboBox_ENPCH = new MyComboBox();
            this.groupBox_Voltage = new System.Windows.Forms.GroupBox();
            this.label_CHS2 = new System.Windows.Forms.Label();
            this.label_CHS = new System.Windows.Forms.Label();
            this.comboBox_CHS = new MyComboBox();
            this.label_L0V = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_L0V = new System.Windows.Forms.TextBox();
            this.label_PREV = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_PREV = new System.Windows.Forms.TextBox();
            this.label_UVVOLR = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_UVVOLR = new System.Windows.Forms.TextBox();
            this.label_UVDelay = new System.Windows.Forms.Label();
            this.comboBox_UVDelay = new MyComboBox();
            this.label_UVVOL = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_UVVOL = new System.Windows.Forms.TextBox();
            this.label_BALV = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_BALV = new System.Windows.Forms.TextBox();
            this.label_OVVOLR = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_OVVOLR = new System.Windows.Forms.TextBox();
            this.label_OVDelay = new System.Windows.Forms.Label();
            this.comboBox_OVDelay = new MyComboBox();
            this.label_OVVOL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_OVVOL = new System.Windows.Forms.TextBox();
            this.label_PFDelay = new System.Windows.Forms.Label();
            this.label_PFVOL = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_PFDelay = new MyComboBox();
            this.textBox_PFVOL = new System.Windows.Forms.TextBox();
            this.button_WriteAFE = new System.Windows.Forms.Button();
            this.button_ReadAFE = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox_Current = new System.Windows.Forms.GroupBox();
            this.label_OCRDelay = new System.Windows.Forms.Label();
            this.comboBox_OCRT = new MyComboBox();
            this.label_MOSONDelay = new System.Windows.Forms.Label();
            this.comboBox_MOST = new MyComboBox();
            this.label_OCCDelay = new System.Windows.Forms.Label();
            this.comboBox_OCCDelay = new MyComboBox();
            this.label_OCCVOL = new System.Windows.Forms.Label();
            this.comboBox_OCCVOL = new MyComboBox();
            this.label_SCDelay = new System.Windows.Forms.Label();
            this.comboBox_SCDelay = new MyComboBox();
            this.label_SCVOL = new System.Windows.Forms.Label();
            this.comboBox_SCVOL = new MyComboBox();
            this.label_OCD2Delay = new System.Windows.Forms.Label();
            this.comboBox_OCD2Delay = new MyComboBox();
            this.label_OCD2VOL = new System.Windows.Forms.Label();
            this.comboBox_OCD2VOL = new MyComboBox();
            this.label_OCD1Delay = new System.Windows.Forms.Label();
            this.comboBox_OCD1Delay = new MyComboBox();
            this.label_OCD1VOL = new System.Windows.Forms.Label();
            this.comboBox_OCD1VOL = new MyComboBox();
            this.groupBox_Tempe = new System.Windows.Forms.GroupBox();
            this.groupBox_Info = new System.Windows.Forms.GroupBox();
            this.label_ID = new System.Windows.Forms.Label();
            this.textBox_ID = new System.Windows.Forms.TextBox();
            this.comboBox_ChipFun = new MyComboBox();
            this.label_ChipFun = new System.Windows.Forms.Label();
            this.label_BatType = new System.Windows.Forms.Label();
            this.comboBox_BatType = new MyComboBox();
            this.comboBox_TempType = new System.Windows.Forms.ComboBox();
            this.label_TempType = new System.Windows.Forms.Label();
            this.label_UTDR = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_UTDR = new System.Windows.Forms.TextBox();
            this.label_UTD = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_UTD = new System.Windows.Forms.TextBox();
            this.label_OTDR = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_OTDR = new System.Windows.Forms.TextBox();
            this.label_OTD = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox_OTD = new System.Windows.Forms.TextBox();
            this.label_UTCR = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_UTCR = new System.Windows.Forms.TextBox();
            this.label_UTC = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox_UTC = new System.Windows.Forms.TextBox();
            this.label_OTCR = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_OTCR = new System.Windows.Forms.TextBox();
            this.label_OTC = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_OTC = new System.Windows.Forms.TextBox();
            this.toolTip_Input = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.groupBox_Config.SuspendLayout();
            this.groupBox_Voltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox_Current.SuspendLayout();
            this.groupBox_Tempe.SuspendLayout();
            this.groupBox_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 536);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(884, 536);
            this.splitContainer1.SplitterDistance = 442;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer3.Panel2.Controls.Add(this.button_WriteAFE);
            this.splitContainer3.Panel2.Controls.Add(this.button_ReadAFE);
            this.splitContainer3.Size = new System.Drawing.Size(442, 536);
            this.splitContainer3.SplitterDistance = 483;
            this.splitContainer3.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Controls.Add(this.groupBox_Config);
            this.splitContainer4.Panel2.Controls.Add(this.groupBox_Voltage);
            this.splitContainer4.Size = new System.Drawing.Size(442, 483);
            this.splitContainer4.SplitterDistance = 221;
            this.splitContainer4.TabIndex = 0;
            // 
            // groupBox_Config
            // 
            this.groupBox_Config.Controls.Add(this.comboBox_UVOP);
            this.groupBox_Config.Controls.Add(this.label_BatCnt);
            this.groupBox_Config.Controls.Add(this.label_UVCHG);
            this.groupBox_Config.Controls.Add(this.comboBox_BatCnt);
            this.groupBox_Config.Controls.Add(this.label_LockLoad);
            this.groupBox_Config.Controls.Add(this.comboBox_EUVR);
            this.groupBox_Config.Controls.Add(this.label_OCRA);
            this.groupBox_Config.Controls.Add(this.comboBox_OCRA);
            this.groupBox_Config.Controls.Add(this.label_CTLC);
            this.groupBox_Config.Controls.Add(this.comboBox_CTLC);
            this.groupBox_Config.Controls.Add(this.label_LDRT);
            this.groupBox_Config.Controls.Add(this.comboBox_LDRT);
            this.groupBox_Config.Controls.Add(this.label_E0VB);
            this.groupBox_Config.Controls.Add(this.comboBox_E0VB);
            this.groupBox_Config.Controls.Add(this.label_DISPF);
            this.groupBox_Config.Controls.Add(this.comboBox_DISPF);
            this.groupBox_Config.Controls.Add(this.label_BAL);
            this.groupBox_Config.Controls.Add(this.comboBox_BAL);
            this.groupBox_Config.Controls.Add(this.label_OCPM);
            this.groupBox_Config.Controls.Add(this.comboBox_OCPM);
            this.groupBox_Config.Controls.Add(this.label_ENMOS);
            this.groupBox_Config.Controls.Add(this.comboBox_ENMOS);
            this.groupBox_Config.Controls.Add(this.label_ENPCH);
            this.groupBox_Config.Controls.Add(this.comboBox_ENPCH);
            this.groupBox_Config.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Config.Location = new System.Drawing.Point(4, 4);
            this.groupBox_Config.Name = "groupBox_Config";
            this.groupBox_Config.Size = new System.Drawing.Size(214, 476);
            this.groupBox_Config.TabIndex = 1;
            this.groupBox_Config.TabStop = false;
            this.groupBox_Config.Text = "System Config";
            this.groupBox_Config.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Config_Paint);
            // 
            // comboBox_UVOP
            // 
            this.comboBox_UVOP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UVOP.FormattingEnabled = true;
            this.comboBox_UVOP.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.comboBox_UVOP.Location = new System.Drawing.Point(129, 432);
            this.comboBox_UVOP.Name = "comboBox_UVOP";
            this.comboBox_UVOP.Size = new System.Drawing.Size(80, 25);
            this.comboBox_UVOP.TabIndex = 28;
            // 
            // label_BatCnt
            // 
            this.label_BatCnt.AutoSize = true;
            this.label_BatCnt.Location = new System.Drawing.Point(8, 28);
            this.label_BatCnt.Name = "label_BatCnt";
            this.label_BatCnt.Size = new System.Drawing.Size(87, 17);
            this.label_BatCnt.TabIndex = 5;
            this.label_BatCnt.Text = "Battery Cells";
            // 
            // label_UVCHG
            // 
            this.label_UVCHG.AutoSize = true;
            this.label_UVCHG.Location = new System.Drawing.Point(8, 435);
            this.label_UVCHG.Name = "label_UVCHG";
            this.label_UVCHG.Size = new System.Drawing.Size(118, 17);
            this.label_UVCHG.TabIndex = 27;
            this.label_UVCHG.Text = "UV MOSFET CTL";
            // 
            // comboBox_BatCnt
            // 
            this.comboBox_BatCnt.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_BatCnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BatCnt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBox_BatCnt.FormattingEnabled = true;
            this.comboBox_BatCnt.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboBox_BatCnt.Location = new System.Drawing.Point(129, 25);
            this.comboBox_BatCnt.Name = "comboBox_BatCnt";
            this.comboBox_BatCnt.Size = new System.Drawing.Size(80, 25);
            this.comboBox_BatCnt.TabIndex = 4;
            // 
            // label_LockLoad
            // 
            this.label_LockLoad.AutoSize = true;
            this.label_LockLoad.Location = new System.Drawing.Point(8, 398);
            this.label_LockLoad.Name = "label_LockLoad";
            this.label_LockLoad.Size = new System.Drawing.Size(89, 17);
            this.label_LockLoad.TabIndex = 26;
            this.label_LockLoad.Text = "LockLoading";
            // 
            // comboBox_EUVR
            // 
            this.comboBox_EUVR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EUVR.FormattingEnabled = true;
            this.comboBox_EUVR.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.comboBox_EUVR.Location = new System.Drawing.Point(129, 395);
            this.comboBox_EUVR.Name = "comboBox_EUVR";
            this.comboBox_EUVR.Size = new System.Drawing.Size(80, 25);
            this.comboBox_EUVR.TabIndex = 25;
            // 
            // label_OCRA
            // 
            this.label_OCRA.AutoSize = true;
            this.label_OCRA.Location = new System.Drawing.Point(8, 361);
            this.label_OCRA.Name = "label_OCRA";
            this.label_OCRA.Size = new System.Drawing.Size(47, 17);
            this.label_OCRA.TabIndex = 24;
            this.label_OCRA.Text = "OCRA";
            // 
            // comboBox_OCRA
            // 
            this.comboBox_OCRA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCRA.FormattingEnabled = true;
            this.comboBox_OCRA.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBox_OCRA.Location = new System.Drawing.Point(129, 358);
            this.comboBox_OCRA.Name = "comboBox_OCRA";
            this.comboBox_OCRA.Size = new System.Drawing.Size(80, 25);
            this.comboBox_OCRA.TabIndex = 23;
            // 
            // label_CTLC
            // 
            this.label_CTLC.AutoSize = true;
            this.label_CTLC.Location = new System.Drawing.Point(8, 324);
            this.label_CTLC.Name = "label_CTLC";
            this.label_CTLC.Size = new System.Drawing.Size(43, 17);
            this.label_CTLC.TabIndex = 22;
            this.label_CTLC.Text = "CTLC";
            // 
            // comboBox_CTLC
            // 
            this.comboBox_CTLC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CTLC.FormattingEnabled = true;
            this.comboBox_CTLC.Items.AddRange(new object[] {
            "Invalid",
            "Chg",
            "Dsg",
            "Chg/Dsg"});
            this.comboBox_CTLC.Location = new System.Drawing.Point(129, 321);
            this.comboBox_CTLC.Name = "comboBox_CTLC";
            this.comboBox_CTLC.Size = new System.Drawing.Size(80, 25);
            this.comboBox_CTLC.TabIndex = 21;
            // 
            // label_LDRT
            // 
            this.label_LDRT.AutoSize = true;
            this.label_LDRT.Location = new System.Drawing.Point(8, 287);
            this.label_LDRT.Name = "label_LDRT";
            this.label_LDRT.Size = new System.Drawing.Size(45, 17);
            this.label_LDRT.TabIndex = 20;
            this.label_LDRT.Text = "LDRT";
            // 
            // comboBox_LDRT
            // 
            this.comboBox_LDRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LDRT.FormattingEnabled = true;
            this.comboBox_LDRT.Items.AddRange(new object[] {
            "100mS",
            "500mS",
            "1000mS",
            "2000mS"});
            this.comboBox_LDRT.Location = new System.Drawing.Point(129, 284);
            this.comboBox_LDRT.Name = "comboBox_LDRT";
            this.comboBox_LDRT.Size = new System.Drawing.Size(80, 25);
            this.comboBox_LDRT.TabIndex = 19;
            // 
            // label_E0VB
            // 
            this.label_E0VB.AutoSize = true;
            this.label_E0VB.Location = new System.Drawing.Point(8, 250);
            this.label_E0VB.Name = "label_E0VB";
            this.label_E0VB.Size = new System.Drawing.Size(69, 17);
            this.label_E0VB.TabIndex = 18;
            this.label_E0VB.Text = "LVcharge";
            // 
            // comboBox_E0VB
            // 
            this.comboBox_E0VB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_E0VB.FormattingEnabled = true;
            this.comboBox_E0VB.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBox_E0VB.Location = new System.Drawing.Point(129, 247);
            this.comboBox_E0VB.Name = "comboBox_E0VB";
            this.comboBox_E0VB.Size = new System.Drawing.Size(80, 25);
            this.comboBox_E0VB.TabIndex = 17;
            // 
            // label_DISPF
            // 
            this.label_DISPF.AutoSize = true;
            this.label_DISPF.Location = new System.Drawing.Point(8, 213);
            this.label_DISPF.Name = "label_DISPF";
            this.label_DISPF.Size = new System.Drawing.Size(62, 17);
            this.label_DISPF.TabIndex = 16;
            this.label_DISPF.Text = "PF_CTO";
            // 
            // comboBox_DISPF
            // 
            this.comboBox_DISPF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DISPF.FormattingEnabled = true;
            this.comboBox_DISPF.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBox_DISPF.Location = new System.Drawing.Point(129, 210);
            this.comboBox_DISPF.Name = "comboBox_DISPF";
            this.comboBox_DISPF.Size = new System.Drawing.Size(80, 25);
            this.comboBox_DISPF.TabIndex = 15;
            // 
            // label_BAL
            // 
            this.label_BAL.AutoSize = true;
            this.label_BAL.Location = new System.Drawing.Point(8, 176);
            this.label_BAL.Name = "label_BAL";
            this.label_BAL.Size = new System.Drawing.Size(34, 17);
            this.label_BAL.TabIndex = 14;
            this.label_BAL.Text = "BAL";
            // 
            // comboBox_BAL
            // 
            this.comboBox_BAL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BAL.FormattingEnabled = true;
            this.comboBox_BAL.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBox_BAL.Location = new System.Drawing.Point(129, 173);
            this.comboBox_BAL.Name = "comboBox_BAL";
            this.comboBox_BAL.Size = new System.Drawing.Size(80, 25);
            this.comboBox_BAL.TabIndex = 13;
            // 
            // label_OCPM
            // 
            this.label_OCPM.AutoSize = true;
            this.label_OCPM.Location = new System.Drawing.Point(8, 139);
            this.label_OCPM.Name = "label_OCPM";
            this.label_OCPM.Size = new System.Drawing.Size(48, 17);
            this.label_OCPM.TabIndex = 12;
            this.label_OCPM.Text = "OCPM";
            // 
            // comboBox_OCPM
            // 
            this.comboBox_OCPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCPM.FormattingEnabled = true;
            this.comboBox_OCPM.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBox_OCPM.Location = new System.Drawing.Point(129, 136);
            this.comboBox_OCPM.Name = "comboBox_OCPM";
            this.comboBox_OCPM.Size = new System.Drawing.Size(80, 25);
            this.comboBox_OCPM.TabIndex = 11;
            // 
            // label_ENMOS
            // 
            this.label_ENMOS.AutoSize = true;
            this.label_ENMOS.Location = new System.Drawing.Point(8, 102);
            this.label_ENMOS.Name = "label_ENMOS";
            this.label_ENMOS.Size = new System.Drawing.Size(58, 17);
            this.label_ENMOS.TabIndex = 10;
            this.label_ENMOS.Text = "ENMOS";
            // 
            // comboBox_ENMOS
            // 
            this.comboBox_ENMOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ENMOS.FormattingEnabled = true;
            this.comboBox_ENMOS.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBox_ENMOS.Location = new System.Drawing.Point(129, 99);
            this.comboBox_ENMOS.Name = "comboBox_ENMOS";
            this.comboBox_ENMOS.Size = new System.Drawing.Size(80, 25);
            this.comboBox_ENMOS.TabIndex = 9;
            // 
            // label_ENPCH
            // 
            this.label_ENPCH.AutoSize = true;
            this.label_ENPCH.Location = new System.Drawing.Point(8, 65);
            this.label_ENPCH.Name = "label_ENPCH";
            this.label_ENPCH.Size = new System.Drawing.Size(55, 17);
            this.label_ENPCH.TabIndex = 8;
            this.label_ENPCH.Text = "ENPCH";
            // 
            // comboBox_ENPCH
            // 
            this.comboBox_ENPCH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ENPCH.FormattingEnabled = true;
            this.comboBox_ENPCH.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.comboBox_ENPCH.Location = new System.Drawing.Point(129, 62);
            this.comboBox_ENPCH.Name = "comboBox_ENPCH";
            this.comboBox_ENPCH.Size = new System.Drawing.Size(80, 25);
            this.comboBox_ENPCH.TabIndex = 1;
            // 
            // groupBox_Voltage
            // 
            this.groupBox_Voltage.Controls.Add(this.label_CHS2);
            this.groupBox_Voltage.Controls.Add(this.label_CHS);
            this.groupBox_Voltage.Controls.Add(this.comboBox_CHS);
            this.groupBox_Voltage.Controls.Add(this.label_L0V);
            this.groupBox_Voltage.Controls.Add(this.label10);
            this.groupBox_Voltage.Controls.Add(this.textBox_L0V);
            this.groupBox_Voltage.Controls.Add(this.label_PREV);
            this.groupBox_Voltage.Controls.Add(this.label9);
            this.groupBox_Voltage.Controls.Add(this.textBox_PREV);
            this.groupBox_Voltage.Controls.Add(this.label_UVVOLR);
            this.groupBox_Voltage.Controls.Add(this.label8);
            this.groupBox_Voltage.Controls.Add(this.textBox_UVVOLR);
            this.groupBox_Voltage.Controls.Add(this.label_UVDelay);
            this.groupBox_Voltage.Controls.Add(this.comboBox_UVDelay);
            this.groupBox_Voltage.Controls.Add(this.label_UVVOL);
            this.groupBox_Voltage.Controls.Add(this.label11);
            this.groupBox_Voltage.Controls.Add(this.textBox_UVVOL);
            this.groupBox_Voltage.Controls.Add(this.label_BALV);
            this.groupBox_Voltage.Controls.Add(this.label7);
            this.groupBox_Voltage.Controls.Add(this.textBox_BALV);
            this.groupBox_Voltage.Controls.Add(this.label_OVVOLR);
            this.groupBox_Voltage.Controls.Add(this.label6);
            this.groupBox_Voltage.Controls.Add(this.textBox_OVVOLR);
            this.groupBox_Voltage.Controls.Add(this.label_OVDelay);
            this.groupBox_Voltage.Controls.Add(this.comboBox_OVDelay);
            this.groupBox_Voltage.Controls.Add(this.label_OVVOL);
            this.groupBox_Voltage.Controls.Add(this.label5);
            this.groupBox_Voltage.Controls.Add(this.textBox_OVVOL);
            this.groupBox_Voltage.Controls.Add(this.label_PFDelay);
            this.groupBox_Voltage.Controls.Add(this.label_PFVOL);
            this.groupBox_Voltage.Controls.Add(this.label2);
            this.groupBox_Voltage.Controls.Add(this.comboBox_PFDelay);
            this.groupBox_Voltage.Controls.Add(this.textBox_PFVOL);
            this.groupBox_Voltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Voltage.Location = new System.Drawing.Point(1, 4);
            this.groupBox_Voltage.Name = "groupBox_Voltage";
            this.groupBox_Voltage.Size = new System.Drawing.Size(214, 476);
            this.groupBox_Voltage.TabIndex = 2;
            this.groupBox_Voltage.TabStop = false;
            this.groupBox_Voltage.Text = "Voltage Protect";
            this.groupBox_Voltage.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Voltage_Paint);
            // 
            // label_CHS2
            // 
            this.label_CHS2.AutoSize = true;
            this.label_CHS2.Location = new System.Drawing.Point(6, 453);
            this.label_CHS2.Name = "label_CHS2";
            this.label_CHS2.Size = new System.Drawing.Size(0, 17);
            this.label_CHS2.TabIndex = 39;
            // 
            // label_CHS
            // 
            this.label_CHS.AutoSize = true;
            this.label_CHS.Location = new System.Drawing.Point(6, 435);
            this.label_CHS.Name = "label_CHS";
            this.label_CHS.Size = new System.Drawing.Size(104, 17);
            this.label_CHS.TabIndex = 38;
            this.label_CHS.Text = "CHS Threshold";
            // 
            // comboBox_CHS
            // 
            this.comboBox_CHS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CHS.FormattingEnabled = true;
            this.comboBox_CHS.Items.AddRange(new object[] {
            "200uV",
            "500uV",
            "1000uV",
            "2000uV"});
            this.comboBox_CHS.Location = new System.Drawing.Point(133, 432);
            this.comboBox_CHS.Name = "comboBox_CHS";
            this.comboBox_CHS.Size = new System.Drawing.Size(75, 25);
            this.comboBox_CHS.TabIndex = 37;
            // 
            // label_L0V
            // 
            this.label_L0V.AutoSize = true;
            this.label_L0V.Location = new System.Drawing.Point(6, 390);
            this.label_L0V.Name = "label_L0V";
            this.label_L0V.Size = new System.Drawing.Size(101, 17);
            this.label_L0V.TabIndex = 36;
            this.label_L0V.Text = "L0V Threshold";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(186, 391);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 15);
            this.label10.TabIndex = 35;
            this.label10.Text = "mV";
            // 
            // textBox_L0V
            // 
            this.textBox_L0V.Location = new System.Drawing.Point(133, 387);
            this.textBox_L0V.MaxLength = 4;
            this.textBox_L0V.Name = "textBox_L0V";
            this.textBox_L0V.Size = new System.Drawing.Size(54, 23);
            this.textBox_L0V.TabIndex = 34;
            this.textBox_L0V.Text = "2000";
            this.textBox_L0V.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_L0V.TextChanged += new System.EventHandler(this.textBox_L0V_TextChanged);
            this.textBox_L0V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_L0V_KeyPress);
            // 
            // label_PREV
            // 
            this.label_PREV.AutoSize = true;
            this.label_PREV.Location = new System.Drawing.Point(6, 348);
            this.label_PREV.Name = "label_PREV";
            this.label_PREV.Size = new System.Drawing.Size(113, 17);
            this.label_PREV.TabIndex = 33;
            this.label_PREV.Text = "PREV Threshold";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(186, 349);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 15);
            this.label9.TabIndex = 32;
            this.label9.Text = "mV";
            // 
            // textBox_PREV
            // 
            this.textBox_PREV.Location = new System.Drawing.Point(133, 345);
            this.textBox_PREV.MaxLength = 4;
            this.textBox_PREV.Name = "textBox_PREV";
            this.textBox_PREV.Size = new System.Drawing.Size(54, 23);
            this.textBox_PREV.TabIndex = 31;
            this.textBox_PREV.Text = "2400";
            this.textBox_PREV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_PREV.TextChanged += new System.EventHandler(this.textBox_PREV_TextChanged);
            this.textBox_PREV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PREV_KeyPress);
            // 
            // label_UVVOLR
            // 
            this.label_UVVOLR.AutoSize = true;
            this.label_UVVOLR.Location = new System.Drawing.Point(7, 247);
            this.label_UVVOLR.Name = "label_UVVOLR";
            this.label_UVVOLR.Size = new System.Drawing.Size(91, 17);
            this.label_UVVOLR.TabIndex = 30;
            this.label_UVVOLR.Text = "UV Recovery";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(187, 248);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 15);
            this.label8.TabIndex = 29;
            this.label8.Text = "mV";
            // 
            // textBox_UVVOLR
            // 
            this.textBox_UVVOLR.Location = new System.Drawing.Point(134, 244);
            this.textBox_UVVOLR.MaxLength = 4;
            this.textBox_UVVOLR.Name = "textBox_UVVOLR";
            this.textBox_UVVOLR.Size = new System.Drawing.Size(54, 23);
            this.textBox_UVVOLR.TabIndex = 28;
            this.textBox_UVVOLR.Text = "3100";
            this.textBox_UVVOLR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UVVOLR.TextChanged += new System.EventHandler(this.textBox_UVVOLR_TextChanged);
            this.textBox_UVVOLR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UVVOLR_KeyPress);
            // 
            // label_UVDelay
            // 
            this.label_UVDelay.AutoSize = true;
            this.label_UVDelay.Location = new System.Drawing.Point(6, 305);
            this.label_UVDelay.Name = "label_UVDelay";
            this.label_UVDelay.Size = new System.Drawing.Size(67, 17);
            this.label_UVDelay.TabIndex = 27;
            this.label_UVDelay.Text = "UV Delay";
            // 
            // comboBox_UVDelay
            // 
            this.comboBox_UVDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UVDelay.FormattingEnabled = true;
            this.comboBox_UVDelay.Items.AddRange(new object[] {
            "100mS",
            "200mS",
            "300mS",
            "400mS",
            "600mS",
            "800mS",
            "1S",
            "2S",
            "3S",
            "4S",
            "6S",
            "8S",
            "10S",
            "20S",
            "30S",
            "40S"});
            this.comboBox_UVDelay.Location = new System.Drawing.Point(133, 302);
            this.comboBox_UVDelay.Name = "comboBox_UVDelay";
            this.comboBox_UVDelay.Size = new System.Drawing.Size(75, 25);
            this.comboBox_UVDelay.TabIndex = 26;
            // 
            // label_UVVOL
            // 
            this.label_UVVOL.AutoSize = true;
            this.label_UVVOL.Location = new System.Drawing.Point(6, 276);
            this.label_UVVOL.Name = "label_UVVOL";
            this.label_UVVOL.Size = new System.Drawing.Size(95, 17);
            this.label_UVVOL.TabIndex = 25;
            this.label_UVVOL.Text = "UV Threshold";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(186, 277);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 15);
            this.label11.TabIndex = 24;
            this.label11.Text = "mV";
            // 
            // textBox_UVVOL
            // 
            this.textBox_UVVOL.Location = new System.Drawing.Point(133, 273);
            this.textBox_UVVOL.MaxLength = 4;
            this.textBox_UVVOL.Name = "textBox_UVVOL";
            this.textBox_UVVOL.Size = new System.Drawing.Size(54, 23);
            this.textBox_UVVOL.TabIndex = 23;
            this.textBox_UVVOL.Text = "2800";
            this.textBox_UVVOL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UVVOL.TextChanged += new System.EventHandler(this.textBox_UVVOL_TextChanged);
            this.textBox_UVVOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UVVOL_KeyPress);
            // 
            // label_BALV
            // 
            this.label_BALV.AutoSize = true;
            this.label_BALV.Location = new System.Drawing.Point(6, 206);
            this.label_BALV.Name = "label_BALV";
            this.label_BALV.Size = new System.Drawing.Size(111, 17);
            this.label_BALV.TabIndex = 22;
            this.label_BALV.Text = "BALV Threshold";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(186, 207);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 15);
            this.label7.TabIndex = 21;
            this.label7.Text = "mV";
            // 
            // textBox_BALV
            // 
            this.textBox_BALV.Location = new System.Drawing.Point(133, 203);
            this.textBox_BALV.MaxLength = 4;
            this.textBox_BALV.Name = "textBox_BALV";
            this.textBox_BALV.Size = new System.Drawing.Size(54, 23);
            this.textBox_BALV.TabIndex = 20;
            this.textBox_BALV.Text = "4200";
            this.textBox_BALV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_BALV.TextChanged += new System.EventHandler(this.textBox_BALV_TextChanged);
            this.textBox_BALV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_BALV_KeyPress);
            // 
            // label_OVVOLR
            // 
            this.label_OVVOLR.AutoSize = true;
            this.label_OVVOLR.Location = new System.Drawing.Point(6, 164);
            this.label_OVVOLR.Name = "label_OVVOLR";
            this.label_OVVOLR.Size = new System.Drawing.Size(92, 17);
            this.label_OVVOLR.TabIndex = 19;
            this.label_OVVOLR.Text = "OV Recovery";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(186, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 15);
            this.label6.TabIndex = 18;
            this.label6.Text = "mV";
            // 
            // textBox_OVVOLR
            // 
            this.textBox_OVVOLR.Location = new System.Drawing.Point(133, 161);
            this.textBox_OVVOLR.MaxLength = 4;
            this.textBox_OVVOLR.Name = "textBox_OVVOLR";
            this.textBox_OVVOLR.Size = new System.Drawing.Size(54, 23);
            this.textBox_OVVOLR.TabIndex = 17;
            this.textBox_OVVOLR.Text = "4150";
            this.textBox_OVVOLR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OVVOLR.TextChanged += new System.EventHandler(this.textBox_OVVOLR_TextChanged);
            this.textBox_OVVOLR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OVVOLR_KeyPress);
            // 
            // label_OVDelay
            // 
            this.label_OVDelay.AutoSize = true;
            this.label_OVDelay.Location = new System.Drawing.Point(6, 133);
            this.label_OVDelay.Name = "label_OVDelay";
            this.label_OVDelay.Size = new System.Drawing.Size(68, 17);
            this.label_OVDelay.TabIndex = 16;
            this.label_OVDelay.Text = "OV Delay";
            // 
            // comboBox_OVDelay
            // 
            this.comboBox_OVDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OVDelay.FormattingEnabled = true;
            this.comboBox_OVDelay.Items.AddRange(new object[] {
            "100mS",
            "200mS",
            "300mS",
            "400mS",
            "600mS",
            "800mS",
            "1S",
            "2S",
            "3S",
            "4S",
            "6S",
            "8S",
            "10S",
            "20S",
            "30S",
            "40S"});
            this.comboBox_OVDelay.Location = new System.Drawing.Point(133, 130);
            this.comboBox_OVDelay.Name = "comboBox_OVDelay";
            this.comboBox_OVDelay.Size = new System.Drawing.Size(75, 25);
            this.comboBox_OVDelay.TabIndex = 15;
            // 
            // label_OVVOL
            // 
            this.label_OVVOL.AutoSize = true;
            this.label_OVVOL.Location = new System.Drawing.Point(6, 104);
            this.label_OVVOL.Name = "label_OVVOL";
            this.label_OVVOL.Size = new System.Drawing.Size(96, 17);
            this.label_OVVOL.TabIndex = 14;
            this.label_OVVOL.Text = "OV Threshold";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(186, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 15);
            this.label5.TabIndex = 13;
            this.label5.Text = "mV";
            // 
            // textBox_OVVOL
            // 
            this.textBox_OVVOL.Location = new System.Drawing.Point(133, 101);
            this.textBox_OVVOL.MaxLength = 4;
            this.textBox_OVVOL.Name = "textBox_OVVOL";
            this.textBox_OVVOL.Size = new System.Drawing.Size(54, 23);
            this.textBox_OVVOL.TabIndex = 12;
            this.textBox_OVVOL.Text = "4250";
            this.textBox_OVVOL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OVVOL.TextChanged += new System.EventHandler(this.textBox_OVVOL_TextChanged);
            this.textBox_OVVOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OVVOL_KeyPress);
            // 
            // label_PFDelay
            // 
            this.label_PFDelay.AutoSize = true;
            this.label_PFDelay.Location = new System.Drawing.Point(6, 58);
            this.label_PFDelay.Name = "label_PFDelay";
            this.label_PFDelay.Size = new System.Drawing.Size(85, 17);
            this.label_PFDelay.TabIndex = 11;
            this.label_PFDelay.Text = "OVPF Delay";
            // 
            // label_PFVOL
            // 
            this.label_PFVOL.AutoSize = true;
            this.label_PFVOL.Location = new System.Drawing.Point(6, 27);
            this.label_PFVOL.Name = "label_PFVOL";
            this.label_PFVOL.Size = new System.Drawing.Size(113, 17);
            this.label_PFVOL.TabIndex = 10;
            this.label_PFVOL.Text = "OVPF Threshold";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(186, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "mV";
            // 
            // comboBox_PFDelay
            // 
            this.comboBox_PFDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PFDelay.FormattingEnabled = true;
            this.comboBox_PFDelay.Items.AddRange(new object[] {
            "8S",
            "16S",
            "32S",
            "64S"});
            this.comboBox_PFDelay.Location = new System.Drawing.Point(133, 55);
            this.comboBox_PFDelay.Name = "comboBox_PFDelay";
            this.comboBox_PFDelay.Size = new System.Drawing.Size(78, 25);
            this.comboBox_PFDelay.TabIndex = 8;
            // 
            // textBox_PFVOL
            // 
            this.textBox_PFVOL.Location = new System.Drawing.Point(133, 24);
            this.textBox_PFVOL.MaxLength = 4;
            this.textBox_PFVOL.Name = "textBox_PFVOL";
            this.textBox_PFVOL.Size = new System.Drawing.Size(54, 23);
            this.textBox_PFVOL.TabIndex = 7;
            this.textBox_PFVOL.Text = "4400";
            this.textBox_PFVOL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_PFVOL.TextChanged += new System.EventHandler(this.textBox_PFVOL_TextChanged);
            this.textBox_PFVOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PFVOL_KeyPress);
            // 
            // button_WriteAFE
            // 
            this.button_WriteAFE.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_WriteAFE.Location = new System.Drawing.Point(133, 8);
            this.button_WriteAFE.Name = "button_WriteAFE";
            this.button_WriteAFE.Size = new System.Drawing.Size(110, 30);
            this.button_WriteAFE.TabIndex = 6;
            this.button_WriteAFE.Text = "Write Reg";
            this.button_WriteAFE.UseVisualStyleBackColor = true;
            this.button_WriteAFE.Click += new System.EventHandler(this.button_WriteAFE_Click);
            // 
            // button_ReadAFE
            // 
            this.button_ReadAFE.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ReadAFE.Location = new System.Drawing.Point(11, 8);
            this.button_ReadAFE.Name = "button_ReadAFE";
            this.button_ReadAFE.Size = new System.Drawing.Size(110, 30);
            this.button_ReadAFE.TabIndex = 5;
            this.button_ReadAFE.Text = "Read Reg";
            this.button_ReadAFE.UseVisualStyleBackColor = true;
            this.button_ReadAFE.Click += new System.EventHandler(this.button_ReadAFE_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.groupBox_Info);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox_Current);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox_Tempe);
            this.splitContainer2.Size = new System.Drawing.Size(438, 536);
            this.splitContainer2.SplitterDistance = 214;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox_Current
            // 
            this.groupBox_Current.Controls.Add(this.label_OCRDelay);
            this.groupBox_Current.Controls.Add(this.comboBox_OCRT);
            this.groupBox_Current.Controls.Add(this.label_MOSONDelay);
            this.groupBox_Current.Controls.Add(this.comboBox_MOST);
            this.groupBox_Current.Controls.Add(this.label_OCCDelay);
            this.groupBox_Current.Controls.Add(this.comboBox_OCCDelay);
            this.groupBox_Current.Controls.Add(this.label_OCCVOL);
            this.groupBox_Current.Controls.Add(this.comboBox_OCCVOL);
            this.groupBox_Current.Controls.Add(this.label_SCDelay);
            this.groupBox_Current.Controls.Add(this.comboBox_SCDelay);
            this.groupBox_Current.Controls.Add(this.label_SCVOL);
            this.groupBox_Current.Controls.Add(this.comboBox_SCVOL);
            this.groupBox_Current.Controls.Add(this.label_OCD2Delay);
            this.groupBox_Current.Controls.Add(this.comboBox_OCD2Delay);
            this.groupBox_Current.Controls.Add(this.label_OCD2VOL);
            this.groupBox_Current.Controls.Add(this.comboBox_OCD2VOL);
            this.groupBox_Current.Controls.Add(this.label_OCD1Delay);
            this.groupBox_Current.Controls.Add(this.comboBox_OCD1Delay);
            this.groupBox_Current.Controls.Add(this.label_OCD1VOL);
            this.groupBox_Current.Controls.Add(this.comboBox_OCD1VOL);
            this.groupBox_Current.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Current.Location = new System.Drawing.Point(0, 4);
            this.groupBox_Current.Name = "groupBox_Current";
            this.groupBox_Current.Size = new System.Drawing.Size(214, 476);
            this.groupBox_Current.TabIndex = 3;
            this.groupBox_Current.TabStop = false;
            this.groupBox_Current.Text = "Current Protect";
            this.groupBox_Current.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Current_Paint);
            // 
            // label_OCRDelay
            // 
            this.label_OCRDelay.AutoSize = true;
            this.label_OCRDelay.Location = new System.Drawing.Point(6, 435);
            this.label_OCRDelay.Name = "label_OCRDelay";
            this.label_OCRDelay.Size = new System.Drawing.Size(78, 17);
            this.label_OCRDelay.TabIndex = 31;
            this.label_OCRDelay.Text = "OCR Delay";
            // 
            // comboBox_OCRT
            // 
            this.comboBox_OCRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCRT.FormattingEnabled = true;
            this.comboBox_OCRT.Items.AddRange(new object[] {
            "8S",
            "16S",
            "32S",
            "64S"});
            this.comboBox_OCRT.Location = new System.Drawing.Point(132, 432);
            this.comboBox_OCRT.Name = "comboBox_OCRT";
            this.comboBox_OCRT.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCRT.TabIndex = 30;
            // 
            // label_MOSONDelay
            // 
            this.label_MOSONDelay.AutoSize = true;
            this.label_MOSONDelay.Location = new System.Drawing.Point(6, 378);
            this.label_MOSONDelay.Name = "label_MOSONDelay";
            this.label_MOSONDelay.Size = new System.Drawing.Size(105, 17);
            this.label_MOSONDelay.TabIndex = 29;
            this.label_MOSONDelay.Text = "MOSFET Delay";
            // 
            // comboBox_MOST
            // 
            this.comboBox_MOST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MOST.FormattingEnabled = true;
            this.comboBox_MOST.Items.AddRange(new object[] {
            "64uS",
            "128uS",
            "256uS",
            "512uS"});
            this.comboBox_MOST.Location = new System.Drawing.Point(132, 375);
            this.comboBox_MOST.Name = "comboBox_MOST";
            this.comboBox_MOST.Size = new System.Drawing.Size(76, 25);
            this.comboBox_MOST.TabIndex = 28;
            // 
            // label_OCCDelay
            // 
            this.label_OCCDelay.AutoSize = true;
            this.label_OCCDelay.Location = new System.Drawing.Point(6, 321);
            this.label_OCCDelay.Name = "label_OCCDelay";
            this.label_OCCDelay.Size = new System.Drawing.Size(77, 17);
            this.label_OCCDelay.TabIndex = 27;
            this.label_OCCDelay.Text = "OCC Delay";
            // 
            // comboBox_OCCDelay
            // 
            this.comboBox_OCCDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCCDelay.FormattingEnabled = true;
            this.comboBox_OCCDelay.Items.AddRange(new object[] {
            "10mS",
            "20mS",
            "40mS",
            "60mS",
            "80mS",
            "100mS",
            "200mS",
            "400mS",
            "600mS",
            "800mS",
            "1S",
            "2S",
            "4S",
            "8S",
            "10S",
            "20S"});
            this.comboBox_OCCDelay.Location = new System.Drawing.Point(132, 318);
            this.comboBox_OCCDelay.Name = "comboBox_OCCDelay";
            this.comboBox_OCCDelay.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCCDelay.TabIndex = 26;
            // 
            // label_OCCVOL
            // 
            this.label_OCCVOL.AutoSize = true;
            this.label_OCCVOL.Location = new System.Drawing.Point(6, 292);
            this.label_OCCVOL.Name = "label_OCCVOL";
            this.label_OCCVOL.Size = new System.Drawing.Size(105, 17);
            this.label_OCCVOL.TabIndex = 25;
            this.label_OCCVOL.Text = "OCC Threshold";
            // 
            // comboBox_OCCVOL
            // 
            this.comboBox_OCCVOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCCVOL.FormattingEnabled = true;
            this.comboBox_OCCVOL.Items.AddRange(new object[] {
            "20mV",
            "30mV",
            "40mV",
            "50mV",
            "60mV",
            "70mV",
            "80mV",
            "90mV",
            "100mV",
            "110mV",
            "120mV",
            "130mV",
            "140mV",
            "160mV",
            "180mV",
            "200mV"});
            this.comboBox_OCCVOL.Location = new System.Drawing.Point(132, 289);
            this.comboBox_OCCVOL.Name = "comboBox_OCCVOL";
            this.comboBox_OCCVOL.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCCVOL.TabIndex = 24;
            // 
            // label_SCDelay
            // 
            this.label_SCDelay.AutoSize = true;
            this.label_SCDelay.Location = new System.Drawing.Point(6, 230);
            this.label_SCDelay.Name = "label_SCDelay";
            this.label_SCDelay.Size = new System.Drawing.Size(66, 17);
            this.label_SCDelay.TabIndex = 23;
            this.label_SCDelay.Text = "SC Delay";
            // 
            // comboBox_SCDelay
            // 
            this.comboBox_SCDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SCDelay.FormattingEnabled = true;
            this.comboBox_SCDelay.Items.AddRange(new object[] {
            "0uS",
            "64uS",
            "128uS",
            "192uS",
            "256uS",
            "320uS",
            "384uS",
            "448uS",
            "512uS",
            "576uS",
            "640uS",
            "704uS",
            "768uS",
            "832uS",
            "896uS",
            "960uS"});
            this.comboBox_SCDelay.Location = new System.Drawing.Point(132, 227);
            this.comboBox_SCDelay.Name = "comboBox_SCDelay";
            this.comboBox_SCDelay.Size = new System.Drawing.Size(76, 25);
            this.comboBox_SCDelay.TabIndex = 22;
            // 
            // label_SCVOL
            // 
            this.label_SCVOL.AutoSize = true;
            this.label_SCVOL.Location = new System.Drawing.Point(6, 201);
            this.label_SCVOL.Name = "label_SCVOL";
            this.label_SCVOL.Size = new System.Drawing.Size(94, 17);
            this.label_SCVOL.TabIndex = 21;
            this.label_SCVOL.Text = "SC Threshold";
            // 
            // comboBox_SCVOL
            // 
            this.comboBox_SCVOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SCVOL.FormattingEnabled = true;
            this.comboBox_SCVOL.Items.AddRange(new object[] {
            "50mV",
            "80mV",
            "110mV",
            "140mV",
            "170mV",
            "200mV",
            "230mV",
            "260mV",
            "290mV",
            "320mV",
            "350mV",
            "400mV",
            "500mV",
            "600mV",
            "800mV",
            "1000mV"});
            this.comboBox_SCVOL.Location = new System.Drawing.Point(132, 198);
            this.comboBox_SCVOL.Name = "comboBox_SCVOL";
            this.comboBox_SCVOL.Size = new System.Drawing.Size(76, 25);
            this.comboBox_SCVOL.TabIndex = 20;
            // 
            // label_OCD2Delay
            // 
            this.label_OCD2Delay.AutoSize = true;
            this.label_OCD2Delay.Location = new System.Drawing.Point(6, 142);
            this.label_OCD2Delay.Name = "label_OCD2Delay";
            this.label_OCD2Delay.Size = new System.Drawing.Size(86, 17);
            this.label_OCD2Delay.TabIndex = 19;
            this.label_OCD2Delay.Text = "OCD2 Delay";
            // 
            // comboBox_OCD2Delay
            // 
            this.comboBox_OCD2Delay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCD2Delay.FormattingEnabled = true;
            this.comboBox_OCD2Delay.Items.AddRange(new object[] {
            "10mS",
            "20mS",
            "40mS",
            "60mS",
            "80mS",
            "100mS",
            "200mS",
            "400mS",
            "600mS",
            "800mS",
            "1S",
            "2S",
            "4S",
            "8S",
            "10S",
            "20S"});
            this.comboBox_OCD2Delay.Location = new System.Drawing.Point(132, 139);
            this.comboBox_OCD2Delay.Name = "comboBox_OCD2Delay";
            this.comboBox_OCD2Delay.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCD2Delay.TabIndex = 18;
            // 
            // label_OCD2VOL
            // 
            this.label_OCD2VOL.AutoSize = true;
            this.label_OCD2VOL.Location = new System.Drawing.Point(6, 113);
            this.label_OCD2VOL.Name = "label_OCD2VOL";
            this.label_OCD2VOL.Size = new System.Drawing.Size(114, 17);
            this.label_OCD2VOL.TabIndex = 17;
            this.label_OCD2VOL.Text = "OCD2 Threshold";
            // 
            // comboBox_OCD2VOL
            // 
            this.comboBox_OCD2VOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCD2VOL.FormattingEnabled = true;
            this.comboBox_OCD2VOL.Items.AddRange(new object[] {
            "30mV",
            "40mV",
            "50mV",
            "60mV",
            "70mV",
            "80mV",
            "90mV",
            "100mV",
            "120mV",
            "140mV",
            "160mV",
            "180mV",
            "200mV",
            "300mV",
            "400mV",
            "500mV"});
            this.comboBox_OCD2VOL.Location = new System.Drawing.Point(132, 110);
            this.comboBox_OCD2VOL.Name = "comboBox_OCD2VOL";
            this.comboBox_OCD2VOL.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCD2VOL.TabIndex = 16;
            // 
            // label_OCD1Delay
            // 
            this.label_OCD1Delay.AutoSize = true;
            this.label_OCD1Delay.Location = new System.Drawing.Point(6, 56);
            this.label_OCD1Delay.Name = "label_OCD1Delay";
            this.label_OCD1Delay.Size = new System.Drawing.Size(86, 17);
            this.label_OCD1Delay.TabIndex = 15;
            this.label_OCD1Delay.Text = "OCD1 Delay";
            // 
            // comboBox_OCD1Delay
            // 
            this.comboBox_OCD1Delay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCD1Delay.FormattingEnabled = true;
            this.comboBox_OCD1Delay.Items.AddRange(new object[] {
            "50mS",
            "100mS",
            "200mS",
            "400mS",
            "600mS",
            "800mS",
            "1S",
            "2S",
            "4S",
            "6S",
            "8S",
            "10S",
            "15S",
            "20S",
            "30S",
            "40S"});
            this.comboBox_OCD1Delay.Location = new System.Drawing.Point(132, 53);
            this.comboBox_OCD1Delay.Name = "comboBox_OCD1Delay";
            this.comboBox_OCD1Delay.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCD1Delay.TabIndex = 14;
            // 
            // label_OCD1VOL
            // 
            this.label_OCD1VOL.AutoSize = true;
            this.label_OCD1VOL.Location = new System.Drawing.Point(6, 27);
            this.label_OCD1VOL.Name = "label_OCD1VOL";
            this.label_OCD1VOL.Size = new System.Drawing.Size(114, 17);
            this.label_OCD1VOL.TabIndex = 13;
            this.label_OCD1VOL.Text = "OCD1 Threshold";
            // 
            // comboBox_OCD1VOL
            // 
            this.comboBox_OCD1VOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OCD1VOL.FormattingEnabled = true;
            this.comboBox_OCD1VOL.Items.AddRange(new object[] {
            "20mV",
            "30mV",
            "40mV",
            "50mV",
            "60mV",
            "70mV",
            "80mV",
            "90mV",
            "100mV",
            "110mV",
            "120mV",
            "130mV",
            "140mV",
            "160mV",
            "180mV",
            "200mV"});
            this.comboBox_OCD1VOL.Location = new System.Drawing.Point(132, 24);
            this.comboBox_OCD1VOL.Name = "comboBox_OCD1VOL";
            this.comboBox_OCD1VOL.Size = new System.Drawing.Size(76, 25);
            this.comboBox_OCD1VOL.TabIndex = 12;
            // 
            // groupBox_Tempe
            // 
            this.groupBox_Tempe.Controls.Add(this.comboBox_TempType);
            this.groupBox_Tempe.Controls.Add(this.label_TempType);
            this.groupBox_Tempe.Controls.Add(this.label_UTDR);
            this.groupBox_Tempe.Controls.Add(this.label17);
            this.groupBox_Tempe.Controls.Add(this.textBox_UTDR);
            this.groupBox_Tempe.Controls.Add(this.label_UTD);
            this.groupBox_Tempe.Controls.Add(this.label20);
            this.groupBox_Tempe.Controls.Add(this.textBox_UTD);
            this.groupBox_Tempe.Controls.Add(this.label_OTDR);
            this.groupBox_Tempe.Controls.Add(this.label15);
            this.groupBox_Tempe.Controls.Add(this.textBox_OTDR);
            this.groupBox_Tempe.Controls.Add(this.label_OTD);
            this.groupBox_Tempe.Controls.Add(this.label18);
            this.groupBox_Tempe.Controls.Add(this.textBox_OTD);
            this.groupBox_Tempe.Controls.Add(this.label_UTCR);
            this.groupBox_Tempe.Controls.Add(this.label14);
            this.groupBox_Tempe.Controls.Add(this.textBox_UTCR);
            this.groupBox_Tempe.Controls.Add(this.label_UTC);
            this.groupBox_Tempe.Controls.Add(this.label16);
            this.groupBox_Tempe.Controls.Add(this.textBox_UTC);
            this.groupBox_Tempe.Controls.Add(this.label_OTCR);
            this.groupBox_Tempe.Controls.Add(this.label13);
            this.groupBox_Tempe.Controls.Add(this.textBox_OTCR);
            this.groupBox_Tempe.Controls.Add(this.label_OTC);
            this.groupBox_Tempe.Controls.Add(this.label12);
            this.groupBox_Tempe.Controls.Add(this.textBox_OTC);
            this.groupBox_Tempe.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Tempe.Location = new System.Drawing.Point(3, 4);
            this.groupBox_Tempe.Name = "groupBox_Tempe";
            this.groupBox_Tempe.Size = new System.Drawing.Size(214, 476);
            this.groupBox_Tempe.TabIndex = 4;
            this.groupBox_Tempe.TabStop = false;
            this.groupBox_Tempe.Text = "Temperature Protect";
            this.groupBox_Tempe.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Tempe_Paint);
            // 
            // groupBox_Info
            // 
            this.groupBox_Info.Controls.Add(this.label_ID);
            this.groupBox_Info.Controls.Add(this.textBox_ID);
            this.groupBox_Info.Controls.Add(this.comboBox_ChipFun);
            this.groupBox_Info.Controls.Add(this.label_ChipFun);
            this.groupBox_Info.Controls.Add(this.label_BatType);
            this.groupBox_Info.Controls.Add(this.comboBox_BatType);
            this.groupBox_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Info.Location = new System.Drawing.Point(0, 486);
            this.groupBox_Info.Name = "groupBox_Info";
            this.groupBox_Info.Size = new System.Drawing.Size(214, 40);
            this.groupBox_Info.TabIndex = 0;
            this.groupBox_Info.TabStop = false;
            this.groupBox_Info.Text = "Product Info";
            this.groupBox_Info.Visible = false;
            this.groupBox_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Info_Paint);
            // 
            // label_ID
            // 
            this.label_ID.AutoSize = true;
            this.label_ID.Location = new System.Drawing.Point(8, 117);
            this.label_ID.Name = "label_ID";
            this.label_ID.Size = new System.Drawing.Size(94, 15);
            this.label_ID.TabIndex = 7;
            this.label_ID.Text = "Product ID(Hex)";
            // 
            // textBox_ID
            // 
            this.textBox_ID.Location = new System.Drawing.Point(125, 114);
            this.textBox_ID.Name = "textBox_ID";
            this.textBox_ID.ReadOnly = true;
            this.textBox_ID.Size = new System.Drawing.Size(84, 21);
            this.textBox_ID.TabIndex = 6;
            // 
            // comboBox_ChipFun
            // 
            this.comboBox_ChipFun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ChipFun.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBox_ChipFun.FormattingEnabled = true;
            this.comboBox_ChipFun.Items.AddRange(new object[] {
            "ProtectIC",
            "AFE AFD"});
            this.comboBox_ChipFun.Location = new System.Drawing.Point(125, 20);
            this.comboBox_ChipFun.Name = "comboBox_ChipFun";
            this.comboBox_ChipFun.Size = new System.Drawing.Size(84, 23);
            this.comboBox_ChipFun.TabIndex = 0;
            // 
            // label_ChipFun
            // 
            this.label_ChipFun.AutoSize = true;
            this.label_ChipFun.Location = new System.Drawing.Point(8, 23);
            this.label_ChipFun.Name = "label_ChipFun";
            this.label_ChipFun.Size = new System.Drawing.Size(88, 15);
            this.label_ChipFun.TabIndex = 1;
            this.label_ChipFun.Text = "Chip Functions";
            // 
            // label_BatType
            // 
            this.label_BatType.AutoSize = true;
            this.label_BatType.Location = new System.Drawing.Point(8, 54);
            this.label_BatType.Name = "label_BatType";
            this.label_BatType.Size = new System.Drawing.Size(73, 15);
            this.label_BatType.TabIndex = 2;
            this.label_BatType.Text = "Battery Type";
            // 
            // comboBox_BatType
            // 
            this.comboBox_BatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BatType.FormattingEnabled = true;
            this.comboBox_BatType.Items.AddRange(new object[] {
            "Li-Battery",
            "LiFePO4"});
            this.comboBox_BatType.Location = new System.Drawing.Point(125, 51);
            this.comboBox_BatType.Name = "comboBox_BatType";
            this.comboBox_BatType.Size = new System.Drawing.Size(84, 23);
            this.comboBox_BatType.TabIndex = 3;
            // 
            // comboBox_TempType
            // 
            this.comboBox_TempType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TempType.FormattingEnabled = true;
            this.comboBox_TempType.Location = new System.Drawing.Point(9, 517);
            this.comboBox_TempType.Name = "comboBox_TempType";
            this.comboBox_TempType.Size = new System.Drawing.Size(196, 25);
            this.comboBox_TempType.TabIndex = 64;
            this.comboBox_TempType.Visible = false;
            this.comboBox_TempType.SelectedIndexChanged += new System.EventHandler(this.comboBox_TempType_SelectedIndexChanged);
            // 
            // label_TempType
            // 
            this.label_TempType.AutoSize = true;
            this.label_TempType.Location = new System.Drawing.Point(6, 488);
            this.label_TempType.Name = "label_TempType";
            this.label_TempType.Size = new System.Drawing.Size(112, 17);
            this.label_TempType.TabIndex = 63;
            this.label_TempType.Text = "Thermistor Type";
            this.label_TempType.Visible = false;
            // 
            // label_UTDR
            // 
            this.label_UTDR.AutoSize = true;
            this.label_UTDR.Location = new System.Drawing.Point(6, 404);
            this.label_UTDR.Name = "label_UTDR";
            this.label_UTDR.Size = new System.Drawing.Size(115, 17);
            this.label_UTDR.TabIndex = 62;
            this.label_UTDR.Text = "UTDR Threshold";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(186, 405);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(19, 15);
            this.label17.TabIndex = 61;
            this.label17.Text = "℃";
            // 
            // textBox_UTDR
            // 
            this.textBox_UTDR.Location = new System.Drawing.Point(124, 401);
            this.textBox_UTDR.MaxLength = 3;
            this.textBox_UTDR.Name = "textBox_UTDR";
            this.textBox_UTDR.Size = new System.Drawing.Size(63, 23);
            this.textBox_UTDR.TabIndex = 60;
            this.textBox_UTDR.Text = "-5";
            this.textBox_UTDR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UTDR.TextChanged += new System.EventHandler(this.textBox_UTDR_TextChanged);
            this.textBox_UTDR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UTDR_KeyPress);
            // 
            // label_UTD
            // 
            this.label_UTD.AutoSize = true;
            this.label_UTD.Location = new System.Drawing.Point(6, 375);
            this.label_UTD.Name = "label_UTD";
            this.label_UTD.Size = new System.Drawing.Size(105, 17);
            this.label_UTD.TabIndex = 59;
            this.label_UTD.Text = "UTD Threshold";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(186, 376);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(19, 15);
            this.label20.TabIndex = 58;
            this.label20.Text = "℃";
            // 
            // textBox_UTD
            // 
            this.textBox_UTD.Location = new System.Drawing.Point(124, 372);
            this.textBox_UTD.MaxLength = 3;
            this.textBox_UTD.Name = "textBox_UTD";
            this.textBox_UTD.Size = new System.Drawing.Size(63, 23);
            this.textBox_UTD.TabIndex = 57;
            this.textBox_UTD.Text = "-10";
            this.textBox_UTD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UTD.TextChanged += new System.EventHandler(this.textBox_UTD_TextChanged);
            this.textBox_UTD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UTD_KeyPress);
            // 
            // label_OTDR
            // 
            this.label_OTDR.AutoSize = true;
            this.label_OTDR.Location = new System.Drawing.Point(6, 302);
            this.label_OTDR.Name = "label_OTDR";
            this.label_OTDR.Size = new System.Drawing.Size(116, 17);
            this.label_OTDR.TabIndex = 56;
            this.label_OTDR.Text = "OTDR Threshold";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(186, 303);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(19, 15);
            this.label15.TabIndex = 55;
            this.label15.Text = "℃";
            // 
            // textBox_OTDR
            // 
            this.textBox_OTDR.Location = new System.Drawing.Point(124, 299);
            this.textBox_OTDR.MaxLength = 3;
            this.textBox_OTDR.Name = "textBox_OTDR";
            this.textBox_OTDR.Size = new System.Drawing.Size(63, 23);
            this.textBox_OTDR.TabIndex = 54;
            this.textBox_OTDR.Text = "65";
            this.textBox_OTDR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OTDR.TextChanged += new System.EventHandler(this.textBox_OTDR_TextChanged);
            this.textBox_OTDR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OTDR_KeyPress);
            // 
            // label_OTD
            // 
            this.label_OTD.AutoSize = true;
            this.label_OTD.Location = new System.Drawing.Point(6, 273);
            this.label_OTD.Name = "label_OTD";
            this.label_OTD.Size = new System.Drawing.Size(106, 17);
            this.label_OTD.TabIndex = 53;
            this.label_OTD.Text = "OTD Threshold";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(186, 274);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(19, 15);
            this.label18.TabIndex = 52;
            this.label18.Text = "℃";
            // 
            // textBox_OTD
            // 
            this.textBox_OTD.Location = new System.Drawing.Point(124, 270);
            this.textBox_OTD.MaxLength = 3;
            this.textBox_OTD.Name = "textBox_OTD";
            this.textBox_OTD.Size = new System.Drawing.Size(63, 23);
            this.textBox_OTD.TabIndex = 51;
            this.textBox_OTD.Text = "70";
            this.textBox_OTD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OTD.TextChanged += new System.EventHandler(this.textBox_OTD_TextChanged);
            this.textBox_OTD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OTD_KeyPress);
            // 
            // label_UTCR
            // 
            this.label_UTCR.AutoSize = true;
            this.label_UTCR.Location = new System.Drawing.Point(6, 198);
            this.label_UTCR.Name = "label_UTCR";
            this.label_UTCR.Size = new System.Drawing.Size(114, 17);
            this.label_UTCR.TabIndex = 50;
            this.label_UTCR.Text = "UTCR Threshold";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(186, 199);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(19, 15);
            this.label14.TabIndex = 49;
            this.label14.Text = "℃";
            // 
            // textBox_UTCR
            // 
            this.textBox_UTCR.Location = new System.Drawing.Point(124, 195);
            this.textBox_UTCR.MaxLength = 3;
            this.textBox_UTCR.Name = "textBox_UTCR";
            this.textBox_UTCR.Size = new System.Drawing.Size(63, 23);
            this.textBox_UTCR.TabIndex = 48;
            this.textBox_UTCR.Text = "5";
            this.textBox_UTCR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UTCR.TextChanged += new System.EventHandler(this.textBox_UTCR_TextChanged);
            this.textBox_UTCR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UTCR_KeyPress);
            // 
            // label_UTC
            // 
            this.label_UTC.AutoSize = true;
            this.label_UTC.Location = new System.Drawing.Point(6, 169);
            this.label_UTC.Name = "label_UTC";
            this.label_UTC.Size = new System.Drawing.Size(104, 17);
            this.label_UTC.TabIndex = 47;
            this.label_UTC.Text = "UTC Threshold";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(186, 170);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(19, 15);
            this.label16.TabIndex = 46;
            this.label16.Text = "℃";
            // 
            // textBox_UTC
            // 
            this.textBox_UTC.Location = new System.Drawing.Point(124, 166);
            this.textBox_UTC.MaxLength = 3;
            this.textBox_UTC.Name = "textBox_UTC";
            this.textBox_UTC.Size = new System.Drawing.Size(63, 23);
            this.textBox_UTC.TabIndex = 45;
            this.textBox_UTC.Text = "0";
            this.textBox_UTC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_UTC.TextChanged += new System.EventHandler(this.textBox_UTC_TextChanged);
            this.textBox_UTC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UTC_KeyPress);
            // 
            // label_OTCR
            // 
            this.label_OTCR.AutoSize = true;
            this.label_OTCR.Location = new System.Drawing.Point(6, 99);
            this.label_OTCR.Name = "label_OTCR";
            this.label_OTCR.Size = new System.Drawing.Size(115, 17);
            this.label_OTCR.TabIndex = 44;
            this.label_OTCR.Text = "OTCR Threshold";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(186, 100);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 15);
            this.label13.TabIndex = 43;
            this.label13.Text = "℃";
            // 
            // textBox_OTCR
            // 
            this.textBox_OTCR.Location = new System.Drawing.Point(124, 96);
            this.textBox_OTCR.MaxLength = 3;
            this.textBox_OTCR.Name = "textBox_OTCR";
            this.textBox_OTCR.Size = new System.Drawing.Size(63, 23);
            this.textBox_OTCR.TabIndex = 42;
            this.textBox_OTCR.Text = "55";
            this.textBox_OTCR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OTCR.TextChanged += new System.EventHandler(this.textBox_OTCR_TextChanged);
            this.textBox_OTCR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OTCR_KeyPress);
            // 
            // label_OTC
            // 
            this.label_OTC.AutoSize = true;
            this.label_OTC.Location = new System.Drawing.Point(6, 70);
            this.label_OTC.Name = "label_OTC";
            this.label_OTC.Size = new System.Drawing.Size(105, 17);
            this.label_OTC.TabIndex = 41;
            this.label_OTC.Text = "OTC Threshold";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(186, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 15);
            this.label12.TabIndex = 40;
            this.label12.Text = "℃";
            // 
            // textBox_OTC
            // 
            this.textBox_OTC.Location = new System.Drawing.Point(124, 67);
            this.textBox_OTC.MaxLength = 3;
            this.textBox_OTC.Name = "textBox_OTC";
            this.textBox_OTC.Size = new System.Drawing.Size(63, 23);
            this.textBox_OTC.TabIndex = 39;
            this.textBox_OTC.Text = "60";
            this.textBox_OTC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_OTC.TextChanged += new System.EventHandler(this.textBox_OTC_TextChanged);
            this.textBox_OTC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OTC_KeyPress);
            // 
            // toolTip_Input
            // 
            this.toolTip_Input.IsBalloon = true;
            // 
            // Form_AFE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(888, 568);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_AFE";
            this.Text = "Form_AFE";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_AFE_Paint);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.groupBox_Config.ResumeLayout(false);
            this.groupBox_Config.PerformLayout();
            this.groupBox_Voltage.ResumeLayout(false);
            this.groupBox_Voltage.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox_Current.ResumeLayout(false);
            this.groupBox_Current.PerformLayout();
            this.groupBox_Tempe.ResumeLayout(false);
            this.groupBox_Tempe.PerformLayout();
            this.groupBox_Info.ResumeLayout(false);
            this.groupBox_Info.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox_Info;
        private System.Windows.Forms.GroupBox groupBox_Config;
        private System.Windows.Forms.GroupBox groupBox_Voltage;
        private System.Windows.Forms.GroupBox groupBox_Current;
        private System.Windows.Forms.GroupBox groupBox_Tempe;
        private MyComboBox comboBox_ChipFun;
        private System.Windows.Forms.Label label_ChipFun;
        private System.Windows.Forms.Label label_BatCnt;
        private MyComboBox comboBox_BatCnt;
        private MyComboBox comboBox_BatType;
        private System.Windows.Forms.Label label_BatType;
        private System.Windows.Forms.Label label_ID;
        private System.Windows.Forms.TextBox textBox_ID;
        private System.Windows.Forms.Label label_ENPCH;
        private MyComboBox comboBox_ENPCH;
        private System.Windows.Forms.Label label_ENMOS;
        private MyComboBox comboBox_ENMOS;
        private System.Windows.Forms.Label label_LockLoad;
        private MyComboBox comboBox_EUVR;
        private System.Windows.Forms.Label label_OCRA;
        private MyComboBox comboBox_OCRA;
        private System.Windows.Forms.Label label_CTLC;
        private MyComboBox comboBox_CTLC;
        private System.Windows.Forms.Label label_LDRT;
        private MyComboBox comboBox_LDRT;
        private System.Windows.Forms.Label label_E0VB;
        private MyComboBox comboBox_E0VB;
        private System.Windows.Forms.Label label_DISPF;
        private MyComboBox comboBox_DISPF;
        private System.Windows.Forms.Label label_BAL;
        private MyComboBox comboBox_BAL;
        private System.Windows.Forms.Label label_OCPM;
        private MyComboBox comboBox_OCPM;
        private MyComboBox comboBox_UVOP;
        private System.Windows.Forms.Label label_UVCHG;
        private System.Windows.Forms.Label label_PFDelay;
        private System.Windows.Forms.Label label_PFVOL;
        private System.Windows.Forms.Label label2;
        private MyComboBox comboBox_PFDelay;
        private System.Windows.Forms.TextBox textBox_PFVOL;
        private System.Windows.Forms.Label label_OVVOL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_OVVOL;
        private System.Windows.Forms.Label label_OVVOLR;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_OVVOLR;
        private System.Windows.Forms.Label label_OVDelay;
        private MyComboBox comboBox_OVDelay;
        private System.Windows.Forms.Label label_BALV;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_BALV;
        private System.Windows.Forms.Label label_UVVOLR;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_UVVOLR;
        private System.Windows.Forms.Label label_UVDelay;
        private MyComboBox comboBox_UVDelay;
        private System.Windows.Forms.Label label_UVVOL;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_UVVOL;
        private System.Windows.Forms.Label label_PREV;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_PREV;
        private System.Windows.Forms.Label label_L0V;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_L0V;
        private System.Windows.Forms.Label label_CHS;
        private MyComboBox comboBox_CHS;
        private System.Windows.Forms.Label label_OCD1Delay;
        private MyComboBox comboBox_OCD1Delay;
        private System.Windows.Forms.Label label_OCD1VOL;
        private MyComboBox comboBox_OCD1VOL;
        private System.Windows.Forms.Label label_SCDelay;
        private MyComboBox comboBox_SCDelay;
        private System.Windows.Forms.Label label_SCVOL;
        private MyComboBox comboBox_SCVOL;
        private System.Windows.Forms.Label label_OCD2Delay;
        private MyComboBox comboBox_OCD2Delay;
        private System.Windows.Forms.Label label_OCD2VOL;
        private MyComboBox comboBox_OCD2VOL;
        private System.Windows.Forms.Label label_OCCDelay;
        private MyComboBox comboBox_OCCDelay;
        private System.Windows.Forms.Label label_OCCVOL;
        private MyComboBox comboBox_OCCVOL;
        private System.Windows.Forms.Label label_OCRDelay;
        private MyComboBox comboBox_OCRT;
        private System.Windows.Forms.Label label_MOSONDelay;
        private MyComboBox comboBox_MOST;
        private System.Windows.Forms.Label label_OTCR;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_OTCR;
        private System.Windows.Forms.Label label_OTC;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_OTC;
        private System.Windows.Forms.Label label_UTCR;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_UTCR;
        private System.Windows.Forms.Label label_UTC;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBox_UTC;
        private System.Windows.Forms.Label label_OTDR;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_OTDR;
        private System.Windows.Forms.Label label_OTD;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox_OTD;
        private System.Windows.Forms.Label label_UTDR;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_UTDR;
        private System.Windows.Forms.Label label_UTD;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBox_UTD;
        private System.Windows.Forms.ComboBox comboBox_TempType;
        private System.Windows.Forms.Label label_TempType;
        private System.Windows.Forms.Button button_ReadAFE;
        private System.Windows.Forms.Label label_CHS2;
        private System.Windows.Forms.ToolTip toolTip_Input;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button button_WriteAFE;
    }
}
