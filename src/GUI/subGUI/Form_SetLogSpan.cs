/*
 * Dialog that edits one channel's log span in seconds. The constructor limits the starting value
 * to 1..3600, the NumericUpDown keeps the user inside that range, and after OK the caller reads
 * LogTimeSpan together with ChannelIndex.
 */
using System.Windows.Forms;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// Asks for the log time span of one channel, in seconds. OK answers DialogResult.OK and
    /// LogTimeSpan holds the new span.
    /// </summary>
    public class Form_SetLogSpan : Form
    {
        private const int MinSpan = 1;
        private const int MaxSpan = 3600;

        /// <summary>
        /// ChannelIndex is only carried through the dialog, so the caller knows which channel the
        /// answer belongs to.
        /// </summary>
        public readonly int ChannelIndex;
        private Label label_Span;
        private NumericUpDown numericUpDown_Span;
        private Button button_OK;
        private Button button_Cancel;

        public Form_SetLogSpan(int channelIndex, int logTimeSpan)
        {
            InitializeComponent();
            ChannelIndex = channelIndex;
            numericUpDown_Span.Minimum = MinSpan;
            numericUpDown_Span.Maximum = MaxSpan;
            // Minimum and Maximum are set before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range. Clamping examples: 0
            // becomes 1, 5000 becomes 3600, and 60 stays 60.
            numericUpDown_Span.Value = System.Math.Min(System.Math.Max(logTimeSpan, MinSpan), MaxSpan);
            LanguageUpdate();
        }

        public int LogTimeSpan
        {
            get { return (int)numericUpDown_Span.Value; }
        }

        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                this.Text = "设置Log时间间隔";
                label_Span.Text = "时间间隔(秒)";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Set Log TimeSpan";
                label_Span.Text = "Time Span (s)";
                button_OK.Text = "OK";
                button_Cancel.Text = "Cancel";
            }
        }

        /// <summary>
        /// Enter presses OK and Escape presses Cancel, through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Span = new System.Windows.Forms.Label();
            this.numericUpDown_Span = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Span)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Span
            // 
            this.label_Span.Location = new System.Drawing.Point(12, 18);
            this.label_Span.Name = "label_Span";
            this.label_Span.Size = new System.Drawing.Size(110, 20);
            this.label_Span.TabIndex = 0;
            // 
            // numericUpDown_Span
            // 
            this.numericUpDown_Span.Location = new System.Drawing.Point(130, 16);
            this.numericUpDown_Span.Name = "numericUpDown_Span";
            this.numericUpDown_Span.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_Span.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(30, 52);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 2;
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(134, 52);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 28);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_SetLogSpan
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 92);
            this.Controls.Add(this.label_Span);
            this.Controls.Add(this.numericUpDown_Span);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetLogSpan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Span)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
