namespace BELNETEC.LORVORIX.Events
{
    partial class AddEditUserEventForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditUserEventForm));
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxForAllUsers = new System.Windows.Forms.CheckBox();
            this.checkBoxRecurrence = new System.Windows.Forms.CheckBox();
            this.groupBoxRecurrence = new System.Windows.Forms.GroupBox();
            this.comboBoxRecurrenceType = new System.Windows.Forms.ComboBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.labelDay = new System.Windows.Forms.Label();
            this.numericUpDownDay = new System.Windows.Forms.NumericUpDown();
            this.labelMonth = new System.Windows.Forms.Label();
            this.numericUpDownMonth = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).BeginInit();
            this.groupBoxRecurrence.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.MaxLength = 255;
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            // 
            // dateTimePickerDate
            // 
            resources.ApplyResources(this.dateTimePickerDate, "dateTimePickerDate");
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            // 
            // dateTimePickerTime
            // 
            resources.ApplyResources(this.dateTimePickerTime, "dateTimePickerTime");
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            // 
            // checkBoxEnabled
            // 
            resources.ApplyResources(this.checkBoxEnabled, "checkBoxEnabled");
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxForAllUsers
            // 
            resources.ApplyResources(this.checkBoxForAllUsers, "checkBoxForAllUsers");
            this.checkBoxForAllUsers.Name = "checkBoxForAllUsers";
            this.checkBoxForAllUsers.UseVisualStyleBackColor = true;
            // 
            // checkBoxRecurrence
            // 
            resources.ApplyResources(this.checkBoxRecurrence, "checkBoxRecurrence");
            this.checkBoxRecurrence.Name = "checkBoxRecurrence";
            this.checkBoxRecurrence.UseVisualStyleBackColor = true;
            this.checkBoxRecurrence.CheckedChanged += new System.EventHandler(this.Recurrence_Changed);
            // 
            // groupBoxRecurrence
            // 
            resources.ApplyResources(this.groupBoxRecurrence, "groupBoxRecurrence");
            this.groupBoxRecurrence.Controls.Add(this.comboBoxRecurrenceType);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxMonday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxTuesday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxWednesday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxThursday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxFriday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxSaturday);
            this.groupBoxRecurrence.Controls.Add(this.checkBoxSunday);
            this.groupBoxRecurrence.Controls.Add(this.labelDay);
            this.groupBoxRecurrence.Controls.Add(this.numericUpDownDay);
            this.groupBoxRecurrence.Controls.Add(this.labelMonth);
            this.groupBoxRecurrence.Controls.Add(this.numericUpDownMonth);
            this.groupBoxRecurrence.Name = "groupBoxRecurrence";
            // 
            // comboBoxRecurrenceType
            // 
            resources.ApplyResources(this.comboBoxRecurrenceType, "comboBoxRecurrenceType");
            this.comboBoxRecurrenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecurrenceType.Name = "comboBoxRecurrenceType";
            this.comboBoxRecurrenceType.SelectedIndexChanged += new System.EventHandler(this.Recurrence_Changed);
            // 
            // checkBoxMonday
            // 
            resources.ApplyResources(this.checkBoxMonday, "checkBoxMonday");
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // checkBoxTuesday
            // 
            resources.ApplyResources(this.checkBoxTuesday, "checkBoxTuesday");
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxWednesday
            // 
            resources.ApplyResources(this.checkBoxWednesday, "checkBoxWednesday");
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxThursday
            // 
            resources.ApplyResources(this.checkBoxThursday, "checkBoxThursday");
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // checkBoxFriday
            // 
            resources.ApplyResources(this.checkBoxFriday, "checkBoxFriday");
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaturday
            // 
            resources.ApplyResources(this.checkBoxSaturday, "checkBoxSaturday");
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSunday
            // 
            resources.ApplyResources(this.checkBoxSunday, "checkBoxSunday");
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // labelDay
            // 
            resources.ApplyResources(this.labelDay, "labelDay");
            this.labelDay.Name = "labelDay";
            // 
            // numericUpDownDay
            // 
            resources.ApplyResources(this.numericUpDownDay, "numericUpDownDay");
            this.numericUpDownDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDownDay.Name = "numericUpDownDay";
            // 
            // labelMonth
            // 
            resources.ApplyResources(this.labelMonth, "labelMonth");
            this.labelMonth.Name = "labelMonth";
            // 
            // numericUpDownMonth
            // 
            resources.ApplyResources(this.numericUpDownMonth, "numericUpDownMonth");
            this.numericUpDownMonth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMonth.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDownMonth.Name = "numericUpDownMonth";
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
            // AddEditUserEventForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.dateTimePickerTime);
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.checkBoxForAllUsers);
            this.Controls.Add(this.checkBoxRecurrence);
            this.Controls.Add(this.groupBoxRecurrence);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "AddEditUserEventForm";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonth)).EndInit();
            this.groupBoxRecurrence.ResumeLayout(false);
            this.groupBoxRecurrence.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.CheckBox checkBoxForAllUsers;
        private System.Windows.Forms.CheckBox checkBoxRecurrence;
        private System.Windows.Forms.GroupBox groupBoxRecurrence;
        private System.Windows.Forms.ComboBox comboBoxRecurrenceType;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.Label labelDay;
        private System.Windows.Forms.NumericUpDown numericUpDownDay;
        private System.Windows.Forms.Label labelMonth;
        private System.Windows.Forms.NumericUpDown numericUpDownMonth;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
