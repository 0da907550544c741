// A stand-in for the vessel's terminal, the Bluebox (MTX), listening on 127.0.0.1 only. It speaks what GALBEVIK.Communication.Logic's
// BlueboxCommLogic sends: the binary "Local" frames on one SSL port (software version, GPS position, message
// sending and delivery state) and the Telnet shell on another (log-in, MTM ID, status, battery, inbox listing,
// reading and deletion). A report, communication test or operability test sent through it reaches the "authority",
// whose CCI response (made with GALBEVIK.LORVORIX.Protocol's message classes) is put in its inbox; chat and EGC texts given to it are put there too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace Bluebox
{
    public class BlueboxStandIn : IDisposable
    {
        /// <summary>A message that the program handed to the terminal for sending.</summary>
        public class SentMessage
        {
            public int Id;
            public byte[] Body;
            /// <summary>The program's message, when the body is one (null otherwise).</summary>
            public VesselMessage Vessel;
        }

        private class InboxEntry
        {
            public int Id;
            public DateTime Utc;
            public string Medium;   // "S&F" (binary CCI message) or "EGC" (text)
            public byte[] Body;
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");
        /// <summary>The key that GALBEVIK.LORVORIX.Protocol's CCIMessage(byte[]) decrypts the authority's messages with.</summary>
        private const string CCIMessageKey = "ENCRYPTION_KEY_PLACEHOLDER";

        private readonly X509Certificate2 certificate;
        private readonly List<double[]> route;
        private int routeIndex;
        private TcpListener binaryListener, telnetListener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<InboxEntry> inbox = new List<InboxEntry>();
        private readonly List<SentMessage> sent = new List<SentMessage>();
        private readonly object sync = new object();
        private int nextSentId = 1, nextInboxId = 1001;
        private volatile bool stopped;

        /// <param name="certificate">the terminal's certificate, with its private key (made for this machine)</param>
        /// <param name="route">the GPS positions {latitude, longitude}: one start point, or points given in turn</param>
        public BlueboxStandIn(X509Certificate2 certificate, IEnumerable<double[]> route)
        {
            this.certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
            this.route = route.ToList();
            if (this.route.Count == 0) throw new ArgumentException("No GPS position.", nameof(route));
        }

        public int MtmId { get; set; } = 1212;
        /// <summary>The organization that the software version names; it chooses the Telnet password.</summary>
        public string Organization { get; set; } = "SOLROTOR";
        /// <summary>The delivery state that a sent message reports (WAITING, TXING, TX_OK, TX_KO...).</summary>
        public string DeliveryState { get; set; } = "TX_OK";
        /// <summary>The authority's answer to a report; accepts it by default.</summary>
        public Func<VesselMessage, CCIReportResponseMessage> Authority { get; set; } =
            m => new CCIReportResponseMessage(new List<ReportDestinationEntity>(), CCIReportResponseErrorCodeEnum.None, null);

        public int BinaryPort => ((IPEndPoint)binaryListener.LocalEndpoint).Port;
        public int TelnetPort => ((IPEndPoint)telnetListener.LocalEndpoint).Port;
        /// <summary>The messages handed to it so far (a copy).</summary>
        public List<SentMessage> Sent { get { lock (sync) return sent.ToList(); } }
        public int Connections { get; private set; }
        public event Action<string> Log;

        /// <summary>Listens on 127.0.0.1 (port 0: any free port).</summary>
        public void Start(int binaryPort = 0, int telnetPort = 0)
        {
            binaryListener = new TcpListener(IPAddress.Loopback, binaryPort);
            telnetListener = new TcpListener(IPAddress.Loopback, telnetPort);
            binaryListener.Start();
            telnetListener.Start();
            StartThread(() => AcceptLoop(binaryListener, ServeBinary));
            StartThread(() => AcceptLoop(telnetListener, ServeTelnet));
        }

        /// <summary>The current position, advancing along the route on every read (it stays at the last point).</summary>
        private double[] NextPosition()
        {
            lock (sync)
            {
                double[] p = route[routeIndex];
                if (routeIndex < route.Count - 1) routeIndex++;
                return p;
            }
        }

        /// <summary>From now on the position is this point.</summary>
        public void MoveTo(double latitude, double longitude)
        {
            lock (sync)
            {
                route.Clear();
                route.Add(new[] { latitude, longitude });
                routeIndex = 0;
            }
        }

        public void DeliverChat(string text)
        {
            AddCCIMessage(MessageTypeEnum.Chat, 0, new ChatMessage(text).Serialize());
        }

        public void DeliverEgc(string text)
        {
            AddInbox("EGC", Latin1.GetBytes(text));
        }

        /// <summary>Drops every open connection at once, as a lost link does.</summary>
        public void DropConnections()
        {
            lock (clients)
            {
                foreach (TcpClient c in clients)
                {
                    try
                    {
                        c.LingerState = new LingerOption(true, 0); // reset, so the program's next write fails
                    }
                    catch (ObjectDisposedException)
                    {
                        // the link has already closed this client's socket
                    }
                    c.Close();
                }
                clients.Clear();
            }
        }

        public void Dispose()
        {
            stopped = true;
            binaryListener?.Stop();
            telnetListener?.Stop();
            DropConnections();
        }

        #region authority and inbox

        /// <summary>A CCI message as the authority sends it: E0 tag, size, then type, ID and payload, hashed and encrypted.</summary>
        private void AddCCIMessage(MessageTypeEnum type, int messageId, BitArray payload)
        {
            var m = new Message();
            BitArray bits = Converter.ConstructAllMessageBitArray(new List<BitArray>
                { Converter.ConvertNumberToBits((int)type, 8), Converter.ConvertNumberToBits(messageId, 16), payload });
            byte[] encrypted = Crypt.EncryptBytesUsingTripleDES(m.AddHashToMessage(Converter.ConvertBitArrayToBytes(bits)), CCIMessageKey);
            AddInbox("S&F", m.AddCRToMessage(m.AddSizeToMessage(encrypted), LORVORIXProtocolVersion.E0));
        }

        private void AddInbox(string medium, byte[] body)
        {
            lock (sync)
            {
                // Listed to the second, rounded up, so a check that began earlier in the same second still takes it.
                DateTime now = DateTime.UtcNow;
                inbox.Add(new InboxEntry { Id = nextInboxId++, Medium = medium, Body = body, Utc = now.AddTicks(TimeSpan.TicksPerSecond - now.Ticks % TimeSpan.TicksPerSecond) });
            }
        }

        /// <summary>The program's message: [protocol tag][size][encrypted body], read with GALBEVIK.LORVORIX.Protocol's VesselMessage.</summary>
        private void Forward(SentMessage sent)
        {
            try
            {
                var version = (LORVORIXProtocolVersion)Enum.Parse(typeof(LORVORIXProtocolVersion), Latin1.GetString(sent.Body, 0, 2));
                sent.Vessel = new VesselMessage(sent.Body.Skip(4).ToArray(), version);
            }
            catch (Exception ex)
            {
                Log?.Invoke("message " + sent.Id + " is no LORVORIX message: " + ex.Message);
                return;
            }
            VesselMessage v = sent.Vessel;
            Log?.Invoke($"message {sent.Id}: {v.MessageType} #{v.MessageID} from MTM {v.MTM_ID} at {v.Latitude:0.0000} {v.Longitude:0.0000}");
            if (v.MessageType == MessageTypeEnum.Report)
                AddCCIMessage(MessageTypeEnum.ReportResponse, v.MessageID, Authority(v).Serialize());
            else if (v.MessageType == MessageTypeEnum.CommunicationTest)
                AddCCIMessage(MessageTypeEnum.CommunicationTestResponse, v.MessageID, new CCICommunicationTestResponseMessage(
                    new List<ReportDestinationEntity>(), CCIReportResponseErrorCodeEnum.None, null, CCICommunicationTestResponseMessageType.DestinationsResponse).Serialize());
            else if (v.MessageType == MessageTypeEnum.OperabilityTest)
                AddCCIMessage(MessageTypeEnum.OperabilityTestResponse, v.MessageID,
                    new OperabilityTestResponseMessage(true, "Terminal operable", true, DateTime.UtcNow, "VAL-" + MtmId, "VAL-" + MtmId, v.MessageID).Serialize());
        }

        #endregion

        #region binary channel

        private void ServeBinary(Stream s)
        {
            while (!stopped)
            {
                byte[] head = ReadExactly(s, 5);
                if (head == null) return;
                byte command = head[0], format = (byte)(head[1] >> 4);
                byte[] payload = ReadExactly(s, head[3] << 8 | head[4]);
                if (payload == null) return;
                string reply = Answer(command, format, payload);
                if ((head[1] & 0x04) == 0) continue; // no response requested
                byte[] body = Latin1.GetBytes(reply);
                var frame = new List<byte> { command, (byte)(format << 4), 0, (byte)(body.Length >> 8), (byte)body.Length };
                frame.AddRange(body);
                s.Write(frame.ToArray(), 0, frame.Count); // one write: the program reads a reply in one go
                s.Flush();
            }
        }

        private string Answer(byte command, byte format, byte[] payload)
        {
            switch (command)
            {
                case 19: // SYSTEM_INFORMATION: 2 = global software version "major.minor.ORGANIZATION-pcb.media"
                    return format == 2 ? "5.15." + Organization + "-B.MVG" : "OK";
                case 8: // GET_POSITION
                    return GpsText(NextPosition());
                case 11 when format == 7: // SEND_MESSAGE: medium(4) address(8-bit length + text) length(16) body
                {
                    int addrLen = (int)Utils.GetInteger(payload, 4, 8);
                    int bodyPos = 12 + addrLen * 8;
                    int len = (int)Utils.GetInteger(payload, bodyPos, 16);
                    var body = new byte[len];
                    for (int i = 0; i < len; i++) body[i] = (byte)Utils.GetInteger(payload, bodyPos + 16 + i * 8, 8);
                    var message = new SentMessage { Body = body };
                    lock (sync) { message.Id = nextSentId++; sent.Add(message); }
                    Forward(message);
                    return message.Id.ToString();
                }
                case 11 when format == 1: // delivery state of a sent message (32-bit ID)
                {
                    int id = (int)Utils.GetInteger(payload, 0, 32);
                    lock (sync) return sent.Any(m => m.Id == id) ? DeliveryState : "ERR unknown message " + id;
                }
                case 9: case 10: case 12: case 13: case 14: case 15: case 16:
                    return "OK";
                default:
                    return "ERR unknown command " + command;
            }
        }

        /// <summary>The terminal's position report: "Key:value" lines, positions as "N 038°42.000'".</summary>
        private static string GpsText(double[] p)
        {
            string utc = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return "Fix:3D\nLat:" + Degrees(p[0], p[0] < 0 ? 'S' : 'N') + "\nLon:" + Degrees(p[1], p[1] < 0 ? 'W' : 'E') +
                   "\nSatV:9\nSatU:7\nSOG:5.0 kn\nCOG:90.0 g\nHDOP:1.1\nPDOP:1.9\nLatE:3.0 m\nUTC:" + utc + "\nTimS:" + utc + "\nLonE:3.0 m\n";
        }

        private static string Degrees(double value, char hemisphere)
        {
            double a = Math.Abs(value);
            int d = (int)a;
            return string.Format(CultureInfo.InvariantCulture, "{0} {1:000}\u00b0{2:00.000}'", hemisphere, d, (a - d) * 60);
        }

        #endregion

        #region telnet channel

        private void ServeTelnet(Stream s)
        {
            Write(s, "\r\nmtm login: ");
            string user = ReadLine(s);
            if (user == null) return;
            Write(s, user + "\r\nPassword: ");
            if (ReadLine(s) == null) return;
            string prompt = "[" + user + " ~]$ ";
            Write(s, "\r\n" + prompt);
            string line;
            while (!stopped && (line = ReadLine(s)) != null)
                Write(s, line + "\r\n" + Shell(line.Trim()) + prompt);
        }

        private string Shell(string line)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string arg = w.Length > 1 ? w[w.Length - 1] : "";
            lock (sync)
            {
                switch (w.Length > 0 ? w[0] : "")
                {
                    case "id_mtm":
                        return MtmId + "\r\n";
                    case "rx_list":
                        return string.Concat(inbox.Select(m => string.Format(CultureInfo.InvariantCulture,
                            "{0:dd-MM-yyyy HH:mm:ss}  {1:0000}  EXTERNAL  {2}  {3}\r\n", m.Utc, m.Id, m.Medium, m.Body.Length)));
                    case "rx_show":
                        InboxEntry e = inbox.FirstOrDefault(m => m.Id.ToString() == arg);
                        if (e == null) return "rx_show: message " + arg + " not found\r\n";
                        return w.Contains("-a") ? HexDump(e.Body) : Latin1.GetString(e.Body) + "\r\n";
                    case "rx_del":
                        inbox.RemoveAll(m => m.Id.ToString() == arg);
                        return "";
                    case "tx_cancel":
                        return "";
                    case "mtm_status":
                        return Status();
                    case "ucio_read_bat":
                        return "\r\nNúmero de Série:   00151\r\nData de Fabrico:   2021-03-01\r\nTensão:            12.5 V\r\n" +
                               "Corrente:          0.2 A\r\nCarga:             88 %\r\nCapacidade Actual: 1.8 Ah\r\n" +
                               "Capacidade Total:  2.0 Ah\r\nCapacid. Fabrico:  2.5 Ah\r\nCiclos de Carga:   10\r\n";
                    case "uname":
                        return "2.6.23-vortex86sx\r\n";
                    case "cat" when arg == "/etc/mtm/mtm.conf":
                        return "ORGANIZATION " + Organization + "\r\nMINIC_PRESENT YES\r\nVHF_PRESENT NO\r\nGPRS_PRESENT YES\r\n";
                    default:
                        return "-sh: " + line + ": not found\r\n";
                }
            }
        }

        /// <summary>"0000: 45 30 ... ;" lines, as rx_show -a prints a binary message.</summary>
        private static string HexDump(byte[] body)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < body.Length; i += 16)
                sb.AppendFormat("{0:X4}: {1} ;\r\n", i, string.Join(" ", body.Skip(i).Take(16).Select(b => b.ToString("X2"))));
            return sb.ToString();
        }

        private string Status()
        {
            double[] p = route[Math.Max(0, routeIndex - 1)];
            return "\r\n---------------------------------------------------------------| MTM |\r\n" +
                   "MTM ID..........: " + MtmId + "\r\nMTM SW Version..: 5.15\r\nuCIO SW Version.: MTM2009 1.02\r\n" +
                   "Config Version..: " + Organization + ".5.3.200808\r\nUTC.............: " +
                   DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "\r\n" +
                   "External Power..: OK\r\nBox closed......: OK\r\nArea............: 4095\r\nUptime..........: 5:48 (H:MM)\r\n" +
                   "---------------------------------------------------------| Anomalias |\r\nAnomalia........: Não\r\n" +
                   "-----------------------------------------------------------| Bateria |\r\nBattery ID......: 2039167163\r\nBattery Charge..: 88 (%)\r\n" +
                   "---------------------------------------------------------------| GPS |\r\nGPS ID..........: 00000040\r\nGPS Status......: OK\r\nGPS FIX.........: 3D\r\n" +
                   string.Format(CultureInfo.GetCultureInfo("pt-PT"), "GPS LAT.........: {0:+0.00000;-0.00000}\r\nGPS LON.........: {1:+0.00000;-0.00000}\r\n", p[0], p[1]) +
                   "---------------------------------------------------------| MiniC-GPS |\r\nMiniC-GPS ID....: 00000042\r\nMiniC-GPS Status: OK\r\nMiniC-GPS FIX...: 3D\r\n" +
                   "-------------------------------------------------------------| MiniC |\r\nMiniC ID........: 00000041\r\nMiniC Status....: OK\r\nMiniC Signal....: 5\r\n" +
                   "-----------------------------------------------------| Versões de SW |\r\nMTMD............: 5.8.540:607\r\n";
        }

        #endregion

        #region sockets

        private void AcceptLoop(TcpListener listener, Action<Stream> serve)
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; } // stopped
                StartThread(() => Serve(client, serve));
            }
        }

        private void Serve(TcpClient client, Action<Stream> serve)
        {
            lock (clients)
            {
                if (stopped) { client.Close(); return; }
                clients.Add(client);
            }
            try
            {
                using (var ssl = new SslStream(client.GetStream(), false, (a, b, c, d) => true))
                {
                    ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                    lock (sync) Connections++;
                    serve(ssl);
                }
            }
            catch (Exception ex)
            {
                if (!stopped) Log?.Invoke("connection ended: " + ex.Message);
            }
            finally
            {
                lock (clients) clients.Remove(client);
                client.Close();
            }
        }

        private static void StartThread(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static byte[] ReadExactly(Stream s, int count)
        {
            var buf = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = s.Read(buf, got, count - got)) <= 0) return null;
            return buf;
        }

        /// <summary>A line as the program types it, ended by '\r' (a '\n' or '\0' after it is skipped).</summary>
        private static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (b == '\r') return sb.ToString();
                if (b != '\n' && b != 0) sb.Append((char)b);
            }
            return null;
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
            s.Flush();
        }

        #endregion
    }
}
