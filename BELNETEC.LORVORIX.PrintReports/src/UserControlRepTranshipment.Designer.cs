namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepTranshipment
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
            this.bindingSourceTranshipment = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSpeciesOnBoard = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSpecies = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTranshipment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesOnBoard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceTranshipment
            // 
            this.bindingSourceTranshipment.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.TranshipmentReport);
            // 
            // bindingSourceSpeciesOnBoard
            // 
            this.bindingSourceSpeciesOnBoard.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourceSpecies
            // 
            this.bindingSourceSpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // UserControlRepTranshipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepTranshipment";
            this.Load += new System.EventHandler(this.UserControlRepTranshipment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTranshipment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesOnBoard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceTranshipment;
        private System.Windows.Forms.BindingSource bindingSourceSpeciesOnBoard;
        private System.Windows.Forms.BindingSource bindingSourceSpecies;
    }
}
