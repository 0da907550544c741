using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BELNETEC.LORVORIX.UIControls;
using Xunit;

namespace Main.Tests
{
    public class ResourcesTests
    {
        static readonly Assembly Exe = typeof(GenericWizardForm).Assembly;

        [Fact]
        public void EveryResourceOfTheProgramLoads()
        {
            var members = Exe.GetType("BELNETEC.LORVORIX.Properties.Resources")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(System.Drawing.Bitmap)).ToList();

            Assert.True(members.Count > 500);
            Assert.All(members, p => Assert.NotNull(p.GetValue(null)));
        }

        [Fact]
        public void TheDefaultSettingsStartTheProgramWithoutACertificate()
        {
            var settings = Exe.GetType("BELNETEC.LORVORIX.Properties.Settings").GetProperty("Default").GetValue(null);
            Func<string, object> get = name => settings.GetType().GetProperty(name).GetValue(settings);

            Assert.Equal("en", new CultureInfo((string)get("Language")).TwoLetterISOLanguageName);
            Assert.Equal("", get("PFXFilePath"));
            Assert.Equal("", get("PFXPassword"));
            Assert.True(((TimeSpan)get("ReportsWaitingForConfirmationTimeout")) > TimeSpan.Zero);
        }
    }
}
