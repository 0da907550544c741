namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepFishingActivityObserver
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceFishingActivityObserverRep;
        private System.Windows.Forms.BindingSource bindingSourceCapturedSpecies;
        private System.Windows.Forms.BindingSource bindingSourceDiscardedSpecies;
        private System.Windows.Forms.BindingSource bindingSourceUndersizeSpecies;
        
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceFishingActivityObserverRep = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCapturedSpecies = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceDiscardedSpecies = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceUndersizeSpecies = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivityObserverRep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCapturedSpecies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardedSpecies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUndersizeSpecies)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceFishingActivityObserverRep
            // 
            this.bindingSourceFishingActivityObserverRep.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingActivityObserverReport);
            // 
            // UserControlRepFishingActivityObserver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepFishingActivityObserver";
            this.Load += new System.EventHandler(this.UserControlRepFishingActivityObserver_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivityObserverRep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCapturedSpecies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardedSpecies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUndersizeSpecies)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
