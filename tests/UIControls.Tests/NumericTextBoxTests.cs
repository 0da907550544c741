using System.Windows.Forms;
using BELNETEC.Utilities.UIControls;
using Xunit;

namespace UIControls.Tests
{
    public class NumericTextBoxTests
    {
        // Clearing a box puts "0" in it; a digit typed next must replace that zero, not go before it.
        [Fact]
        public void ADigitTypedAfterClearingReplacesTheZero()
        {
            using (var intBox = new IntTextBox { Text = "12" })
            using (var doubleBox = new DoubleTextBox { Text = "12" })
            {
                intBox.Text = "";
                intBox.SelectedText = "5";
                doubleBox.Text = "";
                doubleBox.SelectedText = "5";

                Assert.Equal(5, intBox.Value);
                Assert.Equal(5, doubleBox.Value);
            }
        }
    }
}
