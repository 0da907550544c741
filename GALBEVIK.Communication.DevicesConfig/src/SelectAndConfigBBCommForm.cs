/*
 * A form that hosts one SelectAndConfigBBCommControl and passes its bluebox type, connection type
 * and config folder path through to that control. Its button closes the form. Callers set the
 * properties before showing the form and read them, with Configured, after it closes.
 */
using System;
using System.Windows.Forms;

namespace BELNETEC.Communication.DevicesConfig
{
    public partial class SelectAndConfigBBCommForm : Form
    {
        /// <summary>
        /// While the control is null, reads return MTX, None and an empty string, and writes are
        /// dropped.
        /// </summary>
        public BlueboxType SelectedBlueboxType { get { if (selectAndConfigBBCommControl1 != null) return selectAndConfigBBCommControl1.SelectedBlueboxType; else return BlueboxType.MTX; } set { if (selectAndConfigBBCommControl1 != null) selectAndConfigBBCommControl1.SelectedBlueboxType = value; } }
        public ConnectionType SelectedConnectionType { get { if (selectAndConfigBBCommControl1 != null) return selectAndConfigBBCommControl1.SelectedConnectionType; else return ConnectionType.None; } set { if (selectAndConfigBBCommControl1 != null) selectAndConfigBBCommControl1.SelectedConnectionType = value; } }
        public string CfgFilesFolderPath { get { if (selectAndConfigBBCommControl1 != null) return selectAndConfigBBCommControl1.CfgFilesFolderPath; else return ""; } set { if (selectAndConfigBBCommControl1 != null) selectAndConfigBBCommControl1.CfgFilesFolderPath = value; } }

        /// <summary>
        /// Unlike the properties above, this reads the control with no null fallback.
        /// </summary>
        public bool Configured { get { return selectAndConfigBBCommControl1.Configured; } }

        public SelectAndConfigBBCommForm()
        {
            // Creates the hosted control, which starts with the RS232 connection type and an empty
            // config folder path.
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
