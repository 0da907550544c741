/*
 * Drives the operation wizards (discard, landing, production, transhipment, prior notification of
 * return, control point) and the species picker through their buttons, grids and masked boxes.
 * Each test gets a new database folder and an initialized OperationsManager from the constructor;
 * Dispose clears the temporary operations and deletes the folder. Caught places a finished fishing
 * operation among the temporary operations so the wizards have stock to pick from. Click presses a
 * button while a timer closes any message box it raises, and the count it returns is how a test
 * tells a refused page from an accepted one. Tests that need a trip begin one with BeginTrip and
 * end it in finally.
 */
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
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Model.GIS;
using Xunit;

// Mono's X11 driver is not safe for forms shown from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Main.Tests
{
    /// <summary>
    /// The wizard base, the position controls and the species picker, as the program's forms use
    /// them, on working copies of the template databases (DataBase/*.mdb, from BELNETEC.LORVORIX.DataAccess). Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// The Guid gives each test instance a folder of its own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-main-" + Guid.NewGuid().ToString("N"));

        public MainTests()
        {
            bool readOnly, recover;
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), folder, false, "AB 1", out readOnly, out recover);
            // Must succeed before any test adds temporary operations.
            Assert.True(OperationsManager.Initialize());
        }

        public void Dispose()
        {
            // Clears the operations added through InsertTempOperations before the folder is
            // removed.
            OperationsManager.ClearTempOperation();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The text of the last message box that Click closed (a field of Mono's message box form).</summary>
        static string lastMessage;

        /// <summary>
        /// Clicks the form's button and closes (answering neither OK nor Yes) the message boxes it opens; returns their count.
        /// </summary>
        static int Click(Form form, string button)
        {
            // Incremented in Tick, which runs on this UI thread while a message box's modal loop
            // pumps messages, so no lock is needed.
            int boxes = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToList takes a copy first because closing a form changes OpenForms during
                    // the loop; boxes are matched by the type name.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        boxes++;
                        // The text is read from a private field by reflection; only the last box
                        // closed is kept.
                        lastMessage = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                        f.Close();
                    }
                };
                timer.Start();
                // PerformClick returns only after each box it opened has been closed by the timer,
                // so the count is complete when the timer is disposed.
                Find<Button>(form, button).PerformClick();
            }
            return boxes;
        }

        /// <summary>
        /// Types degrees and decimal minutes into the latitude and longitude boxes of a LatitudeLongitudeControl (north, west).
        /// </summary>
        static void Type(Control position, string latDegrees, string latMinutes, string lonDegrees, string lonMinutes)
        {
            // Each box holds degrees in maskedTextBox1 and decimal minutes in maskedTextBox2:
            // "38", "30.000" gives 38 + 30/60 = 38.5, and "9", "15.000" west gives -(9 + 15/60) =
            // -9.25, as the tests assert.
            Control latitude = Find<Control>(position, "latitudeBox"), longitude = Find<Control>(position, "longitudeBox");
            Find<MaskedTextBox>(latitude, "maskedTextBox1").Text = latDegrees;
            Find<MaskedTextBox>(latitude, "maskedTextBox2").Text = latMinutes;
            Find<MaskedTextBox>(longitude, "maskedTextBox1").Text = lonDegrees;
            Find<MaskedTextBox>(longitude, "maskedTextBox2").Text = lonMinutes;
        }

        static Specie Fish(string code, int kg, int number)
        {
            // The FAO species is looked up by alpha code in the template table; every species is
            // put in the area with FROID 1.
            return new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(code), WeightOfFishKg = kg, NumberOfFish = number, RelevantArea = new RelevantArea { FROID = 1 } };
        }

        /// <summary>
        /// A finished fishing operation of the trip with the species caught, reported (in stock) when reported.
        /// </summary>
        static FishingOperation Caught(bool reported, params Specie[] species)
        {
            var shot = new FishingGearOperation { LatLongTime = new LatLongTime { TimeUTC = DateTime.UtcNow.AddHours(-2) } };
            // A reported operation carries one Data report, an unreported one none; the state is
            // Finished either way.
            var fishing = new FishingOperation { OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity { GearShotOperation = shot } } },
                StateEnum = StockOperationStateEnum.Finished, Reports = reported ? new List<ReportDBData> { new ReportDBData { DataTypeEnum = ReportDataTypeEnum.Data } } : null };
            fishing.Species = species.ToList();
            // The operation joins the manager's temporary operations, from which the wizards and
            // GetStock read what is on board.
            OperationsManager.InsertTempOperations(new List<StockOperation> { fishing });
            return fishing;
        }

        static DataGridView Grid(Form form, string speciesControl)
        {
            // Species controls hold a DataGridView named grid; the control name picks which one on
            // forms that have several.
            return Find<DataGridView>(Find<Control>(form, speciesControl), "grid");
        }

        [Fact]
        public void DiscardWizardMovesPageByPageAndFinishesOnlyOnceEveryPageIsValid()
        {
            // 100 kg of cod on board, the amount the discard is checked against.
            Caught(true, Fish("COD", 100, 0));

            using (var form = new DiscardOperationWizardForm())
            {
                form.Show();
                var tabs = Find<TabControl>(form, "mTabControl");
                // Finish stays disabled on the first page.
                Assert.False(Find<Button>(form, "buttonFinish").Enabled);

                // Page 1: no recipient ticked.
                Assert.Equal(1, Click(form, "buttonNext"));
                // One message box and the same tab mean the page was refused.
                Assert.Equal("tabPage1", tabs.SelectedTab.Name);
                Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
                // With the first recipient ticked, the page passes with no box.
                Assert.Equal(0, Click(form, "buttonNext"));

                // Page 2: no GPS, so no position yet.
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage2", tabs.SelectedTab.Name);
                // Called on the whole form; Find searches recursively, so this works while the
                // form holds a single latitudeBox and longitudeBox.
                Type(form, "38", "30.000", "9", "15.000");
                Assert.Equal(0, Click(form, "buttonNext"));

                // Page 3: more cod than is on board.
                DataGridViewRow cod = Grid(form, "specieSelectControl1").Rows.Cast<DataGridViewRow>().Single();
                cod.Cells["colSelect"].Value = true;
                // 150 kg is more than the 100 kg caught, so the page must refuse it.
                cod.Cells["colWeight"].Value = 150;
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Contains("has 100 kg on board and you chose 150 kg", lastMessage);
                Assert.Equal("tabPage3", tabs.SelectedTab.Name);
                // 40 of the 100 kg is accepted.
                cod.Cells["colWeight"].Value = 40;
                Assert.Equal(0, Click(form, "buttonNext"));

                // Last page: holding the report back is not confirmed.
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                // Holding the report back asks for confirmation; Click closes that box without
                // Yes, so Finish is cancelled and DialogResult stays other than OK.
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = true;
                Assert.Equal(1, Click(form, "buttonFinish"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = false;
                Assert.Equal(0, Click(form, "buttonFinish"));
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // The operation keeps the 40 kg chosen and the typed position, 38.5 north and 9.25
                // west.
                Assert.Equal(40, form.Operation.Species.Single().WeightOfFishKg);
                Assert.Equal(38.5, form.Operation.OperationData.OperationLatLongTime.LatitudeDegrees, 6);
                Assert.Equal(-9.25, form.Operation.OperationData.OperationLatLongTime.LongitudeDegrees, 6);
            }
        }

        /// <summary>
        /// Goes through a landing's pages with the port and sender given, the species page filled by fill.
        /// </summary>
        static LandingOperation Land(LandingOperationWizardForm form, Action<DataGridView> fill)
        {
            // The form is shown here; each Click expects no box, so a refused page fails at the
            // step that refused it. The fourth page is passed as it stands.
            form.Show();
            Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
            Assert.Equal(0, Click(form, "buttonNext"));
            // The first top-level port; the caller must have initialized AreasManager.
            Find<AreaPortPickerControl>(form, "areaPortPickerControl1").SelectedPort = AreasManager.Instance.GetPort(AreasManager.Instance.GetTopAreasList(AreaType.Port)[0].ID);
            Find<ComboBox>(form, "cbSenderType").SelectedIndex = 0;
            Assert.Equal(0, Click(form, "buttonNext"));
            fill(Grid(form, "specieLandingControl1"));
            Assert.Equal(0, Click(form, "buttonNext"));
            Assert.Equal(0, Click(form, "buttonNext"));
            Find<CheckBox>(form, "ckDontPreview").Checked = true;
            Assert.Equal(0, Click(form, "buttonFinish"));
            return form.Operation;
        }

        [Fact]
        public void APartialLandingLeavesTheRestInStockAndReopensWithWhatWasLanded()
        {
            // Needed by Land's port pick.
            AreasManager.Instance.Initialize();
            Caught(true, Fish("HKE", 400, 0));
            LandingOperation landing;
            // Built with the trip ID for a new landing; the second form below is built with the
            // landing itself to edit it.
            using (var form = new LandingOperationWizardForm(TripManager.CurrentTripID))
                landing = Land(form, grid =>
                {
                    grid.Rows[0].Cells["colSelect"].Value = true;
                    // 300 of the 400 kg of hake is landed.
                    grid.Rows[0].Cells["colWeight"].Value = 300;
                });
            // ID and Reports are set as a stored landing would have them, then the landing joins
            // the temporary operations so the stock counts it.
            landing.ID = 1; // as stored
            landing.Reports = new List<ReportDBData> { new ReportDBData { DataTypeEnum = ReportDataTypeEnum.Data } };
            OperationsManager.InsertTempOperations(new List<StockOperation> { landing });

            // 400 kg caught − 300 kg landed = 100 kg left.
            Assert.Equal(100, OperationsManager.GetStock().Single().WeightOfFishKg);

            using (var form = new LandingOperationWizardForm(landing))
                Land(form, grid =>
                {
                    DataGridViewRow hke = grid.Rows.Cast<DataGridViewRow>().Single();
                    // The reopened grid shows one row, the hake, ticked with 300.
                    Assert.Equal(true, hke.Cells["colSelect"].Value);
                    Assert.Equal(300, hke.Cells["colWeight"].Value);
                });
            // Going through the pages again keeps the 300 kg.
            Assert.Equal(300, landing.Species.Single().WeightOfFishKg);
        }

        [Fact]
        public void AProductionIsStoredWithTheProcessingPickedInItsGrid()
        {
            Assert.True(FishProcessingManager.Initialize());
            var gutted = new FishProcessing { Name = "Gutted", FishFreshnessType = FishProcessingManager.FishFreshnessTypes[0],
                FishStateOfPreservationType = FishProcessingManager.FishStateOfPreservationTypes[0],
                FishPresentationType = FishProcessingManager.FishPresentationTypes[0], FishPackagingType = FishProcessingManager.FishPackagingTypes[0] };
            // Stored as a used processing before the wizard is built.
            Assert.True(FishProcessingManager.InsertFishProcessingUsed(gutted));
            // Two species give two grid rows, hake then cod.
            Caught(true, Fish("HKE", 400, 0), Fish("COD", 300, 0));
            using (var form = new ProductionOperationWizardForm(TripManager.CurrentTripID))
            {
                form.Show();
                Assert.Equal(0, Click(form, "buttonNext"));
                DataGridViewRowCollection rows = Find<DataGridView>(form, "dataGridViewProduction").Rows;
                // What Mono's combo cells hold once the item is picked: its whole text the first time, then its name.
                rows[0].Cells[3].Value = gutted.ToString();
                rows[1].Cells[3].Value = gutted.Name;
                // Columns are reached by index; column 5 comes back as WeightOfFishKg, checked
                // below.
                rows[0].Cells[4].Value = 1.5f;
                rows[1].Cells[4].Value = 1.2f;
                rows[0].Cells[5].Value = 120;
                rows[1].Cells[5].Value = 50;
                Assert.Equal(0, Click(form, "buttonFinish"));

                // Both cell forms map back to the gutted processing.
                Assert.Equal(new[] { gutted, gutted }, form.Operation.Species.Select(s => s.FishProcessing));
                Assert.Equal(new[] { 120, 50 }, form.Operation.Species.Select(s => s.WeightOfFishKg));
            }
        }

        /// <summary>
        /// Begins a trip that departed at the time given, with the areas and reports the wizards read; end it with TripManager.EndCurrentTrip.
        /// </summary>
        static void BeginTrip(DateTime departure)
        {
            AreasManager.Instance.Initialize();
            ReportsManager.Initialize();
            // Areas and reports are set up first; BeginTrip must report success. Arrival is set to
            // now.
            Assert.True(TripManager.BeginTrip(new Trip { Name = "T", DepartureDate = departure, ArrivalDate = DateTime.UtcNow, DeparturePort = new Port { ID = 1 },
                ArrivalPort = new Port { ID = 2 }, VesselActivity = new VesselActivity { ID = 1 }, RelevantArea = new RelevantArea { FROID = 1 },
                ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 1 } } }));
        }

        [Fact]
        public void ATranshipmentFromAnotherVesselReceivesTheSpeciesAdded()
        {
            BeginTrip(DateTime.UtcNow);
            // The try sits inside the using, so the trip is ended before the form is disposed.
            using (var form = new TranshipmentFromOperationWizardForm())
            try
            {
                form.Show();
                Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
                Assert.Equal(0, Click(form, "buttonNext"));
                // The position boxes here sit inside the date-time control, reached by its name.
                Type(Find<Control>(form, "lorvorixDateTimeLatLongControl1"), "38", "30.000", "9", "15.000");
                Find<ComboBox>(form, "cbOtherVesselCountry").SelectedIndex = 0;
                Find<TextBox>(form, "txOtherVesselRadioCallSign").Text = "CSXY2";
                Assert.Equal(0, Click(form, "buttonNext"));
                // In port, with the first top-level port picked.
                Find<RadioButton>(form, "rdInPort").Checked = true;
                Find<AreaPortPickerControl>(form, "areaPortPickerControl1").SelectedPort = AreasManager.Instance.GetPort(AreasManager.Instance.GetTopAreasList(AreaType.Port)[0].ID);
                Assert.Equal(0, Click(form, "buttonNext"));

                // The species received are picked as in the other species lists.
                using (var timer = new Timer { Interval = 200 })
                {
                    timer.Tick += delegate
                    {
                        // The picker opens from the link click and blocks it, so the timer waits
                        // until a picker is visible and stops itself so it acts on it once.
                        SpecieFAOTypeSelectForm picker = Application.OpenForms.OfType<SpecieFAOTypeSelectForm>().FirstOrDefault(f => f.Visible);
                        if (picker == null) return;
                        timer.Stop();
                        Find<ComboBox>(picker, "cbSpecie").Text = "cod";
                        Find<Button>(picker, "btOK").PerformClick();
                    };
                    timer.Start();
                    LinkLabel add = Find<LinkLabel>(form, "linkAdd");
                    // OnLinkClicked is protected; invoking it with the first link acts as a user
                    // click on Add.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(add, new object[] { new LinkLabelLinkClickedEventArgs(add.Links[0]) });
                }
                // The species added becomes row 0.
                Grid(form, "specieLandingControl1").Rows[0].Cells["colWeight"].Value = 250;
                Assert.Equal(0, Click(form, "buttonNext"));
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Assert.Equal(0, Click(form, "buttonFinish"));

                Specie received = form.Operation.Species.Single();
                // The typed "cod" resolves to COD.
                Assert.Equal("COD", received.FAOSpecie.AlphaCode);
                Assert.Equal(250, received.WeightOfFishKg);
            }
            finally
            {
                TripManager.EndCurrentTrip();
            }
        }

        [Fact]
        public void PriorNotificationOfReturnRefusesToLandMoreThanIsOnBoardNamingBothAmounts()
        {
            // Departure three hours back, so the catch that Caught stamps two hours back falls
            // after it.
            BeginTrip(DateTime.UtcNow.AddHours(-3));
            Caught(true, Fish("HKE", 450, 0));
            using (var form = new PriorNotificationOfReturnOperationWizardForm())
            try
            {
                form.Show();
                Find<CheckedListBox>(form, "listEntities").SetItemChecked(0, true);
                Assert.Equal(0, Click(form, "buttonNext"));
                Type(form, "38", "30.000", "9", "15.000");
                Assert.Equal(0, Click(form, "buttonNext"));
                Find<PurposeOfCallControl>(form, "purposeOfCallControl1").SelectedPurposeOfCall = PurposeOfCallType.LAN;
                Find<AreaPortPickerControl>(form, "areaPortPickerControl1").SelectedPort = AreasManager.Instance.GetPort(AreasManager.Instance.GetTopAreasList(AreaType.Port)[0].ID);
                // Arrival two hours ahead and landing three hours ahead.
                Find<DateTimePicker>(form, "dtpArrivalDate").Value = DateTime.UtcNow.AddHours(2);
                Find<DateTimePicker>(form, "dtpLandingDate").Value = DateTime.UtcNow.AddHours(3);
                Assert.Equal(0, Click(form, "buttonNext"));
                // This page is passed as it stands.
                Assert.Equal(0, Click(form, "buttonNext"));
                // 500 kg is more than the 450 kg of hake on board.
                Grid(form, "specieSelectControl2").Rows[0].Cells["colWeight"].Value = 500;
                Assert.Equal(1, Click(form, "buttonNext"));
                // The message names both amounts.
                Assert.Contains("has 450 kg on board and you chose 500 kg", lastMessage);
            }
            finally
            {
                TripManager.EndCurrentTrip();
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
                // The first control point in the list.
                Find<ComboBox>(form, "cbControlPoint").SelectedIndex = 0;
                var position = Find<Control>(form, "latitudeLongitudeControl1");

                // 190 degrees of longitude is beyond 180, so the page is refused with one box and
                // stays on tabPage2.
                Type(position, "38", "30.000", "190", "00.000");
                Assert.Equal(1, Click(form, "buttonNext"));
                Assert.Equal("tabPage2", Find<TabControl>(form, "mTabControl").SelectedTab.Name);

                // Retyping a position in range lets the page pass.
                Type(position, "38", "30.000", "9", "15.000");
                Assert.Equal(0, Click(form, "buttonNext"));
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Assert.Equal(0, Click(form, "buttonFinish"));
                // The position is kept as PredictedLatLongTime.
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
                // The combo lists every template alpha code in ordinal order, each item's text
                // starting with its code followed by a space.
                Assert.Equal(FAOSpeciesMapper.Instance.GetAlphaCodesArray().OrderBy(c => c, StringComparer.Ordinal),
                    list.Items.Cast<object>().Select(i => i.ToString().Split(' ')[0]));

                // Text matching no species is refused with one box and leaves no selection.
                list.Text = "no such species";
                Assert.Equal(1, Click(form, "btOK"));
                Assert.Null(form.SelectedSpecie);

                // Lower-case text is accepted and resolves to the COD species.
                list.Text = "cod";
                Assert.Equal(0, Click(form, "btOK"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("COD", form.SelectedSpecie.AlphaCode);
            }
        }
    }
}
