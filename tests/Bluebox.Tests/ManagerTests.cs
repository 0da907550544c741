using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Communications;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Reports;
using BELNETEC.Mobile.GIS;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.LORVORIX.Protocol.Messages;
using BELNETEC.LORVORIX.Operations;
using Message = GALBEVIK.LORVORIX.Protocol.Messages.Base.Message;
using MessageTypeEnum = GALBEVIK.LORVORIX.Protocol.Messages.Base.MessageTypeEnum;
using Xunit;

namespace Bluebox.Tests
{
    /// <summary>
    /// The program started in MainForm's order (database from the shipped templates, areas, map, admin logged in) with
    /// its communications begun behind MainForm's certificate check: the fixture points the communications folder at
    /// the stand-in and calls CommunicationsManager.Initialize itself, with a certificate made for this machine.
    /// Needs MONO_IOMAP=all and a display.
    /// </summary>
    public class StartedProgram : IDisposable, ISynchronizeInvoke
    {
        /// <summary>
        /// Supplies the folder that holds this run's config home and database, and the terminal and
        /// client certificates; Dispose disposes it last.
        /// </summary>
        public readonly Certificates Certs = new Certificates();
        public readonly BlueboxStandIn Box;
        public readonly Form Window = new Form();
        /// <summary>
        /// The GIS control inside Window; the areas, navigation and events managers are all given
        /// this control.
        /// </summary>
        public readonly InterfaceGISControl Map = new InterfaceGISControl();
        /// <summary>The reports whose delivery state ReportsManager has changed (its event comes once the state is recorded).</summary>
        public readonly List<ReportDBData> Changed = new List<ReportDBData>();

        public StartedProgram()
        {
            // Set before any manager starts, so that on Mono the application-data folder, which
            // follows XDG_CONFIG_HOME, lies inside this run's folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Certs.Dir, "AppData"));
            // Builds the database from the templates in the DataBase folder next to the test
            // binaries into Certs.Dir/DB; both out results are discarded.
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), Path.Combine(Certs.Dir, "DB"), false, "AB 1", out _, out _);
            // The map sits in a shown window, so its viewer has a handle and a client size; the
            // position test selects at the centre of that client area.
            Window.Controls.Add(Map);
            Window.Show();
            AreasManager.Instance.Initialize();
            Map.ConstructFishingAreasLayers(AreasManager.Instance.GetTopAreasList(AreaType.EconomicZone));
            NavigationManager.Instance.Initialize(Map);
            // CreateUser reports success as a bool, so a failure stops the fixture here and never
            // reaches the login.
            Assert.True(UserManager.CreateUser(new User { UserName = "Admin", LoginName = "admin", PasswordEncrypted = UserManager.CryptPassword("Secret1"), Type = UserType.Administrator }));
            UserManager.LoginUser(UserManager.GetUser("admin"));

            Box = new BlueboxStandIn(Certs.Terminal, new[] { new[] { 39.0, -20.0 } }); // west of Portugal's zone
            Box.Start();
            CommunicationsManager cm = CommunicationsManager.Instance;
            // RS232 is the starting connection type, and WiFiChosenInDevicesConfigConnects goes
            // back to it in its finally block.
            cm.Config.BlueboxConnectionType = CommunicationsManagerConfig.ConnectionType.RS232;
            // Intervals of 500 ms make the logic poll for GPS, new messages and send state twice a
            // second, which keeps the Until waits short; automatic connection reset is off.
            StandInSetup.WriteChannelConfigs(cm.CommConfigsFolderPath, Box.BinaryPort, Box.TelnetPort, new BlueboxCommLogicConfig
            {
                AutoGetGPSDataTimeIntervalMS = 500, AutoCheckNewMessagesTimeIntervalMS = 500,
                AutoCheckSendMessageStateTimeIntervalMS = 500, EnableAutoResetConnection = false, DelayBetweenSendAndReceiveDataMS = 10
            });
            // The fixture itself is the synchronizing object: its Invoke and BeginInvoke run each
            // delegate at once on the calling thread.
            cm.Initialize(this, Certs.ClientPfx, Certs.ClientPassword);
            EventsManager.Instance.Initialize(Map, Window);
            Assert.True(OperationsManager.Initialize());
            ReportsManager.Initialize();
            // Subscribed after Initialize; the list is locked because the event may come from a
            // worker thread while Recorded reads it.
            ReportsManager.ReportDeliveryStateChanged += (r, m) => { lock (Changed) Changed.Add(r); };
            ChatTextMessagesManager.Initialize();
            cm.CommunicationLogic.Connect();
            // The landing and fishing operations inserted by the tests go into this trip through
            // TripManager.CurrentTripID.
            Assert.True(TripManager.BeginTrip(new Trip
            {
                Name = "Bluebox", DepartureDate = DateTime.UtcNow, ArrivalDate = DateTime.UtcNow, DeparturePort = new Port { ID = 1 }, ArrivalPort = new Port { ID = 2 },
                VesselActivity = new VesselActivity { ID = 1 }, RelevantArea = new RelevantArea { FROID = 1 },
                ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 1 } },
            }));
        }

        public void Dispose()
        {
            // As MainForm closes: its managers' workers end before the test domain unloads.
            CommunicationsManager.Instance.Close();
            EventsManager.Instance.Close();
            NavigationManager.Instance.Close();
            // Six seconds is more than one 5 s pass, so a pass already under way can finish while
            // messages are still pumped.
            Pump(6); // a pass of the events' worker (5 s) ends
            Box.Dispose();
            Window.Dispose();
            Certs.Dispose();
        }

        /// <summary>
        /// Pumps the message loop for the whole time, whatever happens, sleeping 50 ms between
        /// passes.
        /// </summary>
        public static void Pump(int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
        }

        /// <summary>Pumps the window's messages (the managers hand their events to it) until done() holds.</summary>
        public static void Until(Func<bool> done, string what, int seconds = 20)
        {
            // done() is checked before each pump; the assert calls it once more, so a condition
            // that turns true on the last pass still passes, and a timeout fails as, for example,
            // "no confirmation within 20 s".
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
            Assert.True(done(), "no " + what + " within " + seconds + " s");
        }

        public bool Recorded(ReportDBData report)
        {
            // Matches on MessageID, so any ReportDBData object for the same message counts, not
            // only the instance the test holds.
            lock (Changed) return Changed.Any(r => r.MessageID == report.MessageID);
        }

        /// <summary>
        /// With InvokeRequired false, callers run their handlers directly on their own thread.
        /// </summary>
        public bool InvokeRequired => false;
        public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
        /// <summary>
        /// The delegate runs before BeginInvoke returns; the result is null, and EndInvoke ignores
        /// it and also returns null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
        public object EndInvoke(IAsyncResult result) => null;
    }

    /// <summary>
    /// IClassFixture gives every test of this class the same StartedProgram, so these tests share
    /// one database, one trip and one link.
    /// </summary>
    public class ManagerTests : IClassFixture<StartedProgram>
    {
        private readonly StartedProgram p;

        public ManagerTests(StartedProgram program)
        {
            p = program;
        }

        /// <summary>
        /// Opens the form as MainForm does (modal or not) over the program's window, reads it once shown, and closes it.
        /// </summary>
        private void Open(Form form, bool modal, Action<Form> read)
        {
            using (form)
            {
                // Show returns at once, so read runs right after the form is shown, then the form
                // is closed.
                if (!modal)
                {
                    form.Show(p.Window);
                    read(form);
                    form.Close();
                    return;
                }
                // ShowDialog blocks until the form closes, so read runs from Shown; its exception
                // is captured and rethrown with its stack after the dialog returns instead of
                // being thrown inside the dialog's message loop.
                ExceptionDispatchInfo failed = null;
                form.Shown += (s, e) =>
                {
                    try { read(form); } catch (Exception ex) { failed = ExceptionDispatchInfo.Capture(ex); }
                    // Runs whether or not read failed, so the dialog always closes and ShowDialog
                    // returns.
                    form.Close();
                };
                form.ShowDialog(p.Window);
                failed?.Throw();
            }
        }

        private static IEnumerable<ListViewItem> Rows(Form form, string listView)
        {
            // Finds the control by name in all nested containers; Single throws unless exactly one
            // control has that name.
            return ((ListView)form.Controls.Find(listView, true).Single()).Items.Cast<ListViewItem>();
        }

        /// <summary>A landing inserted into the trip and reported, as its wizard does.</summary>
        private static ReportDBData ReportALanding()
        {
            var operation = new LandingOperation { StateEnum = StockOperationStateEnum.Finished };
            var report = new LandingReport
            {
                LandingDate = DateTime.UtcNow, Port = new Port { ID = 1 }, ReportSenderType = new ReportSenderType { ID = 1 }, SpeciesLanded = new List<Specie>(),
                ReportDestinationEntities = new List<ReportDestinationEntity> { TripManager.GetReportDestinationEntity(ReportDestinationEntity.PORTUGAL) }
            };
            operation.OperationData = report;
            Assert.True(OperationsManager.InsertOperation(operation, TripManager.CurrentTripID));
            // The report goes into the database and the outbox; the fetch below expects exactly
            // one report stored for the operation.
            ReportsManager.SendDataOrCorrectionReport(report, null, new List<StockOperation> { operation }, null, TripManager.CurrentTripID);
            return ReportsManager.GetOperationReports(operation.ID).Single();
        }

        [Fact]
        public void ReportTravelsOutWithTheTerminalIdAndIsConfirmed()
        {
            ReportDBData report = ReportALanding();

            StartedProgram.Until(() => p.Recorded(report), "confirmation");
            Assert.Equal(ReportDeliveryStateEnum.Confirmed, report.DeliveryStateEnum);
            VesselMessage sent = p.Box.Sent.Single(m => m.Vessel?.MessageID == report.MessageID).Vessel;
            Assert.Equal(p.Box.MtmId, sent.MTM_ID); // read from the terminal's shell
            // Reads the report again from the database, so the state checked is the one stored,
            // not only the one in memory.
            Assert.True(ReportsManager.GetReport(report.ID, out ReportDBData stored));
            Assert.Equal(ReportDeliveryStateEnum.Confirmed, stored.DeliveryStateEnum);
            Open(new ReportsManagementForm(TripManager.CurrentTrip), true, f =>
                Assert.Equal("Yes", Rows(f, "listViewReports").Single(r => r.Text == report.GUIID.ToString()).SubItems[5].Text)); // delivered
        }

        [Fact]
        public void AFishingReportMadeInItsWizardCarriesTheCatchAndIsConfirmed()
        {
            // Loads the gear types, so GearTypes[0] below has a value.
            Assert.True(FishingGearManager.Initialize());
            var shot = new FishingGearOperation { FishingGear = new FishingGear { Name = "Trawl", Type = FishingGearManager.GearTypes[0] },
                LatLongTime = new LatLongTime { TimeUTC = DateTime.UtcNow, LatitudeDegrees = 39, LongitudeDegrees = -20 } };
            var fishing = new FishingOperation { StateEnum = StockOperationStateEnum.Finished,
                OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity { GearShotOperation = shot } } } };
            // Two species, hake and cod by their FAO alpha codes, 100 kg each, both in relevant
            // area 1.
            fishing.Species = new[] { "HKE", "COD" }.Select(code => new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(code), WeightOfFishKg = 100, RelevantArea = new RelevantArea { FROID = 1 } }).ToList();
            Assert.True(OperationsManager.InsertOperation(fishing, TripManager.CurrentTripID));
            // As OperationsManagementForm sends it: the report wizard, ticked to the first entity, without preview.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    Form wizard = Application.OpenForms.OfType<FishingActivityReportWizardForm>().FirstOrDefault(f => f.Visible);
                    if (wizard == null) return;
                    // Stopped at the first tick that finds the wizard, so the buttons are pressed
                    // only once.
                    timer.Stop();
                    ((CheckedListBox)wizard.Controls.Find("listEntities", true).Single()).SetItemChecked(0, true);
                    // Three Next clicks move through the wizard's pages before Finish.
                    for (int page = 1; page <= 3; page++)
                        ((Button)wizard.Controls.Find("buttonNext", true).Single()).PerformClick();
                    ((CheckBox)wizard.Controls.Find("ckDontPreview", true).Single()).Checked = true;
                    ((Button)wizard.Controls.Find("buttonFinish", true).Single()).PerformClick();
                };
                timer.Start();
                Assert.True(OperationsManagementForm.SendReport(fishing));
            }
            ReportDBData report = ReportsManager.GetOperationReports(fishing.ID).Single();

            StartedProgram.Until(() => p.Recorded(report), "confirmation");
            Assert.Equal(ReportDeliveryStateEnum.Confirmed, report.DeliveryStateEnum);
            Assert.Contains(p.Box.Sent, m => m.Vessel?.MessageID == report.MessageID);
            // The stored report keeps the species in the order they were entered: HKE, then COD.
            Assert.Equal(new[] { "HKE", "COD" }, ((FishingActivityReport)report.Report).FishingActivities.Single().Species.Select(s => s.FAOSpecie.AlphaCode));
        }

        [Fact]
        public void RefusedReportShowsTheAuthorityErrors()
        {
            p.Box.Authority = m => new CCIReportResponseMessage(new List<ReportDestinationEntity>(), CCIReportResponseErrorCodeEnum.DuplicateReportNAK, "no master");
            try
            {
                ReportDBData report = ReportALanding();

                StartedProgram.Until(() => p.Recorded(report), "refusal");
                Assert.Equal(ReportDeliveryStateEnum.ConfirmedWithErrors, report.DeliveryStateEnum);
                Assert.Equal(CCIReportResponseErrorCodeEnum.DuplicateReportNAK, report.DeliveryErrorCodeEnum);
                // The code's description from the entities template, then the authority's text.
                Assert.Equal("Relatório duplicado - no master", report.DeliveryErrorMessage);
            }
            finally
            {
                p.Box.Authority = m => new CCIReportResponseMessage(new List<ReportDestinationEntity>(), CCIReportResponseErrorCodeEnum.None, null);
            }
        }

        [Fact]
        public void PositionsMoveTheVesselAndEnteringAnAreaRaisesTheEvent()
        {
            Area zone = AreasManager.Instance.GetTopAreasList(AreaType.EconomicZone).Single(a => a.Code == "PRT");
            // Entry warnings are turned on before the events worker starts.
            EventsManager.Instance.EventsConfig.WarnEntryArea = true;
            var raised = new List<Event>();
            ActiveEventHandler seen = (o, ev) => raised.Add(ev);
            EventsManager.Instance.ActiveEvent += seen;
            EventsManager.Instance.Start();

            StartedProgram.Until(() => Math.Abs((NavigationManager.Instance.CurrentGPSReport?.longitude ?? 0) + 20) < 0.01, "vessel west of the zone");
            StartedProgram.Pump(3); // the events' worker takes its first fix as where the vessel is
            // Longitude -10 lies inside the PRT zone, so this move is an entry into it.
            p.Box.MoveTo(39.0, -10.0);
            StartedProgram.Until(() => raised.OfType<NavigationEvent>().Any(), "area entry event");
            // Unsubscribed so events from later tests do not reach this list.
            EventsManager.Instance.ActiveEvent -= seen;

            NavigationEvent entry = raised.OfType<NavigationEvent>().First();
            Assert.Equal(NavigationEventType.EntryArea, entry.NavEventType);
            Assert.Same(zone, entry.Area);
            // Compared to 2 decimal places.
            Assert.Equal(-10.0, NavigationManager.Instance.CurrentGPSReport.longitude, 2);
            // The route on the map: the point under each position is the stored route point that MainForm shows for it.
            Control viewer = p.Map.Controls.OfType<TatukGIS.NDK.TGIS_ViewerWnd>().Single();
            foreach (double longitude in new[] { -20.0, -10.0 })
            {
                p.Map.CenterMap(39.0, longitude);
                // Once the map is centred on the position, the object at the viewer's centre must
                // be the route point stored for it.
                GISSelectedObject point = p.Map.Select(viewer.ClientSize.Width / 2, viewer.ClientSize.Height / 2);
                Assert.Equal(GISSelectedObject.selectedObjectType.Point, point?.GetObjectType());
                Assert.Equal(longitude, MyRoutePointsMapper.Instance.Find(point.GetObjectID()).Longitude, 2);
            }
        }

        [Fact]
        public void EgcAndChatAreDeliveredIn()
        {
            // Concurrent queues, as the events may come from threads other than the test's.
            var egc = new ConcurrentQueue<string>();
            var chats = new ConcurrentQueue<Message>();
            CommunicationsManager.Instance.EGCMessageEvent += egc.Enqueue;
            CommunicationsManager.Instance.OnCCIMessageReceived += chats.Enqueue;
            p.Box.DeliverEgc("NAVAREA II gale warning");
            p.Box.DeliverChat("Bom dia");

            StartedProgram.Until(() => egc.Any() && chats.Any(), "EGC and chat");
            Assert.Contains("gale warning", egc.Single());
            Assert.Equal("Bom dia", ((ChatMessage)chats.Single()).MessageText);
            StartedProgram.Until(() => p.Box.Sent.Any(m => m.Vessel?.MessageType == MessageTypeEnum.ChatResponse), "chat delivery answer");
            // Column 3 of the chat list holds the message text.
            Open(new ChatMessagesForm(), false, f => Assert.Contains(Rows(f, "listViewMessages"), r => r.SubItems[3].Text == "Bom dia"));
            // MainForm keeps each EGC text in its queue as an EGCMessage.
            Open(new EGCMessagesForm(new Queue(egc.Select(t => new EGCMessage(t)).ToArray())), true, f =>
                Assert.Contains("gale warning", Rows(f, "listViewMessages").Single().SubItems[1].Text));
        }

        [Fact]
        public void CommunicationAndOperabilityTestsAreAnswered()
        {
            // Answers are kept with the ID of the message they answer, so the communication test's
            // answer can be picked from others.
            var answers = new ConcurrentQueue<KeyValuePair<int, Message>>();
            CommunicationsManager.CCIResponseMessageReceived seen = (m, id) => answers.Enqueue(new KeyValuePair<int, Message>(id, m));
            CommunicationsManager.Instance.OnCCIResponseMessageReceived += seen;
            // As MainForm sends them: the test to the entities ticked in its wizard, then the operability test with its form waiting.
            int testID = CommunicationsManager.Instance.SendMessage(MessageTypeEnum.CommunicationTest, "Test", "Test",
                new CommunicationTestMessage(new List<ReportDestinationEntity> { TripManager.GetReportDestinationEntity(ReportDestinationEntity.PORTUGAL) }).Serialize(), true, "", 0);
            int operabilityID = CommunicationsManager.Instance.SendMessage(MessageTypeEnum.OperabilityTest, "Validation", "Validation",
                new OperabilityTestMessage((int?)null).Serialize(), true, "", 0);
            Open(new TestOperabilityForm(operabilityID), false, f =>
            {
                // Until pumps while the form is open, so the form can show the answer as it
                // arrives.
                StartedProgram.Until(() => f.Controls.Find("labelResultValue", true).Single().Text == "OK", "operability answer");
                // The validation code is "VAL-" followed by the terminal's MTM ID.
                Assert.Equal("VAL-" + p.Box.MtmId, f.Controls.Find("labelValidationCodeValue", true).Single().Text);
                Assert.NotNull(((PictureBox)f.Controls.Find("pictureBoxQRCode", true).Single()).Image);
            });
            StartedProgram.Until(() => answers.Any(a => a.Key == testID), "communication test answer");
            CommunicationsManager.Instance.OnCCIResponseMessageReceived -= seen;
            var answer = Assert.IsType<CCICommunicationTestResponseMessage>(answers.Single(a => a.Key == testID).Value);
            Assert.Equal(CCIReportResponseErrorCodeEnum.None, answer.ErrorCodeEnum);
            Assert.Empty(answer.NackDestinationEntities);
        }

        [Fact]
        public void AMessageSentAfterAFixFlaggedNotValidDoesNotTakeItsPosition()
        {
            CommunicationsManager cm = CommunicationsManager.Instance;
            // A fix at 1,1, 30 seconds old and flagged not valid.
            var fix = new GALBEVIK.Communication.Logic.Bluebox.Commands.GPSData { Latitude = 1, Longitude = 1, UTC = DateTime.UtcNow.AddSeconds(-30), Valido = false };
            // As the logic reports a fix to the manager.
            typeof(CommunicationsManager).GetMethod("commLogic_GPSDataReceivedEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(cm, new object[] { cm.CommunicationLogic, fix });
            int id = cm.SendMessage(MessageTypeEnum.CommunicationTest, "Test", "Test",
                new CommunicationTestMessage(new List<ReportDestinationEntity> { TripManager.GetReportDestinationEntity(ReportDestinationEntity.PORTUGAL) }).Serialize(), true, "", 0);

            // The message just queued, read back from the outbox by its ID.
            var sent = cm.GetOutboxMessageByID(id);
            // Neither the fix's latitude nor its time may show up in the queued message.
            Assert.NotEqual(1.0, sent.Latitude);
            Assert.NotEqual(fix.UTC, sent.DateHour);
        }

        [Fact]
        public void ConnectionAndTerminalStatusFormsShowTheLink()
        {
            AbstractCommLogic logic = CommunicationsManager.Instance.CommunicationLogic;
            // Both forms are opened only after the logic reports its channels connected.
            StartedProgram.Until(() => logic.ChannelsConnected, "connection");
            Open(new ConnectionStateForm(), false, f =>
            {
                Assert.Equal(logic.CommName, f.Controls.Find("labelCommNameValue", true).Single().Text);
                Assert.Equal(new[] { "Yes", "Yes", "Yes" }, Rows(f, "listViewChannels").Select(r => r.SubItems[1].Text)); // PPP and both SSL channels
            });
            Open(new BlueboxStatusForm(logic), false, f =>
            {
                PictureBox qr = (PictureBox)f.Controls.Find("pictureBoxQRCode", true).Single();
                StartedProgram.Until(() => qr.Image != null, "QR code");
                // The panel turns green once the terminal reports every device OK.
                StartedProgram.Until(() => ((Panel)f.Controls.Find("panelBluebox", true).Single()).BackColor == Color.Green, "every device of the terminal OK");
                Assert.Equal(qr.Image.Width, qr.Image.Height);
            });
        }

        [Fact]
        public void ConnectionStateFollowsTheLinkOnlyOnTheUIThreadEvenWhileItLoads()
        {
            AbstractCommLogic logic = CommunicationsManager.Instance.CommunicationLogic;
            StartedProgram.Until(() => logic.ChannelsConnected, "connection");
            // The test's thread counts as the UI thread, since the forms are shown from it.
            Thread ui = Thread.CurrentThread;
            bool offThread = false;
            var form = new ConnectionStateForm();
            // |= keeps the flag true once any change comes from another thread.
            form.Controls.Find("labelDescriptionValue", true).Single().TextChanged += (s, e) => offThread |= Thread.CurrentThread != ui;
            // The link reports every 500 ms: some of its reports come while the form loads.
            form.Load += (s, e) => Thread.Sleep(2000);
            // Pumps for 2 s after the form is shown, so updates held back during loading get
            // processed.
            Open(form, false, f => StartedProgram.Pump(2));
            Assert.False(offThread);
        }

        [Fact]
        public void WiFiChosenInDevicesConfigConnects()
        {
            CommunicationsManager cm = CommunicationsManager.Instance;
            try
            {
                // As MainForm stores DevicesConfig's exit code (3 WiFi, 13 M4X WiFi) and resets the communications.
                foreach (string code in new[] { "03", "13" })
                {
                    // The first digit is the Bluebox type and the second the connection type: "03"
                    // gives 0 and 3, "13" gives 1 and 3.
                    cm.Config.BlueboxTypeAsInt = int.Parse(code[0].ToString());
                    cm.Config.BlueboxConnectionTypeAsInt = int.Parse(code[1].ToString());
                    // The logic is rebuilt for the new type and connected again, as after
                    // DevicesConfig.
                    cm.ResetCommLogic();
                    Connect();
                    StartedProgram.Until(() => cm.CommunicationLogic.ChannelsConnected, "WiFi connection " + code);
                    // The logic's CommName ends with the device name ("MTX" or "M4X") and ":
                    // Ethernet".
                    Assert.EndsWith((code == "03" ? "MTX" : "M4X") + ": Ethernet", cm.CommunicationLogic.CommName);
                }
            }
            finally
            {
                // Returns to the fixture's MTX over RS232 and reconnects, so the tests that follow
                // find the link as the fixture left it.
                cm.Config.BlueboxType = CommunicationsManagerConfig.BlueboxTypeEnum.MTX;
                cm.Config.BlueboxConnectionType = CommunicationsManagerConfig.ConnectionType.RS232;
                cm.ResetCommLogic();
                Connect();
            }
        }

        /// <summary>
        /// Connects off the test's thread, as ConnectingForm does: the logic's workers then don't count as the test's own
        /// pending work, which xunit would wait for.
        /// </summary>
        private static void Connect()
        {
            // Wait blocks until Connect returns, so the link has started connecting before the
            // test goes on.
            System.Threading.Tasks.Task.Run(() => CommunicationsManager.Instance.CommunicationLogic.Connect()).Wait();
        }
    }
}
