using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate;
using GALBEVIK.LORVORIX.Protocol.Messages;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// The forms of vessel info, gear on board, conversion factors and exported reports, as MainForm's menus
    /// open them. Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class JobsTests : TemplateDatabaseTests
    {
        /// <summary>
        /// Runs start, which opens a dialog of type T; fill drives that dialog once it shows.
        /// </summary>
        static void WithDialog<T>(Action start, Action<T> fill) where T : Form
        {
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    fill(dialog);
                };
                timer.Start();
                start();
            }
        }

        static void ClickLink(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// Pumps messages until done, closing the message boxes that show meanwhile.
        /// </summary>
        static void WaitUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.Close();
                };
                timer.Start();
                while (!done() && DateTime.Now < end)
                    Application.DoEvents();
            }
            Assert.True(done());
        }

        [Fact]
        public void GearCreatedOnBoardIsStoredAndListed()
        {
            using (var form = new FishingGearOnBoardManagementForm())
            {
                form.Show();
                WithDialog<FishingGearPropertiesForm>(() => ClickLink(Find<LinkLabel>(form, "linkCreate")), props =>
                {
                    Find<TextBox>(props, "txName").Text = "Longline 1";
                    Find<ComboBox>(props, "cbGearType").SelectedIndex = 0;
                    Find<TextBox>(props, "txAverageNumberOfHooks").Text = "1200";
                    Find<Button>(props, "buttonOk").PerformClick();
                });
                Assert.Equal("Longline 1", Find<ListView>(form, "listViewGears").Items.Cast<ListViewItem>().Last().Text);
            }
            List<FishingGear> stored;
            Assert.True(DataAccessManager.DataAccess.GetFishingGearOnBoard(out stored));
            FishingGear gear = stored.Single(g => g.Name == "Longline 1");
            Assert.Equal(1200, gear.AverageNumberOfHooks);
            Assert.Equal(FishingGearManager.GearTypes[0].ID, gear.Type.ID);
        }

        [Fact]
        public void VesselInfoIsSavedInTheUserSettings()
        {
            using (var form = new SetVesselInfo())
            {
                form.Show();
                Find<TextBox>(form, "txRadioCallSign").Text = " CSAB1 ";
                Find<TextBox>(form, "txVesselName").Text = "Santa Maria";
                Find<TextBox>(form, "txSkipperAddress").Text = "Rua do Cais 1\r\n2750 Cascais";
                Find<Button>(form, "buttonOk").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("CSAB1", UserSettingsMapper.Instance.Find("VesselRadioCallSign").Value);
            Assert.Equal("Santa Maria", ApplicationUserSettings.VesselName);
            Assert.Equal("Rua do Cais 1\n2750 Cascais", ApplicationUserSettings.VesselSkipperAddress);
        }

        [Fact]
        public void ImportedConversionFactorsReplaceTheGroupsOwnAndAreExported()
        {
            string file = Path.Combine(folder, "factors.txt");
            File.WriteAllText(file, "header\r\nEU\t#NULL\tCOD\tGUT\tFRO\t2\r\n");
            string status;
            using (var form = new ImportConvFactorsForm(file))
            {
                form.Show();
                WaitUntil(() => Find<Button>(form, "buttonClose").Enabled);
                status = Find<Label>(form, "labelStatus").Text;
            }
            List<FishConversionFactor> factors = FishConversionFactorsMapper.Instance.LoadAll(null);
            Assert.True(factors.Count == 1, status);
            FishConversionFactor factor = factors[0];
            Assert.Equal("COD", factor.FAOSpecie.AlphaCode);
            Assert.Equal(2.0, factor.ConversionFactor);

            string exported = Path.Combine(folder, "exported.txt");
            FishProcessingManager.ExportConvertionFactorsToFile(exported);
            Assert.Equal("EU\t#NULL\tCOD\tGUT\tFRO\t2", File.ReadAllLines(exported).Last());
        }

        [Fact]
        public void ReportExportIsListedInTheHistory()
        {
            var user = new BELNETEC.LORVORIX.Model.User { LoginName = "skipper", UserName = "Skipper", PasswordEncrypted = "x", Address = "a\nb" };
            Assert.True(UserManager.CreateUser(user));
            UserManager.LoginUser(user);
            try
            {
                ReportsManager.ExportReportsToPDF(new List<ReportDBData>(), 7, folder);
            }
            finally
            {
                UserManager.LogoutUser();
            }
            using (var form = new BELNETEC.LORVORIX.Reports.ReportExportOperationsForm())
            {
                form.Show();
                ListViewItem row = Find<ListView>(form, "listViewOperations").Items.Cast<ListViewItem>().Single();
                Assert.Equal("Skipper", row.SubItems[1].Text);
                Assert.Equal("7", row.SubItems[2].Text);
            }
        }

        [Fact]
        public void EntitiesUpdateCompletesInItsDialog()
        {
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "AppData"));
            try
            {
                // An update as the authority sends it, kept by UpdatesManager as the pending update that MainForm applies at its start.
                var tuna = new FAOSpecie { ID = 901, AlphaCode = "BFT", ISSCAAPGroupID = 36, Name_EN = "Atlantic bluefin tuna", Name_PT = "Atum-rabilho", ScientificName = "Thunnus thynnus" };
                UpdatesManager.Instance.NewEntitiesDBUpdate(new DBEntitiesUpdateDataMessage(7, 2,
                    new List<EntityUpdateOperation> { new EntityUpdateOperation(ModificationType.Added, tuna) }).Serialize());
                Assert.True(UpdatesManager.Instance.NewUpdate);
                using (var form = new BELNETEC.LORVORIX.Update.DBEntitiesUpdateForm(null))
                {
                    form.Show();
                    WaitUntil(() => Find<Button>(form, "buttonClose").Enabled);
                    Assert.Equal(100, Find<ProgressBar>(form, "progressBar1").Value);
                    Assert.Equal("The monitoring software is working with the latest version.", Find<Label>(form, "labelStatus").Text);
                }
                Assert.Equal(2, ApplicationUserSettings.EntitiesDBDataVersion);
                Assert.Equal("Atlantic bluefin tuna", FAOSpeciesMapper.Instance.FindByAlphaCode("BFT").Name_EN);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }
    }
}
