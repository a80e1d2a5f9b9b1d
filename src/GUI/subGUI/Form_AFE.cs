/*
 * Edits a 25-byte block of protection settings for one channel. SetAfeUI unpacks the bytes into
 * the combo boxes and text boxes, and GetAfeUI packs the same controls back into the same byte
 * layout. Read Reg fetches the block through Communicator and displays it. Write Reg first
 * validates with CheckVoltageDataMsg, then packs and sends the block, then sends a second two-byte
 * write, reporting progress through the static AFEBar event. Each edit of the sixteen threshold
 * boxes reruns CheckVoltageData, whose two bit flags drive Form_AFE_Paint to turn offending labels
 * red; instances register in a static dictionary by channel index, and Enabled counts nested
 * disable requests.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fennovel.BP.DataStruct;
using Fennovel.BP.Module;
using Fennovel.BP.Property;

#endregion

namespace Fennovel.BP.GUI.subGUI {
    public partial class Form_AFE :Form {
        #region Fields

        /// <summary>
        /// Byte offsets into the 25-byte block used by SetAfeUI, GetAfeUI, SetTempUI and GetTempUI.
        /// Several of these bytes pack more than one field, and those methods split them with the
        /// masks and shifts described below.
        /// </summary>
        private const byte Sconf1 = 0x00;
        private const byte Sconf2 = 0x01;
        /// <summary>
        /// Bits 4-7 hold the OV delay index, bits 2-3 the LDRT index, and bits 0-1 the top two bits
        /// of the 10-bit OV threshold, whose low eight bits sit at OVL.
        /// </summary>
        private const byte OVT_LDTR_OVH = 0x02;
        private const byte OVL = 0x03;
        /// <summary>
        /// Bits 4-7 hold the UV delay index and bits 0-1 the top two bits of the 10-bit OV recovery
        /// value, whose low byte is OVRL. Bits 2-3 are neither read nor written by this form.
        /// </summary>
        private const byte UVT_OVRH = 0x04;
        private const byte OVRL = 0x05;
        /// <summary>
        /// UV, UVR, BALV, PREV, L0V and PFV each hold one byte equal to the millivolt value divided
        /// by 20. L0V uses only its low 7 bits.
        /// </summary>
        private const byte UV = 0x06;
        private const byte UVR = 0x07;
        private const byte BALV = 0x08;
        private const byte PREV = 0x09;
        private const byte L0V = 0x0A;
        private const byte PFV = 0x0B;
        /// <summary>
        /// Each of these four bytes holds a threshold list index in the high nibble and a delay
        /// list index in the low nibble. Any nibble value 0-15 lands inside the matching 16-entry
        /// combo list.
        /// </summary>
        private const byte OCD1V_OCD1T = 0x0C;
        private const byte OCD2V_OCD2T = 0x0D;
        private const byte SCV_SCT = 0x0E;
        private const byte OCCV_OCCT = 0x0F;
        /// <summary>
        /// Four 2-bit fields, from high to low: CHS, MOST, OCRT and PFDelay, each indexing a
        /// 4-entry list.
        /// </summary>
        private const byte MOST_OCRT_PFT = 0x10;
        /// <summary>
        /// Offsets 0x11-0x18 hold the eight temperatures as signed bytes in degrees Celsius, read
        /// and written by SetTempUI and GetTempUI.
        /// </summary>
        private const byte OTC = 0x11;
        private const byte OTCR = 0x12;
        private const byte UTC = 0x13;
        private const byte UTCR = 0x14;
        private const byte OTD = 0x15;
        private const byte OTDR = 0x16;
        private const byte UTD = 0x17;
        private const byte UTDR = 0x18;
        private const byte TR = 0x19;

        /// <summary>
        /// Key for this form in the static dictionary, and the channel passed to every Communicator
        /// call and to MainForm.IsScaning.
        /// </summary>
        public readonly int ChannelIndex;

        /// <summary>
        /// Registry of all forms by channel. The first constructor creates it, and GetSelectForm
        /// and HideAll return early while it is still null.
        /// </summary>
        private static Dictionary<int, Form_AFE> dict;
        /// <summary>
        /// Values parsed by the most recent CheckVoltageData call and read afterwards by
        /// CheckVoltageDataMsg. They stay 0 until the first check runs, and int.TryParse also
        /// leaves 0 in any field whose text fails to parse.
        /// </summary>
        private int nProtectFailVol;
        private int nOverVoltage;
        private int nOverRecoveryVol;
        private int nBalanceVoltage;
        private int nUnderRecoveryVol;
        private int nUnderVoltage;
        private int nPreChargeVoltage;
        private int nLower0Voltage;

        //Temper
        private int nOTD;
        /// <summary>
        /// Temperature counterparts of the voltage fields above, filled by the same
        /// CheckVoltageData pass.
        /// </summary>
        private int nOTC;
        private int nUTC;
        private int nUTD;
        private int nOTCR;
        private int nUTCR;
        private int nOTDR;
        private int nUTDR;


        /// <summary>
        /// The block most recently read from the device or built for a write. Both button handlers
        /// replace the array rather than reusing it.
        /// </summary>
        private byte[] AfeData;

        /// <summary>
        /// One bit per voltage box: bit 0 PFVOL, 1 OVVOL, 2 OVVOLR, 3 UVVOLR, 4 UVVOL, 5 PREV, 6
        /// L0V, 7 BALV. A set bit turns that box's label red in Form_AFE_Paint.
        /// </summary>
        private byte bitExceedFlag;
        /// <summary>
        /// One bit per temperature box: bit 0 OTD, 1 OTC, 2 UTC, 3 UTD, 4 OTCR, 5 UTCR, 6 OTDR, 7
        /// UTDR. The order differs from the layout of the boxes on screen.
        /// </summary>
        private byte bitTempExFlag;

        #endregion

        /// <summary>
        /// Builds the controls, registers the form under its channel, and selects a default for
        /// every combo box that GetAfeUI reads, so none of them is left at index -1.
        /// </summary>
        public Form_AFE(int index) {
            // Must run first, because every line below touches controls that only exist once
            // InitializeComponent has created them.
            this.InitializeComponent();

            this.ChannelIndex = index;
            if (dict == null) {
                dict = new Dictionary<int, Form_AFE>();
            }
            // Dictionary.Add throws ArgumentException if a form is already registered for this
            // index, so each channel can own only one Form_AFE.
            dict.Add(index, this);

            // A zero-filled buffer of the 25 bytes that CheckAfeBuffer demands.
            this.AfeData = new byte[25];
            // Each tooltip range matches the bounds that CheckVoltageData enforces for the same
            // box.
            this.toolTip_Input.SetToolTip(this.textBox_PFVOL, "2000~5000");
            this.toolTip_Input.SetToolTip(this.textBox_OVVOL, "2000~4500");
            this.toolTip_Input.SetToolTip(this.textBox_OVVOLR, "2000~4500");
            this.toolTip_Input.SetToolTip(this.textBox_BALV, "2000~4500");
            this.toolTip_Input.SetToolTip(this.textBox_UVVOLR, "1000~3600");
            this.toolTip_Input.SetToolTip(this.textBox_UVVOL, "1000~3600");
            this.toolTip_Input.SetToolTip(this.textBox_PREV, "1000~3000");
            this.toolTip_Input.SetToolTip(this.textBox_L0V, "500~2000");
            this.toolTip_Input.SetToolTip(this.textBox_OTD, "45~100");
            this.toolTip_Input.SetToolTip(this.textBox_OTC, "45~100");
            this.toolTip_Input.SetToolTip(this.textBox_UTD, "-40~10");
            this.toolTip_Input.SetToolTip(this.textBox_UTC, "-40~10");
            this.toolTip_Input.SetToolTip(this.textBox_OTDR, "40~100");
            this.toolTip_Input.SetToolTip(this.textBox_OTCR, "40~100");
            this.toolTip_Input.SetToolTip(this.textBox_UTDR, "-40~15");
            this.toolTip_Input.SetToolTip(this.textBox_UTCR, "-40~15");

            // Index 11 shows "16". GetAfeUI encodes that choice as 0 in the low nibble of Sconf1,
            // because 11 + 5 exceeds 0x0F.
            this.comboBox_BatCnt.SelectedIndex = 11;
            this.comboBox_ENPCH.SelectedIndex = 0;
            this.comboBox_ENMOS.SelectedIndex = 0;
            this.comboBox_OCPM.SelectedIndex = 0;
            this.comboBox_BAL.SelectedIndex = 1;
            this.comboBox_DISPF.SelectedIndex = 0;
            this.comboBox_E0VB.SelectedIndex = 0;
            this.comboBox_LDRT.SelectedIndex = 0;
            this.comboBox_CTLC.SelectedIndex = 0;
            this.comboBox_OCRA.SelectedIndex = 0;
            this.comboBox_EUVR.SelectedIndex = 0;
            this.comboBox_UVOP.SelectedIndex = 0;
            this.comboBox_PFDelay.SelectedIndex = 0;
            this.comboBox_OVDelay.SelectedIndex = 1;
            this.comboBox_UVDelay.SelectedIndex = 1;
            this.comboBox_CHS.SelectedIndex = 0;
            // Each list position is also the register code. For example, index 8 shows "100mV"
            // here and becomes high nibble 8 of byte 0x0C in GetAfeUI.
            this.comboBox_OCD1VOL.SelectedIndex = 8;
            this.comboBox_OCD1Delay.SelectedIndex = 13;
            this.comboBox_OCD2VOL.SelectedIndex = 11;
            this.comboBox_OCD2Delay.SelectedIndex = 11;
            this.comboBox_SCVOL.SelectedIndex = 11;
            this.comboBox_SCDelay.SelectedIndex = 8;
            this.comboBox_OCCVOL.SelectedIndex = 8;
            this.comboBox_OCCDelay.SelectedIndex = 6;
            this.comboBox_MOST.SelectedIndex = 1;
            this.comboBox_OCRT.SelectedIndex = 1;



            // Replaces the designer texts with those of the current language before the form is
            // first shown.
            LanguageUpdate( );
        }

        /// <summary>
        /// Only the length is checked, and it must match the block size. A null buffer throws
        /// NullReferenceException here instead of returning false.
        /// </summary>
        public bool CheckAfeBuffer(byte[] buffer) {
            if (buffer.Length != 25) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null both before any form exists and for a channel that was never registered.
        /// </summary>
        public static Form_AFE GetSelectForm(int ChannelIndex) {
            if (dict == null) {
                return null;
            }

            if (dict.Keys.Contains(ChannelIndex) == false) {
                return null;
            }
            return dict[ChannelIndex];
        }

        /// <summary>
        /// Calls Hide, not Close, on every registered form, so each one keeps its state and its
        /// dictionary entry.
        /// </summary>
        public static void HideAll() {
            if (dict == null) {
                return;
            }

            foreach (int key in dict.Keys) {
                dict[key].Hide();
            }
        }

        /// <summary>
        /// Raised only by button_WriteAFE_Click. Its second argument is always 8, and its first
        /// rises from 0 to 8 as the write goes on.
        /// </summary>
        public static event ProgressBarNotify<long> AFEBar = null;


        /// <summary>
        /// Sets a control's text and font family from any thread. Off the UI thread it marshals
        /// through Control.Invoke, which blocks until SetText1 has run.
        /// </summary>
        public static void SetText(Control control, string value, string textFont) {
            if (control.InvokeRequired) {
                try {
                    // If the control is disposed before or during the marshalled call, the
                    // ObjectDisposedException is swallowed and the update is dropped.
                    SETTEXT d = new SETTEXT(SetText1);
                    control.Invoke(d, new object[] {control, value, textFont});
                } catch (ObjectDisposedException) {
                }
            } else {
                // Builds a new Font that keeps the control's size and style and changes only the
                // family.
                control.Font = new System.Drawing.Font(textFont, control.Font.Size, control.Font.Style);
                control.Text = value;
            }
        }

        static void SetText1(Control control, string value, string textFont) {
            control.Font = new System.Drawing.Font(textFont, control.Font.Size, control.Font.Style);
            control.Text = value;
        }

        /// <summary>
        /// Relabels the buttons, group boxes and labels for the selected language, switching each
        /// control's font family through SetText as it goes.
        /// </summary>
        public void LanguageUpdate() {
            // Any value other than simplified Chinese takes the English branch.
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) {
                String textFont = "宋体";
                SetText(this.button_ReadAFE, "读寄存器", textFont);
                SetText(this.button_WriteAFE, "写寄存器", textFont);
                //產品信息
                SetText(this.groupBox_Info, "产品信息", textFont);
                SetText(this.label_ChipFun, "芯片功能", textFont);
                SetText(this.label_BatType, "电池类型", textFont);
                SetText(this.label_BatCnt, "电池节数", textFont);
                SetText(this.label_ID, "产品ID(Hex)", textFont);
                //System Config
                SetText(this.groupBox_Config, "系统配置", textFont);
                SetText(this.label_ENPCH, "预充电控制", textFont);
                SetText(this.label_ENMOS, "充电MOS恢复控制", textFont);
                SetText(this.label_OCPM, "过流MOS控制", textFont);
                SetText(this.label_BAL, "MCU控制平衡", textFont); 
                SetText(this.label_DISPF, "异常高压_断线", textFont); 
                SetText(this.label_E0VB, "低压充电", textFont); 
                SetText(this.label_LDRT, "负载释放延迟", textFont);
                SetText(this.label_CTLC, "CTL管脚控制", textFont);
                SetText(this.label_OCRA, "过流保护定时恢复", textFont);
                SetText(this.label_LockLoad, "负载锁定", textFont);
                SetText(this.label_UVCHG, "欠压关闭CHG", textFont);
                //电压保护
                SetText(this.groupBox_Voltage, "电压保护", textFont);
                SetText(this.label_PFVOL, "异常高压保护电压", textFont);
                SetText(this.label_PFDelay, "异常高压保护延时", textFont);
                SetText(this.label_OVVOL, "过压保护电压", textFont);
                SetText(this.label_OVDelay, "过压保护延时", textFont);
                SetText(this.label_OVVOLR, "过压保护释放电压", textFont);
                SetText(this.label_BALV, "平衡开启电压", textFont);
                SetText(this.label_UVVOL, "欠压保护电压", textFont);
                SetText(this.label_UVDelay, "欠压保护延时", textFont);
                SetText(this.label_UVVOLR, "欠压保护释放电压", textFont);
                SetText(this.label_PREV, "预充电开启电压", textFont);
                SetText(this.label_L0V, "低压禁止充电电压", textFont);
                SetText(this.label_CHS, "充放电状态检测", textFont);
                // label_CHS2 gets text only in this branch. The English branch sets it to an empty
                // string, and its designer size is zero.
                SetText(this.label_CHS2, "电压", textFont);
                //电流保护
                SetText(this.groupBox_Current, "电流保护", textFont);
                SetText(this.label_OCD1VOL, "放电电流1保护电压", textFont);
                SetText(this.label_OCD1Delay, "放电电流1保护延时", textFont);
                SetText(this.label_OCD2VOL, "放电电流2保护电压", textFont);
                SetText(this.label_OCD2Delay, "放电电流2保护延时", textFont);
                SetText(this.label_SCVOL, "短路保护电压", textFont);
                SetText(this.label_SCDelay, "短路保护延时", textFont);
                SetText(this.label_OCCVOL, "充电过流保护电压", textFont);
                SetText(this.label_OCCDelay, "充电过流保护延时", textFont);
                SetText(this.label_MOSONDelay, "充电MOS开启延时", textFont);
                SetText(this.label_OCRDelay, "过流自恢复延时", textFont);
                //温度
                SetText(this.groupBox_Tempe, "温度保护", textFont);
                SetText(this.label_OTC, "充电高温保护", textFont);
                SetText(this.label_OTCR, "充电高温保护释放", textFont);
                SetText(this.label_UTC, "充电低温保护", textFont);
                SetText(this.label_UTCR, "充电低温保护释放", textFont);
                SetText(this.label_OTD, "放电高温保护", textFont);
                SetText(this.label_OTDR, "放电高温保护释放", textFont);
                SetText(this.label_UTD, "放电低温保护", textFont);
                SetText(this.label_UTDR, "放电低温保护释放", textFont);
                SetText(this.label_TempType, "热敏电阻类型选择", textFont);
            } else {
                // The English texts match the designer defaults, so switching back to English
                // restores the original look.
                String textFont = "Microsoft Sans Serif";
                SetText( this.button_ReadAFE, "Read Reg", textFont );
                SetText( this.button_WriteAFE, "Write Reg", textFont );
                //產品信息
                SetText( this.groupBox_Info, "Product Info", textFont );
                SetText( this.label_ChipFun, "Chip Functions", textFont );
                SetText( this.label_BatType, "Battery Type", textFont );
                SetText( this.label_BatCnt, "Battery Cells", textFont );
                SetText( this.label_ID, "Product ID(Hex)", textFont );
                //System Config
                SetText( this.groupBox_Config, "System Config", textFont );
                SetText( this.label_ENPCH, "ENPCH", textFont );
                SetText( this.label_ENMOS, "ENMOS", textFont );
                SetText( this.label_OCPM, "OCPM", textFont );
                SetText( this.label_BAL, "BAL", textFont ); 
                SetText( this.label_DISPF, "PF_CTO", textFont ); 
                SetText( this.label_E0VB, "LVcharge", textFont ); 
                SetText( this.label_LDRT, "LDRT", textFont );
                SetText( this.label_CTLC, "CTLC", textFont );
                SetText( this.label_OCRA, "OCRA", textFont );
                SetText( this.label_LockLoad, "LockLoading", textFont ); 
                SetText( this.label_UVCHG, "UV MOSFET CTL", textFont ); 
                //电压保护
                SetText( this.groupBox_Voltage, "Voltage Protect", textFont );
                SetText( this.label_PFVOL, "OVPF Threshold", textFont );
                SetText( this.label_PFDelay, "OVPF Delay", textFont );
                SetText( this.label_OVVOL, "OV Threshold", textFont );
                SetText( this.label_OVDelay, "OV Delay", textFont );
                SetText( this.label_OVVOLR, "OV Recovery", textFont );
                SetText( this.label_BALV, "BALV Threshold", textFont );
                SetText( this.label_UVVOL, "UV Threshold", textFont );
                SetText( this.label_UVDelay, "UV Delay", textFont );
                SetText( this.label_UVVOLR, "UV Recovery", textFont );
                SetText( this.label_PREV, "PREV Threshold", textFont );
                SetText( this.label_L0V, "L0V Threshold", textFont );
                SetText( this.label_CHS, "CHS Threshold", textFont );
                SetText( this.label_CHS2, "", textFont );
                //电流保护
                SetText( this.groupBox_Current, "Current Protect", textFont );
                SetText( this.label_OCD1VOL, "OCD1 Threshold", textFont );
                SetText( this.label_OCD1Delay, "OCD1 Delay", textFont );
                SetText( this.label_OCD2VOL, "OCD2 Threshold", textFont );
                SetText( this.label_OCD2Delay, "OCD2 Delay", textFont );
                SetText( this.label_SCVOL, "SC Threshold", textFont );
                SetText( this.label_SCDelay, "SC Delay", textFont );
                SetText( this.label_OCCVOL, "OCC Threshold", textFont );
                SetText( this.label_OCCDelay, "OCC Delay", textFont );
                SetText( this.label_MOSONDelay, "MOSFET Delay", textFont );
                SetText( this.label_OCRDelay, "OCR Delay", textFont );
                //温度
                SetText( this.groupBox_Tempe, "Temperature Protect", textFont );
                SetText( this.label_OTC, "OTC Threshold", textFont );
                SetText( this.label_OTCR, "OTCR Threshold", textFont );
                SetText( this.label_UTC, "UTC Threshold", textFont );
                SetText( this.label_UTCR, "UTCR Threshold", textFont );
                SetText( this.label_OTD, "OTD Threshold", textFont );
                SetText( this.label_OTDR, "OTDR Threshold", textFont );
                SetText( this.label_UTD, "UTD Threshold", textFont );
                SetText( this.label_UTDR, "UTDR Threshold", textFont );
                SetText( this.label_TempType, "Thermistor Type", textFont );
            }
        }

        /// <summary>
        /// Text-only variant used by SetAfeUI and SetTempUI, which may be called from any thread.
        /// Setting a text box's Text fires its TextChanged handler, so every value loaded this way
        /// reruns validation.
        /// </summary>
        public static void SetText(Control control, string value) {
            if (control.InvokeRequired) {
                try {
                    // Marshals to the UI thread, and as in the font variant, drops the update
                    // silently if the control has been disposed.
                    SETTEXT2 d = new SETTEXT2(SetText2);                    
                    control.Invoke(d, new object[] {control, value});
                } catch (ObjectDisposedException) {
                }
            } else {
                SetText2(control, value);
            }
        }

        static void SetText2(Control control, string value) {
            control.Text = value;
        }

        /// <summary>
        /// Overload for plain ComboBox fields. A ref argument needs an exact type match, so calls
        /// passing the MyComboBox fields bind to the overload below.
        /// </summary>
        void SetSelectedIndex(ref ComboBox control, int index) {
            if (control.InvokeRequired) {
                try {
                    SETSELECTEDINDEX d = new SETSELECTEDINDEX(SetSelectedIndex1);   
                    control.Invoke(d, new object[] {control, index});                    
                } catch (ObjectDisposedException) {
                }
            } else {
                control.SelectedIndex = index;
            }
        }

        void SetSelectedIndex1(ref ComboBox control, int index) {
            control.SelectedIndex = index;
        }

        /// <summary>
        /// Overload used by SetAfeUI for every MyComboBox. Setting an index outside the list throws
        /// ArgumentOutOfRangeException, which SetAfeUI's masks keep from happening.
        /// </summary>
        void SetSelectedIndex(ref MyComboBox control, int index) {
            if (control.InvokeRequired) {
                try {
                    SETSELECTEDINDEX2 d = new SETSELECTEDINDEX2(SetSelectedIndex1);
                    control.Invoke(d, new object[] {control, index});
                } catch (ObjectDisposedException) {
                }
            } else {
                control.SelectedIndex = index;
            }
        }

        void SetSelectedIndex1(ref MyComboBox control, int index) {
            control.SelectedIndex = index;
        }

        /// <summary>
        /// Intentionally empty handler for the hidden thermistor type combo box.
        /// </summary>
        private void comboBox_TempType_SelectedIndexChanged(object sender, EventArgs e) {
            
        }

        /// <summary>
        /// Draws the group box frame by hand: a dark blue title and a light blue border broken
        /// where the title sits.
        /// </summary>
        private void groupBox_Config_Paint(object sender, PaintEventArgs e) {
            Color color = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(color);
            Color color1 = Color.FromArgb(255, 0, 73, 139);
            SolidBrush w_brush = new SolidBrush(color1);

            // Clearing removes the default group box drawing, so only what follows is drawn on the
            // box.
            e.Graphics.Clear(groupBox_Config.BackColor);
            // The title is drawn at (10, 1), above the border line at y = 7.
            e.Graphics.DrawString(groupBox_Config.Text, groupBox_Config.Font,
                    w_brush, 10, 1);
            // The top edge is drawn as two segments that leave a gap for the title. The first runs
            // from x = 1 to 8, and the second starts at the measured title width + 8.
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Config.Text, groupBox_Config.Font).Width + 8,
                7, groupBox_Config.Width - 2, 7);
            // The left, bottom and right edges sit 1-2 px inside the box so they stay within its
            // client area.
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Config.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Config.Height - 2, groupBox_Config.Width - 2,
                groupBox_Config.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Config.Width - 2, 7, groupBox_Config.Width - 2,
                groupBox_Config.Height - 2);
            // A new pen and brush are created on every paint, so they are disposed here each time
            // to release their GDI handles.
            pen.Dispose();
            w_brush.Dispose();
        }

        /// <summary>
        /// Same frame drawing as groupBox_Config_Paint, applied to the voltage box.
        /// </summary>
        private void groupBox_Voltage_Paint(object sender, PaintEventArgs e) {
            Color color = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(color);
            Color color1 = Color.FromArgb(255, 0, 73, 139);
            SolidBrush w_brush = new SolidBrush(color1);

            e.Graphics.Clear(groupBox_Voltage.BackColor);
            e.Graphics.DrawString(groupBox_Voltage.Text, groupBox_Voltage.Font,
                    w_brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Voltage.Text, groupBox_Voltage.Font).Width + 8,
                7, groupBox_Voltage.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Voltage.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Voltage.Height - 2, groupBox_Voltage.Width - 2,
                groupBox_Voltage.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Voltage.Width - 2, 7, groupBox_Voltage.Width - 2,
                groupBox_Voltage.Height - 2);
            pen.Dispose();
            w_brush.Dispose();
        }

        /// <summary>
        /// Same frame drawing for the product info box, which the designer hides.
        /// </summary>
        private void groupBox_Info_Paint(object sender, PaintEventArgs e) {
            Color color = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(color);
            Color color1 = Color.FromArgb(255, 0, 73, 139);
            SolidBrush w_brush = new SolidBrush(color1);

            e.Graphics.Clear(groupBox_Info.BackColor);
            e.Graphics.DrawString(groupBox_Info.Text, groupBox_Info.Font,
                    w_brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Info.Text, groupBox_Info.Font).Width + 8,
                7, groupBox_Info.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Info.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Info.Height - 2, groupBox_Info.Width - 2,
                groupBox_Info.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Info.Width - 2, 7, groupBox_Info.Width - 2,
                groupBox_Info.Height - 2);
            pen.Dispose();
            w_brush.Dispose();
        }

        /// <summary>
        /// Same frame drawing for the current protection box.
        /// </summary>
        private void groupBox_Current_Paint(object sender, PaintEventArgs e) {
            Color color = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(color);
            Color color1 = Color.FromArgb(255, 0, 73, 139);
            SolidBrush w_brush = new SolidBrush(color1);

            e.Graphics.Clear(groupBox_Current.BackColor);
            e.Graphics.DrawString(groupBox_Current.Text, groupBox_Current.Font,
                    w_brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Current.Text, groupBox_Current.Font).Width + 8,
                7, groupBox_Current.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Current.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Current.Height - 2, groupBox_Current.Width - 2,
                groupBox_Current.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Current.Width - 2, 7, groupBox_Current.Width - 2,
                groupBox_Current.Height - 2);
            pen.Dispose();
            w_brush.Dispose();
        }

        /// <summary>
        /// Same frame drawing for the temperature box.
        /// </summary>
        private void groupBox_Tempe_Paint(object sender, PaintEventArgs e) {
            Color color = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(color);
            Color color1 = Color.FromArgb(255, 0, 73, 139);
            SolidBrush w_brush = new SolidBrush(color1);

            e.Graphics.Clear(groupBox_Tempe.BackColor);
            e.Graphics.DrawString(groupBox_Tempe.Text, groupBox_Tempe.Font,
                    w_brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Tempe.Text, groupBox_Tempe.Font).Width + 8,
                7, groupBox_Tempe.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Tempe.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Tempe.Height - 2, groupBox_Tempe.Width - 2,
                groupBox_Tempe.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Tempe.Width - 2, 7, groupBox_Tempe.Width - 2,
                groupBox_Tempe.Height - 2);
            pen.Dispose();
            w_brush.Dispose();
        }

        /// <summary>
        /// Count of outstanding Enabled = false requests. It lets nested disables finish before the
        /// form is enabled again.
        /// </summary>
        private volatile int _EnabledCounter = 0;
        /// <summary>
        /// Colours each threshold label from the two flag bytes: red for a set bit, the system text
        /// colour otherwise. The TextChanged handlers also call this directly with a null
        /// PaintEventArgs, so it must never touch e.
        /// </summary>
        private void Form_AFE_Paint(object sender, PaintEventArgs e) {
            // The bit order here is that of bitExceedFlag, so bit 7 belongs to BALV even though
            // CheckVoltageData parses BALV fourth.
            if ((bitExceedFlag & (0x01 << 0)) != 0) {
                this.label_PFVOL.ForeColor = Color.Red;
            } else {
                this.label_PFVOL.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 1)) != 0) {
                this.label_OVVOL.ForeColor = Color.Red;
            } else {
                this.label_OVVOL.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 2)) != 0) {
                this.label_OVVOLR.ForeColor = Color.Red;
            } else {
                this.label_OVVOLR.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 3)) != 0) {
                this.label_UVVOLR.ForeColor = Color.Red;
            } else {
                this.label_UVVOLR.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 4)) != 0) {
                this.label_UVVOL.ForeColor = Color.Red;
            } else {
                this.label_UVVOL.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 5)) != 0) {
                this.label_PREV.ForeColor = Color.Red;
            } else {
                this.label_PREV.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 6)) != 0) {
                this.label_L0V.ForeColor = Color.Red;
            } else {
                this.label_L0V.ForeColor = SystemColors.ControlText;
            }
            if ((bitExceedFlag & (0x01 << 7)) != 0) {
                this.label_BALV.ForeColor = Color.Red;
            } else {
                this.label_BALV.ForeColor = SystemColors.ControlText;
            }

            // The temperature bits follow bitTempExFlag's order, which starts with the discharge
            // limit OTD, not with the box shown first.
            if ((bitTempExFlag & (0x01 << 0)) != 0) {
                this.label_OTD.ForeColor = Color.Red;
            } else {
                this.label_OTD.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 1)) != 0) {
                this.label_OTC.ForeColor = Color.Red;
            } else {
                this.label_OTC.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 2)) != 0) {
                this.label_UTC.ForeColor = Color.Red;
            } else {
                this.label_UTC.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 3)) != 0) {
                this.label_UTD.ForeColor = Color.Red;
            } else {
                this.label_UTD.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 4)) != 0) {
                this.label_OTCR.ForeColor = Color.Red;
            } else {
                this.label_OTCR.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 5)) != 0) {
                this.label_UTCR.ForeColor = Color.Red;
            } else {
                this.label_UTCR.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 6)) != 0) {
                this.label_OTDR.ForeColor = Color.Red;
            } else {
                this.label_OTDR.ForeColor = SystemColors.ControlText;
            }
            if ((bitTempExFlag & (0x01 << 7)) != 0) {
                this.label_UTDR.ForeColor = Color.Red;
            } else {
                this.label_UTDR.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// The value last applied, returned by the Enabled getter.
        /// </summary>
        private bool _isEnabled = true;
        /// <summary>
        /// This property hides Control.Enabled with new. Only code holding a Form_AFE-typed
        /// reference goes through the counting; a Form or Control reference sets base.Enabled
        /// directly.
        /// </summary>
        public new bool Enabled {
            get {
                return this._isEnabled;
            }

            set {
                // Every disable request adds one to the counter and then applies the disable at
                // once.
                if (value == false) {
                    ++this._EnabledCounter;
                } else {
                    // An enable request is applied only when the counter falls to zero. Example:
                    // two callers set false, so the count is 2; the first true leaves 1 and
                    // returns still disabled, and the second reaches 0 and enables. A surplus true
                    // is clamped to 0 and applied.
                    --this._EnabledCounter;
                    if (this._EnabledCounter < 0) {
                        this._EnabledCounter = 0;
                    } else if (this._EnabledCounter > 0) {
                        return;
                    }
                }

                this._isEnabled = value;
                // The form and each group box are switched separately, so the boxes themselves
                // also show the state.
                base.Enabled = value;
                this.groupBox_Config.Enabled = value;
                this.groupBox_Voltage.Enabled = value;
                this.groupBox_Current.Enabled = value;
                this.groupBox_Tempe.Enabled = value;

                // The buttons go through WinformGUIInvoke rather than direct assignment.
                WinformGUIInvoke.SetEnabled( this.button_ReadAFE, value );
                WinformGUIInvoke.SetEnabled( this.button_WriteAFE, value );
            }
        }

        /// <summary>
        /// Accepts backspace (0x08) and the digits '0'-'9' (0x30-0x39) and discards any other typed
        /// character by marking it handled. Combined with MaxLength 4, typed voltages range from 0
        /// to 9999 mV, with no sign.
        /// </summary>
        private void textBox_PFVOL_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_OVVOL_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_OVVOLR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_BALV_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_UVVOLR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_UVVOL_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_PREV_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-only filter as textBox_PFVOL_KeyPress.
        /// </summary>
        private void textBox_L0V_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08) {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Temperature boxes also accept '-' so negative limits can be typed, and MaxLength 3 fits
        /// "-40". The minus sign is allowed at any position, so text such as "6-0" can appear;
        /// CheckVoltageData's TryParse then fails and flags the box.
        /// </summary>
        private void textBox_OTC_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_OTCR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_UTC_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_UTCR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_OTD_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_OTDR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_UTD_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit-and-minus filter as textBox_OTC_KeyPress.
        /// </summary>
        private void textBox_UTDR_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 0x08 && e.KeyChar != '-') {
                if (!(e.KeyChar >= 0x30) || !(e.KeyChar <= 0x39)) {
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Revalidates all sixteen boxes, not just this one, because each limit is checked against
        /// others; raising OV can therefore turn the PFVOL label red. The labels are recoloured
        /// right after.
        /// </summary>
        private void textBox_PFVOL_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step as the other threshold boxes.
        /// </summary>
        private void textBox_OVVOL_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_OVVOLR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_BALV_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_UVVOLR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_UVVOL_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_PREV_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same revalidate-and-recolour step.
        /// </summary>
        private void textBox_L0V_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Temperature edits run the same combined check, so the voltage flags are refreshed too.
        /// </summary>
        private void textBox_OTC_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_OTCR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_UTC_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_UTCR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_OTD_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_OTDR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_UTD_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Same combined revalidation.
        /// </summary>
        private void textBox_UTDR_TextChanged(object sender, EventArgs e) {
            CheckVoltageData();
            Form_AFE_Paint(sender, null);
        }

        /// <summary>
        /// Shows the eight temperature bytes as signed decimal. Reading each byte as sbyte makes
        /// values above 0x7F negative, for example 0xF6 shows as -10. A block of the wrong length
        /// returns false with nothing changed.
        /// </summary>
        public bool SetTempUI(byte[] buffer) {
            if (CheckAfeBuffer(buffer) == false) {
                return false;
            }

            sbyte value = (sbyte)buffer[OTC];

            SetText(this.textBox_OTC, value.ToString("D"));
            value = (sbyte)buffer[OTCR];
            SetText(this.textBox_OTCR, value.ToString("D"));
            value = (sbyte)buffer[UTC];
            SetText(this.textBox_UTC, value.ToString("D"));
            value = (sbyte)buffer[UTCR];
            SetText(this.textBox_UTCR, value.ToString("D"));
            value = (sbyte)buffer[OTD];
            SetText(this.textBox_OTD, value.ToString("D"));
            value = (sbyte)buffer[OTDR];
            SetText(this.textBox_OTDR, value.ToString("D"));
            value = (sbyte)buffer[UTD];
            SetText(this.textBox_UTD, value.ToString("D"));
            value = (sbyte)buffer[UTDR];
            SetText(this.textBox_UTDR, value.ToString("D"));
            return true;
        }

        /// <summary>
        /// Writes the eight temperature boxes into their bytes as two's-complement, for example -10
        /// is stored as 0xF6. A box that fails sbyte.TryParse writes 0 and makes the result false,
        /// but the remaining boxes are still written.
        /// </summary>
        public bool GetTempUI(ref byte[] buffer) {
            if (CheckAfeBuffer(buffer) == false) {
                return false;
            }

            bool result = true;
            sbyte value;
            result &= sbyte.TryParse(this.textBox_OTC.Text, out value);
            buffer[OTC] = (byte)value;
            result &= sbyte.TryParse(this.textBox_OTCR.Text, out value);
            buffer[OTCR] = (byte)value;
            result &= sbyte.TryParse(this.textBox_UTC.Text, out value);
            buffer[UTC] = (byte)value;
            result &= sbyte.TryParse(this.textBox_UTCR.Text, out value);
            buffer[UTCR] = (byte)value;
            result &= sbyte.TryParse(this.textBox_OTD.Text, out value);
            buffer[OTD] = (byte)value;
            result &= sbyte.TryParse(this.textBox_OTDR.Text, out value);
            buffer[OTDR] = (byte)value;
            result &= sbyte.TryParse(this.textBox_UTD.Text, out value);
            buffer[UTD] = (byte)value;
            result &= sbyte.TryParse(this.textBox_UTDR.Text, out value);
            buffer[UTDR] = (byte)value;
            return result;
        }

        /// <summary>
        /// Unpacks the whole block into the controls, voltage and current fields first and
        /// temperatures last through SetTempUI. Returns false without touching any control if the
        /// length is not 25.
        /// </summary>
        public bool SetAfeUI(byte[] buffer) {
            if (CheckAfeBuffer(buffer) == false) {
                return false;
            }

            int valueOfIndex = 0;
            int val_tmp = 0;

            // The low nibble is the cell count, shown at list index count - 5. For example, 0x0C
            // (12) selects index 7, "12". Any value below 5, including the 0 that GetAfeUI writes
            // for 16 cells, maps to 16 and so to index 11.
            valueOfIndex = buffer[Sconf1] & 0x0F;
            if (valueOfIndex < 5) {
                valueOfIndex = 16;
            }
            SetSelectedIndex(ref this.comboBox_BatCnt, valueOfIndex - 5);

            // Bit 4 of Sconf1 drives both the BAL combo and, only when set, the chip function
            // combo. A clear bit leaves the chip function selection as it was.
            valueOfIndex = (buffer[Sconf1] & 0x10) >> 4;
            if (valueOfIndex == 1) {
                SetSelectedIndex(ref this.comboBox_ChipFun, 1);
            }
            SetSelectedIndex(ref this.comboBox_BAL, valueOfIndex);   //BAL     
            SetSelectedIndex(ref this.comboBox_OCPM, (buffer[Sconf1] & 0x20) >> 5);    //OCPM
            SetSelectedIndex(ref this.comboBox_ENMOS, (buffer[Sconf1] & 0x40) >> 6);
            SetSelectedIndex(ref this.comboBox_ENPCH, (buffer[Sconf1] & 0x80) >> 7);

            // The Sconf2 layout is bit 0 EUVR, bit 1 OCRA, bits 2-3 CTLC, bit 4 DISPF, bit 5 UVOP
            // and bit 7 E0VB. Each value is masked and shifted down to a list index.
            SetSelectedIndex(ref this.comboBox_CTLC, (buffer[Sconf2] & 0x0C) >> 2);          //CTLC        
            SetSelectedIndex(ref this.comboBox_E0VB, (buffer[Sconf2] & 0x80) >> 7);     //LVcharge
            SetSelectedIndex(ref this.comboBox_UVOP, (buffer[Sconf2] & 0x20) >> 5);    //UVOP          
            SetSelectedIndex(ref this.comboBox_DISPF, (buffer[Sconf2] & 0x10) >> 4);    //PF_CTO
            SetSelectedIndex(ref this.comboBox_OCRA, (buffer[Sconf2] & 0x02) >> 1);    //OCRA
            SetSelectedIndex(ref this.comboBox_EUVR, (buffer[Sconf2] & 0x01) >> 0);     //LockLoading


            SetSelectedIndex(ref this.comboBox_LDRT, (buffer[OVT_LDTR_OVH] & 0x0C) >> 2);   //LDRT
            SetSelectedIndex(ref this.comboBox_OVDelay, (buffer[OVT_LDTR_OVH] & 0xF0) >> 4);   //OVTD

            // OV in 5 mV steps from 10 bits. For example, high bits 3 and OVL 0x52 give (768 + 82)
            // * 5 = 4250 mV.
            val_tmp = (((buffer[OVT_LDTR_OVH] & 0x03) << 8) + buffer[OVL]) * 5;
            SetText(this.textBox_OVVOL, val_tmp.ToString("D"));
            SetSelectedIndex(ref this.comboBox_UVDelay, (buffer[UVT_OVRH] & 0xF0) >> 4);  //UVTD

            // OV recovery uses the same 10-bit, 5 mV encoding. For example, high bits 3 and OVRL
            // 0x3E give 830 * 5 = 4150 mV.
            val_tmp = (((buffer[UVT_OVRH] & 0x03) << 8) + buffer[OVRL]) * 5;
            SetText(this.textBox_OVVOLR, val_tmp.ToString("D"));
            // Single-byte fields are in 20 mV steps, so 140 shows as 2800 mV. A full byte reaches
            // 5100 mV.
            val_tmp = buffer[UV] * 20;
            SetText(this.textBox_UVVOL, val_tmp.ToString("D"));
            val_tmp = buffer[UVR] * 20;
            SetText(this.textBox_UVVOLR, val_tmp.ToString("D"));
            val_tmp = buffer[BALV] * 20;
            SetText(this.textBox_BALV, val_tmp.ToString("D"));

            val_tmp = buffer[PREV] * 20;
            SetText(this.textBox_PREV, val_tmp.ToString("D"));
            // Bit 7 of L0V is ignored, which caps it at 127 * 20 = 2540 mV.
            val_tmp = (buffer[L0V] & 0x7F) * 20;
            SetText(this.textBox_L0V, (val_tmp).ToString("D"));
            val_tmp = buffer[PFV]  * 20;
            SetText(this.textBox_PFVOL, val_tmp.ToString("D"));

            // A masked nibble is always 0-15 and each of these lists has 16 entries, so the index
            // can never fall outside its list.
            SetSelectedIndex(ref this.comboBox_OCD1VOL, (buffer[OCD1V_OCD1T] & 0xF0) >> 4);
            SetSelectedIndex(ref this.comboBox_OCD1Delay, (buffer[OCD1V_OCD1T] & 0x0F));

            SetSelectedIndex(ref this.comboBox_OCD2VOL, (buffer[OCD2V_OCD2T] & 0xF0) >> 4);
            SetSelectedIndex(ref this.comboBox_OCD2Delay, (buffer[OCD2V_OCD2T] & 0x0F));

            SetSelectedIndex(ref this.comboBox_SCVOL, (buffer[SCV_SCT] & 0xF0) >> 4);
            SetSelectedIndex(ref this.comboBox_SCDelay, (buffer[SCV_SCT] & 0x0F));

            SetSelectedIndex(ref this.comboBox_OCCVOL, (buffer[OCCV_OCCT] & 0xF0) >> 4);
            SetSelectedIndex(ref this.comboBox_OCCDelay, (buffer[OCCV_OCCT] & 0x0F));

            // The 2-bit fields give 0-3, matching the four entries in each target list.
            SetSelectedIndex(ref this.comboBox_CHS, (buffer[MOST_OCRT_PFT] & 0xC0) >> 6);
            SetSelectedIndex(ref this.comboBox_MOST, (buffer[MOST_OCRT_PFT] & 0x30) >> 4);
            SetSelectedIndex(ref this.comboBox_OCRT, (buffer[MOST_OCRT_PFT] & 0x0c) >> 2);
            SetSelectedIndex(ref this.comboBox_PFDelay, (buffer[MOST_OCRT_PFT] & 0x03) >> 0);

            // The overall result is the temperature step's result, which is true once the length
            // check has passed.
            return this.SetTempUI(buffer);
        }

        /// <summary>
        /// Packs the controls into the block in the layout SetAfeUI reads. Returns false if the
        /// length is wrong or any voltage text fails to parse; in the second case the temperatures
        /// are left unpacked.
        /// </summary>
        public bool GetAfeUI(ref byte[] buffer) {
            if (CheckAfeBuffer(buffer) == false) {
                return false;
            }

            bool result = true;
            // Clears all bytes but the last (the count is Length - 1), so the OR-packing below
            // starts from zero bits.
            Array.Clear(buffer, 0, buffer.Length - 1);
            int val_tmp = 0;

            // List index + 5 gives the cell count. For example, index 0 gives 5, and index 11
            // gives 16, which does not fit the nibble and is written as 0, the value SetAfeUI maps
            // back to 16.
            int valueOfIndex = this.comboBox_BatCnt.SelectedIndex + 5;
            if (valueOfIndex > 0x0F) {
                valueOfIndex = 0;
            }
            buffer[Sconf1] |= (byte)((valueOfIndex) & 0x0F);
            buffer[Sconf1] |= (byte)((this.comboBox_BAL.SelectedIndex << 4) & 0x10);
            buffer[Sconf1] |= (byte)((this.comboBox_OCPM.SelectedIndex << 5) & 0x20);
            buffer[Sconf1] |= (byte)((this.comboBox_ENMOS.SelectedIndex << 6) & 0x40);
            buffer[Sconf1] |= (byte)((this.comboBox_ENPCH.SelectedIndex << 7) & 0x80);

            buffer[Sconf2] |= (byte)((this.comboBox_CTLC.SelectedIndex << 2) & 0x0C);
            buffer[Sconf2] |= (byte)((this.comboBox_E0VB.SelectedIndex << 7) & 0x80);
            buffer[Sconf2] |= (byte)((this.comboBox_UVOP.SelectedIndex << 5) & 0x20);
            buffer[Sconf2] |= (byte)((this.comboBox_DISPF.SelectedIndex << 4) & 0x10);
            buffer[Sconf2] |= (byte)((this.comboBox_OCRA.SelectedIndex << 1) & 0x02);
            buffer[Sconf2] |= (byte)(this.comboBox_EUVR.SelectedIndex & 0x01);

            buffer[OVT_LDTR_OVH] |= (byte)((this.comboBox_LDRT.SelectedIndex << 2) & 0x0C);
            buffer[OVT_LDTR_OVH] |= (byte)((this.comboBox_OVDelay.SelectedIndex << 4) & 0xF0);
            // A failed parse leaves val_tmp at 0, and that 0 is still packed; the failure is only
            // recorded in result.
            result &= int.TryParse(this.textBox_OVVOL.Text, out val_tmp);

            // Integer division truncates, so 4253 would pack as 850, the same as 4250.
            // CheckVoltageDataMsg rejects non-multiples of 5 before a write reaches this point.
            // 850 = 0x352 splits into high bits 3 and OVL 0x52.
            val_tmp /= 5;
            buffer[OVT_LDTR_OVH] |= (byte)((val_tmp >> 8) & 0x03);
            buffer[OVL] = (byte)(val_tmp);
            buffer[UVT_OVRH] |= (byte)((this.comboBox_UVDelay.SelectedIndex << 4) & 0xF0);
            result &= int.TryParse(this.textBox_OVVOLR.Text, out val_tmp);
            val_tmp /= 5;
            buffer[UVT_OVRH] |= (byte)((val_tmp >> 8) & 0x03);
            buffer[OVRL] = (byte)(val_tmp);
            result &= int.TryParse(this.textBox_UVVOL.Text, out val_tmp);
            // For example, 2800 mV / 20 = 140. The largest accepted values, such as PFV's 5000 /
            // 20 = 250, still fit in a byte.
            val_tmp /= 20;
            buffer[UV] = (byte)(val_tmp);
            result &= int.TryParse(this.textBox_UVVOLR.Text, out val_tmp);
            val_tmp /= 20;
            buffer[UVR] = (byte)(val_tmp);
            result &= int.TryParse(this.textBox_BALV.Text, out val_tmp);
            val_tmp /= 20;
            buffer[BALV] = (byte)(val_tmp);

            result &= int.TryParse(this.textBox_PREV.Text, out val_tmp);
            val_tmp /= 20;
            buffer[PREV] = (byte)(val_tmp);
            result &= int.TryParse(this.textBox_L0V.Text, out val_tmp);
            val_tmp /= 20;
            // Masked to 7 bits to match SetAfeUI. The accepted maximum of 2000 mV gives 100, well
            // inside that range.
            buffer[L0V] = (byte)(val_tmp & 0x7F);
            result &= int.TryParse(this.textBox_PFVOL.Text, out val_tmp);
            val_tmp /= 20;
            buffer[PFV] = (byte)(val_tmp);
            
            // Every combo read here received a default in the constructor and uses a drop-down
            // list, so SelectedIndex is never -1 when it is shifted and masked.
            buffer[OCD1V_OCD1T] |= (byte)((this.comboBox_OCD1VOL.SelectedIndex << 4) & 0xF0);
            buffer[OCD1V_OCD1T] |= (byte)((this.comboBox_OCD1Delay.SelectedIndex) & 0x0F);
            buffer[OCD2V_OCD2T] |= (byte)((this.comboBox_OCD2VOL.SelectedIndex << 4) & 0xF0);
            buffer[OCD2V_OCD2T] |= (byte)((this.comboBox_OCD2Delay.SelectedIndex) & 0x0F);
            buffer[SCV_SCT] |= (byte)((this.comboBox_SCVOL.SelectedIndex << 4) & 0xF0);
            buffer[SCV_SCT] |= (byte)((this.comboBox_SCDelay.SelectedIndex) & 0x0F);
            buffer[OCCV_OCCT] |= (byte)((this.comboBox_OCCVOL.SelectedIndex << 4) & 0xF0);
            buffer[OCCV_OCCT] |= (byte)((this.comboBox_OCCDelay.SelectedIndex) & 0x0F);

            buffer[MOST_OCRT_PFT] |= (byte)((this.comboBox_CHS.SelectedIndex << 6) & 0xC0);
            buffer[MOST_OCRT_PFT] |= (byte)((this.comboBox_MOST.SelectedIndex << 4) & 0x30);
            buffer[MOST_OCRT_PFT] |= (byte)((this.comboBox_OCRT.SelectedIndex << 2) & 0x0C);
            buffer[MOST_OCRT_PFT] |= (byte)((this.comboBox_PFDelay.SelectedIndex) & 0x03);

            // Stops before the temperature bytes if any voltage text failed to parse.
            if(result == false) {
                return result;
            }
            return this.GetTempUI(ref buffer);
        }

        /// <summary>
        /// Parses all sixteen boxes into the cached fields, then checks the voltage chain and
        /// temperature chain for ranges, ordering and step size. It sets a flag bit for each box at
        /// fault and returns true only when both flag bytes are zero.
        /// </summary>
        public bool CheckVoltageData() {
            bool result = true;
            // Both flag bytes are reset on every call, so they reflect only the text currently in
            // the boxes.
            bitExceedFlag = 0x00;
            bitTempExFlag = 0x00;
            // Parsing phase: a box whose text is not an integer, including an empty box, sets its
            // bit, and int.TryParse leaves its field at 0.
            result = int.TryParse(this.textBox_PFVOL.Text, out nProtectFailVol);
            if(result == false) {
                bitExceedFlag |= (0x01 << 0);
            }
            result = int.TryParse(this.textBox_OVVOL.Text, out nOverVoltage);
            if(result == false) {
                bitExceedFlag |= (0x01 << 1);
            }
            result = int.TryParse(this.textBox_OVVOLR.Text, out nOverRecoveryVol);
            if (result == false) {
                bitExceedFlag |= (0x01 << 2);
            }
            result = int.TryParse(this.textBox_BALV.Text, out nBalanceVoltage);
            if (result == false) {
                bitExceedFlag |= (0x01 << 7);
            }
            result = int.TryParse(this.textBox_UVVOLR.Text, out nUnderRecoveryVol);
            if (result == false) {
                bitExceedFlag |= (0x01 << 3);
            }
            result = int.TryParse(this.textBox_UVVOL.Text, out nUnderVoltage);
            if (result == false) {
                bitExceedFlag |= (0x01 << 4);
            }
            result = int.TryParse(this.textBox_PREV.Text, out nPreChargeVoltage);
            if (result == false) {
                bitExceedFlag |= (0x01 << 5);
            }
            result = int.TryParse(this.textBox_L0V.Text, out nLower0Voltage);
            if (result == false) {
                bitExceedFlag |= (0x01 << 6);
            }

            result = int.TryParse(this.textBox_OTD.Text, out nOTD);
            if(result == false) {
                bitTempExFlag |= (0x01 << 0);
            }
            result = int.TryParse(this.textBox_OTC.Text, out nOTC);
            if (result == false) {
                bitTempExFlag |= (0x01 << 1);
            }
            result = int.TryParse(this.textBox_UTC.Text, out nUTC);
            if (result == false) {
                bitTempExFlag |= (0x01 << 2);
            }
            result = int.TryParse(this.textBox_UTD.Text, out nUTD);
            if (result == false) {
                bitTempExFlag |= (0x01 << 3);
            }
            result = int.TryParse(this.textBox_OTCR.Text, out nOTCR);
            if (result == false) {
                bitTempExFlag |= (0x01 << 4);
            }
            result = int.TryParse(this.textBox_UTCR.Text, out nUTCR);
            if (result == false) {
                bitTempExFlag |= (0x01 << 5);
            }
            result = int.TryParse(this.textBox_OTDR.Text, out nOTDR);
            if (result == false) {
                bitTempExFlag |= (0x01 << 6);
            }
            result = int.TryParse(this.textBox_UTDR.Text, out nUTDR);
            if (result == false) {
                bitTempExFlag |= (0x01 << 7);
            }

            // Any parse failure returns here, so the range and order rules never run on the 0
            // placeholders, and only the unparsable boxes turn red.
            if((bitTempExFlag | bitExceedFlag) != 0x00) {
                return false;
            }

            // The voltages must descend PF >= OV >= OV recovery >= UV recovery >= UV >= PREV >=
            // L0V. A violation flags the higher box. For example, with PF 4400, typing OV 4500
            // passes OV's own 2000-4500 range but exceeds PF, so the PFVOL label turns red.
            if ((nOverVoltage > nProtectFailVol ||
                nOverRecoveryVol > nProtectFailVol ||
                nUnderRecoveryVol > nProtectFailVol ||
                nUnderVoltage > nProtectFailVol ||
                nPreChargeVoltage > nProtectFailVol ||
                nLower0Voltage > nProtectFailVol ||
                nProtectFailVol > 5000 ||
                nProtectFailVol < 2000 ||
                (nProtectFailVol % 20) != 0)) {
                bitExceedFlag |= (0x01 << 0);
            }
            // OV and OV recovery must be multiples of 5 because they are packed in 5 mV steps. The
            // other voltages must be multiples of 20, their register step.
            if (nOverRecoveryVol > nOverVoltage ||
                nUnderRecoveryVol > nOverVoltage ||
                nUnderVoltage > nOverVoltage ||
                nPreChargeVoltage > nOverVoltage ||
                nLower0Voltage > nOverVoltage ||
                nOverVoltage > 4500 ||
                nOverVoltage < 2000 ||
                (nOverVoltage % 5) != 0) {
                bitExceedFlag |= (0x01 << 1);
            }
            if (nUnderRecoveryVol > nOverRecoveryVol ||
                nUnderVoltage > nOverRecoveryVol ||
                nPreChargeVoltage > nOverRecoveryVol ||
                nLower0Voltage > nOverRecoveryVol ||
                nOverRecoveryVol > 4500 ||
                nOverRecoveryVol < 2000 ||
                (nOverRecoveryVol % 5) != 0) {
                bitExceedFlag |= (0x01 << 2);
            }
            // The UV recovery, UV and PREV rules follow the same pattern with their own ranges:
            // 1000-3600, 1000-3600 and 1000-3000 mV.
            if (nUnderVoltage > nUnderRecoveryVol ||
                nPreChargeVoltage > nUnderRecoveryVol ||
                nLower0Voltage > nUnderRecoveryVol ||
                nUnderRecoveryVol > 3600 ||
                nUnderRecoveryVol < 1000 ||
                (nUnderRecoveryVol % 20) != 0) {
                bitExceedFlag |= (0x01 << 3);
            }
            if (nPreChargeVoltage > nUnderVoltage ||
                nLower0Voltage > nUnderVoltage ||
                nUnderVoltage > 3600 ||
                nUnderVoltage < 1000 ||
                (nUnderVoltage % 20) != 0) {
                bitExceedFlag |= (0x01 << 4);
            }
            if (nLower0Voltage > nPreChargeVoltage ||
                nPreChargeVoltage > 3000 ||
                nPreChargeVoltage < 1000 ||
                (nPreChargeVoltage % 20) != 0) {
                bitExceedFlag |= (0x01 << 5);
            }
            // L0V checks only its own range and step. Its ordering against every higher voltage is
            // enforced by those voltages' rules.
            if (nLower0Voltage < 500 ||
                nLower0Voltage > 2000 ||
                (nLower0Voltage % 20) != 0) {
                bitExceedFlag |= (0x01 << 6);
            }
            // BALV takes no part in the ordering chain and checks only its range and its 20 mV
            // step.
            if (nBalanceVoltage < 2000 ||
                nBalanceVoltage > 4500 ||
                (nBalanceVoltage % 20) != 0) {
                bitExceedFlag |= (0x01 << 7);
            }

            
            // The temperatures must descend OTD >= OTC >= UTC >= UTD, with OTD and OTC in 45-100
            // and UTC and UTD in -40-10. A violation flags the higher limit.
            if (nOTC > nOTD || 
                nUTC > nOTD || 
                nUTD > nOTD ||
                nOTD > 100 ||
                nOTD < 45) {
                bitTempExFlag |= (0x01 << 0);
            } 
            if (nUTC > nOTC ||
                nUTD > nOTC || 
                nOTC > 100 || 
                nOTC < 45) {
                bitTempExFlag |= (0x01 << 1);
            } 
            if (nUTD > nUTC || 
                nUTC > 10 || 
                nUTC < -40) {
                bitTempExFlag |= (0x01 << 2);
            } 
            if (nUTD > 10 || 
                nUTD < -40) {
                bitTempExFlag |= (0x01 << 3);
            } 
            // The four recovery temperatures check only their own ranges: 40-100 for the high ones
            // and -40-15 for the low ones. They are not compared with their trip limits.
            if (nOTCR < 40 || 
                nOTCR > 100) {
                bitTempExFlag |= (0x01 << 4);
            } 
            if (nUTCR < -40 || 
                nUTCR > 15) {
                bitTempExFlag |= (0x01 << 5);
            } 
            if (nOTDR < 40 || 
                nOTDR > 100) {
                bitTempExFlag |= (0x01 << 6);
            } 
            if (nUTDR < -40 || 
                nUTDR > 15) {
                bitTempExFlag |= (0x01 << 7);
            }

            if ((bitTempExFlag | bitExceedFlag) != 0x00) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the check before a write and tells the user what is wrong. The step tests use the
        /// fields cached by the last CheckVoltageData; before any edit those are all 0 and pass, so
        /// the final branch's fresh CheckVoltageData call does the real validation.
        /// </summary>
        public bool CheckVoltageDataMsg()
        {         
            String message = "";
            Form_MessageBox FrmMsgbox;
            // Only the first box that fails its step test is reported, in this order. Boxes that
            // need a multiple of 20 just take focus here and fall through to the shared message at
            // the end.
            if ((nProtectFailVol % 20) != 0)
            {
                this.textBox_PFVOL.Focus(); 
            }
            else if ((nOverVoltage % 5) != 0)
            {
                this.textBox_OVVOL.Focus();
                // The two 5 mV boxes show their own message and return at once.
                message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "请输入一个5的整数倍的数值" : "Please enter an integer multiple of the value 5";
                FrmMsgbox = new Form_MessageBox(message);
                FrmMsgbox.ShowDialog();
                return false;
            }
            else if ((nOverRecoveryVol % 5) != 0)
            {
                this.textBox_OVVOLR.Focus();
                message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "请输入一个5的整数倍的数值" : "Please enter an integer multiple of the value 5";
                FrmMsgbox = new Form_MessageBox(message);
                FrmMsgbox.ShowDialog();
                return false;
            }
            else if ((nBalanceVoltage % 20) != 0)
            {
                this.textBox_BALV.Focus();
                    
            }
            else if ((nUnderRecoveryVol % 20) != 0)
            {
                this.textBox_UVVOLR.Focus();
                    
            }
            else if ((nUnderVoltage % 20) != 0)
            {
                this.textBox_UVVOL.Focus();  
            }
            else if ((nPreChargeVoltage % 20) != 0)
            {
                this.textBox_PREV.Focus();
                  
            }
            else if ((nLower0Voltage % 20) != 0)
            {
                this.textBox_L0V.Focus();
            }
            else
            {
                // Re-parses the current text, so edits made since the last TextChanged are
                // included. Any failure gets a single generic message rather than one naming the
                // box.
                if (CheckVoltageData() == true)
                {
                    return true;
                }
                else
                {
                    message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "参数错误，请重新输入" : "Parameter error, please re-enter";
                    FrmMsgbox = new Form_MessageBox(message);
                    FrmMsgbox.ShowDialog();
                    return false;
                }
                
            }

            // Shared message for every branch above that only set focus.
            message  = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "请输入一个20的整数倍的数值" : "Please enter an integer multiple of the value 20";
            FrmMsgbox = new Form_MessageBox(message);
            FrmMsgbox.ShowDialog();
            return false;
        }

        /// <summary>
        /// Reads the block for this channel and loads it into the controls, keeping the form
        /// disabled until the result message is dismissed.
        /// </summary>
        private async void button_ReadAFE_Click(object sender, EventArgs e) {
            this.Enabled = false;
            // Requests AfeData.Length bytes, 25, using the same 10 that the write passes.
            bool bResult = await Communicator.ReadFlaahDataAsync(this.ChannelIndex, 10, (byte)this.AfeData.Length);
            if (bResult == true) {
                // AfeData is replaced by whatever Communicator.GetBuffer returns. If that array is
                // not 25 bytes long, SetAfeUI returns false and the controls keep their old
                // values.
                this.AfeData = Communicator.GetBuffer();
                SetAfeUI(this.AfeData);
            }
            string message = "";
            message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "读取AFE成功！" : "Read AFE Success!";
            // The message reflects only the transfer result, not SetAfeUI's return value.
            if (bResult == false)
            {
                message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "读取AFE失败！" : "Read AFE Fail!";
            }
            Form_MessageBox FrmMsgbox = new Form_MessageBox(message);
            // ShowDialog is modal, so the form is re-enabled only after the user closes the
            // message.
            FrmMsgbox.ShowDialog();
            this.Enabled = true;
        }

        /// <summary>
        /// Validates the input, packs the controls into a fresh block, writes it, waits, then sends
        /// a second two-byte write. Scanning for the channel is paused and the form disabled for
        /// the whole sequence.
        /// </summary>
        private async void button_WriteAFE_Click(object sender, EventArgs e) {
            // Validation runs before anything is disabled, so rejected input leaves the form
            // enabled and the channel's scanning flag untouched.
            if(this.CheckVoltageDataMsg() == false) {
                return;
            }
            this.Enabled = false;     
            // Scanning for this channel stays off until the end of the handler, and it is switched
            // back on whatever the result.
            MainForm.IsScaning[this.ChannelIndex] = false;
            // A fresh zeroed block, so no bytes left from an earlier read reach the device.
            this.AfeData = new byte[25];
                
            // Progress step 0 of 8 is reported before the packing starts.
            Form_AFE.AFEBar(0,8);   
            GetAfeUI(ref this.AfeData);

            // The second write runs only if this one succeeds. On failure the progress stops at
            // step 0 and the fail message is shown.
            bool bResult = await Communicator.WriteFlashDataAsync(this.ChannelIndex, 10, this.AfeData);
            if(bResult == true) {
                Form_AFE.AFEBar(1, 8);
                // Three 500 ms waits advance the progress from step 2 to step 4 before the second
                // write.
                for(int i = 0; i < 3; ++i) {
                    await Task.Delay(500);
                    Form_AFE.AFEBar(i + 2,8);
                }
                byte[] worBuffer = new byte[2];
                worBuffer[0] = 0;
                worBuffer[1] = 0x41;
                // Sends the two bytes 0 and 0x41 to 0x30. Its result replaces bResult, so the
                // success message requires both writes to succeed.
                bResult = await Communicator.WriteBufferAsync(this.ChannelIndex, 0x30, worBuffer);
                if (bResult == true) {
                    Form_AFE.AFEBar(5, 8);
                    // Three 600 ms waits advance the progress from step 6 to step 8.
                    for(int i = 0; i < 3; ++i) {
                        await Task.Delay(600);
                        Form_AFE.AFEBar(i + 6, 8);
                    }
                }
            }

            string message = "";
            message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "写入AFE成功！" : "Write AFE Success!";
            if (bResult == false)
            {
                message = (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED) ? "写入AFE失败！" : "Write AFE Fail!";
            }
            Form_MessageBox FrmMsgbox = new Form_MessageBox(message);
            FrmMsgbox.ShowDialog();

            // Scanning is restored before Enabled, and both happen only after the message box has
            // been dismissed.
            MainForm.IsScaning[this.ChannelIndex] = true;
            this.Enabled = true;
        }

        #region Delegate Method

        /// <summary>
        /// Delegate types matching the helper signatures, so those helpers can be passed to
        /// Control.Invoke.
        /// </summary>
        private delegate void SETSELECTEDINDEX(ref ComboBox control, int index);
        private delegate void SETSELECTEDINDEX2(ref MyComboBox control, int index);
        private delegate void SETTEXT(Control control, string value, string textFont);
        private delegate void SETTEXT2(Control control, string value);

        #endregion
    }
}
