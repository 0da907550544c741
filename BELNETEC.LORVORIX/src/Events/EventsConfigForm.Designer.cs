namespace BELNETEC.LORVORIX.Events
{
    partial class EventsConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsConfigForm));
            this.groupBoxWarnings = new System.Windows.Forms.GroupBox();
            this.checkBoxWarnEntryArea = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnExitArea = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnInfractions = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnOperations = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnPeriodicCatch = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnSendReports = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnUserEvents = new System.Windows.Forms.CheckBox();
            this.checkBoxWarnTripEvents = new System.Windows.Forms.CheckBox();
            this.groupBoxTimeOuts = new System.Windows.Forms.GroupBox();
            this.labelNotFinished = new System.Windows.Forms.Label();
            this.numericUpDownNotFinished = new System.Windows.Forms.NumericUpDown();
            this.labelNotReported = new System.Windows.Forms.Label();
            this.numericUpDownNotReported = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotFinished)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotReported)).BeginInit();
            this.groupBoxWarnings.SuspendLayout();
            this.groupBoxTimeOuts.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxWarnings
            // 
            resources.ApplyResources(this.groupBoxWarnings, "groupBoxWarnings");
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnEntryArea);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnExitArea);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnInfractions);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnOperations);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnPeriodicCatch);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnSendReports);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnUserEvents);
            this.groupBoxWarnings.Controls.Add(this.checkBoxWarnTripEvents);
            this.groupBoxWarnings.Name = "groupBoxWarnings";
            // 
            // checkBoxWarnEntryArea
            // 
            resources.ApplyResources(this.checkBoxWarnEntryArea, "checkBoxWarnEntryArea");
            this.checkBoxWarnEntryArea.Name = "checkBoxWarnEntryArea";
            this.checkBoxWarnEntryArea.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnExitArea
            // 
            resources.ApplyResources(this.checkBoxWarnExitArea, "checkBoxWarnExitArea");
            this.checkBoxWarnExitArea.Name = "checkBoxWarnExitArea";
            this.checkBoxWarnExitArea.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnInfractions
            // 
            resources.ApplyResources(this.checkBoxWarnInfractions, "checkBoxWarnInfractions");
            this.checkBoxWarnInfractions.Name = "checkBoxWarnInfractions";
            this.checkBoxWarnInfractions.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnOperations
            // 
            resources.ApplyResources(this.checkBoxWarnOperations, "checkBoxWarnOperations");
            this.checkBoxWarnOperations.Name = "checkBoxWarnOperations";
            this.checkBoxWarnOperations.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnPeriodicCatch
            // 
            resources.ApplyResources(this.checkBoxWarnPeriodicCatch, "checkBoxWarnPeriodicCatch");
            this.checkBoxWarnPeriodicCatch.Name = "checkBoxWarnPeriodicCatch";
            this.checkBoxWarnPeriodicCatch.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnSendReports
            // 
            resources.ApplyResources(this.checkBoxWarnSendReports, "checkBoxWarnSendReports");
            this.checkBoxWarnSendReports.Name = "checkBoxWarnSendReports";
            this.checkBoxWarnSendReports.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnUserEvents
            // 
            resources.ApplyResources(this.checkBoxWarnUserEvents, "checkBoxWarnUserEvents");
            this.checkBoxWarnUserEvents.Name = "checkBoxWarnUserEvents";
            this.checkBoxWarnUserEvents.UseVisualStyleBackColor = true;
            // 
            // checkBoxWarnTripEvents
            // 
            resources.ApplyResources(this.checkBoxWarnTripEvents, "checkBoxWarnTripEvents");
            this.checkBoxWarnTripEvents.Name = "checkBoxWarnTripEvents";
            this.checkBoxWarnTripEvents.UseVisualStyleBackColor = true;
            // 
            // groupBoxTimeOuts
            // 
            resources.ApplyResources(this.groupBoxTimeOuts, "groupBoxTimeOuts");
            this.groupBoxTimeOuts.Controls.Add(this.labelNotFinished);
            this.groupBoxTimeOuts.Controls.Add(this.numericUpDownNotFinished);
            this.groupBoxTimeOuts.Controls.Add(this.labelNotReported);
            this.groupBoxTimeOuts.Controls.Add(this.numericUpDownNotReported);
            this.groupBoxTimeOuts.Name = "groupBoxTimeOuts";
            // 
            // labelNotFinished
            // 
            resources.ApplyResources(this.labelNotFinished, "labelNotFinished");
            this.labelNotFinished.Name = "labelNotFinished";
            // 
            // numericUpDownNotFinished
            // 
            resources.ApplyResources(this.numericUpDownNotFinished, "numericUpDownNotFinished");
            this.numericUpDownNotFinished.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNotFinished.Maximum = new decimal(new int[] { 10080, 0, 0, 0 });
            this.numericUpDownNotFinished.Name = "numericUpDownNotFinished";
            // 
            // labelNotReported
            // 
            resources.ApplyResources(this.labelNotReported, "labelNotReported");
            this.labelNotReported.Name = "labelNotReported";
            // 
            // numericUpDownNotReported
            // 
            resources.ApplyResources(this.numericUpDownNotReported, "numericUpDownNotReported");
            this.numericUpDownNotReported.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNotReported.Maximum = new decimal(new int[] { 10080, 0, 0, 0 });
            this.numericUpDownNotReported.Name = "numericUpDownNotReported";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // EventsConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxWarnings);
            this.Controls.Add(this.groupBoxTimeOuts);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "EventsConfigForm";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotFinished)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotReported)).EndInit();
            this.groupBoxWarnings.ResumeLayout(false);
            this.groupBoxWarnings.PerformLayout();
            this.groupBoxTimeOuts.ResumeLayout(false);
            this.groupBoxTimeOuts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxWarnings;
        private System.Windows.Forms.CheckBox checkBoxWarnEntryArea;
        private System.Windows.Forms.CheckBox checkBoxWarnExitArea;
        private System.Windows.Forms.CheckBox checkBoxWarnInfractions;
        private System.Windows.Forms.CheckBox checkBoxWarnOperations;
        private System.Windows.Forms.CheckBox checkBoxWarnPeriodicCatch;
        private System.Windows.Forms.CheckBox checkBoxWarnSendReports;
        private System.Windows.Forms.CheckBox checkBoxWarnUserEvents;
        private System.Windows.Forms.CheckBox checkBoxWarnTripEvents;
        private System.Windows.Forms.GroupBox groupBoxTimeOuts;
        private System.Windows.Forms.Label labelNotFinished;
        private System.Windows.Forms.NumericUpDown numericUpDownNotFinished;
        private System.Windows.Forms.Label labelNotReported;
        private System.Windows.Forms.NumericUpDown numericUpDownNotReported;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
