/*
 * Tests the data access layer and its mappers on working copies of the template databases. Each
 * test opens a DataAccess over a fresh temporary folder, points the singleton mappers it needs at
 * one of the copies' connection strings, then writes rows and reads them back. Mappers keep a map
 * of loaded objects, so tests clear it before a read to make the values come from the database
 * rather than from the cached instances. SQLite reads a file directly where no mapper offers the
 * check, and Dispose removes the folder after each test.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using Mono.Data.Sqlite;
using Xunit;

namespace DataAccess.Tests
{
    /// <summary>
    /// The program's DataAccess and mappers on working copies of the shipped templates (DataBase/*.mdb, built from BELNETEC.LORVORIX.DataAccess's SQL).
    /// Run with MONO_IOMAP=all: the code joins paths with backslashes.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// The templates are expected in a DataBase folder next to the test binaries.
        /// </summary>
        static readonly string Templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-dat-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs after each test and removes every copied database with the folder.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        BELNETEC.LORVORIX.DataAccess.DataAccess Open(string dir, out bool needRecovery)
        {
            // The previous-version file name built in the last test carries the third argument as
            // AB_1.
            var da = new BELNETEC.LORVORIX.DataAccess.DataAccess(Templates, dir, "AB 1");
            // Copies the templates into dir. needRecovery reports whether an earlier user database
            // was found there: false in an empty folder, true in the last test.
            da.InitAndCopyDBs(false, out needRecovery);
            return da;
        }

        static ConnectionStringSettings Settings(string connectionString)
        {
            // Wraps a connection string in the settings object the mappers take, with the OleDb
            // provider name.
            return new ConnectionStringSettings("DB", connectionString, "System.Data.OleDb");
        }

        /// <summary>A look at the file itself, with SQLite.</summary>
        static object Scalar(string file, string sql)
        {
            // Backslashes become forward slashes so that SQLite can open the path.
            using (var conn = new SqliteConnection("Data Source=" + file.Replace('\\', '/')))
            {
                conn.Open();
                // Returns the first column of the first row.
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        [Fact]
        public void UserIsInsertedAndFound()
        {
            bool recover;
            var da = Open(folder, out recover);
            Assert.False(recover);
            // The mapper instances are shared between tests, so each test points them at its own
            // copy again.
            UserMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));

            var first = new User { UserName = "Admin", LoginName = "admin", PasswordEncrypted = "x", Type = UserType.Operator };
            var second = new User { UserName = "João Skipper", LoginName = "joao", PasswordEncrypted = "y", Type = UserType.Operator, RememberPassword = true };
            UserMapper.Instance.Insert(first);
            UserMapper.Instance.Insert(second);
            // Clears the cache so that Find builds a new object from the row, which NotSame
            // confirms.
            UserMapper.Instance.CleanLoadedMap();

            User found = UserMapper.Instance.Find(second.ID);
            Assert.NotSame(second, found);
            // The two inserts got consecutive IDs.
            Assert.Equal(first.ID + 1, found.ID);
            Assert.Equal("João Skipper", found.UserName);
            Assert.True(found.RememberPassword);
            // Sorted before the comparison, because LoadAll gives no order.
            Assert.Equal(new[] { "admin", "joao" }, UserMapper.Instance.LoadAll().Select(u => u.LoginName).OrderBy(n => n));
        }

        [Fact]
        public void TripAndStockOperationAreSavedAndReadBack()
        {
            bool recover;
            var da = Open(folder, out recover);
            // The ports, activity, area and destination entities are given only by ID and stored
            // as references.
            var trip = new Trip
            {
                Name = "Flemish Cap", DepartureDate = new DateTime(2024, 3, 1, 8, 15, 0), ArrivalDate = new DateTime(2024, 4, 2, 18, 0, 0),
                DeparturePort = new Port { ID = 1 }, ArrivalPort = new Port { ID = 2 }, VesselActivity = new VesselActivity { ID = 1 },
                RelevantArea = new RelevantArea { FROID = 1, EconomicalZoneID = 1 },
                ReportDestinationEntities = new List<ReportDestinationEntity> { new ReportDestinationEntity { ID = 1 }, new ReportDestinationEntity { ID = 2 } },
            };
            // InsertTrip assigns trip.ID, which the reads below use.
            Assert.True(da.InsertTrip(trip));
            Trip back;
            Assert.True(da.GetTrip(trip.ID, out back, false));
            Assert.Equal("Flemish Cap", back.Name);
            Assert.Equal(trip.DepartureDate, back.DepartureDate);
            Assert.Equal(2, back.ArrivalPort.ID);
            Assert.Equal(new[] { 1, 2 }, back.GetReportDestinationEntitiesIDs());
            Assert.False(back.TripEnded);

            // The operation points at the trip just saved, so the trip ID must come back
            // unchanged.
            var operation = new DiscardOperation { TripID = trip.ID, GUIID = 3, StateEnum = StockOperationStateEnum.Finished, RelevantArea = new RelevantArea { FROID = 1 } };
            operation.CreationLatLongTime.TimeUTC = new DateTime(2024, 3, 5, 10, 30, 0);
            operation.CreationLatLongTime.LatitudeDegrees = 47.25;
            operation.Reports = new List<ReportDBData> { new ReportDBData { ID = 4 }, new ReportDBData { ID = 9 } };
            // The two report IDs are stored as links to the operation and are read back in the
            // order 4, 9.
            Assert.True(da.InsertStockOperation(operation));

            var read = new DiscardOperation();
            Assert.True(da.GetStockOperationData(operation.ID, read));
            Assert.Equal(trip.ID, read.TripID);
            Assert.Equal(StockOperationStateEnum.Finished, read.StateEnum);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), read.CreationLatLongTime.TimeUTC);
            Assert.Equal(47.25, read.CreationLatLongTime.LatitudeDegrees);
            List<int> reports;
            Assert.True(da.GetOperationReportsIDs(operation.ID, out reports));
            Assert.Equal(new[] { 4, 9 }, reports);

            // TOP 1 ... ORDER BY ReportID DESC: the last report of the operation.
            var args = new object[] { operation.ID, 0 };
            // The private method is called through reflection; its out value lands in args[1].
            Assert.True((bool)typeof(BELNETEC.LORVORIX.DataAccess.DataAccess).GetMethod("GetOperationLastReportID", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(da, args));
            // 9 is the higher of the two linked report IDs, 4 and 9.
            Assert.Equal(9, args[1]);
        }

        [Fact]
        public void LookupMappersReadTheReferenceRows()
        {
            bool recover;
            var da = Open(folder, out recover);
            ConnectionStringSettings ent = Settings(da.EntitiesDBConnectionString);
            // Every lookup mapper used below reads the entities database copy.
            foreach (AbstractMapper m in new AbstractMapper[] { FAOSpeciesMapper.Instance, AreaFROMapper.Instance, AreaDelimitationMapper.Instance,
                AreaPointsMapper.Instance, AreaColorMapper.Instance, ReportDestinationEntityMapper.Instance, ReportDestinationEntityGroupsMapper.Instance })
                m.SetDBConnectionSettings(ent);

            Assert.Equal("Gadus morhua", FAOSpeciesMapper.Instance.FindByAlphaCode("COD").ScientificName);
            // An unknown alpha code returns null rather than throwing.
            Assert.Null(FAOSpeciesMapper.Instance.FindByAlphaCode("XXX"));

            // Single fails if the template holds no NAFO area or more than one.
            AreaFRO nafo = AreaFROMapper.Instance.LoadAllAreas().Single(a => a.Code == "NAFO");
            Assert.Equal(4, nafo.GeoPoints.Count);
            // The boundary's maximum latitude comes from the area's points.
            Assert.Equal(78.1667, nafo.BoundaryRect.MaxLat);
            // No restriction rows: every group may receive the area's reports.
            Assert.Equal(4, nafo.ValidReportDestinationEntityGroups.Count);
        }

        [Fact]
        public void AuditOperationsAreFoundAndDeletedByDate()
        {
            bool recover;
            var da = Open(folder, out recover);
            AuditOperationMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            var user = new User { ID = 1 };
            // Two operations for user 1 in different months, one login and one logout.
            AuditOperationMapper.Instance.Insert(new AuditOperation { Date = new DateTime(2024, 1, 10, 9, 0, 0), User = user, Code = AuditOperationCode.UserLogin, Description = "in" });
            AuditOperationMapper.Instance.Insert(new AuditOperation { Date = new DateTime(2024, 3, 10, 9, 0, 0), User = user, Code = AuditOperationCode.UserLogout, Description = "out" });

            // The mapper passes the range as text (DateTime.ToString()), which Jet reads as dates.
            Assert.Equal(new[] { "in" }, AuditOperationMapper.Instance.Find(new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), AuditOperationCode.None, 0).Select(o => o.Description));
            // The wider range holds both operations, and the code filter leaves only the logout.
            Assert.Equal(new[] { "out" }, AuditOperationMapper.Instance.Find(new DateTime(2024, 1, 1), new DateTime(2024, 12, 1), AuditOperationCode.UserLogout, 1).Select(o => o.Description));
            // Removes the operations dated before the cut-off, leaving only the later one.
            AuditOperationMapper.Instance.DeleteAuditOperations(new DateTime(2024, 2, 1));
            Assert.Equal(new[] { "out" }, AuditOperationMapper.Instance.LoadAll().Select(o => o.Description));
        }

        [Fact]
        public void AnInsertRolledBackIsNotFound()
        {
            bool recover;
            var da = Open(folder, out recover);
            ChatTextMessageMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            // The transaction carries its own connection, and the insert below runs inside it.
            ConnTransaction transaction = ChatTextMessageMapper.Instance.CreateConnAndBeginTransaction();
            var chat = new ChatTextMessage { Text = "hello", DateTime = DateTime.Now };
            ChatTextMessageMapper.Instance.Insert(chat, transaction);
            // Rolling back discards the row, although chat.ID has already been set.
            AbstractMapper.RollbackTransaction(transaction);

            Assert.Null(ChatTextMessageMapper.Instance.Find(chat.ID));
        }

        [Fact]
        public void MessageAndRouteTimesKeepTheirFractionOfASecond()
        {
            bool recover;
            var da = Open(folder, out recover);
            ChatTextMessageMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            OutboxMessageMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            MyRoutePointsMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            // The 250 ms part is what the three tables must keep.
            var when = new DateTime(2024, 3, 5, 10, 30, 15, 250);

            var chat = new ChatTextMessage { Text = "hello", DateTime = when };
            ChatTextMessageMapper.Instance.Insert(chat);
            var outbox = new OutboxMessage { DateHour = when, LastResendDateHour = when.AddMilliseconds(500) };
            OutboxMessageMapper.Instance.Insert(outbox);
            var point = new RoutePoint(47.5, -44.2, when, 3);
            MyRoutePointsMapper.Instance.Insert(point);
            // With the maps cleared, every time below is read from its stored column.
            ChatTextMessageMapper.Instance.CleanLoadedMap();
            OutboxMessageMapper.Instance.CleanLoadedMap();
            MyRoutePointsMapper.Instance.CleanLoadedMap();

            Assert.Equal(when, ChatTextMessageMapper.Instance.Find(chat.ID).DateTime);
            OutboxMessage outboxBack = OutboxMessageMapper.Instance.Find(outbox.ID);
            Assert.Equal(new[] { when, when.AddMilliseconds(500) }, new[] { outboxBack.DateHour, outboxBack.LastResendDateHour });
            Assert.Equal(when, MyRoutePointsMapper.Instance.FindAllForTripID(3).Single().DateTime);
            // The range query still finds it.
            Assert.Single(MyRoutePointsMapper.Instance.FindForTripIDByDateRange(3, when.AddSeconds(-1), when.AddSeconds(1)));
        }

        [Fact]
        public void EntryTimeIsStoredAsItsDateAndUpdated()
        {
            bool recover;
            var da = Open(folder, out recover);
            // Region 7 is registered twice: the second call updates its row rather than adding
            // one, and region 8 adds the second row.
            da.RegisterTimeOfEntry(new DateTime(2024, 5, 6, 14, 30, 0), 7);
            da.RegisterTimeOfEntry(new DateTime(2024, 12, 31, 23, 0, 0), 7);
            da.RegisterTimeOfEntry(new DateTime(2024, 1, 2, 3, 4, 5), 8);

            Assert.Equal(2, Convert.ToInt32(Scalar(da.UserDBFilePath, "SELECT COUNT(*) FROM EntryRegionDateTime")));
            // Only the date of the later call is stored; its time of day is dropped.
            Assert.Equal(new DateTime(2024, 12, 31), Convert.ToDateTime(Scalar(da.UserDBFilePath, "SELECT DateTimeOfEntry FROM EntryRegionDateTime WHERE Region = 7")));
            // Removes the region 7 row only, leaving the one for region 8.
            da.UnregisterTimeOfEntry(7);
            Assert.Equal(1, Convert.ToInt32(Scalar(da.UserDBFilePath, "SELECT COUNT(*) FROM EntryRegionDateTime")));
        }

        [Fact]
        public void UserDataIsCopiedFromThePreviousVersionFile()
        {
            // The folder must exist before the earlier-version file is copied into it.
            Directory.CreateDirectory(folder);
            string previous = Path.Combine(folder, "database_user_vesselAB_1_v009.mdb");
            File.Copy(Path.Combine(Templates, "database_user.mdb"), previous);
            // The user is written straight into the earlier-version file through a Jet connection
            // string.
            UserMapper.Instance.SetDBConnectionSettings(Settings("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + previous));
            var user = new User { UserName = "Old", LoginName = "old", Type = UserType.Operator, RememberPassword = true };
            UserMapper.Instance.Insert(user);

            bool recover;
            var da = Open(folder, out recover);
            // Open finds the earlier file and reports that its data can be recovered.
            Assert.True(recover);
            // Copies the earlier user rows into the new user database.
            da.TryCopyPreviousDBUserData();

            UserMapper.Instance.SetDBConnectionSettings(Settings(da.UserDBConnectionString));
            UserMapper.Instance.CleanLoadedMap();
            // The copied user keeps its ID, login name and remembered-password flag.
            User old = UserMapper.Instance.Find(user.ID);
            Assert.Equal("old", old.LoginName);
            Assert.True(old.RememberPassword);
        }
    }
}
