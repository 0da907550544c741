/*
 * Drives the application's forms and wizards in-process against the template database set up by
 * TemplateDatabaseTests, then checks what they stored through the managers and data mappers. Modal
 * dialogs and message boxes are handled by Windows Forms timers that tick while the form code
 * pumps messages. WithDialog fills a dialog once it is visible, WaitUntil closes boxes while
 * waiting on a condition, ClickAnswering answers boxes by button text and counts them, and
 * ClickLink raises a link's click through a non-public method. BeginTrip prepares a logged-in
 * user, the managers, and a current trip with a finished departure; the operation wizard tests
 * call it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate;
using BELNETEC.LORVORIX.Reports;
using BELNETEC.LORVORIX.UIControls;
using GALBEVIK.LORVORIX.Protocol.Messages;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// The forms of vessel info, gear on board, conversion factors and exported reports, and the operation wizards
    /// on the template's reference rows, as MainForm's menus open them. Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class JobsTests : TemplateDatabaseTests
    {
        /// <summary>
        /// Runs start, which opens a dialog of type T; fill drives that dialog once it shows.
        /// </summary>
        static void WithDialog<T>(Action start, Action<T> fill) where T : Form
        {
            // The timer starts before start() runs, so it ticks inside the dialog's own message
            // loop once start shows the dialog. On the first tick that finds a visible T, it stops
            // itself and runs fill. If start shows the dialog modally, fill must close it for
            // start to return.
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

        /// <summary>
        /// LinkLabel has no public way to click a link, so its protected OnLinkClicked is invoked
        /// by reflection with the first link, raising LinkClicked as a user click would.
        /// </summary>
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
            // The deadline is 20 seconds from the call. DoEvents runs the form's queued work and
            // the timer's ticks on this thread until done holds or time runs out.
            DateTime end = DateTime.Now.AddSeconds(20);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // Message boxes are recognised by a type name containing MessageBox. ToList
                    // copies the open forms first, because closing one changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.Close();
                };
                timer.Start();
                while (!done() && DateTime.Now < end)
                    Application.DoEvents();
            }
            // done is read once more, so a timeout fails here instead of letting the test go on.
            Assert.True(done());
        }

        [Fact]
        public void GearCreatedOnBoardIsStoredAndListed()
        {
            using (var form = new FishingGearOnBoardManagementForm())
            {
                form.Show();
                // The create link opens the properties dialog. Once OK closes it, the new gear is
                // expected as the last item in the list.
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
            // Read back from the database: the hooks text must have become 1200, and the type must
            // be GearTypes[0], which index 0 of the combo picked.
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
                // The call sign is typed with surrounding spaces and must come back trimmed. The
                // address's CRLF must come back as a single LF.
                Find<TextBox>(form, "txRadioCallSign").Text = " CSAB1 ";
                Find<TextBox>(form, "txVesselName").Text = "Santa Maria";
                Find<TextBox>(form, "txSkipperAddress").Text = "Rua do Cais 1\r\n2750 Cascais";
                Find<Button>(form, "buttonOk").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The call sign is checked through the settings mapper under its key, the name and
            // address through ApplicationUserSettings.
            Assert.Equal("CSAB1", UserSettingsMapper.Instance.Find("VesselRadioCallSign").Value);
            Assert.Equal("Santa Maria", ApplicationUserSettings.VesselName);
            Assert.Equal("Rua do Cais 1\n2750 Cascais", ApplicationUserSettings.VesselSkipperAddress);
        }

        [Fact]
        public void ImportedConversionFactorsReplaceTheGroupsOwnAndAreExported()
        {
            string file = Path.Combine(folder, "factors.txt");
            // One header line, then one tab-separated factor row. The same row must come back
            // verbatim as the last line of the export.
            File.WriteAllText(file, "header\r\nEU\t#NULL\tCOD\tGUT\tFRO\t2\r\n");
            string status;
            using (var form = new ImportConvFactorsForm(file))
            {
                form.Show();
                // The import runs while messages are pumped, and the Close button turning enabled
                // marks its end. The status text is kept as the message for a failing count.
                WaitUntil(() => Find<Button>(form, "buttonClose").Enabled);
                status = Find<Label>(form, "labelStatus").Text;
            }
            // LoadAll(null) returns every stored factor, and exactly one must remain: the imported
            // COD factor of 2.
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
            // A user must be logged in for the export, and its UserName is what the history shows.
            // Logout sits in finally, so a failed export does not leave the user logged in for
            // later tests.
            var user = new BELNETEC.LORVORIX.Model.User { LoginName = "skipper", UserName = "Skipper", PasswordEncrypted = "x", Address = "a\nb" };
            Assert.True(UserManager.CreateUser(user));
            UserManager.LoginUser(user);
            try
            {
                // An empty report list is exported with the number 7 into the test folder. The
                // history row must show the user's name in column 1 and that number in column 2.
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

        /// <summary>
        /// Clicks the button, answering each message box that it opens with the button of that text; returns their count.
        /// </summary>
        static int ClickAnswering(Button button, string answer)
        {
            // Every message box seen on a tick is counted, so a box still open on a later tick is
            // counted again. Buttons are matched by exact text, ampersands included.
            int boxes = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        boxes++;
                        Button reply = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                        if (reply != null)
                            reply.PerformClick();
                        else
                            box.Close();
                    }
                };
                timer.Start();
                // PerformClick returns only after the handler does, so boxes it shows modally are
                // handled by ticks inside their own message loops. The timer is disposed before
                // the count is returned.
                button.PerformClick();
            }
            return boxes;
        }

        /// <summary>
        /// Ticks the recipient of that code, as the user does on a wizard's first page.
        /// </summary>
        static void Tick(Form wizard, string code)
        {
            // FindIndex gives -1 for a code that is not listed, and SetItemChecked then throws.
            CheckedListBox list = Find<CheckedListBox>(wizard, "listEntities");
            list.SetItemChecked(list.Items.Cast<ReportDestinationEntity>().ToList().FindIndex(e => e.Code == code), true);
        }

        /// <summary>
        /// A user logged in and a trip begun an hour ago with its departure, as the operation wizards need them.
        /// </summary>
        static void BeginTrip()
        {
            // The user is an administrator. The areas, operations and reports managers are
            // initialised before a trip is needed.
            var user = new User { LoginName = "skipper", UserName = "Skipper", PasswordEncrypted = "x", Address = "a\nb", Type = UserType.Administrator };
            Assert.True(UserManager.CreateUser(user));
            UserManager.LoginUser(user);
            AreasManager.Instance.Initialize();
            Assert.True(OperationsManager.Initialize());
            ReportsManager.Initialize();
            // A trip is begun only when none is current, so a trip already in the database is
            // reused. The first known recipient is used as its destination.
            if (!TripManager.HasCurrentTrip())
                Assert.True(TripManager.BeginTrip(new Trip
                {
                    Name = "Test", DepartureDate = DateTime.UtcNow.AddHours(-1), ArrivalDate = DateTime.UtcNow, DeparturePort = new Port { ID = 1 }, ArrivalPort = new Port { ID = 2 },
                    VesselActivity = new VesselActivity { ID = 5 }, RelevantArea = new RelevantArea { FROID = 2 },
                    ReportDestinationEntities = new List<ReportDestinationEntity> { TripManager.ReportDestinationEntities[0] },
                }));
            // The departure reuses the trip's port and activity IDs and has empty gear and species
            // lists. It is stored finished under the current trip.
            var departure = new DepartureOperation { StateEnum = StockOperationStateEnum.Finished, OperationData = new DepartureReport { DepartureDateTime = DateTime.UtcNow.AddHours(-1),
                DeparturePort = new Port { ID = 1 }, VesselActivity = new VesselActivity { ID = 5 }, FishingGearOnBoard = new List<FishingGear>(), InitialSpecies = new List<Specie>() } };
            Assert.True(OperationsManager.InsertOperation(departure, TripManager.CurrentTripID));
        }

        [Fact]
        public void ANewTripPreselectsFishing()
        {
            BeginTrip();
            // Gear is put on board before the wizard opens. The anticipated activity combo must
            // then hold the FIS activity.
            Assert.True(FishingGearManager.InsertGearOnBoard(new FishingGear { Name = "Trawl 1", Type = FishingGearManager.GearTypes[0] }));
            using (var form = new TripBeginWizardForm())
            {
                form.Show();
                Assert.Equal("FIS", ((VesselActivity)Find<ComboBox>(form, "cbAntecipatedActivity").SelectedItem).EUAlphaCode);
            }
        }

        [Fact]
        public void CatchOnEntryIntoTheNeafcAreaKeepsItsTargetSpecies()
        {
            BeginTrip();
            // As MainForm opens it on entering an area that needs the report: the area's recipient is ticked.
            using (var form = new CatchOnEntryOperationWizardForm(AreasManager.Instance.GetTopAreasList(AreaType.FRO).Single(a => a.Code == "NEAFC")))
            {
                // Built with the NEAFC area, the wizard must have exactly that recipient ticked
                // before any page is passed.
                form.Show();
                Assert.Equal("NEAFC", Find<ReportsDestinationEntitiesControl>(form, "reportsDestinationEntitiesControl1").SelectedDestinationEntities.Single().Code);
                // The first page is passed with no box; the next pages set the position and then
                // the target species.
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                LORVORIXDateTimeLatLongControl position = Find<LORVORIXDateTimeLatLongControl>(form, "dateTimeLatLongControl");
                position.Latitude = 60;
                position.Longitude = -10;
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                Find<ComboBox>(form, "cbSpecieType").SelectedIndex = 0;
                // RED is set as the target species through the control. It must survive to the
                // finished operation's data.
                Find<SpecieFAOTypeListSelectControl>(form, "specieFAOTypeListSelectControl1").SetSpecies(new List<FAOSpecie> { FAOSpeciesMapper.Instance.FindByAlphaCode("RED") });
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                // No species on board: the wizard asks to go on.
                Assert.Equal(1, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                // Preview is skipped, so Finish closes the wizard with OK without opening a
                // preview form.
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonFinish"), "Yes"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("RED", form.Operation.OperationData.TargetFAOSpecies.Single().AlphaCode);
            }
        }

        [Fact]
        public void OperationsManagementShowsTheWholeNameOfACatchOnEntry()
        {
            BeginTrip();
            // A finished catch-on-entry with empty report data is stored, so it becomes the last
            // row of the management list.
            Assert.True(OperationsManager.InsertOperation(new CatchOnEntryOperation { StateEnum = StockOperationStateEnum.Finished, OperationData = new CatchOnEntryReport() }, TripManager.CurrentTripID));
            using (var form = new OperationsManagementForm(TripManager.CurrentTrip))
            {
                form.Show();
                ListView list = Find<ListView>(form, "listViewOperations");
                ListViewItem row = list.Items.Cast<ListViewItem>().Last();
                // Column 2 must show the full TypeAsString of a catch-on-entry.
                Assert.Equal(new CatchOnEntryOperation().TypeAsString, row.SubItems[2].Text);
                // Not cut down to the landing's name in its column, nor the date to its day.
                for (int i = 0; i < 3; i++)
                    Assert.True(TextRenderer.MeasureText(row.SubItems[i].Text, list.Font).Width <= list.Columns[i].Width, row.SubItems[i].Text);
            }
        }

        [Fact]
        public void GearRetrievedAndCatchWizardsOpenOnTheirFields()
        {
            BeginTrip();
            // An in-process fishing operation with one activity whose gear was shot 30 minutes
            // ago. Both wizards are built from it without it being stored.
            var fishing = new FishingOperation { StateEnum = StockOperationStateEnum.InProcess, OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity {
                GearShotOperation = new FishingGearOperation { FishingGear = new FishingGear { Name = "Trawl 1" }, LatLongTime = new LatLongTime { TimeUTC = DateTime.UtcNow.AddMinutes(-30), LatitudeDegrees = 60, LongitudeDegrees = -10 } },
                Species = new List<Specie>() } } } };
            using (var form = new FishingOperationGearRetrievedWizardForm(fishing))
            {
                form.Show();
                // Visible is true only when the control and all its parents are shown, so this
                // checks that the wizard opened on the page holding the field.
                Assert.True(Find<TextBox>(form, "txFishingDepthMeters").Visible);
            }
            using (var form = new FishingOperationCatchWizardForm(fishing))
            {
                form.Show();
                Assert.True(Find<RelevantAreaPickerControl>(form, "fishZonePickerControl1").Visible);
            }
        }

        [Fact]
        public void ActivityWithoutFishingRefusesFishingAndAcceptsGuardShip()
        {
            BeginTrip();
            using (var form = new ActivityWithoutFishingOperationWizardForm())
            {
                form.Show();
                // PRT is ticked as the recipient and area FROID 2 is picked; each of those pages
                // must pass with no box.
                Tick(form, "PRT");
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                Find<RelevantAreaPickerControl>(form, "fishZonePickerControl1").SelectArea(new RelevantArea { FROID = 2 });
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "Yes"));
                ComboBox activity = Find<ComboBox>(form, "cbVesselActivity");
                Func<string, VesselActivity> named = code => activity.Items.Cast<VesselActivity>().Single(a => a.EUAlphaCode == code);

                // FIS must raise exactly one box, answered OK, and leave Finish disabled. GUD must
                // then pass with no box and enable Finish.
                activity.SelectedItem = named("FIS");
                Assert.Equal(1, ClickAnswering(Find<Button>(form, "buttonNext"), "OK"));
                Assert.False(Find<Button>(form, "buttonFinish").Enabled);

                activity.SelectedItem = named("GUD");
                Assert.Equal(0, ClickAnswering(Find<Button>(form, "buttonNext"), "OK"));
                Assert.True(Find<Button>(form, "buttonFinish").Enabled);
            }
        }

        [Fact]
        public void AFishingShotIsStoredAtItsOwnTimeNotTheSaveTime()
        {
            BeginTrip();
            Assert.True(FishingGearManager.InsertGearOnBoard(new FishingGear { Name = "Trawl 1", Type = FishingGearManager.GearTypes[0] }));
            DateTime shotTime = DateTime.UtcNow.AddMinutes(-30);
            // Seconds and fractions are dropped before the time is set, and the stored time must
            // equal it exactly, half an hour before the save.
            shotTime = new DateTime(shotTime.Year, shotTime.Month, shotTime.Day, shotTime.Hour, shotTime.Minute, 0);
            // StartOperation shows the steps form. fill sets the shot's time and position, records
            // the shot, then cancels, so the shot must already be stored by then.
            WithDialog<FishingOperationStepsForm>(() => Assert.True(OperationsManagementForm.StartOperation(StockOperationType.Fishing, TripManager.CurrentTripID)), form =>
            {
                LORVORIXDateTimeLatLongControl position = Find<LORVORIXDateTimeLatLongControl>(form, "lorvorixDateTimeLatLongControl1");
                position.DateTime = shotTime;
                position.Latitude = 60;
                position.Longitude = -10;
                Find<Button>(form, "buttonShot").PerformClick();
                Find<Button>(form, "btCancel").PerformClick();
            });

            List<StockOperation> reopened;
            // Reloaded from the database, where the highest-ID fishing operation is the one just
            // created.
            Assert.True(OperationsManager.LoadOperationsFromDB(TripManager.CurrentTripID, out reopened));
            Assert.Equal(shotTime, reopened.OfType<FishingOperation>().OrderBy(o => o.ID).Last().GearShotOperation.LatLongTime.TimeUTC);
        }

        [Fact]
        public void ControlPointAndMarOperationsAreStoredFromTheirWizards()
        {
            BeginTrip();
            FishingGear gear = new FishingGear { Name = "Trawl 1", Type = FishingGearManager.GearTypes[0] };
            // A finished fishing operation is stored first, giving the MAR wizard an operation for
            // its first list row.
            var fishing = new FishingOperation { StateEnum = StockOperationStateEnum.Finished, OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity {
                GearShotOperation = new FishingGearOperation { FishingGear = gear, LatLongTime = new LatLongTime { TimeUTC = DateTime.UtcNow.AddMinutes(-30), LatitudeDegrees = 60, LongitudeDegrees = -10 } },
                Species = new List<Specie>() } } } };
            Assert.True(OperationsManager.InsertOperation(fishing, TripManager.CurrentTripID));

            WithDialog<ControlPointOperationWizardForm>(() => Assert.True(OperationsManagementForm.StartOperation(StockOperationType.ControlPoint, TripManager.CurrentTripID)), form =>
            {
                // Control point: NOR is ticked, the first control point is picked and a position
                // of 70.5, 20 is entered. The stored control point must have code CP1.
                Tick(form, "NOR");
                Find<Button>(form, "buttonNext").PerformClick();
                Find<ComboBox>(form, "cbControlPoint").SelectedIndex = 0;
                LatitudeLongitudeControl position = Find<LatitudeLongitudeControl>(form, "latitudeLongitudeControl1");
                position.Latitude = 70.5;
                position.Longitude = 20;
                Find<Button>(form, "buttonNext").PerformClick();
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                // Preview and sending are both turned off, so Finish only saves. The box count is
                // not checked here.
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = true;
                ClickAnswering(Find<Button>(form, "buttonFinish"), "Yes");
            });
            WithDialog<MAROperationWizardForm>(() => Assert.True(OperationsManagementForm.StartOperation(StockOperationType.MAR, TripManager.CurrentTripID)), form =>
            {
                Find<Button>(form, "buttonNext").PerformClick();
                Find<ListView>(form, "listViewOperations").Items[0].Selected = true;
                Find<Button>(form, "buttonNext").PerformClick();
                // A MAR with code DCO, quantity 1 and the first state is added. The stored state
                // code must be ALI.
                Find<ComboBox>(form, "codeComboBox").Text = "DCO";
                Find<TextBox>(form, "quantityTextBox").Text = "1";
                Find<ComboBox>(form, "stateComboBox").SelectedIndex = 0;
                Find<Button>(form, "addMARButton").PerformClick();
                Find<Button>(form, "buttonNext").PerformClick();
                Find<CheckBox>(form, "ckDontPreview").Checked = true;
                Find<CheckBox>(form, "ckDontSendReportNow").Checked = true;
                ClickAnswering(Find<Button>(form, "buttonFinish"), "Yes");
            });

            // Every type over all dates for the current trip; each wizard must have stored exactly
            // one operation of its type.
            List<StockOperation> stored = OperationsManager.SearchOperations(TripManager.CurrentTrip, StockOperationType.Unspecified, DateTime.MinValue, DateTime.MaxValue, false, true);
            Assert.Equal("CP1", stored.OfType<ControlPointOperation>().Single().OperationData.ControlPoint.Code);
            Assert.Equal("ALI", stored.OfType<BELNETEC.LORVORIX.Model.Operations.MAROperation>().Single().OperationData.MARs.Single().MARStateCode);
        }

        [Fact]
        public void APreviewWithItsDontSendBoxHiddenSendsTheReport()
        {
            // A static setting shared by every confirmation form, so it is reset to null in
            // finally. With the box hidden, Finish must still set SendReport.
            OperationConfirmationForm.ShowDontSendReportCheckBox = false;
            try
            {
                using (var form = new OperationConfirmationForm(true, new MARReport(), true, false))
                {
                    form.Show();
                    Find<Button>(form, "buttonFinish").PerformClick();
                    Assert.True(form.SendReport);
                }
            }
            finally
            {
                OperationConfirmationForm.ShowDontSendReportCheckBox = null;
            }
        }

        [Fact]
        public void EntitiesUpdateCompletesInItsDialog()
        {
            // XDG_CONFIG_HOME is pointed into the test folder so the update's files go there, and
            // the old value is restored afterwards. If it was unset, setting null removes it
            // again.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "AppData"));
            try
            {
                // An update as the authority sends it, kept by UpdatesManager as the pending update that MainForm applies at its start.
                var tuna = new FAOSpecie { ID = 901, AlphaCode = "BFT", ISSCAAPGroupID = 36, Name_EN = "Atlantic bluefin tuna", Name_PT = "Atum-rabilho", ScientificName = "Thunnus thynnus" };
                // The update is handed over serialized, as received, with one added species.
                // NewUpdate must then report it pending.
                UpdatesManager.Instance.NewEntitiesDBUpdate(new DBEntitiesUpdateDataMessage(7, 2,
                    new List<EntityUpdateOperation> { new EntityUpdateOperation(ModificationType.Added, tuna) }).Serialize());
                Assert.True(UpdatesManager.Instance.NewUpdate);
                // Built with null, the form applies the pending update while WaitUntil pumps
                // messages. A full progress bar and the latest-version status mark success.
                using (var form = new BELNETEC.LORVORIX.Update.DBEntitiesUpdateForm(null))
                {
                    form.Show();
                    WaitUntil(() => Find<Button>(form, "buttonClose").Enabled);
                    Assert.Equal(100, Find<ProgressBar>(form, "progressBar1").Value);
                    Assert.Equal("The monitoring software is working with the latest version.", Find<Label>(form, "labelStatus").Text);
                }
                // Afterwards the stored data version must read 2, and the new species must be
                // found by its alpha code.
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
