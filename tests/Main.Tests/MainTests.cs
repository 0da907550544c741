using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Reports;
using Xunit;

// Mono's X11 driver is not safe for forms shown from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Main.Tests
{
    /// <summary>
    /// The wizard base, the position controls and the species picker (issue 10), as the first-commit forms of 005 use
    /// them, on working copies of the template databases (DataBase/*.mdb, from 007). Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class MainTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-main-" + Guid.NewGuid().ToString("N"));

        public MainTests()
        {
            bool readOnly, recover;
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), folder, false, "AB 1", out readOnly, out recover);
            Assert.True(OperationsManager.Initialize());
        }

        public void Dispose()
        {
            OperationsManager.ClearTempOperation();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks the form's button and closes (answering neither OK nor Yes) the message boxes it opens; returns their count.
        /// </summary>
        static int Click(Form form, string button)
        {
            int boxes = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        boxes++;
                        f.Close();
                    }
                };
                timer.Start();
                Find<Button>(form, button).PerformClick();
            }
            return boxes;
        }

        /// <summary>
        /// Types degrees and decimal minutes into the latitude and longitude boxes of a LatitudeLongitudeControl (north, west).
        /// </summary>
        static void Type(Control position, string latDegrees, string latMinutes, string lonDegrees, string lonMinutes)
        {
            Control latitude = Find<Control>(position, "latitudeBox"), longitude = Find<Control>(position, "longitudeBox");
            Find<MaskedTextBox>(latitude, "maskedTextBox1").Text = latDegrees;
            Find<MaskedTextBox>(latitude, "maskedTextBox2").Text = latMinutes;
            Find<MaskedTextBox>(longitude, "maskedTextBox1").Text = lonDegrees;
            Find<MaskedTextBox>(longitude, "maskedTextBox2").Text = lonMinutes;
        }

        [Fact]
        public void DiscardWizardMovesPageByPageAndFinishesOnlyOnceEveryPageIsValid()
        {
            var fishing = new FishingOperation { OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity() } },
                StateEnum = StockOperationStateEnum.Finished, Reports = new List<ReportDBData> { new ReportDBData { DataTypeEnum = ReportDataTypeEnum.Data } } };
            fishing.Species = new List<Specie> { new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode("COD"), WeightOfFishKg = 100, RelevantArea = new RelevantArea { FROID = 1 } } };
            OperationsManager.InsertTempOperations(new List<StockOperation> { fishing });

            using (var form = new DiscardOperationWizardForm())
            {
                form.Show();
                var tabs = Find<TabControl>(form, "mTabControl");
                Assert.False(Find<Button>(form, "buttonFinish").Enabled);

                // Page 1: no recipient ticked.
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage1", tabs.SelectedTab.Name);
                Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
                Assert.Equal(0, Click(form, "buttonNext"));

                // Page 2: no GPS, so no position yet.
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage2", tabs.SelectedTab.Name);
                Type(form, "38", "30.000", "9", "15.000");
                Assert.Equal(0, Click(form, "buttonNext"));

                // Page 3: more cod than is on board.
                DataGridViewRow cod = Find<DataGridView>(Find<Control>(form, "specieSelectControl1"), "grid").Rows.Cast<DataGridViewRow>().Single();
                cod.Cells["colSelect"].Value = true;
                cod.Cells["colWeight"].Value = 150;
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage3", tabs.SelectedTab.Name);
                cod.Cells["colWeight"].Value = 40;
                Assert.Equal(0, Click(form, "buttonNext"));

                // Last page: holding the report back is not confirmed.
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = true;
                Assert.Equal(1, Click(form, "buttonFinish"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = false;
                Assert.Equal(0, Click(form, "buttonFinish"));
                Assert.Equal(DialogResult.OK, form.DialogResult);

                Assert.Equal(40, form.Operation.Species.Single().WeightOfFishKg);
                Assert.Equal(38.5, form.Operation.OperationData.OperationLatLongTime.LatitudeDegrees, 6);
                Assert.Equal(-9.25, form.Operation.OperationData.OperationLatLongTime.LongitudeDegrees, 6);
            }
        }

        [Fact]
        public void ControlPointWizardRefusesAPositionOutOfRangeAndKeepsAGoodOne()
        {
            // The template lists no control points.
            if (TripManager.ControlPoints.Count == 0)
                TripManager.ControlPoints.Add(new BELNETEC.LORVORIX.Protocol.Model.ItemTypes.ControlPoint { ID = 1, Code = "CP1", Name = "Cape" });
            using (var form = new ControlPointOperationWizardForm())
            {
                form.Show();
                Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
                Assert.Equal(0, Click(form, "buttonNext"));
                Find<ComboBox>(form, "cbControlPoint").SelectedIndex = 0;
                var position = Find<Control>(form, "latitudeLongitudeControl1");

                Type(position, "38", "30.000", "190", "00.000");
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage2", Find<TabControl>(form, "mTabControl").SelectedTab.Name);

                Type(position, "38", "30.000", "9", "15.000");
                Assert.Equal(0, Click(form, "buttonNext"));
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Assert.Equal(0, Click(form, "buttonFinish"));
                Assert.Equal(38.5, form.Operation.OperationData.PredictedLatLongTime.LatitudeDegrees, 6);
                Assert.Equal(-9.25, form.Operation.OperationData.PredictedLatLongTime.LongitudeDegrees, 6);
            }
        }

        [Fact]
        public void SpeciePickerListsTheTemplateSpeciesAndAcceptsOnlyOneOfThem()
        {
            using (var form = new SpecieFAOTypeSelectForm("Species?"))
            {
                form.Show();
                var list = Find<ComboBox>(form, "cbSpecie");
                Assert.Equal(FAOSpeciesMapper.Instance.GetAlphaCodesArray().OrderBy(c => c, StringComparer.Ordinal),
                    list.Items.Cast<object>().Select(i => i.ToString().Split(' ')[0]));

                list.Text = "no such species";
                Assert.Equal(1, Click(form, "btOK"));
                Assert.Null(form.SelectedSpecie);

                list.Text = "cod";
                Assert.Equal(0, Click(form, "btOK"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("COD", form.SelectedSpecie.AlphaCode);
            }
        }
    }
}
