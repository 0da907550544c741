namespace BELNETEC.LORVORIX
{
    partial class FishingGearPropertiesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingGearPropertiesForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbGearType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txMeshSizeMillimetres = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txAverageNumberOfHooks = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txAverageNetLengthMeters = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txAverageNetHeightMeters = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txNumberOfNets = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txNumberOfFleets = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbTrawlType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txQuantityOfGear = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txTotalLengthOfGear = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txName
            // 
            resources.ApplyResources(this.txName, "txName");
            this.txName.Name = "txName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbGearType
            // 
            this.cbGearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbGearType, "cbGearType");
            this.cbGearType.Name = "cbGearType";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txMeshSizeMillimetres
            // 
            resources.ApplyResources(this.txMeshSizeMillimetres, "txMeshSizeMillimetres");
            this.txMeshSizeMillimetres.Name = "txMeshSizeMillimetres";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txAverageNumberOfHooks
            // 
            resources.ApplyResources(this.txAverageNumberOfHooks, "txAverageNumberOfHooks");
            this.txAverageNumberOfHooks.Name = "txAverageNumberOfHooks";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txAverageNetLengthMeters
            // 
            resources.ApplyResources(this.txAverageNetLengthMeters, "txAverageNetLengthMeters");
            this.txAverageNetLengthMeters.Name = "txAverageNetLengthMeters";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txAverageNetHeightMeters
            // 
            resources.ApplyResources(this.txAverageNetHeightMeters, "txAverageNetHeightMeters");
            this.txAverageNetHeightMeters.Name = "txAverageNetHeightMeters";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txNumberOfNets
            // 
            resources.ApplyResources(this.txNumberOfNets, "txNumberOfNets");
            this.txNumberOfNets.Name = "txNumberOfNets";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txNumberOfFleets
            // 
            resources.ApplyResources(this.txNumberOfFleets, "txNumberOfFleets");
            this.txNumberOfFleets.Name = "txNumberOfFleets";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbTrawlType
            // 
            this.cbTrawlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTrawlType, "cbTrawlType");
            this.cbTrawlType.Name = "cbTrawlType";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txQuantityOfGear
            // 
            resources.ApplyResources(this.txQuantityOfGear, "txQuantityOfGear");
            this.txQuantityOfGear.Name = "txQuantityOfGear";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txTotalLengthOfGear
            // 
            resources.ApplyResources(this.txTotalLengthOfGear, "txTotalLengthOfGear");
            this.txTotalLengthOfGear.Name = "txTotalLengthOfGear";
            // 
            // buttonOk
            // 
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // FishingGearPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbGearType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txMeshSizeMillimetres);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txAverageNumberOfHooks);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txAverageNetLengthMeters);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txAverageNetHeightMeters);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txNumberOfNets);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txNumberOfFleets);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbTrawlType);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txQuantityOfGear);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txTotalLengthOfGear);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Name = "FishingGearPropertiesForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.FishingGearPropertiesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbGearType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txMeshSizeMillimetres;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txAverageNumberOfHooks;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txAverageNetLengthMeters;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txAverageNetHeightMeters;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txNumberOfNets;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txNumberOfFleets;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbTrawlType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txQuantityOfGear;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txTotalLengthOfGear;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
    }
}
