/*
 * A user control that collects a loading port, a destination port, a loading date, consignee names
 * and addresses, a vehicle registration number and a transport document reference. The port
 * pickers, the date picker and the text boxes are public, so a containing form reads their values
 * directly and calls Validate before using them. Validate stops at the first failing check and
 * returns false. Each text field's caption label is passed to the validators as that field's name.
 */
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model.Operations;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    public class LandingTransportControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelConsigneesNames;
        private System.Windows.Forms.Label labelConsigneesAddresses;
        private System.Windows.Forms.Label labelVehicleRegNumber;
        private System.Windows.Forms.Label labelTransportDocRefNumber;
        public BELNETEC.LORVORIX.UIControls.AreaPortPickerControl areaPortPickerControlLoadingPlace;
        public BELNETEC.LORVORIX.UIControls.AreaPortPickerControl areaPortPickerControlDestinationPlace;
        public System.Windows.Forms.DateTimePicker DateTimePickerLoadingDate;
        public System.Windows.Forms.TextBox textBoxConsigneesNames;
        public System.Windows.Forms.TextBox textBoxConsigneesAddresses;
        public System.Windows.Forms.TextBox textBoxVehicleRegNumber;
        public System.Windows.Forms.TextBox textBoxTransportDocRefNumber;

        public LandingTransportControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ports are checked first: if either picker has no SelectedPort, it warns and returns
        /// false without looking at the text fields. The three required text fields then go through
        /// StringFieldValidate, and the reference number goes through OptionalStringFieldValidate
        /// instead. Each call gets the ReportSerializer constant for its field as the limit. The
        /// loading date is not checked here.
        /// </summary>
        public bool Validate()
        {
            if (this.areaPortPickerControlDestinationPlace.SelectedPort == null ||
                this.areaPortPickerControlLoadingPlace.SelectedPort == null)
            {
                MessageBox.Show(this, Resources.MustSelectPort, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Nomes consignatarios
            if (!Utils.StringFieldValidate(this.textBoxConsigneesNames.Text, this.labelConsigneesNames.Text, 
                GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_CONSIGNEES_NAMES_STRING_LENGTH_BITS))
            {
                return false;
            }

            // Moradas consignatarios
            if (!Utils.StringFieldValidate(this.textBoxConsigneesAddresses.Text, this.labelConsigneesAddresses.Text, 
                GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_CONSIGNEES_ADDRESSES_STRING_LENGTH_BITS))
            {
                return false;
            }

            // Matricula veiculo
            if (!Utils.StringFieldValidate(this.textBoxVehicleRegNumber.Text, this.labelVehicleRegNumber.Text,
                GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_VEHICLE_REG_NUMBER_STRING_LENGTH_BITS))
            {
                return false;
            }

            // Nº ref. doc. carga
            if (!Utils.OptionalStringFieldValidate(this.textBoxTransportDocRefNumber.Text, this.labelTransportDocRefNumber.Text,
                GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_TRANSPORT_DOC_REF_NUMBER_STRING_LENGTH_BITS))
            {
                return false;
            }
            
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads text, position and size for each control from the resource file, so
        /// the label captions that Validate passes on as field names live there. Both port pickers
        /// are set to two levels with their titles hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandingTransportControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DateTimePickerLoadingDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.labelConsigneesNames = new System.Windows.Forms.Label();
            this.textBoxConsigneesNames = new System.Windows.Forms.TextBox();
            this.labelConsigneesAddresses = new System.Windows.Forms.Label();
            this.textBoxConsigneesAddresses = new System.Windows.Forms.TextBox();
            this.labelVehicleRegNumber = new System.Windows.Forms.Label();
            this.textBoxVehicleRegNumber = new System.Windows.Forms.TextBox();
            this.labelTransportDocRefNumber = new System.Windows.Forms.Label();
            this.textBoxTransportDocRefNumber = new System.Windows.Forms.TextBox();
            this.areaPortPickerControlDestinationPlace = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.areaPortPickerControlLoadingPlace = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // DateTimePickerLoadingDate
            // 
            this.DateTimePickerLoadingDate.AccessibleDescription = null;
            this.DateTimePickerLoadingDate.AccessibleName = null;
            resources.ApplyResources(this.DateTimePickerLoadingDate, "DateTimePickerLoadingDate");
            this.DateTimePickerLoadingDate.BackgroundImage = null;
            this.DateTimePickerLoadingDate.CalendarFont = null;
            this.DateTimePickerLoadingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerLoadingDate.Name = "DateTimePickerLoadingDate";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // labelConsigneesNames
            // 
            this.labelConsigneesNames.AccessibleDescription = null;
            this.labelConsigneesNames.AccessibleName = null;
            resources.ApplyResources(this.labelConsigneesNames, "labelConsigneesNames");
            this.labelConsigneesNames.Font = null;
            this.labelConsigneesNames.Name = "labelConsigneesNames";
            // 
            // textBoxConsigneesNames
            // 
            this.textBoxConsigneesNames.AccessibleDescription = null;
            this.textBoxConsigneesNames.AccessibleName = null;
            resources.ApplyResources(this.textBoxConsigneesNames, "textBoxConsigneesNames");
            this.textBoxConsigneesNames.BackgroundImage = null;
            this.textBoxConsigneesNames.Font = null;
            this.textBoxConsigneesNames.Name = "textBoxConsigneesNames";
            // 
            // labelConsigneesAddresses
            // 
            this.labelConsigneesAddresses.AccessibleDescription = null;
            this.labelConsigneesAddresses.AccessibleName = null;
            resources.ApplyResources(this.labelConsigneesAddresses, "labelConsigneesAddresses");
            this.labelConsigneesAddresses.Font = null;
            this.labelConsigneesAddresses.Name = "labelConsigneesAddresses";
            // 
            // textBoxConsigneesAddresses
            // 
            this.textBoxConsigneesAddresses.AccessibleDescription = null;
            this.textBoxConsigneesAddresses.AccessibleName = null;
            resources.ApplyResources(this.textBoxConsigneesAddresses, "textBoxConsigneesAddresses");
            this.textBoxConsigneesAddresses.BackgroundImage = null;
            this.textBoxConsigneesAddresses.Font = null;
            this.textBoxConsigneesAddresses.Name = "textBoxConsigneesAddresses";
            // 
            // labelVehicleRegNumber
            // 
            this.labelVehicleRegNumber.AccessibleDescription = null;
            this.labelVehicleRegNumber.AccessibleName = null;
            resources.ApplyResources(this.labelVehicleRegNumber, "labelVehicleRegNumber");
            this.labelVehicleRegNumber.Font = null;
            this.labelVehicleRegNumber.Name = "labelVehicleRegNumber";
            // 
            // textBoxVehicleRegNumber
            // 
            this.textBoxVehicleRegNumber.AccessibleDescription = null;
            this.textBoxVehicleRegNumber.AccessibleName = null;
            resources.ApplyResources(this.textBoxVehicleRegNumber, "textBoxVehicleRegNumber");
            this.textBoxVehicleRegNumber.BackgroundImage = null;
            this.textBoxVehicleRegNumber.Font = null;
            this.textBoxVehicleRegNumber.Name = "textBoxVehicleRegNumber";
            // 
            // labelTransportDocRefNumber
            // 
            this.labelTransportDocRefNumber.AccessibleDescription = null;
            this.labelTransportDocRefNumber.AccessibleName = null;
            resources.ApplyResources(this.labelTransportDocRefNumber, "labelTransportDocRefNumber");
            this.labelTransportDocRefNumber.Font = null;
            this.labelTransportDocRefNumber.Name = "labelTransportDocRefNumber";
            // 
            // textBoxTransportDocRefNumber
            // 
            this.textBoxTransportDocRefNumber.AccessibleDescription = null;
            this.textBoxTransportDocRefNumber.AccessibleName = null;
            resources.ApplyResources(this.textBoxTransportDocRefNumber, "textBoxTransportDocRefNumber");
            this.textBoxTransportDocRefNumber.BackgroundImage = null;
            this.textBoxTransportDocRefNumber.Font = null;
            this.textBoxTransportDocRefNumber.Name = "textBoxTransportDocRefNumber";
            // 
            // areaPortPickerControlDestinationPlace
            // 
            this.areaPortPickerControlDestinationPlace.AccessibleDescription = null;
            this.areaPortPickerControlDestinationPlace.AccessibleName = null;
            resources.ApplyResources(this.areaPortPickerControlDestinationPlace, "areaPortPickerControlDestinationPlace");
            this.areaPortPickerControlDestinationPlace.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControlDestinationPlace.BackgroundImage = null;
            this.areaPortPickerControlDestinationPlace.Font = null;
            this.areaPortPickerControlDestinationPlace.LevelsCount = 2;
            this.areaPortPickerControlDestinationPlace.Name = "areaPortPickerControlDestinationPlace";
            this.areaPortPickerControlDestinationPlace.ShowTitle = false;
            this.areaPortPickerControlDestinationPlace.Title = "Selecção de Porto";
            // 
            // areaPortPickerControlLoadingPlace
            // 
            this.areaPortPickerControlLoadingPlace.AccessibleDescription = null;
            this.areaPortPickerControlLoadingPlace.AccessibleName = null;
            resources.ApplyResources(this.areaPortPickerControlLoadingPlace, "areaPortPickerControlLoadingPlace");
            this.areaPortPickerControlLoadingPlace.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControlLoadingPlace.BackgroundImage = null;
            this.areaPortPickerControlLoadingPlace.Font = null;
            this.areaPortPickerControlLoadingPlace.LevelsCount = 2;
            this.areaPortPickerControlLoadingPlace.Name = "areaPortPickerControlLoadingPlace";
            this.areaPortPickerControlLoadingPlace.ShowTitle = false;
            this.areaPortPickerControlLoadingPlace.Title = "Selecção de Porto";
            // 
            // LandingTransportControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.textBoxTransportDocRefNumber);
            this.Controls.Add(this.labelTransportDocRefNumber);
            this.Controls.Add(this.textBoxVehicleRegNumber);
            this.Controls.Add(this.labelVehicleRegNumber);
            this.Controls.Add(this.textBoxConsigneesAddresses);
            this.Controls.Add(this.labelConsigneesAddresses);
            this.Controls.Add(this.textBoxConsigneesNames);
            this.Controls.Add(this.labelConsigneesNames);
            this.Controls.Add(this.areaPortPickerControlDestinationPlace);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DateTimePickerLoadingDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.areaPortPickerControlLoadingPlace);
            this.Controls.Add(this.label1);
            this.Name = "LandingTransportControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
