namespace BELNETEC.LORVORIX.UIControls
{
    partial class AreaPortPickerControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão a ser utilizados.
        /// </summary>
        /// <param name="disposing">true se for necessário eliminar os recursos geridos; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaPortPickerControl));
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            // 
            // gradientLabel1
            // 
            this.gradientLabel1.AccessibleDescription = null;
            this.gradientLabel1.AccessibleName = null;
            resources.ApplyResources(this.gradientLabel1, "gradientLabel1");
            this.gradientLabel1.BackgroundImage = null;
            this.gradientLabel1.Font = null;
            this.gradientLabel1.LabelText = "Selecção de Porto";
            // 
            // panelControls
            // 
            this.panelControls.AccessibleDescription = null;
            this.panelControls.AccessibleName = null;
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.BackgroundImage = null;
            this.panelControls.Font = null;
            // 
            // AreaPortPickerControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.LevelsCount = 2;
            this.Name = "AreaPortPickerControl";
            this.ShowTitle = false;
            this.Title = "Selecção de Porto";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
