/*
 * Gives a borderless panel for sending single commands through the static Communicator class. It
 * can read or write a byte, read or write a 16-bit word, and read or write a buffer of up to 32
 * bytes, each under an 8-bit command code. Each button handler first disables the four command
 * group boxes and validates its text fields, turning a bad field red and reporting in labelResult.
 * It then awaits the matching Communicator call, shows the outcome and re-enables the groups.
 * Instances register in a static dictionary that GetSelectForm and HideAll read, and the Enabled
 * property counts nested disable requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;

using Fennovel.BP.DataStruct;
using Fennovel.BP.Config;
using System.Globalization;

namespace Fennovel.BP.GUI
{
    public class Form_PRO : Form
    {
        private MainForm panel_Main;
        public System.Timers.Timer calibrationTimer;
        /// <summary>
        /// Background used to clear a red error highlight once a field parses again.
        /// </summary>
        private readonly System.Drawing.Color color_Normal;
        private readonly System.Drawing.Color color_Err;
        public readonly int ChannelIndex;
        /// <summary>
        /// Shared by all instances and created lazily by the first constructor, so GetSelectForm
        /// and HideAll return early before any form exists.
        /// </summary>
        private static Dictionary<int, Form_PRO> dict;
        /// <summary>
        /// Number of disable requests not yet matched by an enable; the Enabled setter keeps it at
        /// zero or above.
        /// </summary>
        private volatile int _EnabledCounter;

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox_RWBYTE;
        private System.Windows.Forms.Button button_BYTE_Write;
        private System.Windows.Forms.Button button_BYTE_Read;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_ReadBYTE_CMD;
        private System.Windows.Forms.TextBox textBox_ReadBYTE_Data;
        private System.Windows.Forms.GroupBox groupBox_RWWORD;
        private System.Windows.Forms.Button button_WORD_Write;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button_WORD_Read;
        private System.Windows.Forms.TextBox textBox_ReadWORD_Data;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_ReadWORD_CMD;
        private System.Windows.Forms.GroupBox groupBox_RBUFFER;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button_Buffer_Read;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_ReadBuffer_Buf;
        private System.Windows.Forms.TextBox textBox_ReadBuffer_Len;
        private System.Windows.Forms.TextBox textBox_ReadBuffer_CMD;
        private System.Windows.Forms.GroupBox groupBox_WBUFFER;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button_Buffer_Write;
        private System.Windows.Forms.TextBox textBox_WriteBuffer_CMD;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_WriteBuffer_Len;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_WriteBuffer_Buf;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label label11;

        public Form_PRO(int index, MainForm parent)
        {
            InitializeComponent();
            this.panel_Main = parent;
            color_Normal = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
            color_Err = System.Drawing.Color.Red;

            if (dict == null)
            {
                dict = new Dictionary<int, Form_PRO>();
            }
            // Every instance registers under key 0, so building a second instance makes
            // Dictionary.Add throw ArgumentException for the duplicate key.
            dict.Add(0, this);
        }

        private bool _isEnabled = true;

        public static Form_PRO GetSelectForm(int ChannelIndex)
        {
            // The argument is overwritten with 0, so the lookup always targets the single key the
            // constructor registers.
            ChannelIndex = 0;
            if (dict == null)
            {
                return null;
            }
            if (!dict.Keys.Contains(ChannelIndex))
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

            // Hides each registered form.
            foreach (int key in dict.Keys)
            {
                dict[key].Hide();
            }
        }

        /// <summary>
        /// Requests nest: each false adds one, and a true applies only when the count falls back to
        /// zero. For example, false, false, true leaves the count at 1 and the form disabled, and a
        /// second true reaches 0 and enables it. A surplus true is clamped to 0 and still enables
        /// the form.
        /// </summary>
        public bool Enabled
        {
            get 
            {
                return _isEnabled;
            }
                
            set 
            {
                if (!value)
                {
                    _EnabledCounter++;
                }
                else
                {
                    _EnabledCounter--;
                    if (_EnabledCounter < 0)
                    {
                        _EnabledCounter = 0;
                    }
                    else if (_EnabledCounter > 0)
                    {
                        return;
                    }
                }
                _isEnabled = value;
                base.Enabled = value;
                // Sets the four group boxes along with the form itself.
                Communicator_Enabled = value;
            }
        }

        /// <summary>
        /// Turns the four command groups on or off together. Handlers clear it while a request is
        /// running so that no second command can start, and they set it again on every exit path.
        /// </summary>
        private bool Communicator_Enabled
        {
            set
            {
                groupBox_RWBYTE.Enabled = value;
                groupBox_RWWORD.Enabled = value;
                groupBox_RBUFFER.Enabled = value;
                groupBox_WBUFFER.Enabled = value;
            }
        }

        #region Async


        private async void button_BYTE_Read_Click(object sender, System.EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0;
            string AddStr = textBox_ReadBYTE_CMD.Text;
            // NumberStyles.HexNumber rejects a "0x" prefix, so every "0x" is removed first. For
            // example, "0x1A" becomes "1a", which parses to 26.
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            
            // An empty box or a value above FF, such as "100", fails here, and no request is sent.
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_ReadBYTE_CMD.BackColor = color_Err;
                labelResult.SetText("Read BYTE CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadBYTE_CMD.BackColor = color_Normal;

            // Communicator.GetByte is read only after this call reports success.
            bool res = await Communicator.ReadByteAsync(u8_cmd);
            string StrStatus = "Read BYTE ";

            if (res == false)
            {
                StrStatus += "Fail";
            }
            else
            {
                StrStatus += "Success";

                // Shown as two uppercase hex digits with a prefix; for example, 10 appears as
                // "0x0A".
                textBox_ReadBYTE_Data.Text = "0x" + Communicator.GetByte().ToString("X2");
            }
            // Clears any red highlight that an earlier failed write left on the shared data box.
            textBox_ReadBYTE_Data.BackColor = color_Normal;
            labelResult.SetText(StrStatus);

            Communicator_Enabled = true;
        }

        private async void button_BYTE_Write_Click(object sender, System.EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0, u8_data = 0;
            // Writing reuses the same command and data boxes as the byte read, so a value just
            // read can be edited and written back.
            string AddStr = textBox_ReadBYTE_CMD.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_ReadBYTE_CMD.BackColor = color_Err;
                labelResult.SetText("Write BYTE CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadBYTE_CMD.BackColor = color_Normal;
            AddStr = textBox_ReadBYTE_Data.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_data) == false)
            {
                textBox_ReadBYTE_Data.BackColor = color_Err;
                labelResult.SetText("Write BYTE Data input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadBYTE_Data.BackColor = color_Normal;

            // Sent only after both the command and the data have parsed.
            bool res = await Communicator.WriteByteAsync(u8_cmd, u8_data);
            if (res == false)
            {
                labelResult.SetText("Write BYTE Fail");
            }
            else
            {
                labelResult.SetText("Write BYTE Success");
            }

            Communicator_Enabled = true;
        }
        private async void button_WORD_Read_Click(object sender, System.EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0;
            string AddStr = textBox_ReadWORD_CMD.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_ReadWORD_CMD.BackColor = color_Err;
                labelResult.SetText("Read WORD CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadWORD_CMD.BackColor = color_Normal;

            // Communicator.GetDualByte supplies the value only after this call succeeds.
            bool res = await Communicator.ReadWordAsync(u8_cmd);
            string StrStatus = "Read WORD ";

            if (res == false)
            {
                StrStatus += "Fail";
            }
            else
            {
                StrStatus += "Success";

                // X4 pads to four digits; for example, 0x3F is shown as "0x003F".
                textBox_ReadWORD_Data.Text = "0x" + Communicator.GetDualByte().ToString("X4");
            }
            textBox_ReadWORD_Data.BackColor = color_Normal;
            labelResult.SetText(StrStatus);

            Communicator_Enabled = true;
        }

        private async void button_WORD_Write_Click(object sender, System.EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0;
            ushort u16_data = 0;
            string AddStr = textBox_ReadWORD_CMD.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_ReadWORD_CMD.BackColor = color_Err;
                labelResult.SetText("Write WORD CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadWORD_CMD.BackColor = color_Normal;
            AddStr = textBox_ReadWORD_Data.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            // Accepts up to four hex digits (0 to FFFF); "10000" fails.
            if (ushort.TryParse(AddStr, NumberStyles.HexNumber, null, out u16_data) == false)
            {
                textBox_ReadWORD_Data.BackColor = color_Err;
                labelResult.SetText("Write WORD Data input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadWORD_Data.BackColor = color_Normal;

            bool res = await Communicator.WriteWordAsync(u8_cmd, u16_data);
            if (res == false)
            {
                labelResult.SetText("Write WORD Fail");
            }
            else
            {
                labelResult.SetText("Write WORD Success");
            }

            Communicator_Enabled = true;
        }
        
        private async void button_Buffer_Read_Click(object sender, System.EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0, u8_len = 0;
            string AddStr = textBox_ReadBuffer_CMD.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_ReadBuffer_CMD.BackColor = color_Err;
                labelResult.SetText("Read Buffer CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadBuffer_CMD.BackColor = color_Normal;
            // TryParse overwrites this value, setting it to 0 when parsing fails.
            u8_len = 33;
            AddStr = textBox_ReadBuffer_Len.Text;
            // The length is read as decimal, not hex. A byte cannot be negative, so the accepted
            // range is 0 to 32: "33" fails the range check, and "-1" or "40a" fails the parse.
            if ((byte.TryParse(AddStr, out u8_len) == false) || (u8_len > 32))
            {
                textBox_ReadBuffer_Len.BackColor = color_Err;
                labelResult.SetText("Read Buffer Length sould between 0 ~ 32!");
                Communicator_Enabled = true;
                return;
            }
            textBox_ReadBuffer_Len.BackColor = color_Normal;

            // Communicator.GetBuffer is read only after a successful request.
            bool res = await Communicator.ReadBufferAsync(u8_cmd, u8_len);
            string StrStatus = "Read Buffer ";

            if (res == false)
            {
                StrStatus += "Fail";
            }

            else
            {
                StrStatus += "Success";

                StringBuilder res_str = new StringBuilder(100);
                foreach (var b in Communicator.GetBuffer())
                {
                    // Every byte is followed by one space, so {0x01, 0xAB} is shown as "01 AB ".
                    res_str.Append(b.ToString("X2") + ' ');
                }
                textBox_ReadBuffer_Buf.Text = res_str.ToString();
            }
            textBox_ReadBuffer_Buf.BackColor = color_Normal;
            labelResult.SetText(StrStatus);

            Communicator_Enabled = true;
        }

        private async void button_Buffer_Write_Click(object sender, EventArgs e)
        {
            Communicator_Enabled = false;

            byte u8_cmd = 0, u8_len = 0;
            
            string AddStr = textBox_WriteBuffer_CMD.Text;
            if (AddStr.ToLower().IndexOf("0x") != -1)
            {
                AddStr = AddStr.ToLower().Replace("0x", "");
            }
            if (byte.TryParse(AddStr, NumberStyles.HexNumber, null, out u8_cmd) == false)
            {
                textBox_WriteBuffer_CMD.BackColor = color_Err;
                labelResult.SetText("Write Buffer CMD input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_WriteBuffer_CMD.BackColor = color_Normal;
            // TryParse overwrites this value as well.
            u8_len = 33;
            AddStr = textBox_WriteBuffer_Len.Text;
            if ((byte.TryParse(AddStr, out u8_len) == false) || (u8_len > 32))
            {
                textBox_WriteBuffer_Len.BackColor = color_Err;
                labelResult.SetText("Write Buffer Length sould between 0 ~ 32!");
                Communicator_Enabled = true;
                return;
            }
            textBox_WriteBuffer_Len.BackColor = color_Normal;
            byte[] u8_bufData;
            try
            {
                // The text is split on single spaces only. A double space or a trailing space
                // yields an empty token, which byte.Parse rejects, so such input is reported as
                // wrong.
                var strArr = this.textBox_WriteBuffer_Buf.Text.Split(' ');
                // Each token must be a hex byte; a token above FF throws OverflowException, which
                // the catch below handles the same way as bad format.
                u8_bufData = strArr.Select(x => byte.Parse(x, NumberStyles.HexNumber)).ToArray();
            }
            catch (Exception)
            {
                textBox_WriteBuffer_Buf.BackColor = color_Err;
                labelResult.SetText("Write Buffer buf input wrong!");
                Communicator_Enabled = true;
                return;
            }
            textBox_WriteBuffer_Buf.BackColor = color_Normal;
            // The entered bytes are fitted to the stated length: extra bytes are dropped and
            // missing ones are zero-filled. For example, length 4 with "01 02" sends {01, 02, 00,
            // 00}, and length 1 with "01 02 03" sends {01}. An empty box never reaches this point,
            // because Split returns one empty token that fails to parse.
            if (u8_bufData.Length != u8_len)
            {
                Array.Resize(ref u8_bufData, u8_len);
            }

            // This is the only call in the handler that reaches the device, and it runs only after
            // all three fields have passed validation.
            bool res = await Communicator.WriteBufferAsync(u8_cmd, u8_bufData);
            if (res == false)
            {
                labelResult.SetText("Write Buffer Fail");
            }
            else
            {
                labelResult.SetText("Write Buffer Success");
            }

            Communicator_Enabled = true;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: four group boxes (byte, word, buffer read, buffer write) plus a
        /// result line inside an anchored panel. It also attaches each button's Click handler, so
        /// renaming a handler must be matched here.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelResult = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox_RWBYTE = new System.Windows.Forms.GroupBox();
            this.button_BYTE_Write = new System.Windows.Forms.Button();
            this.button_BYTE_Read = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_ReadBYTE_CMD = new System.Windows.Forms.TextBox();
            this.textBox_ReadBYTE_Data = new System.Windows.Forms.TextBox();
            this.groupBox_RWWORD = new System.Windows.Forms.GroupBox();
            this.button_WORD_Write = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.button_WORD_Read = new System.Windows.Forms.Button();
            this.textBox_ReadWORD_Data = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_ReadWORD_CMD = new System.Windows.Forms.TextBox();
            this.groupBox_RBUFFER = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button_Buffer_Read = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_ReadBuffer_Buf = new System.Windows.Forms.TextBox();
            this.textBox_ReadBuffer_Len = new System.Windows.Forms.TextBox();
            this.textBox_ReadBuffer_CMD = new System.Windows.Forms.TextBox();
            this.groupBox_WBUFFER = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button_Buffer_Write = new System.Windows.Forms.Button();
            this.textBox_WriteBuffer_CMD = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_WriteBuffer_Len = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_WriteBuffer_Buf = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox_RWBYTE.SuspendLayout();
            this.groupBox_RWWORD.SuspendLayout();
            this.groupBox_RBUFFER.SuspendLayout();
            this.groupBox_WBUFFER.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.labelResult);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.groupBox_RWBYTE);
            this.panel1.Controls.Add(this.groupBox_RWWORD);
            this.panel1.Controls.Add(this.groupBox_RBUFFER);
            this.panel1.Controls.Add(this.groupBox_WBUFFER);
            this.panel1.Location = new System.Drawing.Point(4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(918, 509);
            this.panel1.TabIndex = 0;
            // 
            // labelResult
            // 
            this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelResult.AutoSize = true;
            this.labelResult.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResult.Location = new System.Drawing.Point(123, 471);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(45, 19);
            this.labelResult.TabIndex = 12;
            this.labelResult.Text = "Null";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(50, 471);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 19);
            this.label11.TabIndex = 11;
            this.label11.Text = "Result:";
            // 
            // groupBox_RWBYTE
            // 
            this.groupBox_RWBYTE.Controls.Add(this.button_BYTE_Write);
            this.groupBox_RWBYTE.Controls.Add(this.button_BYTE_Read);
            this.groupBox_RWBYTE.Controls.Add(this.label2);
            this.groupBox_RWBYTE.Controls.Add(this.label1);
            this.groupBox_RWBYTE.Controls.Add(this.textBox_ReadBYTE_CMD);
            this.groupBox_RWBYTE.Controls.Add(this.textBox_ReadBYTE_Data);
            this.groupBox_RWBYTE.Font = new System.Drawing.Font("Consolas", 11F);
            this.groupBox_RWBYTE.Location = new System.Drawing.Point(54, 32);
            this.groupBox_RWBYTE.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox_RWBYTE.Name = "groupBox_RWBYTE";
            this.groupBox_RWBYTE.Size = new System.Drawing.Size(360, 100);
            this.groupBox_RWBYTE.TabIndex = 4;
            this.groupBox_RWBYTE.TabStop = false;
            this.groupBox_RWBYTE.Text = "Read/Write Byte";
            // 
            // button_BYTE_Write
            // 
            this.button_BYTE_Write.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_BYTE_Write.Location = new System.Drawing.Point(277, 53);
            this.button_BYTE_Write.Name = "button_BYTE_Write";
            this.button_BYTE_Write.Size = new System.Drawing.Size(63, 23);
            this.button_BYTE_Write.TabIndex = 3;
            this.button_BYTE_Write.Text = "Write";
            this.button_BYTE_Write.UseVisualStyleBackColor = true;
            this.button_BYTE_Write.Click += new System.EventHandler(this.button_BYTE_Write_Click);
            // 
            // button_BYTE_Read
            // 
            this.button_BYTE_Read.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_BYTE_Read.Location = new System.Drawing.Point(101, 53);
            this.button_BYTE_Read.Name = "button_BYTE_Read";
            this.button_BYTE_Read.Size = new System.Drawing.Size(63, 23);
            this.button_BYTE_Read.TabIndex = 1;
            this.button_BYTE_Read.Text = "Read";
            this.button_BYTE_Read.UseVisualStyleBackColor = true;
            this.button_BYTE_Read.Click += new System.EventHandler(this.button_BYTE_Read_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Consolas", 9F);
            this.label2.Location = new System.Drawing.Point(190, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "Byte(hex)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 9F);
            this.label1.Location = new System.Drawing.Point(9, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Command(hex)";
            // 
            // textBox_ReadBYTE_CMD
            // 
            this.textBox_ReadBYTE_CMD.Font = new System.Drawing.Font("Consolas", 9F);
            this.textBox_ReadBYTE_CMD.Location = new System.Drawing.Point(15, 53);
            this.textBox_ReadBYTE_CMD.Name = "textBox_ReadBYTE_CMD";
            this.textBox_ReadBYTE_CMD.Size = new System.Drawing.Size(73, 22);
            this.textBox_ReadBYTE_CMD.TabIndex = 0;
            // 
            // textBox_ReadBYTE_Data
            // 
            this.textBox_ReadBYTE_Data.Font = new System.Drawing.Font("Consolas", 9F);
            this.textBox_ReadBYTE_Data.Location = new System.Drawing.Point(189, 53);
            this.textBox_ReadBYTE_Data.Name = "textBox_ReadBYTE_Data";
            this.textBox_ReadBYTE_Data.Size = new System.Drawing.Size(73, 22);
            this.textBox_ReadBYTE_Data.TabIndex = 2;
            // 
            // groupBox_RWWORD
            // 
            this.groupBox_RWWORD.Controls.Add(this.button_WORD_Write);
            this.groupBox_RWWORD.Controls.Add(this.label4);
            this.groupBox_RWWORD.Controls.Add(this.button_WORD_Read);
            this.groupBox_RWWORD.Controls.Add(this.textBox_ReadWORD_Data);
            this.groupBox_RWWORD.Controls.Add(this.label3);
            this.groupBox_RWWORD.Controls.Add(this.textBox_ReadWORD_CMD);
            this.groupBox_RWWORD.Font = new System.Drawing.Font("Consolas", 11F);
            this.groupBox_RWWORD.Location = new System.Drawing.Point(487, 32);
            this.groupBox_RWWORD.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox_RWWORD.Name = "groupBox_RWWORD";
            this.groupBox_RWWORD.Size = new System.Drawing.Size(360, 100);
            this.groupBox_RWWORD.TabIndex = 5;
            this.groupBox_RWWORD.TabStop = false;
            this.groupBox_RWWORD.Text = "Read/Write Word";
            // 
            // button_WORD_Write
            // 
            this.button_WORD_Write.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_WORD_Write.Location = new System.Drawing.Point(278, 54);
            this.button_WORD_Write.Name = "button_WORD_Write";
            this.button_WORD_Write.Size = new System.Drawing.Size(63, 23);
            this.button_WORD_Write.TabIndex = 4;
            this.button_WORD_Write.Text = "Write";
            this.button_WORD_Write.UseVisualStyleBackColor = true;
            this.button_WORD_Write.Click += new System.EventHandler(this.button_WORD_Write_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Consolas", 9F);
            this.label4.Location = new System.Drawing.Point(6, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 14);
            this.label4.TabIndex = 11;
            this.label4.Text = "Command(hex)";
            // 
            // button_WORD_Read
            // 
            this.button_WORD_Read.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_WORD_Read.Location = new System.Drawing.Point(101, 54);
            this.button_WORD_Read.Name = "button_WORD_Read";
            this.button_WORD_Read.Size = new System.Drawing.Size(63, 23);
            this.button_WORD_Read.TabIndex = 1;
            this.button_WORD_Read.Text = "Read";
            this.button_WORD_Read.UseVisualStyleBackColor = true;
            this.button_WORD_Read.Click += new System.EventHandler(this.button_WORD_Read_Click);
            // 
            // textBox_ReadWORD_Data
            // 
            this.textBox_ReadWORD_Data.Font = new System.Drawing.Font("Consolas", 9F);
            this.textBox_ReadWORD_Data.Location = new System.Drawing.Point(190, 54);
            this.textBox_ReadWORD_Data.Name = "textBox_ReadWORD_Data";
            this.textBox_ReadWORD_Data.Size = new System.Drawing.Size(73, 22);
            this.textBox_ReadWORD_Data.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Consolas", 9F);
            this.label3.Location = new System.Drawing.Point(191, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 14);
            this.label3.TabIndex = 12;
            this.label3.Text = "Word(hex)";
            // 
            // textBox_ReadWORD_CMD
            // 
            this.textBox_ReadWORD_CMD.Font = new System.Drawing.Font("Consolas", 9F);
            this.textBox_ReadWORD_CMD.Location = new System.Drawing.Point(15, 54);
            this.textBox_ReadWORD_CMD.Name = "textBox_ReadWORD_CMD";
            this.textBox_ReadWORD_CMD.Size = new System.Drawing.Size(73, 22);
            this.textBox_ReadWORD_CMD.TabIndex = 0;
            // 
            // groupBox_RBUFFER
            // 
            this.groupBox_RBUFFER.Controls.Add(this.label7);
            this.groupBox_RBUFFER.Controls.Add(this.button_Buffer_Read);
            this.groupBox_RBUFFER.Controls.Add(this.label6);
            this.groupBox_RBUFFER.Controls.Add(this.label5);
            this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_Buf);
            this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_Len);
            this.groupBox_RBUFFER.Controls.Add(this.textBox_ReadBuffer_CMD);
            this.groupBox_RBUFFER.Font = new System.Drawing.Font("Consolas", 11F);
            this.groupBox_RBUFFER.Location = new System.Drawing.Point(54, 227);
            this.groupBox_RBUFFER.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox_RBUFFER.Name = "groupBox_RBUFFER";
            this.groupBox_RBUFFER.Size = new System.Drawing.Size(360, 165);
            this.groupBox_RBUFFER.TabIndex = 6;
            this.groupBox_RBUFFER.TabStop = false;
            this.groupBox_RBUFFER.Text = "Read Buffer";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Consolas", 9F);
            this.label7.Location = new System.Drawing.Point(211, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 14);
            this.label7.TabIndex = 8;
            this.label7.Text = "Buffer(hex)";
            // 
            // button_Buffer_Read
            // 
            this.button_Buffer_Read.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Buffer_Read.Location = new System.Drawing.Point(50, 107);
            this.button_Buffer_Read.Name = "button_Buffer_Read";
            this.button_Buffer_Read.Size = new System.Drawing.Size(63, 23);
            this.button_Buffer_Read.TabIndex = 3;
            this.button_Buffer_Read.Text = "Read";
            this.button_Buffer_Read.UseVisualStyleBackColor = true;
            this.button_Buffer_Read.Click += new System.EventHandler(this.button_Buffer_Read_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Consolas", 9F);
            this.label6.Location = new System.Drawing.Point(79, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 14);
            this.label6.TabIndex = 6;
            this.label6.Text = "Length(dec)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Consolas", 9F);
            this.label5.Location = new System.Drawing.Point(6, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 5;
            this.label5.Text = "CMD(hex)";
            // 
            // textBox_ReadBuffer_Buf
            // 
            this.textBox_ReadBuffer_Buf.Location = new System.Drawing.Point(167, 56);
            this.textBox_ReadBuffer_Buf.Multiline = true;
            this.textBox_ReadBuffer_Buf.Name = "textBox_ReadBuffer_Buf";
            this.textBox_ReadBuffer_Buf.Size = new System.Drawing.Size(182, 96);
            this.textBox_ReadBuffer_Buf.TabIndex = 4;
            // 
            // textBox_ReadBuffer_Len
            // 
            this.textBox_ReadBuffer_Len.Location = new System.Drawing.Point(93, 53);
            this.textBox_ReadBuffer_Len.Name = "textBox_ReadBuffer_Len";
            this.textBox_ReadBuffer_Len.Size = new System.Drawing.Size(44, 25);
            this.textBox_ReadBuffer_Len.TabIndex = 1;
            // 
            // textBox_ReadBuffer_CMD
            // 
            this.textBox_ReadBuffer_CMD.Location = new System.Drawing.Point(14, 53);
            this.textBox_ReadBuffer_CMD.Name = "textBox_ReadBuffer_CMD";
            this.textBox_ReadBuffer_CMD.Size = new System.Drawing.Size(44, 25);
            this.textBox_ReadBuffer_CMD.TabIndex = 0;
            // 
            // groupBox_WBUFFER
            // 
            this.groupBox_WBUFFER.Controls.Add(this.label8);
            this.groupBox_WBUFFER.Controls.Add(this.button_Buffer_Write);
            this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_CMD);
            this.groupBox_WBUFFER.Controls.Add(this.label9);
            this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_Len);
            this.groupBox_WBUFFER.Controls.Add(this.label10);
            this.groupBox_WBUFFER.Controls.Add(this.textBox_WriteBuffer_Buf);
            this.groupBox_WBUFFER.Font = new System.Drawing.Font("Consolas", 11F);
            this.groupBox_WBUFFER.Location = new System.Drawing.Point(487, 227);
            this.groupBox_WBUFFER.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox_WBUFFER.Name = "groupBox_WBUFFER";
            this.groupBox_WBUFFER.Size = new System.Drawing.Size(360, 165);
            this.groupBox_WBUFFER.TabIndex = 7;
            this.groupBox_WBUFFER.TabStop = false;
            this.groupBox_WBUFFER.Text = "Write Buffer";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Consolas", 9F);
            this.label8.Location = new System.Drawing.Point(210, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 14);
            this.label8.TabIndex = 15;
            this.label8.Text = "Buffer(hex)";
            // 
            // button_Buffer_Write
            // 
            this.button_Buffer_Write.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Buffer_Write.Location = new System.Drawing.Point(49, 107);
            this.button_Buffer_Write.Name = "button_Buffer_Write";
            this.button_Buffer_Write.Size = new System.Drawing.Size(63, 23);
            this.button_Buffer_Write.TabIndex = 4;
            this.button_Buffer_Write.Text = "Write";
            this.button_Buffer_Write.UseVisualStyleBackColor = true;
            this.button_Buffer_Write.Click += new System.EventHandler(this.button_Buffer_Write_Click);
            // 
            // textBox_WriteBuffer_CMD
            // 
            this.textBox_WriteBuffer_CMD.Location = new System.Drawing.Point(17, 53);
            this.textBox_WriteBuffer_CMD.Name = "textBox_WriteBuffer_CMD";
            this.textBox_WriteBuffer_CMD.Size = new System.Drawing.Size(44, 25);
            this.textBox_WriteBuffer_CMD.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Consolas", 9F);
            this.label9.Location = new System.Drawing.Point(77, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 14);
            this.label9.TabIndex = 13;
            this.label9.Text = "Length(dec)";
            // 
            // textBox_WriteBuffer_Len
            // 
            this.textBox_WriteBuffer_Len.Location = new System.Drawing.Point(96, 53);
            this.textBox_WriteBuffer_Len.Name = "textBox_WriteBuffer_Len";
            this.textBox_WriteBuffer_Len.Size = new System.Drawing.Size(44, 25);
            this.textBox_WriteBuffer_Len.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Consolas", 9F);
            this.label10.Location = new System.Drawing.Point(8, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 14);
            this.label10.TabIndex = 12;
            this.label10.Text = "CMD(hex)";
            // 
            // textBox_WriteBuffer_Buf
            // 
            this.textBox_WriteBuffer_Buf.Location = new System.Drawing.Point(163, 56);
            this.textBox_WriteBuffer_Buf.Multiline = true;
            this.textBox_WriteBuffer_Buf.Name = "textBox_WriteBuffer_Buf";
            this.textBox_WriteBuffer_Buf.Size = new System.Drawing.Size(182, 96);
            this.textBox_WriteBuffer_Buf.TabIndex = 3;
            // 
            // Form_PRO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(925, 514);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_PRO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Pro";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox_RWBYTE.ResumeLayout(false);
            this.groupBox_RWBYTE.PerformLayout();
            this.groupBox_RWWORD.ResumeLayout(false);
            this.groupBox_RWWORD.PerformLayout();
            this.groupBox_RBUFFER.ResumeLayout(false);
            this.groupBox_RBUFFER.PerformLayout();
            this.groupBox_WBUFFER.ResumeLayout(false);
            this.groupBox_WBUFFER.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
