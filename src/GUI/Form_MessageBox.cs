/*
 * Shows one message with an OK button. The constructor builds the controls, sets the text, then
 * captions the window and button in the current language; OK closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.GUI
{
    /// <summary>
    /// The program's message dialog: one text and an OK button, captioned in the chosen language.
    /// </summary>
    public class Form_MessageBox : Form
    {
        private Label label_Message;
        private Button button_OK;

        public Form_MessageBox(string message)
        {
            InitializeComponent();
            label_Message.Text = message;
            LanguageUpdate();
        }

        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                this.Text = "提示";
                button_OK.Text = "确定";
            }
            else
            {
                this.Text = "Message";
                button_OK.Text = "OK";
            }
        }

        /// <summary>
        /// The callers open this form with Show, not ShowDialog, and there the button's
        /// DialogResult alone does not close it, so Close is called.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Message.Location = new System.Drawing.Point(12, 12);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(300, 60);
            this.label_Message.TabIndex = 0;
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(122, 80);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Form_MessageBox
            // 
            this.AcceptButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(324, 120);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
