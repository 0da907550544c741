using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using Xunit;

namespace Main.Tests
{
    public class LatLonTests
    {
        private static void Type(Control control, string box, string field, string text)
        {
            Control edit = control.Controls.Find(box, true)[0];
            ((MaskedTextBox)edit.Controls.Find(field, true)[0]).Text = text;
        }

        [Fact]
        public void AGoodPositionIsAcceptedAndABadOneRefused()
        {
            using (var control = new LatitudeLongitudeControl())
            {
                control.Latitude = 38.5;
                control.Longitude = -9.25;
                Assert.True(control.Validate());
                Assert.Equal(38.5, control.Latitude, 3);
                Assert.Equal(-9.25, control.Longitude, 3);
                Assert.False(control.WasChangedByUser);

                Type(control, "longitudeBox", "maskedTextBox1", "190");
                Assert.False(control.Validate());
            }
        }

        [Fact]
        public void TheDateTimePositionControlGivesBackTheTimeAndPositionItWasGiven()
        {
            using (var control = new LORVORIXDateTimeLatLongControl())
            {
                var time = new System.DateTime(2024, 5, 1, 10, 30, 0);
                var stored = new BELNETEC.LORVORIX.Protocol.Model.LatLongTime { TimeUTC = time, LatitudeDegrees = 41.25, LongitudeDegrees = -8.5 };
                control.SetLatLonTime(stored);

                Assert.True(control.Validate());
                var read = control.GetLatLonTime();
                Assert.Equal(time, read.TimeUTC);
                Assert.Equal(41.25, read.LatitudeDegrees, 3);
                Assert.Equal(-8.5, read.LongitudeDegrees, 3);
            }
        }

        [Fact]
        public void AnErasedPositionReadsAsNull()
        {
            using (var control = new LatitudeLongitudeControl())
            {
                control.Latitude = 38.5;
                Assert.False(control.IsLatitudeNull);
                control.Clear();
                Assert.True(control.IsLatitudeNull);
                Assert.True(control.IsLongitudeNull);
            }
        }
    }
}
