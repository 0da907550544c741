namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepControlPoint
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceControlPoint;
        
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
            this.bindingSourceControlPoint = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceControlPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceControlPoint
            // 
            this.bindingSourceControlPoint.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.ControlPointReport);
            // 
            // UserControlRepControlPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepControlPoint";
            this.Load += new System.EventHandler(this.UserControlRepControlPoint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceControlPoint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
