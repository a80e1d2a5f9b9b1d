/*
 * Lets the user pick a target IC and configure and open a serial port before the main window runs.
 * The constructor preselects the IC from Program.SelectedIC, localizes the captions and fills the
 * port list. Clicking the open/close button opens the chosen port, applies the baud, parity, data
 * and stop settings, and passes the same SerialPort to UART_SH367303. The OK button appears only
 * after a port opens or the no-port warning is cancelled. hidef1 then writes the chosen IC back
 * into Program.SelectedIC and either starts MainForm with this form's port or closes the dialog.
 */
using Fennovel.BP.USBCOM.UART;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// 端口和芯片选择
    /// </summary>
    public class Form_ComSelect : Form
    {
        /// <summary>
        /// Set once by the constructor. It decides whether OK starts MainForm or just closes this
        /// dialog, and whether the IC combo box can be edited.
        /// </summary>
        private bool willRunMainForm;
        /// <summary>
        /// Matches SetText1 so that SetText can marshal the call onto the control's UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void SETTEXT(Control control, string value, string strFont);
        public Form_ComSelect(bool willRunMainForm)
        {
            InitializeComponent();
            LanguageUpdate();
            this.willRunMainForm = willRunMainForm;

            // The IC can only be changed when MainForm will be started; otherwise the current
            // choice is shown read-only.
            if (willRunMainForm)
            {
                comboBox_ICName.Enabled = true;
            }
            else
            {
                comboBox_ICName.Enabled = false;
            }
            // Maps the global IC enum to the matching combo item text; any value not listed falls
            // back to "SH367306".
            if (Program.SelectedIC == SelectIC.SH367303)
            {
                comboBox_ICName.SelectedItem = @"SH367303";
            }
            else if (Program.SelectedIC == SelectIC.SH367305)
            {
                comboBox_ICName.SelectedItem = @"SH367305";
            }
            else if (Program.SelectedIC == SelectIC.SH367306)
            {
                comboBox_ICName.SelectedItem = @"SH367306";
            }
            else if (Program.SelectedIC == SelectIC.SH367309)
            {
                comboBox_ICName.SelectedItem = @"SH367309";
            }
            else if (Program.SelectedIC == SelectIC.SH39F003)
            {
                comboBox_ICName.SelectedItem = @"SH39F003";
            }
            else if (Program.SelectedIC == SelectIC.SH39F004)
            {
                comboBox_ICName.SelectedItem = @"SH39F004";
            }
            else if(Program.SelectedIC == SelectIC.SH39F005)
            {
                comboBox_ICName.SelectedItem = @"SH39F005";
            }
            else
            {
                comboBox_ICName.SelectedItem = @"SH367306";
            }
            // Kept hidden until a port is open, or until the no-port warning is dismissed with
            // Cancel.
            button_ok.Visible = false;

            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                if (btnOpenOrCloseSerial.Text == "关闭端口")
                {
                    MessageBox.Show("请先关闭端口后重试！");
                    return;
                }
            }
            else
            {
                if (btnOpenOrCloseSerial.Text == "Close Comm")
                {
                    MessageBox.Show("Please close serial port firstly and retry!");
                    return;
                }
            }

            // Fills the port list. If no port is found this shows a Retry/Cancel warning that may
            // call back into checkAvailablePorts.
            this.checkAvailablePorts();
        }

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private ComboBox comboBox_portname;
        private ComboBox comboBox_baudRate;
        private ComboBox comboBox_dataBits;
        private ComboBox comboBox_parity;
        private ComboBox comboBox_stopBits;
        private Button btnOpenOrCloseSerial;
        private Button button_ok;
        private SerialPort mySerialPort;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusDisplayLabel;
        private GroupBox groupBox_Com;
        private GroupBox groupBox_IC;
        private Label label6;
        private ComboBox comboBox_ICName;

        private void quitApplication()
        {
            Close();
        }

        /// <summary>
        /// Called from any thread. Off the UI thread it forwards to SetText1 through Invoke, and
        /// ignores ObjectDisposedException so a closed form does not throw. The font family is
        /// replaced while the control's current font size is kept.
        /// </summary>
        public static void SetText(Control control, string value, string strFont)
        {
            if (control.InvokeRequired)
            {
                try
                {
                    SETTEXT d = SetText1;
                    control.Invoke(d, control, value, strFont);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                control.Font = new Font(strFont, control.Font.Size);
                control.Text = value;
            }
        }

        private static void SetText1(Control control, string value, string strFont) //SetText过程
        {
            control.Font = new Font(strFont, control.Font.Size);
            control.Text = value;
        }

        /// <summary>
        /// Sets each caption and its font family for the current Program.g_Language. A Chinese face
        /// is used for Chinese text and the designer's English face otherwise. The status strip
        /// gets only a font here, because its label text is written by the port routines.
        /// </summary>
        public void LanguageUpdate()
        {
            string FontStr;
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                FontStr = "宋体";
                SetText(this, "串口&IC配置", FontStr);
                SetText(label6, "IC型号", FontStr);
                SetText(label1, "串口号", FontStr);
                SetText(label2, "波特率", FontStr);
                SetText(label3, "数据位", FontStr);
                SetText(label4, "校验位", FontStr);
                SetText(label5, "停止位", FontStr);
                SetText(btnOpenOrCloseSerial, "打开端口", FontStr);
                SetText(button_ok, "确定", FontStr);
                SetText(groupBox_IC, "IC选择", FontStr);
                SetText(groupBox_Com, "串口配置", FontStr);
                statusStrip1.Font = new Font(FontStr, statusStrip1.Font.Size);
            }
            else
            {
                FontStr = "Microsoft Sans Serif";
                SetText(this, "Port&IC Configuration", FontStr);
                SetText(label6, "IC Name", FontStr);
                SetText(label1, "Comm PortNo.", FontStr);
                SetText(label2, "Baud Rate", FontStr);
                SetText(label3, "Data Bit", FontStr);
                SetText(label4, "Parity", FontStr);
                SetText(label5, "Stop Bit", FontStr);
                SetText(btnOpenOrCloseSerial, "Open Comm", FontStr);
                SetText(button_ok, "OK", FontStr);
                SetText(groupBox_IC, "IC Select", FontStr);
                SetText(groupBox_Com, "Com Config", FontStr);
                statusStrip1.Font = new Font(FontStr, statusStrip1.Font.Size);
            }
        }

        /// <summary>
        /// Owner-drawn group border. It clears the box, draws the caption at (10,1), then draws a
        /// frame whose top edge at y=7 leaves a gap for the measured caption. For example, with a
        /// caption 60 px wide the top line runs from x=1 to 8 and from x=68 to Width-2. The pen and
        /// brush are disposed at the end of each paint.
        /// </summary>
        private void groupBox_Com_Paint(object sender, PaintEventArgs e)
        {
            Color penColor = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(penColor);
            Color colorText = Color.FromArgb(255, 0, 73, 139);
            SolidBrush brush = new SolidBrush(colorText);
            e.Graphics.Clear(groupBox_Com.BackColor);
            e.Graphics.DrawString(groupBox_Com.Text, groupBox_Com.Font, brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_Com.Text, groupBox_Com.Font).Width + 8, 7, groupBox_Com.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_Com.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_Com.Height - 2, groupBox_Com.Width - 2, groupBox_Com.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_Com.Width - 2, 7, groupBox_Com.Width - 2, groupBox_Com.Height - 2);
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Same drawing as groupBox_Com_Paint, applied to the IC group box.
        /// </summary>
        private void groupBox_IC_Paint(object sender, PaintEventArgs e)
        {
            Color penColor = Color.FromArgb(255, 123, 158, 189);
            Pen pen = new Pen(penColor);
            Color colorText = Color.FromArgb(255, 0, 73, 139);
            SolidBrush brush = new SolidBrush(colorText);
            e.Graphics.Clear(groupBox_IC.BackColor);
            e.Graphics.DrawString(groupBox_IC.Text, groupBox_IC.Font, brush, 10, 1);
            e.Graphics.DrawLine(pen, 1, 7, 8, 7);
            e.Graphics.DrawLine(pen, e.Graphics.MeasureString(groupBox_IC.Text, groupBox_IC.Font).Width + 8, 7, groupBox_IC.Width - 2, 7);
            e.Graphics.DrawLine(pen, 1, 7, 1, groupBox_IC.Height - 2);
            e.Graphics.DrawLine(pen, 1, groupBox_IC.Height - 2, groupBox_IC.Width - 2, groupBox_IC.Height - 2);
            e.Graphics.DrawLine(pen, groupBox_IC.Width - 2, 7, groupBox_IC.Width - 2, groupBox_IC.Height - 2);
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Reached from the OK button. GetSelectedIC runs first so that Program.SelectedIC holds
        /// the choice before MainForm is constructed. The form is hidden rather than closed, which
        /// keeps it and the SerialPort in its components container alive; MainForm gets
        /// quitApplication so it can close this form later.
        /// </summary>
        public void hidef1()
        {
            if (willRunMainForm)
            {
                GetSelectedIC();
                new MainForm(mySerialPort)
                {
                    quitApplication = quitApplication,
                }.Show();
                Hide();
            }
            else
            {
                quitApplication();
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            hidef1();
        }

        /// <summary>
        /// Shows this form again after hidef1 has hidden it.
        /// </summary>
        public void showf1()
        {
            Show();
        }

        /// <summary>
        /// 检查可用端口并计算端口数量
        /// </summary>
        private void checkAvailablePorts()
        {
            // 清空comboBox_portname中的项
            comboBox_portname.Items.Clear();
            // 返回计算机上的可用串口名
            string[] myPorts = SerialPort.GetPortNames();
            // 如果有可用端口，则
            if (myPorts.Length != 0)
            {
                // 添加可用端口到列表
                comboBox_portname.Items.AddRange(myPorts);
                // Setting the index raises comboBox_portname_SelectedIndexChanged, which resets
                // the serial settings to the defaults and writes a status line. The next statement
                // then replaces that status text with the port count and the selected name.
                comboBox_portname.SelectedIndex = 0;
                statusDisplayLabel.Text = string.Format("  欢迎使用！自动查找到该计算机可用端口数：{0}，当前选中端口号{1}  :)",
                                                           myPorts.Length, comboBox_portname.SelectedItem.ToString());

            }
            // 如果没有可用端口，则
            else
            {
                // 清空comboBox_portname中的项
                comboBox_portname.Items.Clear();
                // The list is empty here, so SelectedItem stays null until ports are found.
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    statusDisplayLabel.Text = "  抱歉，未查找到当前计算机中可用端口!";
                }else
                    statusDisplayLabel.Text = "  Sorry! Don't find the available ports in the computer!";

                // 弹出提示窗口
                ShowWarningMessageBox();
            }
        }  

        /// <summary>
        /// 配置启用或禁用配置控件
        /// </summary>
        /// <param name="flag">Flag</param>
        private void enableOrDisableControls(bool flag)
        {
            comboBox_portname.Enabled = flag;
            comboBox_baudRate.Enabled = flag;
            comboBox_parity.Enabled = flag;
            comboBox_dataBits.Enabled = flag;
            comboBox_stopBits.Enabled = flag;
        }  

        /// <summary>
        /// 显示警告信息对话框
        /// </summary>
        private void ShowWarningMessageBox()
        {
            // Retry calls checkAvailablePorts again, which can show this box again, so the prompt
            // repeats until ports appear or Cancel is pressed. Cancel disables the open button and
            // shows OK, so the dialog can still be left without a port.
            DialogResult rtr = DialogResult.None;// 对话框按键关系
            rtr = MessageBox.Show("抱歉，没有检测到当前计算机中可用端口，请插入相关设备或者检查有关驱动是否安装？" + Environment.NewLine + "提示：您可以取消后单击“查找端口”按钮重新查找。", 
                "自动查找计算机可用端口", 
                MessageBoxButtons.RetryCancel, 
                MessageBoxIcon.Exclamation);
            if (rtr == DialogResult.Retry)
                checkAvailablePorts();// 重新查找计算机中可用端口并计算端口数量
            else
            {
                btnOpenOrCloseSerial.Enabled = false;
                button_ok.Visible = true;
            }
        }  

        /// <summary>
        /// 打开选择的端口并改变相关配置控件的状态值
        /// </summary>
        private void OpenSelectedPort()
        {
            // PortName must be set while the port is closed. Any failure is caught and shown in a
            // message box, including Open errors or a null SelectedItem when the list is empty,
            // and the form state is left unchanged. On success, OK appears, the button caption
            // switches to its close text, the settings combo boxes are locked and the UART flag is
            // set.
            try
            {
                mySerialPort.PortName = comboBox_portname.SelectedItem.ToString();
                mySerialPort.Open();
                button_ok.Visible = true;
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    this.statusDisplayLabel.Text = string.Format("  打开端口 {0}成功！", mySerialPort.PortName);
                    btnOpenOrCloseSerial.Text = "关闭端口";
                }
                else
                {
                    this.statusDisplayLabel.Text = string.Format("  Open serial port {0} successfully！", mySerialPort.PortName);
                    btnOpenOrCloseSerial.Text = "Close Comm";
                }
                this.enableOrDisableControls(false);
                UART_SH367303.g_SerialPortOpen = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }  

        /// <summary>
        /// 获取选择当前的芯片
        /// </summary>
        private void GetSelectedIC()
        {
            // Converts the combo text back to the enum. The default branch gives SH39F005, both
            // for "SH39F005" and for any unlisted text.
            string strSelectedIc = comboBox_ICName.SelectedItem.ToString();

            switch (strSelectedIc)
            {
                case "SH367303":
                    Program.SelectedIC = SelectIC.SH367303;
                    break;
                case "SH367305":
                    Program.SelectedIC = SelectIC.SH367305;
                    break;
                case "SH367306":
                    Program.SelectedIC = SelectIC.SH367306;
                    break;
                case "SH367309":
                    Program.SelectedIC = SelectIC.SH367309;
                    break;
                case "SH39F003":
                    Program.SelectedIC = SelectIC.SH39F003;
                    break;
                case "SH39F004":
                    Program.SelectedIC = SelectIC.SH39F004;
                    break;
                default:
                    Program.SelectedIC = SelectIC.SH39F005;
                    break;
            }
        }

        /// <summary>
        /// 获取选择当前停止位
        /// </summary>
        /// <returns>StopBits</returns>
        private StopBits GetSelectedStopBits()
        {
            // Only "1", "1.5" and "2" are matched; any other text gives StopBits.One.
            StopBits myStopBits = StopBits.One;
            switch (comboBox_stopBits.SelectedItem.ToString())
            {
                case "1":
                    myStopBits = StopBits.One;
                    break;
                case "2":
                    myStopBits = StopBits.Two;
                    break;
                case "1.5":
                    myStopBits = StopBits.OnePointFive;
                    break;
                default:
                    myStopBits = StopBits.One;
                    break;
            }
            return myStopBits;
        }  

        /// <summary>
        /// 获取选择当前数据位
        /// </summary>
        /// <returns>Int</returns>
        private int GetSelectedDataBits()
        {
            int myDataBits = 8;

            // When parsing fails, int.TryParse sets the out value to 0, so 0 is returned after the
            // message and the initial 8 is not kept.
            if (!int.TryParse(comboBox_dataBits.SelectedItem.ToString(), out myDataBits))
            {
                if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                {
                    MessageBox.Show("串口数据位获取失败！");
                }
                else
                {
                    MessageBox.Show("Failed to obtain serial data bit!");
                }
            }
            return myDataBits;
        }  

        /// <summary>
        ///  获取选择当前奇偶校验位
        /// </summary>
        /// <returns>Parity</returns>
        private Parity GetSelectedParity()
        {
            Parity myParity = Parity.None;
            switch (comboBox_parity.SelectedItem.ToString())
            {
                case "偶校验(Even)":
                case "Even":
                    myParity = Parity.Even;
                    break;
                case "奇校验(Odd)":
                case "Odd":
                    myParity = Parity.Odd;
                    break;
                case "Mark":
                    myParity = Parity.Mark;
                    break;
                case "Space":
                    myParity = Parity.Space;
                    break;
                // Any other text, including "None", maps to Parity.None. The Chinese labels are
                // accepted as well as the English ones in the list.
                default:
                    myParity = Parity.None;
                    break;
            }
            return myParity;
        }  

        /// <summary>
        /// 获取选择当前波特率
        /// </summary>
        /// <returns>Int</returns>
        private int GetSelectedBaudRate()
        {
            // Text that does not parse as an integer falls back to 9600.
            int myBaudRate = 0;
            if (!int.TryParse(comboBox_baudRate.SelectedItem.ToString(), out myBaudRate))
            {
                myBaudRate = 9600;
            }
            return myBaudRate;
        } 

        /// <summary>
        /// 配置串口
        /// </summary>
        public void config_Serial()
        {
            // Called after the port is opened; SerialPort accepts these property changes on an
            // open port. The configured instance is then registered with UART_SH367303, so the
            // UART layer uses this same object.
            mySerialPort.Encoding = Encoding.Default;
            mySerialPort.BaudRate = this.GetSelectedBaudRate();
            mySerialPort.Parity = this.GetSelectedParity();
            mySerialPort.DataBits = this.GetSelectedDataBits();
            mySerialPort.StopBits = this.GetSelectedStopBits();
            UART_SH367303.SetSerialPort(mySerialPort);
        }  

        /// <summary>
        ///  打开端口按钮配置端口事件
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">E</param>
        private void btnOpenOrCloseSerial_Click(object sender, EventArgs e)
        {
            // 串口已经获得，
            if (mySerialPort.IsOpen)
            {
                // Closing also unlocks the settings combo boxes so new values can be chosen before
                // the next open.
                CloseCurrentPort();
                this.enableOrDisableControls(true);
                UART_SH367303.g_SerialPortOpen = true;
            }
            // 串口没有打开，则
            else
            {
                // If the UART layer still reports an open port, it is closed first. If that close
                // fails, the flag is cleared and the handler returns without opening the new port.
                if (UART_SH367303.g_SerialPortOpen)
                {
                    if (UART_SH367303.CloseSerialPort()) UART_SH367303.g_SerialPortOpen = false;
                    else
                    {
                        UART_SH367303.g_SerialPortOpen = false;
                        return;
                    }
                }
                // config_Serial runs right after the open attempt; OpenSelectedPort catches its
                // own errors, so this line is reached even when the open failed.
                OpenSelectedPort();
                config_Serial();
            }
        }  

        /// <summary>
        /// 关闭当前端口
        /// </summary>
        private void CloseCurrentPort()
        {
            // OK is hidden so the dialog cannot move on with a closed port. PortName is still
            // readable after Close and is used in the status text.
            mySerialPort.Close();
            button_ok.Visible = false;
            // 改变btnOpenOrCloseSerial
            // 状态文本
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                btnOpenOrCloseSerial.Text = "打开端口";
                // 改变状态标签
                statusDisplayLabel.Text = string.Format("  关闭端口 {0}成功！", mySerialPort.PortName);
            }
            else
            {
                btnOpenOrCloseSerial.Text = "Open Comm";
                // 改变状态标签
                statusDisplayLabel.Text = string.Format("  Close serial port {0} successfully!", mySerialPort.PortName);
            }
        }  

        /// <summary>
        /// 默认配置
        /// </summary>
        private void defaultSettings()
        {
            // Indexes follow the designer item lists: parity 0 is "None", data bits 4 is "8" (the
            // items run 4 to 8), and stop bits 0 is "1". This runs on every port selection change,
            // so switching ports resets any edited settings.
            comboBox_baudRate.SelectedItem = @"9600";
            comboBox_parity.SelectedIndex = 0;
            comboBox_dataBits.SelectedIndex = 4;
            comboBox_stopBits.SelectedIndex = 0;
        }
        /// <summary>
        /// 选择端口变化时的处理
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">E</param>
        private void comboBox_portname_SelectedIndexChanged(object sender, EventArgs e)
        {
            defaultSettings();
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                statusDisplayLabel.Text = "当前选中端口号：" + this.comboBox_portname.SelectedItem.ToString();
            }
            else
            {
                statusDisplayLabel.Text = "Current selected serial port: " + this.comboBox_portname.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The components container holds mySerialPort, so disposing the form also disposes the
        /// serial port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ComSelect));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_portname = new System.Windows.Forms.ComboBox();
            this.comboBox_baudRate = new System.Windows.Forms.ComboBox();
            this.comboBox_dataBits = new System.Windows.Forms.ComboBox();
            this.comboBox_parity = new System.Windows.Forms.ComboBox();
            this.comboBox_stopBits = new System.Windows.Forms.ComboBox();
            this.btnOpenOrCloseSerial = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.mySerialPort = new System.IO.Ports.SerialPort(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusDisplayLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox_Com = new System.Windows.Forms.GroupBox();
            this.groupBox_IC = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_ICName = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox_Com.SuspendLayout();
            this.groupBox_IC.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Comm PortNo.";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Baud Rate";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(27, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Data Bit";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(27, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "Parity";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "Stop Bit";
            // 
            // comboBox_portname
            // 
            this.comboBox_portname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_portname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_portname.FormattingEnabled = true;
            this.comboBox_portname.Location = new System.Drawing.Point(148, 20);
            this.comboBox_portname.Name = "comboBox_portname";
            this.comboBox_portname.Size = new System.Drawing.Size(121, 23);
            this.comboBox_portname.TabIndex = 6;
            this.comboBox_portname.SelectedIndexChanged += new System.EventHandler(this.comboBox_portname_SelectedIndexChanged);
            // 
            // comboBox_baudRate
            // 
            this.comboBox_baudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_baudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_baudRate.FormattingEnabled = true;
            this.comboBox_baudRate.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox_baudRate.Location = new System.Drawing.Point(148, 52);
            this.comboBox_baudRate.Name = "comboBox_baudRate";
            this.comboBox_baudRate.Size = new System.Drawing.Size(121, 23);
            this.comboBox_baudRate.TabIndex = 7;
            // 
            // comboBox_dataBits
            // 
            this.comboBox_dataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dataBits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_dataBits.FormattingEnabled = true;
            this.comboBox_dataBits.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.comboBox_dataBits.Location = new System.Drawing.Point(148, 84);
            this.comboBox_dataBits.Name = "comboBox_dataBits";
            this.comboBox_dataBits.Size = new System.Drawing.Size(121, 23);
            this.comboBox_dataBits.TabIndex = 8;
            // 
            // comboBox_parity
            // 
            this.comboBox_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_parity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_parity.FormattingEnabled = true;
            this.comboBox_parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBox_parity.Location = new System.Drawing.Point(148, 116);
            this.comboBox_parity.Name = "comboBox_parity";
            this.comboBox_parity.Size = new System.Drawing.Size(121, 23);
            this.comboBox_parity.TabIndex = 9;
            // 
            // comboBox_stopBits
            // 
            this.comboBox_stopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_stopBits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_stopBits.FormattingEnabled = true;
            this.comboBox_stopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.comboBox_stopBits.Location = new System.Drawing.Point(148, 148);
            this.comboBox_stopBits.Name = "comboBox_stopBits";
            this.comboBox_stopBits.Size = new System.Drawing.Size(121, 23);
            this.comboBox_stopBits.TabIndex = 10;
            // 
            // btnOpenOrCloseSerial
            // 
            this.btnOpenOrCloseSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenOrCloseSerial.Location = new System.Drawing.Point(38, 324);
            this.btnOpenOrCloseSerial.Name = "btnOpenOrCloseSerial";
            this.btnOpenOrCloseSerial.Size = new System.Drawing.Size(92, 23);
            this.btnOpenOrCloseSerial.TabIndex = 12;
            this.btnOpenOrCloseSerial.Text = "Open Comm";
            this.btnOpenOrCloseSerial.UseVisualStyleBackColor = true;
            this.btnOpenOrCloseSerial.Click += new System.EventHandler(this.btnOpenOrCloseSerial_Click);
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ok.Location = new System.Drawing.Point(188, 324);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(92, 23);
            this.button_ok.TabIndex = 13;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusDisplayLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 362);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(321, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusDisplayLabel
            // 
            this.statusDisplayLabel.Name = "statusDisplayLabel";
            this.statusDisplayLabel.Size = new System.Drawing.Size(41, 17);
            this.statusDisplayLabel.Text = "Status";
            // 
            // groupBox_Com
            // 
            this.groupBox_Com.Controls.Add(this.comboBox_baudRate);
            this.groupBox_Com.Controls.Add(this.label1);
            this.groupBox_Com.Controls.Add(this.label2);
            this.groupBox_Com.Controls.Add(this.label3);
            this.groupBox_Com.Controls.Add(this.comboBox_stopBits);
            this.groupBox_Com.Controls.Add(this.label4);
            this.groupBox_Com.Controls.Add(this.comboBox_parity);
            this.groupBox_Com.Controls.Add(this.label5);
            this.groupBox_Com.Controls.Add(this.comboBox_dataBits);
            this.groupBox_Com.Controls.Add(this.comboBox_portname);
            this.groupBox_Com.Location = new System.Drawing.Point(12, 128);
            this.groupBox_Com.Name = "groupBox_Com";
            this.groupBox_Com.Size = new System.Drawing.Size(297, 181);
            this.groupBox_Com.TabIndex = 15;
            this.groupBox_Com.TabStop = false;
            this.groupBox_Com.Text = "Port Config";
            this.groupBox_Com.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Com_Paint);
            // 
            // groupBox_IC
            // 
            this.groupBox_IC.Controls.Add(this.label6);
            this.groupBox_IC.Controls.Add(this.comboBox_ICName);
            this.groupBox_IC.Location = new System.Drawing.Point(13, 13);
            this.groupBox_IC.Name = "groupBox_IC";
            this.groupBox_IC.Size = new System.Drawing.Size(296, 109);
            this.groupBox_IC.TabIndex = 16;
            this.groupBox_IC.TabStop = false;
            this.groupBox_IC.Text = "IC Select";
            this.groupBox_IC.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_IC_Paint);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 20);
            this.label6.TabIndex = 12;
            this.label6.Text = "IC Name";
            // 
            // comboBox_ICName
            // 
            this.comboBox_ICName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ICName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_ICName.FormattingEnabled = true;
            this.comboBox_ICName.Items.AddRange(new object[] {
            "SH367303",
            "SH367305",
            "SH367306",
            "SH367309",
            "SH39F003",
            "SH39F004",
            "SH39F005"});
            this.comboBox_ICName.Location = new System.Drawing.Point(146, 48);
            this.comboBox_ICName.Name = "comboBox_ICName";
            this.comboBox_ICName.Size = new System.Drawing.Size(122, 23);
            this.comboBox_ICName.TabIndex = 11;
            // 
            // Form_ComSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(321, 384);
            this.Controls.Add(this.groupBox_IC);
            this.Controls.Add(this.groupBox_Com);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.btnOpenOrCloseSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_ComSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Port&IC Configuration";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_Com.ResumeLayout(false);
            this.groupBox_IC.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Two-valued tag that tells character data apart from hex data for received text.
        /// </summary>
        private enum ReceivedDataType : int
        {
            CharType = 0,
            HexType = 1
        }

        /// <summary>
        /// Two-valued tag that tells character data apart from hex data for sent text.
        /// </summary>
        private enum SendDataType : int
        {
            CharType = 0,
            HexType = 1
        }
    }
}
