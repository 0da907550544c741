/*
 * Runs the business managers in one process against working copies of the database templates, with
 * tests never run in parallel. Program.Start initialises everything once, in order: the database,
 * the map window and its areas, navigation, an admin login, communications without a Bluebox,
 * events, operations and reports. Its helpers build departure and landing reports, insert
 * operations into the current trip and send their reports, which stay in the outbox. BusinessTests
 * share one open trip, and DeclarationOrder runs them in the order they are written, so the test
 * that ends the trip comes last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.Mobile.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Business.Tests
{
    /// <summary>Runs invokes at once, on the calling thread (the managers' UI marshalling target).</summary>
    class DirectInvoke : ISynchronizeInvoke
    {
        /// <summary>
        /// False tells callers that check it to call the delegate directly.
        /// </summary>
        public bool InvokeRequired => false;
        /// <summary>
        /// The delegate runs synchronously, before BeginInvoke returns. Null is returned, so there
        /// is no handle for EndInvoke to use, and EndInvoke returns null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
        public object EndInvoke(IAsyncResult result) => null;
        /// <summary>
        /// Returns the delegate's own result. An exception it throws comes back wrapped in
        /// TargetInvocationException, as DynamicInvoke does.
        /// </summary>
        public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
    }

    /// <summary>
    /// The managers are static singletons, so every test shares one start, in MainForm's order: working copies of the
    /// shipped templates (DataBase/*.mdb, from BELNETEC.LORVORIX.DataAccess), AppData under a temporary folder, the map in a shown form with the
    /// economic zones, an admin logged in. Run with MONO_IOMAP=all (the code joins paths with backslashes) and a display.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// One folder per process holds the database copies, AppData and exports. It is deleted
        /// when the domain unloads.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "lorvorix-bus-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every test's constructor calls Start, and this flag lets only the first call do the
        /// work.
        /// </summary>
        static bool started;
        /// <summary>
        /// The window and the map are static and created with the type, so Start and the tests all
        /// use the same map.
        /// </summary>
        public static readonly Form Window = new Form();
        public static readonly InterfaceGISControl Map = new InterfaceGISControl();

        public static void Start()
        {
            if (started)
                return;
            started = true;
            // A failure to delete the folder on unload is swallowed so that it cannot disturb the
            // shutdown.
            AppDomain.CurrentDomain.DomainUnload += (o, e) => { try { Directory.Delete(Folder, true); } catch (Exception) { } };
            // Mono maps the per-user application data folder to XDG_CONFIG_HOME. It is set before
            // any manager is initialised, so AppData lands inside Folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "AppData"));
            bool readOnly, recover;
            // Copies the templates shipped beside the test assembly into Folder/DB. The readOnly
            // and recover results are not used.
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), Path.Combine(Folder, "DB"), false, "AB 1", out readOnly, out recover);
            // The map is put into a shown form before any layer is built on it or any manager is
            // given it.
            Window.Controls.Add(Map);
            Window.Show();
            AreasManager.Instance.Initialize();
            // The economic-zone layers come from AreasManager, which therefore has to be
            // initialised on the line before.
            Map.ConstructFishingAreasLayers(AreasManager.Instance.GetTopAreasList(AreaType.EconomicZone));
            NavigationManager.Instance.Initialize(Map);
            // Only an encrypted password is stored. Later tests log back in by the login name
            // "admin".
            var admin = new User { UserName = "Admin", LoginName = "admin", PasswordEncrypted = UserManager.CryptPassword("Secret1"), Type = UserType.Administrator };
            // The database is a fresh copy for each process, so creating this admin succeeds
            // exactly once.
            Assert.True(UserManager.CreateUser(admin));
            UserManager.LoginUser(UserManager.GetUser("admin"));
            // No Bluebox here: the comm logic is made but never connects, so sent messages wait in the outbox.
            CommunicationsManager.Instance.Config.BlueboxConnectionType = CommunicationsManagerConfig.ConnectionType.RS232;
            // DirectInvoke makes the manager's marshalled calls run at once on whichever thread
            // raises them.
            CommunicationsManager.Instance.Initialize(new DirectInvoke(), null, null);
            EventsManager.Instance.Initialize(Map, Window);
            Assert.True(OperationsManager.Initialize());
            ReportsManager.Initialize();
        }

        /// <summary>The trip's first departure: what it declares on board is the stock.</summary>
        public static DepartureReport Departure(params Specie[] onBoard)
        {
            // Port, activity and area IDs of 1 refer to rows in the database copies.
            // InitialSpecies holds the species declared on board.
            return new DepartureReport { DepartureDateTime = DateTime.UtcNow, DeparturePort = new Port { ID = 1 }, VesselActivity = new VesselActivity { ID = 1 },
                FishingGearOnBoard = new List<FishingGear>(), InitialSpecies = onBoard.ToList() };
        }

        public static LandingReport Landing(params Specie[] landed)
        {
            return new LandingReport { LandingDate = DateTime.UtcNow, Port = new Port { ID = 1 }, ReportSenderType = new ReportSenderType { ID = 1 }, SpeciesLanded = landed.ToList() };
        }

        public static Specie Cod(int kg)
        {
            // Each call makes a new Specie with the given weight in kilograms, for the FAO code
            // "COD" in area FROID 1.
            return new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode("COD"), WeightOfFishKg = kg, RelevantArea = new RelevantArea { FROID = 1 } };
        }

        /// <summary>Inserts the operation into the current trip and sends its report, as the wizards do.</summary>
        public static ReportDBData InsertAndReport(StockOperation operation, Report report)
        {
            // The report and the Finished state are set before the operation is inserted, so that
            // both are stored with it.
            operation.OperationData = report;
            operation.StateEnum = StockOperationStateEnum.Finished;
            report.ReportDestinationEntities = new List<ReportDestinationEntity> { TripManager.GetReportDestinationEntity(ReportDestinationEntity.PORTUGAL) };
            // The operation is inserted into the current trip, so a trip has to be open, for
            // instance through OpenTrip.
            Assert.True(OperationsManager.InsertOperation(operation, TripManager.CurrentTripID));
            ReportsManager.SendDataOrCorrectionReport(report, null, new List<StockOperation> { operation }, null, TripManager.CurrentTripID);
            // Single fails unless exactly one report is stored for the operation.
            return ReportsManager.GetOperationReports(operation.ID).Single();
        }

        /// <summary>
        /// The tests share the open trip. Trip IDs are the minutes since 2012 (DataAccess.InsertTrip), so after a trip
        /// has ended a new one waits for the next minute.
        /// </summary>
        public static Trip OpenTrip()
        {
            if (!TripManager.HasCurrentTrip())
            {
                // Waits, checking once a second, while a stored trip already has the ID the
                // current minute would give, so BeginTrip gets a new ID. The wait lasts at most
                // about a minute.
                while (TripManager.Trips.Any(t => t.ID == (int)(DateTime.UtcNow - new DateTime(2012, 1, 1)).TotalMinutes))
                    Thread.Sleep(1000);
                // This branch runs only when no trip is current, so BeginTrip is expected to
                // succeed.
                Assert.True(TripManager.BeginTrip(NewTrip()));
            }
            return TripManager.CurrentTrip;
        }

        public static Trip NewTrip()
        {
            // The departure and arrival port IDs differ (1 and 2). Both dates are now.
            return new Trip
            {
                Name = "Test", DepartureDate = DateTime.UtcNow, ArrivalDate = DateTime.UtcNow, DeparturePort = new Port { ID = 1 }, ArrivalPort = new Port { ID = 2 },
                VesselActivity = new VesselActivity { ID = 1 }, RelevantArea = new RelevantArea { FROID = 1 },
                ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 1 } },
            };
        }
    }

    /// <summary>Runs a class's tests in the order they are written.</summary>
    public class DeclarationOrder : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // Sorts by the method's metadata token, which follows the order the methods are
            // declared in the class.
            return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
        }
    }

    /// <summary>
    /// Written in an order that ends the shared trip last, so that no test waits for a new minute to begin one
    /// (each test also passes alone or in any order).
    /// </summary>
    [TestCaseOrderer("Business.Tests.DeclarationOrder", "Business.Tests")]
    public class BusinessTests
    {
        /// <summary>
        /// Each test's constructor calls Start, and only the first call in the process does any
        /// work.
        /// </summary>
        public BusinessTests() { Program.Start(); }

        static int CodOnBoard()
        {
            // Adds the stock weights of every "COD" entry and gives 0 when there are none.
            return OperationsManager.GetStock().Where(s => s.FAOSpecie.AlphaCode == "COD").Sum(s => s.WeightOfFishKg);
        }

        [Fact]
        public void ReportedOperationsChangeTheStockAndALandingOfMoreThanIsOnBoardIsRefused()
        {
            Program.OpenTrip();
            // With a fresh trip, the 100 kg of cod declared at departure is the whole cod stock.
            Program.InsertAndReport(new DepartureOperation(), Program.Departure(Program.Cod(100)));
            Assert.Equal(100, CodOnBoard());

            Program.InsertAndReport(new LandingOperation(), Program.Landing(Program.Cod(40)));
            // 100 on board less 40 landed leaves 60.
            Assert.Equal(60, CodOnBoard());
            Specie negative;
            Assert.False(OperationsManager.TestNegativeQuantityStock(out negative));

            // Landing 80 against 60 on board takes the stock to 60 - 80 = -20. The landing is
            // still inserted, and only TestNegativeQuantityStock reports it.
            Program.InsertAndReport(new LandingOperation(), Program.Landing(Program.Cod(80)));
            Assert.True(OperationsManager.TestNegativeQuantityStock(out negative));
            Assert.Equal("COD", negative.FAOSpecie.AlphaCode);
            Assert.Equal(-20, negative.WeightOfFishKg);
        }

        [Fact]
        public void SentReportsAreExportedToABinaryFile()
        {
            int trip = Program.OpenTrip().ID;
            // A landing with no species is enough: only the stored report and its outbox message
            // matter here.
            ReportDBData sent = Program.InsertAndReport(new LandingOperation(), Program.Landing());
            OutboxMessage outbox = CommunicationsManager.Instance.GetOutboxMessageByID(sent.MessageID);
            byte[] message = outbox.Serialize(ReportsManager.CURRENT_PROTOCOL_VERSION);
            string folder = Path.Combine(Program.Folder, "Export");
            Directory.CreateDirectory(folder);

            // The method returns the folder it wrote to.
            Assert.Equal(folder, ReportsManager.ExportSentReportsToBinary(new List<ReportDBData> { sent }, trip, folder));

            // The name pattern must match exactly one file, so the folder has to hold only this
            // export.
            using (var reader = new BinaryReader(File.OpenRead(Directory.GetFiles(folder, "LORVORIX_Export_*_Viagem*.dat").Single())))
            {
                // The header is five 32-bit integers, in this order: MTM ID, trip ID, protocol
                // version, message count, message length. The message bytes follow.
                Assert.Equal(outbox.MTM_ID, reader.ReadInt32());
                Assert.Equal(trip, reader.ReadInt32());
                Assert.Equal((int)LORVORIXProtocolVersion.E4, reader.ReadInt32());
                Assert.Equal(1, reader.ReadInt32());
                Assert.Equal(message.Length, reader.ReadInt32());
                // One byte more than the length is asked for. ReadBytes returns fewer bytes at the
                // end of the file, so the equality also proves that nothing follows the message.
                Assert.Equal(message, reader.ReadBytes(message.Length + 1));
            }
            Assert.Contains(AuditOperationMapper.Instance.LoadAll(), a => a.Code == AuditOperationCode.Reports_Export);
        }

        [Fact]
        public void AFishingReportToNeafcCarriesTheRedfishLicenceAndANationalPartnerByCallSignOnly()
        {
            Program.OpenTrip();
            FishingGear gear = new FishingGear { Name = "Trawl 1", Type = FishingGearManager.GearTypes[0], TrawlType = FishingGearManager.FishingGearTrawlTypes[0] };
            // Builds a gear event the given number of minutes from now, at 60N 10W. The gear is
            // shot 90 minutes ago and retrieved 30 minutes ago.
            Func<int, FishingGearOperation> gearOperation = minutes => new FishingGearOperation { FishingGear = gear,
                LatLongTime = new LatLongTime { TimeUTC = DateTime.UtcNow.AddMinutes(minutes), LatitudeDegrees = 60, LongitudeDegrees = -10 } };
            // The partner has a call sign, a CFR and a country, and the catch is 500 kg of "RED"
            // in area FROID 2.
            var report = new FishingActivityReport
            {
                DateTime = DateTime.UtcNow, VesselActivity = TripManager.VesselActivities.Single(a => a.EUAlphaCode == "FIS"), CantarilhoLicense = "RED7",
                PartnerVessel = new PairFishingPartner { PartnerVesselIRCS = "CSAB2", PartnerVesselCFR = "PRT000012345",
                    PartnerVesselCountry = AreasManager.Instance.Countries.Single(c => c.Code == "PRT") },
                FishingActivities = new List<FishingActivity> { new FishingActivity { RelevantArea = new RelevantArea { FROID = 2 },
                    GearShotOperation = gearOperation(-90), GearRetrievedOperation = gearOperation(-30),
                    Species = new List<Specie> { new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode("RED"), WeightOfFishKg = 500, RelevantArea = new RelevantArea { FROID = 2 } } } } },
            };
            var operation = new FishingOperation();
            operation.OperationData = report;
            operation.StateEnum = StockOperationStateEnum.Finished;
            // The steps are those of InsertAndReport, but the report goes to the entity coded
            // "NEAFC" instead of PORTUGAL.
            report.ReportDestinationEntities = new List<ReportDestinationEntity> { TripManager.ReportDestinationEntities.Single(e => e.Code == "NEAFC") };
            Assert.True(OperationsManager.InsertOperation(operation, TripManager.CurrentTripID));
            ReportsManager.SendDataOrCorrectionReport(report, null, new List<StockOperation> { operation }, null, TripManager.CurrentTripID);

            // What the authority reads from the message that waits in the outbox.
            OutboxMessage outbox = CommunicationsManager.Instance.GetOutboxMessageByID(ReportsManager.GetOperationReports(operation.ID).Single().MessageID);
            // Reads the outbox payload back as a report message and deserializes its report data
            // with the same protocol version it was written with.
            var sent = (FishingActivityReport)GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.DeserializeReport(
                new ReportMessage(outbox.PayloadData, ReportsManager.CURRENT_PROTOCOL_VERSION).ReportData, ReportsManager.CURRENT_PROTOCOL_VERSION);
            Assert.Equal("RED7", sent.CantarilhoLicense);
            Assert.Equal("CSAB2", sent.PartnerVessel.PartnerVesselIRCS);
            // The CFR that was set on the partner is absent from what was sent, while the call
            // sign survives.
            Assert.Null(sent.PartnerVessel.PartnerVesselCFR);
        }

        [Fact]
        public void LoginWithTheRightPasswordAndNotWithAWrongOne()
        {
            // An operator, not an administrator, so IsLoggedUserAdmin must be false once this user
            // logs in.
            var skipper = new User { UserName = "João Skipper", LoginName = "joao", PasswordEncrypted = UserManager.CryptPassword("Mar2024"), Type = UserType.Operator };
            Assert.True(UserManager.CreateUser(skipper));
            User found = UserManager.GetUser("joao");

            // LoginForm compares the stored password with CryptPassword of what was typed (letter case aside).
            Assert.Equal(found.PasswordEncrypted, UserManager.CryptPassword("mar2024"));
            // A different password, or an empty one, must give a different stored value.
            Assert.NotEqual(found.PasswordEncrypted, UserManager.CryptPassword("Mar2025"));
            Assert.NotEqual(found.PasswordEncrypted, UserManager.CryptPassword(""));

            bool switched = false;
            // The handler records IsSwitchUser and is removed right after this login, so later
            // logins in other tests do not write to this variable.
            EventHandler<UserManager.UserLoginEventArgs> seen = (o, e) => switched = e.IsSwitchUser;
            UserManager.UserLoginEvent += seen;
            // At this point the admin logged in by Start, or by another test, is the logged user.
            UserManager.LoginUser(found);
            UserManager.UserLoginEvent -= seen;
            Assert.True(switched);
            Assert.Equal("joao", UserManager.LoggedUser.LoginName);
            Assert.False(UserManager.IsLoggedUserAdmin);
            // The login must leave an audit entry that points to this user's ID.
            Assert.Contains(AuditOperationMapper.Instance.LoadAll(), a => a.Code == AuditOperationCode.UserLogin && a.User.ID == found.ID);

            // Logs the admin back in, so the tests that follow run as the administrator, as Start
            // left them.
            UserManager.LoginUser(UserManager.GetUser("admin"));
        }

        [Fact]
        public void AnAreaCrossingIsEstimatedOnlyAcrossAGapOfLessThanHalfAnHour()
        {
            int trip = Program.OpenTrip().ID;
            var zone = new RelevantArea { EconomicalZoneID = 1 };
            // Starting five hours back keeps every point in the past: the last one is at minute
            // 240, one hour ago.
            DateTime t = DateTime.UtcNow.AddHours(-5);
            // Inserts count points at latitude lat, longitude -10, one per minute from minute
            // `from`. For example, add(38, 120, 60) covers minutes 120 to 179.
            Action<double, int, int> add = (lat, from, count) => { for (int i = 0; i < count; i++) MyRoutePointsMapper.Instance.Insert(new RoutePoint(lat, -10, t.AddMinutes(from + i), trip)); };
            // Outside the Portuguese zone, then 60 points inside it two hours later: no entry point is given.
            add(45, 0, 1);
            // The only gap here runs from minute 0, outside, to minute 120, inside: two hours,
            // more than half an hour.
            add(38, 120, 60);
            double lat1, lon1;
            DateTime date;
            Assert.False(TripManager.GetAreaEntryCoordinates(zone, out lat1, out lon1, out date));
            // Outside again one minute after the last point inside: that last point is the exit.
            add(45, 180, 61);
            Assert.True(TripManager.GetAreaExitCoordinates(zone, out lat1, out lon1, out date));
            // The exit is the last point inside the zone, at latitude 38.
            Assert.Equal(38, lat1);
        }

        [Fact]
        public void ConversionFactorsWithAnUnknownEntityAreNotImported()
        {
            string file = Path.Combine(Program.Folder, "factors.txt");
            // A header line, then one tab-separated row whose second field names an entity that
            // does not exist.
            File.WriteAllText(file, "header\nEU\tNOSUCH\tCOD\tGUT\tFRO\t2\n");
            Assert.Throws<ApplicationException>(() => FishProcessingManager.ImportConvertionFactorsFromFile(file));
        }

        [Fact]
        public void NavigationStartsAgainAfterAClose()
        {
            // Off xunit's synchronization context, which would wait for the endless worker to end.
            System.Threading.Tasks.Task.Run(() => { NavigationManager.Instance.Close(); NavigationManager.Instance.Initialize(Program.Map); }).Wait();
        }

        [Fact]
        public void ATripBeginsAndEndsAndASecondCannotBeginWhileOneIsOpen()
        {
            Trip trip = Program.OpenTrip();
            Assert.True(trip.ID > 0);
            Assert.Contains(trip, TripManager.Trips);

            // A second BeginTrip while a trip is open must fail and leave the current trip
            // unchanged.
            Assert.False(TripManager.BeginTrip(Program.NewTrip()));
            Assert.Same(trip, TripManager.CurrentTrip);

            Assert.True(TripManager.EndCurrentTrip());
            Assert.Null(TripManager.CurrentTrip);
            Trip stored;
            Assert.True(TripManager.GetTrip(trip.ID, out stored));
            // The ended trip stays stored, marked as ended, and can be fetched by its ID.
            Assert.True(stored.TripEnded);
            // With no current trip, a second EndCurrentTrip has nothing to end and returns false.
            Assert.False(TripManager.EndCurrentTrip());
        }

    }
}
