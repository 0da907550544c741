using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Properties;
using Point = System.Drawing.Point;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// Where and when a catch report is made: the UTC time and position, and the relevant area
    /// (zone, rectangle, economic zone) that holds it.
    /// </summary>
    public class CoordinatesAndAreaSelectionControl : UserControl
    {
        private LORVORIXDateTimeLatLongControl dateTimeLatLongControl;
        private RelevantAreaPickerControl relevantAreaPickerControl;
        private Button buttonAreaFromPosition;

        public CoordinatesAndAreaSelectionControl()
        {
            dateTimeLatLongControl = new LORVORIXDateTimeLatLongControl();
            relevantAreaPickerControl = new RelevantAreaPickerControl();
            buttonAreaFromPosition = new Button();
            this.SuspendLayout();

            dateTimeLatLongControl.Name = "dateTimeLatLongControl";
            dateTimeLatLongControl.Location = new Point(3, 3);
            buttonAreaFromPosition.Name = "buttonAreaFromPosition";
            buttonAreaFromPosition.Text = "Area of this position";
            buttonAreaFromPosition.AutoSize = true;
            buttonAreaFromPosition.Location = new Point(3, 136);
            buttonAreaFromPosition.Click += delegate { SelectAreaFromPosition(); };
            relevantAreaPickerControl.Name = "relevantAreaPickerControl";
            relevantAreaPickerControl.Location = new Point(353, 3);
            // The date and position control grows with its boxes (AutoSize): the picker stays beside it.
            dateTimeLatLongControl.SizeChanged += delegate { relevantAreaPickerControl.Left = dateTimeLatLongControl.Right + 7; };

            this.Controls.Add(dateTimeLatLongControl);
            this.Controls.Add(buttonAreaFromPosition);
            this.Controls.Add(relevantAreaPickerControl);
            this.Size = new Size(700, 260);
            this.AutoSize = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// When true, the area is taken from the position each time the initial values are set.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoPosition { get; set; } = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LatLongTime LatLonTime
        {
            get { return dateTimeLatLongControl.GetLatLonTime(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelevantArea RelevantArea
        {
            get { return relevantAreaPickerControl.SelectedRelevantArea; }
        }

        /// <summary>
        /// Now, at the vessel's last GPS position.
        /// </summary>
        public void SetInitialValues()
        {
            dateTimeLatLongControl.DateTime = DateTime.UtcNow;
            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                dateTimeLatLongControl.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
                dateTimeLatLongControl.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
                if (AutoPosition)
                    SelectAreaFromPosition();
            }
        }

        /// <summary>
        /// Now, at the vessel's last GPS position, in the given area.
        /// </summary>
        public void SetInitialValues(Area area)
        {
            SetInitialValues();
            if (area != null)
                relevantAreaPickerControl.SelectArea(area);
        }

        /// <summary>
        /// A stored time, position and area.
        /// </summary>
        public void SetInitialValues(LatLongTime latLonTime, RelevantArea relevantArea)
        {
            dateTimeLatLongControl.SetLatLonTime(latLonTime);
            relevantAreaPickerControl.SelectArea(relevantArea);
        }

        /// <summary>
        /// A valid time and position, and an area; a refusal is told to the user.
        /// </summary>
        public new bool Validate()
        {
            if (!dateTimeLatLongControl.Validate())
                return false;

            if (!relevantAreaPickerControl.HasAnySelectedArea)
            {
                MessageBox.Show(this, Resources.MustSelectArea, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private void SelectAreaFromPosition()
        {
            if (!dateTimeLatLongControl.IsLatitudeNull && !dateTimeLatLongControl.IsLongitudeNull)
                relevantAreaPickerControl.SelectAreaFromCoordinates(dateTimeLatLongControl.Latitude, dateTimeLatLongControl.Longitude);
        }
    }
}
