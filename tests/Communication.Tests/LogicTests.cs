/*
 * Exercises the communication logic over real loopback TCP connections. The first test starts two
 * server tasks, one answering framed binary requests and one playing a shell login, then drives
 * binary and shell commands through a logic object built on two channels. A second test builds a
 * logic type by reflection around a channel subclass that counts concurrent reads, to show that a
 * reconnect leaves a single read loop and a disconnect stops it. The last two tests check the
 * Mercator projection's offsets and the config file's save, load and version handling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;
using GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Logic.Utilities;
using Xunit;

namespace Communication.Tests
{
    public class LogicTests
    {
        /// <summary>
        /// Length of each binary frame, passed to the logic as its send and receive size.
        /// </summary>
        private const int FrameBytes = 64;

        /// <summary>
        /// Every automatic poll is off so that only the commands the test calls reach the servers,
        /// whose scripted exchanges would fall out of step on extra requests; a zero delay lets
        /// replies be read at once.
        /// </summary>
        private static BlueboxCommLogicConfig QuietConfig() => new BlueboxCommLogicConfig
        {
            SendReceiveBinaryDataLenght = FrameBytes, SendReceiveTelnetDataLenght = 1024, DelayBetweenSendAndReceiveDataMS = 0,
            AutoGetGPSData = false, AutoCheckNewMessages = false, AutoCheckSendMessageState = false,
            AutoGetBlueboxStatus = false, AutoGetBatteryStatus = false, AutoGetMiniCStatus = false
        };

        /// <summary>
        /// The Bluebox stand-in's binary side: answers CLEAN_DB_ACCESS with an LZO1X frame and
        /// GET_POSITION with an error text.
        /// </summary>
        private static void ServeBinary(TcpListener listener)
        {
            // Serves a single client and answers its requests in order until the stream ends.
            using (var client = listener.AcceptTcpClient())
            {
                var s = client.GetStream();
                while (true)
                {
                    // Byte 0 carries the command id, the high nibble of byte 1 the format id plus
                    // a 0x04 flag bit, and bytes 3 and 4 the payload length. Getting back fewer
                    // than five bytes means the client has closed, which ends the task.
                    byte[] req = ChannelTests.ReadBytes(s, 5); // header; the requests here carry at most 1 payload byte
                    if (req.Length < 5) return;
                    // The length is big-endian, so the bytes 0x00, 0x01 give 1. The payload is
                    // read and dropped so that the next header starts in line.
                    ChannelTests.ReadBytes(s, req[3] << 8 | req[4]);
                    // Every request must ask for a response, otherwise the client would never read
                    // the reply written below.
                    Assert.Equal(0x04, req[1] & 0x04); // respReq
                    byte[] body;
                    byte compression;
                    // Only a clean-DB-access command with its matching format id gets the success
                    // text; GET_POSITION, or anything else, falls to the error branch.
                    if (req[0] == (byte)CommandID.CLEAN_DB_ACCESS && req[1] >> 4 == (int)FormatID.CLEAN_DB_ACCESS)
                    {
                        // The body is LZO1X-compressed so that the logic has to decompress it
                        // before returning the text checked at the top of the test.
                        body = ChannelTests.Lzo(Encoding.ASCII.GetBytes("DB access cleaned"), true);
                        compression = (byte)LocalCommand.CompressionType.LZO1X;
                    }
                    else
                    {
                        // Sent uncompressed, this text is what makes the GPS command throw
                        // CommLogicException.
                        body = Encoding.ASCII.GetBytes("ERR no fix");
                        compression = (byte)LocalCommand.CompressionType.Uncompressed;
                    }
                    // The reply echoes the command id, keeps only the format nibble, adds the
                    // compression byte and a big-endian body length. The 10-byte error text gives
                    // 0x00, 0x0A.
                    var reply = new List<byte> { req[0], (byte)(req[1] & 0xF0), compression, (byte)(body.Length >> 8), (byte)body.Length };
                    reply.AddRange(body);
                    s.Write(reply.ToArray(), 0, reply.Count);
                }
            }
        }

        /// <summary>
        /// Label and value lines ending in CRLF. The Carga line also carries the average current at
        /// its end, which the test reads as 0.055.
        /// </summary>
        private const string BatteryReport =
            "\r\nNúmero de Série:   00151\r\nData de Fabrico:   2021-03-01\r\nTensão:            12.5 V\r\nCorrente:          0.2 A\r\n" +
            "Carga:             50 %     Corrente Mé: 0.055\r\nCapacidade Actual: 1.5 Ah\r\nCapacidade Total:  2.0 Ah\r\nCapacid. Fabrico:  2.5 Ah\r\nCiclos de Carga:   10\r\n";

        /// <summary>
        /// The Bluebox stand-in's shell: the login the logic starts once the channel is up, then one
        /// command, whose output is the battery report. Returns the user and the command it got.
        /// </summary>
        private static string ServeTelnet(TcpListener listener)
        {
            using (var client = listener.AcceptTcpClient())
            {
                var s = client.GetStream();
                // Writes a prompt, then collects the client's reply byte by byte up to a carriage
                // return or end of stream, and returns it without the '\r'.
                Func<string, string> say = text =>
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    s.Write(bytes, 0, bytes.Length);
                    var line = new StringBuilder();
                    int b;
                    while ((b = s.ReadByte()) >= 0 && b != '\r') line.Append((char)b);
                    return line.ToString();
                };
                // The login name the client sends; the test expects the config's default user.
                string user = say("mtm login: ");
                say("Password: ");
                // The prompt after the password; the next line the client sends is the one
                // command.
                string command = say("\r\n[root ~]$ ");
                // Echoes the command as a terminal would, then the report, then a fresh prompt
                // after the output. The last read returns when the client disconnects.
                say(command + "\r\n" + BatteryReport + "[root ~]$ ");
                // Returned as user:command so that the test can check both after the task ends.
                return user + ":" + command;
            }
        }

        [Fact]
        public void LocalAndTelnetCommandsBuildTheirRequestsAndParseTheReplies()
        {
            // A unique temporary folder holds the logic's internal XML file and is deleted at the
            // end.
            string dir = Path.Combine(Path.GetTempPath(), "commtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var binL = ChannelTests.Listen();
            var telL = ChannelTests.Listen();
            // The servers start before the channels connect because AcceptTcpClient blocks until a
            // client arrives.
            var binServer = Task.Run(() => ServeBinary(binL));
            var telServer = Task.Run(() => ServeTelnet(telL));
            var bin = new TCPChannel(new TCPChannelConfig { HostPort = ChannelTests.Port(binL), DelayAfterConnectionMS = 0 });
            var tel = new TCPChannel(new TCPChannelConfig { HostPort = ChannelTests.Port(telL), DelayAfterConnectionMS = 0 });
            // The binary channel and the shell channel are both listed, then given again
            // separately in their two roles.
            var logic = new BlueboxCommLogic(new List<ICommunicationChannel> { bin, tel }, bin, tel, QuietConfig(), Path.Combine(dir, "internal.xml"));
            bin.Connect();
            tel.Connect();

            // The returned text is the decompressed LZO1X body.
            Assert.Equal("DB access cleaned", new DBAccessLocalCommand(logic).CleanDBAccess());
            // The uncompressed error reply turns into an exception rather than a position.
            Assert.Throws<CommLogicException>(() => new GPSLocalCommand(logic).GetPositionFromSpecificGPS(GPSID.Standalone));

            BatteryData battery = new BatteryTelnetCommand(logic).GetBatteryData();
            Assert.Equal("00151", battery.SerialNumber);
            Assert.Equal(50, battery.Charge);
            Assert.Equal(0.055f, battery.AverageCurrent); // ends the Carga line
            Assert.Equal(2.5f, battery.MakeCapacity);
            Assert.Equal(HardwareStatus.OK, battery.Status); // 2.0 / 2.5 of the make capacity is left

            // Closing both channels ends the server loops: the binary one sees a short header, and
            // the shell one sees the end of the stream.
            bin.Disconnect();
            tel.Disconnect();
            // A false result within five seconds means a server is still blocked on a read.
            Assert.True(Task.WaitAll(new Task[] { binServer, telServer }, 5000));
            Assert.Equal("root:ucio_read_bat", telServer.Result);
            binL.Stop();
            telL.Stop();
            Directory.Delete(dir, true);
        }

        /// <summary>A TCP channel that counts its reads, and the most of them running at once.</summary>
        private class CountingTcpChannel : TCPChannel
        {
            /// <summary>
            /// Reads counts every call. Reading is the number running now, and MostReading is the
            /// largest value Reading has reached.
            /// </summary>
            public int Reads, Reading, MostReading;

            public CountingTcpChannel(TCPChannelConfig config) : base(config) { }

            public override int ReceiveData(byte[] data)
            {
                Interlocked.Increment(ref Reads);
                // Increment returns the new count, so a value of 2 here would mean two reads
                // overlapped.
                MostReading = Math.Max(MostReading, Interlocked.Increment(ref Reading));
                // The finally block lowers Reading even when a read throws, as it can when the
                // channel disconnects.
                try { return base.ReceiveData(data); }
                finally { Interlocked.Decrement(ref Reading); }
            }
        }

        [Fact]
        public void TestLogicReconnectsWhileItsPositionWorkerSleepsAndItsOneReadLoopStopsOnDisconnect()
        {
            var listener = ChannelTests.Listen(); // accepts into its backlog and never sends
            var channel = new CountingTcpChannel(new TCPChannelConfig { HostPort = ChannelTests.Port(listener), DelayAfterConnectionMS = 0 });
            // The logic type is looked up by name in the logic assembly and built with the
            // counting channel and a config that keeps the GPS simulator off.
            var logic = (AbstractCommLogic)Activator.CreateInstance(typeof(AbstractCommLogic).Assembly.GetType("GALBEVIK.Communication.Logic.TestCommLogic"),
                channel, new TestCommLogicConfig { UseGPSSimulator = false });
            int fixes = 0;
            logic.GPSDataReceivedEvent += (s, g) => Interlocked.Increment(ref fixes);
            // Polls up to 40 times at 100 ms, about four seconds, and reports whether any fix
            // arrived, resetting the count for the next check.
            Func<bool> aFix = () => { for (int i = 0; i < 40 && fixes == 0; i++) Thread.Sleep(100); return Interlocked.Exchange(ref fixes, 0) > 0; };

            logic.Connect();
            Assert.True(aFix(), "no position"); // the worker now sleeps ten seconds
            logic.Disconnect();
            // This reconnect happens while the worker is still asleep, and a fix must still arrive
            // within about four seconds.
            logic.Connect();
            // Drops any fix counted before the reconnect, so that only a later one passes.
            Interlocked.Exchange(ref fixes, 0);
            Assert.True(aFix(), "no position after the reconnect");
            // Never more than one read ran at a time, so the reconnect did not leave a second read
            // loop beside the first.
            Assert.Equal(1, channel.MostReading);

            logic.Disconnect();
            Thread.Sleep(2000); // the read ends and the loop's one-second pause passes
            // A snapshot after the loop should have ended; two seconds later the count must not
            // have moved.
            int reads = channel.Reads;
            Thread.Sleep(2000);
            Assert.Equal(reads, channel.Reads);
            listener.Stop();
        }

        [Fact]
        public void MercatorTakesTheOriginAndFalseOffsetsInMetres()
        {
            // k receives the scale factor through ref; e and n receive easting and northing.
            double k = 0, e = 0, n = 0;
            // WGS84 axis and flattening, origin latitude 0, central meridian -9, false easting
            // 500000 and false northing 100000. Projecting the origin itself must give exactly the
            // false offsets.
            new Mercator(6378137, 1 / 298.257223563, 0, -9, 500000, 100000, ref k).ConvertGeodeticToMercator(0, -9, ref e, ref n);
            Assert.Equal(1, k, 9); // origin latitude 0
            Assert.Equal(500000, e, 3);
            Assert.Equal(100000, n, 3);
            // Parameters set after the default constructor. A point on the central meridian -9
            // must come out at the false easting of 200000.
            var m = new Mercator();
            m.SetMercatorParameters(-9, 39, 200000, 0);
            m.ConvertGeodeticToMercator(39, -9, ref e, ref n);
            Assert.Equal(200000, e, 3);
        }

        [Fact]
        public void AbstractConfigSavesLoadsAndReplacesAnOtherVersionWithTheDefaults()
        {
            // A unique file that does not exist yet, so the first load finds nothing to read.
            string file = Path.Combine(Path.GetTempPath(), "commtests-" + Guid.NewGuid().ToString("N") + ".xml");
            AbstractConfig first = new BlueboxCommLogicConfig();
            AbstractConfig.LoadData(file, ref first); // no file yet: the defaults are written
            Assert.True(File.Exists(file));
            ((BlueboxCommLogicConfig)first).TelnetUserName = "skipper";
            // Writes back to the path that LoadData recorded on this instance.
            first.SaveDataToLoadedFile();

            AbstractConfig loaded = new BlueboxCommLogicConfig();
            // A fresh instance must read the saved name from the file.
            AbstractConfig.LoadData(file, ref loaded);
            Assert.Equal("skipper", ((BlueboxCommLogicConfig)loaded).TelnetUserName);

            // Changing the stored version makes the next load treat the file as another version.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Version>1</Version>", "<Version>99</Version>"));
            AbstractConfig old = new BlueboxCommLogicConfig();
            AbstractConfig.LoadData(file, ref old);
            // The loaded object holds the default user name again, not the saved one.
            Assert.Equal("root", ((BlueboxCommLogicConfig)old).TelnetUserName);
            // The file itself has been rewritten with the current version.
            Assert.Contains("<Version>1</Version>", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
