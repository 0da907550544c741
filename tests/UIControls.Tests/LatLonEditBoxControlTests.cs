/*
 * Tests the latitude/longitude edit control by finding its inner masked boxes and radio button by
 * name, typing text into them, then calling Validate and checking the parsed value.
 */
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using Xunit;

namespace UIControls.Tests
{
    public class LatLonEditBoxControlTests
    {
        /// <summary>
        /// Find searches nested child controls too, and indexing [0] throws if no control has that
        /// name.
        /// </summary>
        private static void Type(Control control, string name, string text)
        {
            ((MaskedTextBox)control.Controls.Find(name, true)[0]).Text = text;
        }

        [Fact]
        public void DegreesAndMinutesTypedInTheSouthAreParsedToANegativeLatitude()
        {
            using (var control = new LatLonEditBoxControl { IsLatitude = true })
            {
                Type(control, "maskedTextBox1", "38");
                Type(control, "maskedTextBox2", "30.000");
                ((RadioButton)control.Controls.Find("radioButton2", true)[0]).Checked = true;

                Assert.True(control.Validate());
                // 38 degrees and 30 minutes make 38 + 30/60 = 38.5, and choosing the south button
                // negates it to -38.5, compared to three decimal places.
                Assert.Equal(-38.5, control.LatitudeLongitude, 3);
            }
        }

        [Fact]
        public void ALatitudeOverNinetyDegreesIsRefused()
        {
            using (var control = new LatLonEditBoxControl { IsLatitude = true })
            {
                // The value set first is the baseline that the refused entry must leave in place.
                control.LatitudeLongitude = 10;
                Type(control, "maskedTextBox1", "95");

                Assert.False(control.Validate());
                Assert.Equal(10, control.LatitudeLongitude, 3);
            }
        }

        [Fact]
        public void MinutesOverSixtyAreRefused()
        {
            using (var control = new LatLonEditBoxControl { IsLatitude = false })
            {
                control.LatitudeLongitude = -8.25;
                Type(control, "maskedTextBox2", "75.000");

                Assert.False(control.Validate());
            }
        }
    }
}
