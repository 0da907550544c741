using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The UTC date and time of an operation with its position, read and written as a
    /// LatLongTime.
    /// </summary>
    public class LORVORIXDateTimeLatLongControl : UserControl
    {
        private DateTimePicker dtpDateTime;
        private LatitudeLongitudeControl latitudeLongitudeControl;
        private DateTime mMinDateTime = DateTime.MinValue;

        public LORVORIXDateTimeLatLongControl()
        {
            Label labelDateTime = new Label();
            dtpDateTime = new DateTimePicker();
            latitudeLongitudeControl = new LatitudeLongitudeControl();
            this.SuspendLayout();

            labelDateTime.Text = "Date (UTC):";
            labelDateTime.AutoSize = true;
            labelDateTime.Location = new Point(3, 7);
            dtpDateTime.Name = "dtpDateTime";
            dtpDateTime.Format = DateTimePickerFormat.Custom;
            dtpDateTime.CustomFormat = "yyyy-MM-dd HH:mm";
            dtpDateTime.Location = new Point(78, 3);
            dtpDateTime.Width = 150;
            latitudeLongitudeControl.Name = "latitudeLongitudeControl";
            latitudeLongitudeControl.Location = new Point(0, 32);

            this.Controls.Add(labelDateTime);
            this.Controls.Add(dtpDateTime);
            this.Controls.Add(latitudeLongitudeControl);
            this.Size = new Size(343, 128);
            this.AutoSize = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DateTime DateTime
        {
            get { return dtpDateTime.Value; }
            set { dtpDateTime.Value = value; }
        }

        /// <summary>
        /// DateTime in ticks; null leaves it unchanged.
        /// </summary>
        public long? DateTimeTicks
        {
            get { return dtpDateTime.Value.Ticks; }
            set { if (value.HasValue) dtpDateTime.Value = new DateTime(value.Value); }
        }

        /// <summary>
        /// The earliest date that can be picked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime MinDateTime
        {
            get { return mMinDateTime; }
            set
            {
                mMinDateTime = value;
                dtpDateTime.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Latitude
        {
            get { return latitudeLongitudeControl.Latitude; }
            set { latitudeLongitudeControl.Latitude = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Longitude
        {
            get { return latitudeLongitudeControl.Longitude; }
            set { latitudeLongitudeControl.Longitude = value; }
        }

        public bool IsLatitudeNull
        {
            get { return latitudeLongitudeControl.IsLatitudeNull; }
        }

        public bool IsLongitudeNull
        {
            get { return latitudeLongitudeControl.IsLongitudeNull; }
        }

        [DefaultValue(false)]
        public bool WasLatLonChangedByUser
        {
            get { return latitudeLongitudeControl.WasChangedByUser; }
            set { latitudeLongitudeControl.WasChangedByUser = value; }
        }

        public LatLongTime GetLatLonTime()
        {
            LatLongTime latLonTime = new LatLongTime();
            latLonTime.TimeUTC = this.DateTime;
            latLonTime.LatitudeDegrees = this.Latitude;
            latLonTime.LongitudeDegrees = this.Longitude;
            latLonTime.LatLonChangedByUser = this.WasLatLonChangedByUser;
            return latLonTime;
        }

        /// <summary>
        /// Shows a stored position and time; null leaves the control as it is.
        /// </summary>
        public void SetLatLonTime(LatLongTime latLonTime)
        {
            if (latLonTime == null)
                return;

            this.DateTime = latLonTime.TimeUTC;
            this.Latitude = latLonTime.LatitudeDegrees;
            this.Longitude = latLonTime.LongitudeDegrees;
            this.WasLatLonChangedByUser = latLonTime.LatLonChangedByUser;
        }

        /// <summary>
        /// A valid position, at a time neither in the future nor before the current trip.
        /// </summary>
        public new bool Validate()
        {
            return ValidateIncludingFutureAndPastTripsDates(false, false);
        }

        /// <summary>
        /// Checks the position and the time; a refused value is told to the user. With
        /// includeFuture a later time than now passes; with includePastTrips, a time before the
        /// current trip's departure.
        /// </summary>
        public bool ValidateIncludingFutureAndPastTripsDates(bool includeFuture, bool includePastTrips)
        {
            if (!latitudeLongitudeControl.Validate())
                return Refuse(Resources.InvalidCoordenates);

            // A minute of margin, so a time picked just now is not in the future.
            if (!includeFuture && this.DateTime > DateTime.UtcNow.AddMinutes(1))
                return Refuse(Resources.SelectedDateCannotBeAfterDateNow);

            if (!includePastTrips && TripManager.CurrentTrip != null && this.DateTime < TripManager.CurrentTrip.DepartureDate)
                return Refuse(string.Format(Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")));

            return true;
        }

        private bool Refuse(string message)
        {
            MessageBox.Show(this, message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
