/*
 * Tests BlueboxCommLogic as BlueboxEthernetFactory builds it from channel files written into a
 * fresh folder, talking to a BlueboxStandIn on loopback. The Certificates fixture makes the
 * terminal and client certificates once per test class and removes them afterwards. Each test's
 * constructor starts a box with a two-point route, opens the logic, attaches handlers that copy
 * received messages, positions and delivery IDs into blocking collections, and only then connects.
 * Next waits for those events on the test thread. Dispose disconnects and closes the logic before
 * it disposes the box.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using BELNETEC.LORVORIX.Protocol.Model;
using Bluebox;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.CommFactories;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using Xunit;

namespace Bluebox.Tests
{
    /// <summary>Certificates made for this machine, once for all the tests: the terminal's and the program's.</summary>
    public class Certificates : IDisposable
    {
        /// <summary>
        /// A GUID makes the folder unique to this fixture. Both certificate files and every channel
        /// folder that Open writes live under it, and Dispose deletes it recursively.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "bluebox-tests-" + Guid.NewGuid().ToString("N"));
        public readonly X509Certificate2 Terminal;
        public readonly string ClientPfx;
        public readonly SecureString ClientPassword = new SecureString();

        public Certificates()
        {
            // The same "t" that MakePfx is given is used to open the file. The certificate's
            // subject is StandInSetup.ServerName.
            Terminal = new X509Certificate2(StandInSetup.MakePfx(Path.Combine(Dir, "t"), StandInSetup.ServerName, "t"), "t");
            // Only the path is kept: the factory loads the client certificate itself, with
            // ClientPassword.
            ClientPfx = StandInSetup.MakePfx(Path.Combine(Dir, "c"), "LORVORIX test client", "c");
            // ClientPassword must hold exactly "c", the password the client file was made with.
            ClientPassword.AppendChar('c');
        }

        public void Dispose() => Directory.Delete(Dir, true);
    }

    /// <summary>
    /// BlueboxCommLogic, as GALBEVIK.Communication.Logic's Ethernet factory builds it from the channel files in the communications folder,
    /// against the stand-in on 127.0.0.1.
    /// </summary>
    public class LogicTests : IClassFixture<Certificates>, IDisposable
    {
        /// <summary>
        /// Every wait in these tests is bounded by this value: Next, the wait for the drop event,
        /// and the reconnect loop.
        /// </summary>
        private const int WaitMs = 15000;
        private readonly BlueboxStandIn box;
        private readonly AbstractCommLogic logic;
        /// <summary>
        /// The logic's event threads fill these collections, and Next drains them on the test
        /// thread, so an event that fires before the test asks for it is kept rather than lost.
        /// </summary>
        private readonly BlockingCollection<CCIMessage> inbox = new BlockingCollection<CCIMessage>();
        private readonly BlockingCollection<GPSData> positions = new BlockingCollection<GPSData>();
        private readonly BlockingCollection<long> delivered = new BlockingCollection<long>();

        private readonly Certificates certs;

        public LogicTests(Certificates certs)
        {
            this.certs = certs;
            // The route's two latitude/longitude pairs are the positions that
            // PositionsFollowTheRoute expects, in this order.
            box = new BlueboxStandIn(certs.Terminal, new[] { new[] { 38.70, -9.40 }, new[] { 38.75, -9.55 } });
            box.Start();
            logic = Open(box);
            // The handlers are attached before Connect, so that messages or positions produced by
            // the first automatic polls reach the collections.
            logic.MessageReceivedEvent += (s, id, body) => inbox.Add(new CCIMessage(body));
            logic.GPSDataReceivedEvent += (s, data) => positions.Add(data);
            logic.MessageDeliveredEvent += (s, id) => delivered.Add(id);
            logic.Connect();
        }

        private AbstractCommLogic Open(BlueboxStandIn terminal)
        {
            // Each call gets its own subfolder under the fixture folder, so a second logic opened
            // against another box does not share channel files with the first.
            string folder = Path.Combine(certs.Dir, Guid.NewGuid().ToString("N"));
            // The 300 ms intervals for GPS polling, inbox checks, send-state checks and reconnect
            // retries keep every expected event well inside WaitMs. Automatic status, battery and
            // MiniC polling and the automatic reset are turned off.
            StandInSetup.WriteChannelConfigs(folder, terminal.BinaryPort, terminal.TelnetPort, new BlueboxCommLogicConfig
            {
                AutoGetGPSDataTimeIntervalMS = 300, AutoCheckNewMessagesTimeIntervalMS = 300,
                AutoCheckSendMessageStateTimeIntervalMS = 300, AutoConnIfConnDroppedTimeBetweenRetriesMS = 300,
                AutoGetBlueboxStatus = false, AutoGetBatteryStatus = false, AutoGetMiniCStatus = false,
                EnableAutoResetConnection = false, DelayBetweenSendAndReceiveDataMS = 10
            });
            return BlueboxEthernetFactory.Instance.CreateCommunicationLogic(folder, certs.ClientPfx, certs.ClientPassword);
        }

        public void Dispose()
        {
            // The logic is disconnected and closed before the box goes away, so its channels are
            // shut from the client side first.
            logic.Disconnect();
            logic.Close();
            box.Dispose();
        }

        private static T Next<T>(BlockingCollection<T> events, string what)
        {
            // TryTake gives false once WaitMs passes with nothing added. The assertion message
            // then names the event that was awaited.
            Assert.True(events.TryTake(out T item, WaitMs), "no " + what + " within " + WaitMs + " ms");
            return item;
        }

        private long SendReport(int messageId)
        {
            // The messageId is carried into the box's CCI answer, so the tests can match the
            // response to the report they sent.
            var report = new VesselMessage(false, "", box.MtmId, messageId, MessageTypeEnum.Report, new BitArray(16, true), true, 38.7, -9.4, DateTime.UtcNow);
            // The value returned is the ID that MessageDeliveredEvent later reports for this
            // message.
            return logic.SendMessage(report.Serialize());
        }

        [Fact]
        public void ReportIsSentDeliveredAndAccepted()
        {
            long channelId = SendReport(77);

            // The delivery event must carry the same ID that SendMessage returned.
            Assert.Equal(channelId, Next(delivered, "delivery"));
            CCIMessage answer = Next(inbox, "CCI response");
            Assert.Equal(MessageTypeEnum.ReportResponse, answer.MessageType);
            Assert.Equal(77, answer.MessageID);
            var response = new CCIReportResponseMessage(answer.PayloadData, answer.MessageID);
            Assert.Equal(CCIReportResponseErrorCodeEnum.None, response.ErrorCodeEnum);
            // Assert.Single also checks that the box received exactly one message during this
            // test.
            Assert.Equal(MessageTypeEnum.Report, Assert.Single(box.Sent).Vessel.MessageType);
        }

        [Fact]
        public void PositionsFollowTheRoute()
        {
            GPSData first = Next(positions, "GPS position");
            Assert.True(first.Valido);
            // The comparison uses 3 decimal places, so for 38.70 any value that rounds to 38.700
            // passes.
            Assert.Equal(38.70, first.Latitude, 3);
            Assert.Equal(-9.40, first.Longitude, 3);
            GPSData second = Next(positions, "GPS position");
            Assert.Equal(38.75, second.Latitude, 3);
            Assert.Equal(-9.55, second.Longitude, 3);
        }

        [Fact]
        public void StatusBatteryAndIdAreReadFromTheShell()
        {
            MTXStatus status = logic.GetBlueboxStatus();
            Assert.Equal(box.MtmId, status.MTX.ID);
            Assert.Equal("SOLROTOR", status.MTX.GlobalSoftwareVersion.Organization);
            // 88 is the battery charge the box's shell reports.
            Assert.Equal(88, logic.GetBatteryStatus().Charge);
            Assert.Equal(box.MtmId, logic.GetMTMID());
            Assert.Equal("SOLROTOR", logic.GetGlobalSoftwareVersion().Organization);
        }

        [Fact]
        public void FirstInboxCheckSkipsAMessageOnAMediumItCannotRead()
        {
            // This second box has a single-point route, and the using block disposes it whatever
            // happens in the test.
            using (var other = new BlueboxStandIn(certs.Terminal, new[] { new[] { 38.70, -9.40 } }))
            {
                // Waiting before the first check after a reset: a VHF message, which rx_show cannot read, then an EGC.
                typeof(BlueboxStandIn).GetMethod("AddInbox", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(other, new object[] { "VHF", new byte[] { 1 } });
                other.DeliverEgc("GALE WARNING");
                other.Start();
                var egc = new BlockingCollection<string>();
                // This logic is opened against the second box and connected only after its EGC
                // handler is attached and its last-check time has been reset.
                AbstractCommLogic first = Open(other);
                first.EGCMessageReceivedEvent += (s, text) => egc.Add(text);
                ((BlueboxCommLogic)first).ResetLastCheckForNewMsgsDateTime(); // as CommunicationsManager.Initialize does
                first.Connect();
                try { Assert.Contains("GALE WARNING", Next(egc, "EGC message")); }
                finally { first.Disconnect(); first.Close(); }
            }
        }

        [Fact]
        public void DroppedConnectionIsReportedAndReconnects()
        {
            var dropped = new ManualResetEventSlim();
            logic.ConnectionDroppedEvent += (s, e) => dropped.Set();
            // The connection count is read before the drop. Both channels reconnecting must raise
            // it by at least 2.
            int before = box.Connections;

            box.DropConnections();

            Assert.True(dropped.Wait(WaitMs), "no ConnectionDroppedEvent");
            // Each channel is found broken when next used, and connected again; then a report goes through.
            DateTime end = DateTime.Now.AddMilliseconds(WaitMs);
            // SendReport is retried every 200 ms while it throws CommLogicException. Once the end
            // time has passed, the exception filter is false, so the exception escapes and fails
            // the test.
            while (true)
            {
                try { SendReport(79); break; }
                catch (CommLogicException) when (DateTime.Now < end) { Thread.Sleep(200); }
            }
            // 79 is the ID given to the report that finally went through, so this answer is the
            // one sent after reconnecting.
            Assert.Equal(79, Next(inbox, "CCI response after reconnecting").MessageID);
            Assert.True(box.Connections >= before + 2, "both channels connected again");
        }
    }
}
