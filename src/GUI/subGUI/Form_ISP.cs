using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fennovel.BP.DeviceFirmwareUpdate;
using Fennovel.BP.DeviceFirmwareUpdate.SH367303;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// The firmware-update dialog: writes a code image and/or an E2ROM image, each read from an
    /// Intel HEX file, into the chip through its ISP frames. The callbacks registered with
    /// Add_GUIEnabledList disable the other views while an update runs.
    /// </summary>
    public partial class Form_ISP : Form
    {
        private readonly List<Action<bool>> listGUIEnabled = new List<Action<bool>>();

        /// <summary>
        /// The decoded images; null when no file (or a bad one) was chosen, so that region is
        /// skipped.
        /// </summary>
        private IAP_DataBase Firmware_Code;
        private IAP_DataBase Firmware_E2ROM;

        private bool isUpdating;

        public Form_ISP()
        {
            InitializeComponent();
            // Only a transport that carries the chip's ISP frames offers the update.
            button_Start.Enabled = USB.CanIAP();
            LanguageUpdate();
        }

        public void Add_GUIEnabledList(Action<bool> setEnabled)
        {
            listGUIEnabled.Add(setEnabled);
        }

        /// <summary>
        /// Calls every registered callback, and locks or unlocks the dialog's own buttons.
        /// </summary>
        private void SetGUIEnabled(bool value)
        {
            foreach (Action<bool> setEnabled in listGUIEnabled)
            {
                setEnabled(value);
            }
            button_OpenCode.Enabled = value;
            button_OpenE2ROM.Enabled = value;
            button_Start.Enabled = value;
        }

        #region AsyncWinformFunc

        private delegate void SETTEXT(Control control, string value);

        private static void SetText(Control control, String value)
        {
            if (control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new SETTEXT(SetText), control, value);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
                control.Text = value;
        }

        private void SetProgress(long index, long length)
        {
            if (progressBar_ISP.InvokeRequired)
            {
                try
                {
                    progressBar_ISP.Invoke(new ProgressBarNotify<long>(SetProgress), index, length);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                progressBar_ISP.Maximum = (int)length;
                progressBar_ISP.Value = (int)index;
            }
        }

        #endregion AsyncWinformFunc

        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                this.Text = "软件升级";
                groupBox_Code.Text = "Code区域";
                groupBox_E2ROM.Text = "E2PROM区域";
                button_OpenCode.Text = "打开HEX文件";
                button_OpenE2ROM.Text = "打开HEX文件";
                button_Start.Text = "开始升级";
            }
            else
            {
                this.Text = "ISP";
                groupBox_Code.Text = "Code Region";
                groupBox_E2ROM.Text = "E2ROM Region";
                button_OpenCode.Text = "Open HEX File";
                button_OpenE2ROM.Text = "Open HEX File";
                button_Start.Text = "Start";
            }
        }

        #region ISPFunc

        /// <summary>
        /// Lets the user pick an Intel HEX file and decodes it. Shows the path and the image's
        /// start, end and size, or the decoder's error; a bad file leaves the region empty.
        /// Cancelling the file choice changes nothing.
        /// </summary>
        private IAP_DataBase OpenHexFile(IAP_DataBase image, TextBox textFile, Label labelInfo)
        {
            OpenFileDialog Open = new OpenFileDialog();
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                Open.Title = "选择HEX文件";
                Open.Filter = "HEX文件|*.hex";
            }
            else
            {
                Open.Title = "Select HEX File";
                Open.Filter = "HEX File|*.hex";
            }
            Open.Multiselect = false;
            if (Open.ShowDialog() != DialogResult.OK)
            {
                return image;
            }
            textFile.Text = Open.FileName;
            image = null;
            FileStream file = null;
            try
            {
                file = new FileStream(Open.FileName, FileMode.Open, FileAccess.Read);
                IAP_DataBase decoded = null;
                // Decode_C51 returns false only for a record whose checksum does not match.
                if (FWHexDecode.Decode_C51(file, ref decoded))
                {
                    image = decoded;
                    if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                    {
                        labelInfo.Text = "起始地址：0x" + image.Address.ToString("X4") + "  结束地址：0x" + (image.Address + image.Length).ToString("X4") + "  大小：" + image.Length + " 字节";
                    }
                    else
                    {
                        labelInfo.Text = "Start: 0x" + image.Address.ToString("X4") + "  End: 0x" + (image.Address + image.Length).ToString("X4") + "  Size: " + image.Length + " Bytes";
                    }
                }
                else
                {
                    if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
                    {
                        labelInfo.Text = "HEX文件校验和错误！";
                    }
                    else
                    {
                        labelInfo.Text = "HEX File Checksum Error!";
                    }
                }
            }
            catch (Exception ex)
            {
                labelInfo.Text = ex.Message;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return image;
        }

        /// <summary>
        /// Runs on a worker thread. The data layer reports its failures as exceptions; the
        /// message of the first one is the result, else the success text.
        /// </summary>
        private string DeviceFirmwareUpdate(IAP_DataBase code, IAP_DataBase e2rom)
        {
            try
            {
                IAP_V0001 iap = new IAP_V0001(USB.USBChan);
                iap.ProBar1 = SetProgress;
                iap.Label1 = value => SetText(label_Status, value);
                iap.CheckIAPVersion();
                iap.StartDeviceFirmwareUpdate(code, e2rom);
                iap.DeviceReset();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                return "升级成功！";
            }
            return "Update Success!";
        }

        #endregion ISPFunc

        #region EventFunc

        private void button_OpenCode_Click(object sender, EventArgs e)
        {
            Firmware_Code = OpenHexFile(Firmware_Code, textBox_CodeFile, label_CodeInfo);
        }

        private void button_OpenE2ROM_Click(object sender, EventArgs e)
        {
            Firmware_E2ROM = OpenHexFile(Firmware_E2ROM, textBox_E2ROMFile, label_E2ROMInfo);
        }

        /// <summary>
        /// The other views are disabled for the whole run and enabled again at its end, whatever
        /// the result, before the result is shown.
        /// </summary>
        private async void button_Start_Click(object sender, EventArgs e)
        {
            isUpdating = true;
            SetGUIEnabled(false);
            progressBar_ISP.Value = 0;
            label_Status.Text = "";
            IAP_DataBase code = Firmware_Code;
            IAP_DataBase e2rom = Firmware_E2ROM;
            string result = await Task.Run(() => DeviceFirmwareUpdate(code, e2rom));
            SetGUIEnabled(true);
            isUpdating = false;
            Form_MessageBox submsg = new Form_MessageBox(result);
            submsg.Show();
        }

        /// <summary>
        /// The dialog stays open while an update runs, so the chip is not left half written.
        /// </summary>
        private void Form_ISP_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isUpdating)
            {
                e.Cancel = true;
            }
        }

        #endregion EventFunc
    }
}
