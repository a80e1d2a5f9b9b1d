/*
 * Builds a fixed-size About dialog. Its label shows four version lines, each built by VersionLine
 * from a Configure.Version record. The window title and the OK button text follow
 * Program.g_Language.
 */
using System.Windows.Forms;

namespace Fennovel.BP.GUI.subGUI
{
    /// <summary>
    /// Shows the version records of Configure.Version, one per line.
    /// </summary>
    public class Form_About : Form
    {
        private Label label_Versions;
        private Button button_OK;

        public Form_About()
        {
            InitializeComponent();
            // Lines appear in this order: software, hardware, factory, AFI rewrite.
            label_Versions.Text = string.Join("\n", new[]
            {
                VersionLine(Configure.Version.Software),
                VersionLine(Configure.Version.MTools.Hardware),
                VersionLine(Configure.Version.MTools.Factory),
                VersionLine(Configure.Version.MTools.AFIRewrite)
            });
            // Supplies the window title and button text, which InitializeComponent never sets.
            LanguageUpdate();
        }

        /// <summary>
        /// Example: "SmartBattery  V2.0  2017-01-08".
        /// </summary>
        private static string VersionLine(Configure.VersionSturct version)
        {
            // ID is shown with one decimal place, so an ID of 2 prints as V2.0.
            return string.Format("{0}  V{1:0.0}  {2:yyyy-MM-dd}", version.Name, version.ID, version.DT);
        }

        public void LanguageUpdate()
        {
            if (Program.g_Language == LANGUAGE.CHINESE_SIMPLIFIED)
            {
                this.Text = "关于";
                button_OK.Text = "确定";
            }
            else
            {
                this.Text = "About";
                button_OK.Text = "OK";
            }
        }

        /// <summary>
        /// button_OK carries DialogResult.OK and is the AcceptButton, so a click or Enter closes a
        /// dialog opened with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Versions = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Versions
            // 
            this.label_Versions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Versions.Location = new System.Drawing.Point(12, 12);
            this.label_Versions.Name = "label_Versions";
            this.label_Versions.Size = new System.Drawing.Size(320, 90);
            this.label_Versions.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(132, 110);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_About
            // 
            this.AcceptButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(344, 150);
            this.Controls.Add(this.label_Versions);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
