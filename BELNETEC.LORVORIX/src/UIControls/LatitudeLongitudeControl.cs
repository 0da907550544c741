using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// A position typed as latitude and longitude, each in degrees and decimal minutes with its
    /// hemisphere. The parsing and range checks are those of LatLonEditBoxControl.
    /// </summary>
    public class LatitudeLongitudeControl : UserControl
    {
        private LatLonEditBoxControl latitudeBox;
        private LatLonEditBoxControl longitudeBox;
        private bool mSettingValue;

        public LatitudeLongitudeControl()
        {
            Label latitudeLabel = new Label();
            Label longitudeLabel = new Label();
            latitudeBox = new LatLonEditBoxControl();
            longitudeBox = new LatLonEditBoxControl();
            this.SuspendLayout();

            latitudeLabel.Text = "Latitude:";
            latitudeLabel.AutoSize = true;
            latitudeLabel.Location = new Point(3, 10);
            longitudeLabel.Text = "Longitude:";
            longitudeLabel.AutoSize = true;
            longitudeLabel.Location = new Point(3, 52);

            latitudeBox.Name = "latitudeBox";
            latitudeBox.IsLatitude = true;
            latitudeBox.Location = new Point(75, 3);
            longitudeBox.Name = "longitudeBox";
            longitudeBox.IsLatitude = false;
            longitudeBox.Location = new Point(75, 45);
            latitudeBox.LatitudeLongitudeChanged += new EventHandler(box_LatitudeLongitudeChanged);
            longitudeBox.LatitudeLongitudeChanged += new EventHandler(box_LatitudeLongitudeChanged);

            this.Controls.Add(latitudeLabel);
            this.Controls.Add(latitudeBox);
            this.Controls.Add(longitudeLabel);
            this.Controls.Add(longitudeBox);
            this.Size = new Size(343, 93);
            this.AutoSize = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Latitude
        {
            get { return latitudeBox.LatitudeLongitude; }
            set { SetValue(latitudeBox, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Longitude
        {
            get { return longitudeBox.LatitudeLongitude; }
            set { SetValue(longitudeBox, value); }
        }

        /// <summary>
        /// True when the latitude box is empty. The boxes are read again first, so a position
        /// erased by the user reads as null.
        /// </summary>
        public bool IsLatitudeNull
        {
            get { Validate(); return latitudeBox.LatitudeLongitude == LatLonEditBoxControl.NullValue; }
        }

        public bool IsLongitudeNull
        {
            get { Validate(); return longitudeBox.LatitudeLongitude == LatLonEditBoxControl.NullValue; }
        }

        /// <summary>
        /// True once the user has typed a position; setting a value from code leaves it as is.
        /// </summary>
        [DefaultValue(false)]
        public bool WasChangedByUser { get; set; }

        /// <summary>
        /// True when both boxes hold a position in range; an empty box reads as null.
        /// </summary>
        public new bool Validate()
        {
            mSettingValue = true;
            try
            {
                // Both are checked, so each box shows its own error mark.
                bool latitudeValid = latitudeBox.Validate();
                bool longitudeValid = longitudeBox.Validate();
                return latitudeValid && longitudeValid;
            }
            finally
            {
                mSettingValue = false;
            }
        }

        /// <summary>
        /// Empties both boxes; both positions then read as null.
        /// </summary>
        public void Clear()
        {
            latitudeBox.Clear();
            longitudeBox.Clear();
            Validate();
        }

        private void SetValue(LatLonEditBoxControl box, double value)
        {
            mSettingValue = true;
            try
            {
                box.LatitudeLongitude = value;
            }
            finally
            {
                mSettingValue = false;
            }
        }

        private void box_LatitudeLongitudeChanged(object sender, EventArgs e)
        {
            if (!mSettingValue)
                WasChangedByUser = true;
        }
    }
}
