using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The login's language picker: one flag button per language. A click on another language
    /// stores it in Settings.Language and raises LanguageChanged; the program takes it at its
    /// next start.
    /// </summary>
    public class MultLangSelectControl : UserControl
    {
        public const string English = "en-GB";
        public const string Portuguese = "pt-PT";

        public event EventHandler LanguageChanged;

        public MultLangSelectControl()
        {
            this.Size = new Size(64, 28);
            AddFlag(Resources.flagEN, English, 0);
            AddFlag(Resources.flagPT, Portuguese, 32);
        }

        private void AddFlag(Image image, string culture, int left)
        {
            Button button = new Button();
            button.Name = "button" + culture;
            button.Image = image;
            button.Size = new Size(30, 26);
            button.Location = new Point(left, 0);
            button.FlatStyle = FlatStyle.Flat;
            button.Tag = culture;
            new ToolTip().SetToolTip(button, new CultureInfo(culture).NativeName);
            button.Click += delegate { SelectLanguage(culture); };
            this.Controls.Add(button);
        }

        /// <summary>
        /// Stores the language, when it differs from the one in use, and raises LanguageChanged.
        /// </summary>
        public void SelectLanguage(string culture)
        {
            if (string.Equals(culture, Settings.Default.Language, StringComparison.OrdinalIgnoreCase))
                return;

            Settings.Default.Language = culture;
            Settings.Default.Save();

            if (LanguageChanged != null)
                LanguageChanged(this, EventArgs.Empty);
        }
    }
}
