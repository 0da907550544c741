namespace BELNETEC.LORVORIX.Communications
{
    partial class TestOperabilityForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestOperabilityForm));
            this.labelRequestID = new System.Windows.Forms.Label();
            this.labelRequestIDValue = new System.Windows.Forms.Label();
            this.labelResult = new System.Windows.Forms.Label();
            this.labelResultValue = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelDescriptionValue = new System.Windows.Forms.Label();
            this.labelVMS = new System.Windows.Forms.Label();
            this.labelVMSValue = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelDateValue = new System.Windows.Forms.Label();
            this.labelValidationCode = new System.Windows.Forms.Label();
            this.labelValidationCodeValue = new System.Windows.Forms.Label();
            this.pictureBoxQRCode = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQRCode)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRequestID
            // 
            resources.ApplyResources(this.labelRequestID, "labelRequestID");
            this.labelRequestID.Name = "labelRequestID";
            // 
            // labelRequestIDValue
            // 
            resources.ApplyResources(this.labelRequestIDValue, "labelRequestIDValue");
            this.labelRequestIDValue.Name = "labelRequestIDValue";
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // labelResultValue
            // 
            resources.ApplyResources(this.labelResultValue, "labelResultValue");
            this.labelResultValue.Name = "labelResultValue";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelDescriptionValue
            // 
            resources.ApplyResources(this.labelDescriptionValue, "labelDescriptionValue");
            this.labelDescriptionValue.Name = "labelDescriptionValue";
            // 
            // labelVMS
            // 
            resources.ApplyResources(this.labelVMS, "labelVMS");
            this.labelVMS.Name = "labelVMS";
            // 
            // labelVMSValue
            // 
            resources.ApplyResources(this.labelVMSValue, "labelVMSValue");
            this.labelVMSValue.Name = "labelVMSValue";
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            // 
            // labelDateValue
            // 
            resources.ApplyResources(this.labelDateValue, "labelDateValue");
            this.labelDateValue.Name = "labelDateValue";
            // 
            // labelValidationCode
            // 
            resources.ApplyResources(this.labelValidationCode, "labelValidationCode");
            this.labelValidationCode.Name = "labelValidationCode";
            // 
            // labelValidationCodeValue
            // 
            resources.ApplyResources(this.labelValidationCodeValue, "labelValidationCodeValue");
            this.labelValidationCodeValue.Name = "labelValidationCodeValue";
            // 
            // pictureBoxQRCode
            // 
            resources.ApplyResources(this.pictureBoxQRCode, "pictureBoxQRCode");
            this.pictureBoxQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxQRCode.Name = "pictureBoxQRCode";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // TestOperabilityForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRequestID);
            this.Controls.Add(this.labelRequestIDValue);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelResultValue);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelDescriptionValue);
            this.Controls.Add(this.labelVMS);
            this.Controls.Add(this.labelVMSValue);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelDateValue);
            this.Controls.Add(this.labelValidationCode);
            this.Controls.Add(this.labelValidationCodeValue);
            this.Controls.Add(this.pictureBoxQRCode);
            this.Controls.Add(this.buttonClose);
            this.Load += new System.EventHandler(this.TestOperabilityForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestOperabilityForm_FormClosed);
            this.Name = "TestOperabilityForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQRCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelRequestID;
        private System.Windows.Forms.Label labelRequestIDValue;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelResultValue;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelDescriptionValue;
        private System.Windows.Forms.Label labelVMS;
        private System.Windows.Forms.Label labelVMSValue;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelDateValue;
        private System.Windows.Forms.Label labelValidationCode;
        private System.Windows.Forms.Label labelValidationCodeValue;
        private System.Windows.Forms.PictureBox pictureBoxQRCode;
        private System.Windows.Forms.Button buttonClose;
    }
}
