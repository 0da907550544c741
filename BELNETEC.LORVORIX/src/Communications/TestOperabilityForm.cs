using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.UIControls;
using GALBEVIK.LORVORIX.Protocol.Messages;
using Net.Codecrete.QrCodeGenerator;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The operability test. Opened with the ID of the test message just sent, it waits for the
    /// CCI's OperabilityTestResponseMessage to that message; opened with a response, it shows it
    /// at once: the result, its description, the VMS test, the validation code and its QR code.
    /// </summary>
    public partial class TestOperabilityForm : LightForm
    {
        private int mRequestID = -1;
        private OperabilityTestResponseMessage mResponse;

        public TestOperabilityForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Waits for the answer to the operability test message messageID.
        /// </summary>
        public TestOperabilityForm(int messageID)
            : this()
        {
            mRequestID = messageID;
            CommunicationsManager.Instance.OnCCIResponseMessageReceived += Instance_OnCCIResponseMessageReceived;
        }

        /// <summary>
        /// Shows an answer that arrived with no form waiting for it.
        /// </summary>
        public TestOperabilityForm(OperabilityTestResponseMessage response)
            : this()
        {
            mRequestID = response.OriginalMessageID;
            mResponse = response;
        }

        /// <summary>
        /// The ID of the operability test message this form is about.
        /// </summary>
        public int RequestID
        {
            get { return mRequestID; }
        }

        private void TestOperabilityForm_Load(object sender, EventArgs e)
        {
            labelRequestIDValue.Text = mRequestID.ToString();
            if (mResponse != null)
                ShowResponse(mResponse);
            else
                labelResultValue.Text = Resources.WaitingForCCIResp;
        }

        private void TestOperabilityForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CommunicationsManager.Instance.OnCCIResponseMessageReceived -= Instance_OnCCIResponseMessageReceived;
            if (pictureBoxQRCode.Image != null)
                pictureBoxQRCode.Image.Dispose();
        }

        private void Instance_OnCCIResponseMessageReceived(GALBEVIK.LORVORIX.Protocol.Messages.Base.Message msg, int originalMessageID)
        {
            OperabilityTestResponseMessage response = msg as OperabilityTestResponseMessage;
            if (response == null || response.OriginalMessageID != mRequestID) return;
            if (this.IsDisposed || !this.IsHandleCreated) return;

            this.BeginInvoke(new MethodInvoker(delegate { ShowResponse(response); }));
        }

        private void ShowResponse(OperabilityTestResponseMessage response)
        {
            mResponse = response;
            labelResultValue.Text = response.Result ? Resources.OK : Resources.Error;
            labelResultValue.ForeColor = response.Result ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            labelDescriptionValue.Text = response.ResultDescription;
            labelVMSValue.Text = response.VMSTestResult.HasValue ? (response.VMSTestResult.Value ? Resources.OK : Resources.Error) : "-";
            labelDateValue.Text = response.DateTime.ToLocalTime().ToString();
            labelValidationCodeValue.Text = response.ValidationCode;

            if (!string.IsNullOrEmpty(response.QRCode))
            {
                QrCode qr = QrCode.EncodeText(response.QRCode, QrCode.Ecc.Medium);
                pictureBoxQRCode.Image = qr.ToBitmap(4, 2);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
