using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// The help: a short guide to the program, and the manuals and documents of the Help folder
    /// beside the program, each opened with the system's viewer.
    /// </summary>
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder of the help documents, beside the program.
        /// </summary>
        public static string HelpFolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"); }
        }

        private void HelpForm_Load(object sender, EventArgs e)
        {
            listBoxDocuments.Items.Clear();
            if (Directory.Exists(HelpFolderPath))
            {
                foreach (string file in Directory.GetFiles(HelpFolderPath))
                    listBoxDocuments.Items.Add(Path.GetFileName(file));
            }
            buttonOpen.Enabled = listBoxDocuments.Items.Count > 0;
            if (listBoxDocuments.Items.Count > 0)
                listBoxDocuments.SelectedIndex = 0;
            // Not the guide: its text would show selected.
            this.ActiveControl = listBoxDocuments;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (listBoxDocuments.SelectedItem == null) return;
            try
            {
                Process.Start(Path.Combine(HelpFolderPath, (string)listBoxDocuments.SelectedItem));
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorOpeningManual + " - " + ex.Message, Resources.ErrorOpeningManual, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
