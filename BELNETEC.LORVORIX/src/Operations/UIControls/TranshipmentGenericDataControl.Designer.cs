namespace BELNETEC.LORVORIX.Operations.UIControls
{
    partial class TranshipmentGenericDataControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranshipmentGenericDataControl));
            this.label7 = new System.Windows.Forms.Label();
            this.cbOtherVesselCountry = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbOtherShipIdentification = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txOtherVesselRadioCallSign = new System.Windows.Forms.TextBox();
            this.txOtherVesselCFR = new System.Windows.Forms.TextBox();
            this.lorvorixDateTimeLatLongControl1 = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
            this.SuspendLayout();
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // cbOtherVesselCountry
            // 
            this.cbOtherVesselCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOtherVesselCountry.FormattingEnabled = true;
            resources.ApplyResources(this.cbOtherVesselCountry, "cbOtherVesselCountry");
            this.cbOtherVesselCountry.Name = "cbOtherVesselCountry";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // lbOtherShipIdentification
            // 
            resources.ApplyResources(this.lbOtherShipIdentification, "lbOtherShipIdentification");
            this.lbOtherShipIdentification.BackColor = System.Drawing.Color.Transparent;
            this.lbOtherShipIdentification.Name = "lbOtherShipIdentification";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txOtherVesselRadioCallSign
            // 
            this.txOtherVesselRadioCallSign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txOtherVesselRadioCallSign, "txOtherVesselRadioCallSign");
            this.txOtherVesselRadioCallSign.Name = "txOtherVesselRadioCallSign";
            // 
            // txOtherVesselCFR
            // 
            this.txOtherVesselCFR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txOtherVesselCFR, "txOtherVesselCFR");
            this.txOtherVesselCFR.Name = "txOtherVesselCFR";
            // 
            // lorvorixDateTimeLatLongControl1
            // 
            this.lorvorixDateTimeLatLongControl1.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControl1.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControl1, "lorvorixDateTimeLatLongControl1");
            this.lorvorixDateTimeLatLongControl1.Name = "lorvorixDateTimeLatLongControl1";
            // 
            // TranshipmentGenericDataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lorvorixDateTimeLatLongControl1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbOtherVesselCountry);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbOtherShipIdentification);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txOtherVesselRadioCallSign);
            this.Controls.Add(this.txOtherVesselCFR);
            resources.ApplyResources(this, "$this");
            this.Name = "TranshipmentGenericDataControl";
            this.Load += new System.EventHandler(this.TranshipmentGenericDataControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbOtherVesselCountry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbOtherShipIdentification;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txOtherVesselRadioCallSign;
        private System.Windows.Forms.TextBox txOtherVesselCFR;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControl1;
    }
}
