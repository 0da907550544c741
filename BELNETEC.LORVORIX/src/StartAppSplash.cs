using System.Windows.Forms;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// The splash shown while MainForm starts the program: the picture, the version and a status
    /// line that each start step sets. It also owns the login dialog until the main window shows.
    /// </summary>
    public partial class StartAppSplash : Form
    {
        private Form mMainForm;

        public StartAppSplash(Form mainForm)
        {
            InitializeComponent();
            mMainForm = mainForm;
            labelVersion.Text = Properties.Resources.AppName + " " + Application.ProductVersion;
        }

        /// <summary>
        /// Shows the step being run. The label is repainted at once, because the start steps run
        /// on the UI thread and no messages are pumped between them.
        /// </summary>
        public void SetStatusText(string text)
        {
            labelStatus.Text = text;
            labelStatus.Refresh();
        }
    }
}
