namespace BELNETEC.LORVORIX
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.gradientLabel1 = new BELNETEC.LORVORIX.UIControls.GradientLabel();
            this.gradientLabel2 = new BELNETEC.LORVORIX.UIControls.GradientLabel();
            this.crDataGridView1 = new BELNETEC.LORVORIX.UIControls.CRDataGridView();
            this.crDataGridView2 = new BELNETEC.LORVORIX.UIControls.CRDataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.crTextBox5 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.crTextBox6 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.crTextBox4 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.crTextBox3 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.userControl11 = new BELNETEC.LORVORIX.UserControl1();
            this.crTextBox2 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.crTextBox1 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.crDateTimePicker1 = new BELNETEC.LORVORIX.UIControls.CRDateTimePicker();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.userControl12 = new BELNETEC.LORVORIX.UserControl1();
            this.latLonDateControl1 = new BELNETEC.LORVORIX.UIControls.LatLonDateControl();
            this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPickerGenericControl();
            this.crTextBox7 = new BELNETEC.LORVORIX.UIControls.CRTextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.mTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crDataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crDataGridView2)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage5);
            this.mTabControl.Size = new System.Drawing.Size(917, 469);
            this.mTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.mTabControl_Selected);
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(909, 440);
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            // 
            // tabPage2
            // 
            this.tabPage2.Size = new System.Drawing.Size(781, 322);
            // 
            // genericWizPage1
            // 
            this.genericWizPage1.Controls.Add(this.crDataGridView2);
            this.genericWizPage1.HeaderHeight = 80;
            this.genericWizPage1.PageTitle = "test\r\nnewu line";
            this.genericWizPage1.Size = new System.Drawing.Size(903, 434);
            this.genericWizPage1.Load += new System.EventHandler(this.genericWizPage1_Load);
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.gradientLabel1);
            this.genericWizPage2.Controls.Add(this.gradientLabel2);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.crDataGridView1);
            this.genericWizPage2.Size = new System.Drawing.Size(775, 316);
            this.genericWizPage2.Load += new System.EventHandler(this.genericWizPage2_Load);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 100);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Data Grid Sample:";
            // 
            // gradientLabel1
            // 
            this.gradientLabel1.LabelText = "Text";
            this.gradientLabel1.Location = new System.Drawing.Point(32767, 32767);
            this.gradientLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.gradientLabel1.Name = "gradientLabel1";
            this.gradientLabel1.Size = new System.Drawing.Size(32767, 4206);
            this.gradientLabel1.TabIndex = 15;
            // 
            // gradientLabel2
            // 
            this.gradientLabel2.LabelText = "Text 1";
            this.gradientLabel2.Location = new System.Drawing.Point(32767, 14845);
            this.gradientLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.gradientLabel2.Name = "gradientLabel2";
            this.gradientLabel2.Size = new System.Drawing.Size(21566, 2776);
            this.gradientLabel2.TabIndex = 16;
            // 
            // crDataGridView1
            // 
            this.crDataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.crDataGridView1.Location = new System.Drawing.Point(18, 126);
            this.crDataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.crDataGridView1.Name = "crDataGridView1";
            this.crDataGridView1.Size = new System.Drawing.Size(738, 171);
            this.crDataGridView1.TabIndex = 17;
            // 
            // crDataGridView2
            // 
            this.crDataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crDataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.crDataGridView2.Location = new System.Drawing.Point(19, 95);
            this.crDataGridView2.Margin = new System.Windows.Forms.Padding(4);
            this.crDataGridView2.Name = "crDataGridView2";
            this.crDataGridView2.Size = new System.Drawing.Size(865, 320);
            this.crDataGridView2.TabIndex = 9;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage3);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(781, 322);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Enter += new System.EventHandler(this.tabPage3_Enter);
            // 
            // genericWizPage3
            // 
            this.genericWizPage3.AutoSize = true;
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.crTextBox5);
            this.genericWizPage3.Controls.Add(this.crTextBox6);
            this.genericWizPage3.Controls.Add(this.crTextBox4);
            this.genericWizPage3.Controls.Add(this.crTextBox3);
            this.genericWizPage3.Controls.Add(this.userControl11);
            this.genericWizPage3.Controls.Add(this.crTextBox2);
            this.genericWizPage3.Controls.Add(this.textBox4);
            this.genericWizPage3.Controls.Add(this.crTextBox1);
            this.genericWizPage3.Controls.Add(this.textBox2);
            this.genericWizPage3.Controls.Add(this.textBox3);
            this.genericWizPage3.Controls.Add(this.crDateTimePicker1);
            this.genericWizPage3.Controls.Add(this.textBox1);
            this.genericWizPage3.Controls.Add(this.comboBox1);
            this.genericWizPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericWizPage3.HeaderHeight = 65;
            this.genericWizPage3.Location = new System.Drawing.Point(3, 3);
            this.genericWizPage3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.genericWizPage3.Name = "genericWizPage3";
            this.genericWizPage3.Padding = new System.Windows.Forms.Padding(15);
            this.genericWizPage3.PageTitle = "Wizard Page Title";
            this.genericWizPage3.Size = new System.Drawing.Size(775, 316);
            this.genericWizPage3.TabIndex = 0;
            // 
            // crTextBox5
            // 
            this.crTextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crTextBox5.Location = new System.Drawing.Point(512, 140);
            this.crTextBox5.Name = "crTextBox5";
            this.crTextBox5.Size = new System.Drawing.Size(100, 23);
            this.crTextBox5.TabIndex = 23;
            // 
            // crTextBox6
            // 
            this.crTextBox6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.crTextBox6.Location = new System.Drawing.Point(628, 104);
            this.crTextBox6.Name = "crTextBox6";
            this.crTextBox6.Size = new System.Drawing.Size(100, 23);
            this.crTextBox6.TabIndex = 24;
            // 
            // crTextBox4
            // 
            this.crTextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crTextBox4.Location = new System.Drawing.Point(512, 104);
            this.crTextBox4.Name = "crTextBox4";
            this.crTextBox4.Size = new System.Drawing.Size(100, 23);
            this.crTextBox4.TabIndex = 22;
            // 
            // crTextBox3
            // 
            this.crTextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crTextBox3.Location = new System.Drawing.Point(512, 328);
            this.crTextBox3.Name = "crTextBox3";
            this.crTextBox3.Size = new System.Drawing.Size(100, 23);
            this.crTextBox3.TabIndex = 21;
            // 
            // userControl11
            // 
            this.userControl11.BackColor = System.Drawing.Color.Transparent;
            this.userControl11.ForeColor = System.Drawing.Color.Black;
            this.userControl11.Location = new System.Drawing.Point(18, 178);
            this.userControl11.Name = "userControl11";
            this.userControl11.ShowTitle = false;
            this.userControl11.Size = new System.Drawing.Size(463, 240);
            this.userControl11.TabIndex = 25;
            // 
            // crTextBox2
            // 
            this.crTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crTextBox2.Location = new System.Drawing.Point(512, 288);
            this.crTextBox2.Name = "crTextBox2";
            this.crTextBox2.Size = new System.Drawing.Size(100, 23);
            this.crTextBox2.TabIndex = 20;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(512, 245);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 23);
            this.textBox4.TabIndex = 19;
            // 
            // crTextBox1
            // 
            this.crTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crTextBox1.Location = new System.Drawing.Point(512, 200);
            this.crTextBox1.Name = "crTextBox1";
            this.crTextBox1.Size = new System.Drawing.Size(100, 23);
            this.crTextBox1.TabIndex = 18;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(357, 140);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 23);
            this.textBox2.TabIndex = 17;
            // 
            // textBox3
            // 
            this.textBox3.ForeColor = System.Drawing.Color.Olive;
            this.textBox3.Location = new System.Drawing.Point(18, 102);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 23);
            this.textBox3.TabIndex = 15;
            this.textBox3.Text = "dsfghbsfgth";
            // 
            // crDateTimePicker1
            // 
            this.crDateTimePicker1.BackColor = System.Drawing.SystemColors.Window;
            this.crDateTimePicker1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.crDateTimePicker1.Location = new System.Drawing.Point(281, 102);
            this.crDateTimePicker1.Name = "crDateTimePicker1";
            this.crDateTimePicker1.Size = new System.Drawing.Size(200, 23);
            this.crDateTimePicker1.TabIndex = 16;
            // 
            // textBox1
            // 
            this.textBox1.ForeColor = AppDesign.Default.WizTextColor;
            this.textBox1.Location = new System.Drawing.Point(18, 140);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 23);
            this.textBox1.TabIndex = 13;
            this.textBox1.Text = "gaetrghstr";
            // 
            // comboBox1
            // 
            this.comboBox1.ForeColor = System.Drawing.Color.Olive;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(152, 102);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 24);
            this.comboBox1.TabIndex = 12;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage4);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(781, 322);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            this.genericWizPage4.AutoSize = true;
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.userControl12);
            this.genericWizPage4.Controls.Add(this.latLonDateControl1);
            this.genericWizPage4.Controls.Add(this.latitudeLongitudeControl1);
            this.genericWizPage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericWizPage4.HeaderHeight = 65;
            this.genericWizPage4.Location = new System.Drawing.Point(3, 3);
            this.genericWizPage4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.genericWizPage4.Name = "genericWizPage4";
            this.genericWizPage4.Padding = new System.Windows.Forms.Padding(15);
            this.genericWizPage4.PageTitle = "Wizard Page Title";
            this.genericWizPage4.Size = new System.Drawing.Size(775, 316);
            this.genericWizPage4.TabIndex = 0;
            // 
            // userControl12
            // 
            this.userControl12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.userControl12.BackColor = System.Drawing.Color.Transparent;
            this.userControl12.ForeColor = System.Drawing.Color.Black;
            this.userControl12.Location = new System.Drawing.Point(18, 88);
            this.userControl12.Name = "userControl12";
            this.userControl12.ShowTitle = false;
            this.userControl12.Size = new System.Drawing.Size(409, 210);
            this.userControl12.TabIndex = 9;
            // 
            // latLonDateControl1
            // 
            this.latLonDateControl1.BackColor = System.Drawing.Color.Transparent;
            this.latLonDateControl1.DateTime = new System.DateTime(2010, 8, 26, 18, 29, 30, 109);
            this.latLonDateControl1.Location = new System.Drawing.Point(472, 200);
            this.latLonDateControl1.Name = "latLonDateControl1";
            this.latLonDateControl1.ShowHour = false;
            ((BELNETEC.LORVORIX.UIControls.CRGroupBox)(this.latLonDateControl1)).ShowTitle = false;
            this.latLonDateControl1.Size = new System.Drawing.Size(349, 216);
            this.latLonDateControl1.TabIndex = 11;
            ((BELNETEC.LORVORIX.UIControls.CRGroupBox)(this.latLonDateControl1)).Title = "Data e Posição";
            this.latLonDateControl1.DataUpdated += new System.EventHandler(this.latLonDateControl1_DataUpdated);
            // 
            // latitudeLongitudeControl1
            // 
            this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
            this.latitudeLongitudeControl1.Location = new System.Drawing.Point(507, 101);
            this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
            this.latitudeLongitudeControl1.Size = new System.Drawing.Size(281, 93);
            this.latitudeLongitudeControl1.TabIndex = 10;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage5);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(781, 322);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Enter += new System.EventHandler(this.tabPage5_Enter);
            // 
            // genericWizPage5
            // 
            this.genericWizPage5.AutoSize = true;
            this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage5.Controls.Add(this.fishZonePickerControl1);
            this.genericWizPage5.Controls.Add(this.crTextBox7);
            this.genericWizPage5.Controls.Add(this.textBox5);
            this.genericWizPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericWizPage5.HeaderHeight = 65;
            this.genericWizPage5.Location = new System.Drawing.Point(3, 3);
            this.genericWizPage5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.genericWizPage5.Name = "genericWizPage5";
            this.genericWizPage5.Padding = new System.Windows.Forms.Padding(15);
            this.genericWizPage5.PageTitle = "Wizard Page Title";
            this.genericWizPage5.Size = new System.Drawing.Size(775, 316);
            this.genericWizPage5.TabIndex = 0;
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            this.fishZonePickerControl1.Location = new System.Drawing.Point(18, 106);
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
            this.fishZonePickerControl1.ShowTitle = false;
            this.fishZonePickerControl1.Size = new System.Drawing.Size(440, 173);
            this.fishZonePickerControl1.TabIndex = 9;
            this.fishZonePickerControl1.Title = "Zona de Pesca";
            this.fishZonePickerControl1.SelectedAreaChanged += new System.EventHandler(this.fishZonePickerControl1_DataSelected);
            // 
            // crTextBox7
            // 
            this.crTextBox7.ForeColor = System.Drawing.Color.RoyalBlue;
            this.crTextBox7.Location = new System.Drawing.Point(568, 194);
            this.crTextBox7.Name = "crTextBox7";
            this.crTextBox7.Size = new System.Drawing.Size(100, 23);
            this.crTextBox7.TabIndex = 11;
            this.crTextBox7.Text = "rhyjghuf";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(568, 147);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 23);
            this.textBox5.TabIndex = 10;
            this.textBox5.Text = "gdfhgdfj";
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(917, 512);
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.mTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crDataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crDataGridView2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private BELNETEC.LORVORIX.UIControls.GradientLabel gradientLabel1;
        private BELNETEC.LORVORIX.UIControls.GradientLabel gradientLabel2;
        private BELNETEC.LORVORIX.UIControls.CRDataGridView crDataGridView1;
        private BELNETEC.LORVORIX.UIControls.CRDataGridView crDataGridView2;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox3;
        private BELNETEC.LORVORIX.UIControls.CRDateTimePicker crDateTimePicker1;
        private System.Windows.Forms.TextBox textBox2;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox1;
        private System.Windows.Forms.TextBox textBox4;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox2;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox3;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox4;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox5;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox6;
        private BELNETEC.LORVORIX.UserControl1 userControl11;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private BELNETEC.LORVORIX.UserControl1 userControl12;
        private BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl latitudeLongitudeControl1;
        private BELNETEC.LORVORIX.UIControls.LatLonDateControl latLonDateControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
        private BELNETEC.LORVORIX.UIControls.AreaPickerGenericControl fishZonePickerControl1;
        private BELNETEC.LORVORIX.UIControls.CRTextBox crTextBox7;
        private System.Windows.Forms.TextBox textBox5;
    }
}
