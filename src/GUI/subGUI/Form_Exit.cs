/*
 * Confirmation dialog for closing the program: its texts follow Program.g_Language, and each
 * button's DialogResult ends a modal ShowDialog call with Yes or No.
 */
using System.Windows.Forms;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// Asks before the program closes: Yes answers DialogResult.Yes, No answers DialogResult.No.
    /// </summary>
    public class Form_Exit : Form
    {
        private Label label_Question;
        private Button button_Yes;
        private Button button_No;

        public Form_Exit()
        {
            InitializeComponent();
            // This call must come after InitializeComponent, because it writes to the controls
            // that method creates.
            LanguageUpdate();
        }

        public void LanguageUpdate()
        {
            // Any language other than simplified Chinese gets the English texts.
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                this.Text = "退出";
                label_Question.Text = "确定要退出吗？";
                button_Yes.Text = "是";
                button_No.Text = "否";
            }
            else
            {
                this.Text = "Exit";
                label_Question.Text = "Are you sure you want to exit?";
                button_Yes.Text = "Yes";
                button_No.Text = "No";
            }
        }

        /// <summary>
        /// Enter presses Yes and Escape presses No, through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Question = new System.Windows.Forms.Label();
            this.button_Yes = new System.Windows.Forms.Button();
            this.button_No = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Question
            // 
            this.label_Question.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Question.Location = new System.Drawing.Point(12, 12);
            this.label_Question.Name = "label_Question";
            this.label_Question.Size = new System.Drawing.Size(260, 40);
            this.label_Question.TabIndex = 0;
            this.label_Question.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Yes
            // 
            this.button_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_Yes.Location = new System.Drawing.Point(50, 62);
            this.button_Yes.Name = "button_Yes";
            this.button_Yes.Size = new System.Drawing.Size(80, 28);
            this.button_Yes.TabIndex = 1;
            this.button_Yes.UseVisualStyleBackColor = true;
            // 
            // button_No
            // 
            this.button_No.DialogResult = System.Windows.Forms.DialogResult.No;
            this.button_No.Location = new System.Drawing.Point(154, 62);
            this.button_No.Name = "button_No";
            this.button_No.Size = new System.Drawing.Size(80, 28);
            this.button_No.TabIndex = 2;
            this.button_No.UseVisualStyleBackColor = true;
            // 
            // Form_Exit
            // 
            this.AcceptButton = this.button_Yes;
            this.CancelButton = this.button_No;
            this.ClientSize = new System.Drawing.Size(284, 102);
            this.Controls.Add(this.label_Question);
            this.Controls.Add(this.button_Yes);
            this.Controls.Add(this.button_No);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Exit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
