namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepTransZonalFishing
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
            this.components = new System.ComponentModel.Container();
            this.bindingSourceTransZonalFishing = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCatchOnEntry = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCatchOnExit = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCatchOnEntrySpecies = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCatchOnExitSpecies = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFAOSpecies = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransZonalFishing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntrySpecies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExitSpecies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFAOSpecies)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceTransZonalFishing
            // 
            this.bindingSourceTransZonalFishing.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.TransZonalFishingReport);
            // 
            // bindingSourceCatchOnEntry
            // 
            this.bindingSourceCatchOnEntry.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.CatchOnEntryReport);
            // 
            // bindingSourceCatchOnExit
            // 
            this.bindingSourceCatchOnExit.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.CatchOnExitReport);
            // 
            // bindingSourceCatchOnEntrySpecies
            // 
            this.bindingSourceCatchOnEntrySpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourceCatchOnExitSpecies
            // 
            this.bindingSourceCatchOnExitSpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourceFAOSpecies
            // 
            this.bindingSourceFAOSpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FAOSpecie);
            // 
            // UserControlRepTransZonalFishing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepTransZonalFishing";
            this.Load += new System.EventHandler(this.UserControlRepTransZonalFishing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransZonalFishing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntrySpecies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExitSpecies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFAOSpecies)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceTransZonalFishing;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnEntry;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnExit;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnEntrySpecies;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnExitSpecies;
        private System.Windows.Forms.BindingSource bindingSourceFAOSpecies;
    }
}
