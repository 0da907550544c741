using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Operations;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The species picker on a working copy of the shipped entities template (DataBase/*.mdb, built from 007's SQL).
    /// </summary>
    public class SpeciePickerTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-main-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void ThePickerListsTheSpeciesOfTheTemplateDatabase()
        {
            var da = new BELNETEC.LORVORIX.DataAccess.DataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), folder, "AB 1");
            bool recover;
            da.InitAndCopyDBs(false, out recover);
            FAOSpeciesMapper.Instance.SetDBConnectionSettings(new ConnectionStringSettings("DB", da.EntitiesDBConnectionString, "System.Data.OleDb"));
            string[] codes = FAOSpeciesMapper.Instance.GetAlphaCodesArray();

            using (var form = new Form { ShowInTaskbar = false })
            {
                var picker = new SpecieFAOTypeSelectControl();
                form.Controls.Add(picker);
                form.Show();
                var list = (ComboBox)picker.Controls.Find("cbSpecie", true)[0];

                Assert.NotEmpty(codes);
                Assert.Equal(codes.OrderBy(c => c, StringComparer.Ordinal), list.Items.Cast<object>().Select(i => i.ToString().Split(' ')[0]));

                list.Text = codes[0].ToLowerInvariant();
                Assert.Equal(codes[0], picker.SelectedSpecieFAOCode);
                list.Text = "no such species";
                Assert.Null(picker.SelectedSpecieFAOCode);
            }
        }
    }
}
