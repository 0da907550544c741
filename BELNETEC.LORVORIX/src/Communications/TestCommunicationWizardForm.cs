using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The communication test: the user picks the entities that the test message goes to. On
    /// Finish the caller sends the CommunicationTestMessage to ReportDestinationEntities; the
    /// delivery and the CCI's answer are shown by the sending pop-ups in the main window.
    /// </summary>
    public partial class TestCommunicationWizardForm : GenericWizardForm
    {
        public TestCommunicationWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entities ticked on the first page.
        /// </summary>
        public List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return reportsDestinationEntitiesControl1.SelectedDestinationEntities; }
        }

        protected override void Next()
        {
            // The test needs at least one entity to answer it.
            if (mTabControl.SelectedTab == tabPage1 && ReportDestinationEntities.Count == 0)
            {
                MessageBox.Show(this, Resources.SelectEntitiesToSendTest, Resources.CommunicationTest,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            base.Next();
        }
    }
}
