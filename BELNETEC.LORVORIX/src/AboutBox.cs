using System;
using System.Reflection;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// The program's name, version, company and copyright, read from the assembly, and the
    /// versions of the parts it runs on.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName name = assembly.GetName();
            labelProductName.Text = Attribute<AssemblyProductAttribute>(assembly, a => a.Product) ?? labelProductName.Text;
            labelVersion.Text = string.Format(labelVersion.Text, name.Version);
            labelCompanyName.Text = Attribute<AssemblyCompanyAttribute>(assembly, a => a.Company) ?? labelCompanyName.Text;
            labelCopyright.Text = Attribute<AssemblyCopyrightAttribute>(assembly, a => a.Copyright) ?? labelCopyright.Text;

            textBoxDescription.Text = (Attribute<AssemblyDescriptionAttribute>(assembly, a => a.Description) ?? "") + "\r\n";
            foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
            {
                if (reference.Name.StartsWith("BELNETEC") || reference.Name.StartsWith("GALBEVIK"))
                    textBoxDescription.AppendText("\r\n" + reference.Name + " " + reference.Version);
            }
        }

        /// <summary>
        /// The attribute's text, or null when the assembly has none (or an empty one).
        /// </summary>
        private static string Attribute<T>(Assembly assembly, Func<T, string> text) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0) return null;
            string value = text((T)attributes[0]);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
