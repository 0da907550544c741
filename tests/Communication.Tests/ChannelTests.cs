/*
 * Tests the channel layer. TCP and SSL channels connect to loopback listeners whose server side
 * runs on a Task, which reads the client's bytes, answers "pong" and then waits for the channel to
 * close. Bit packing, the date and coordinate converters and the string length prefix are checked
 * by round trips. Data packed with the native liblzo2 and with DeflateStream is checked to
 * decompress through Monicap2CompressionProvider. Listen, Port, ReadBytes, Read and Lzo are
 * internal so that other tests in the assembly can use them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using Xunit;

namespace Communication.Tests
{
    public class ChannelTests
    {
        internal static TcpListener Listen()
        {
            // Port 0 lets the system choose a free port, which Port reads back after Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        internal static int Port(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

        internal static byte[] ReadBytes(Stream s, int n)
        {
            var buf = new byte[n];
            int got = 0;
            // Reads until n bytes have arrived or the stream ends (Read returns 0 or less). The
            // array is then cut to the bytes actually received, so it can be shorter than n.
            while (got < n) { int r = s.Read(buf, got, n - got); if (r <= 0) break; got += r; }
            Array.Resize(ref buf, got);
            return buf;
        }

        internal static string Read(Stream s, int n) => Encoding.ASCII.GetString(ReadBytes(s, n));

        private static string Receive(ICommunicationChannel ch)
        {
            var buf = new byte[16];
            // Only the n bytes that ReceiveData reports are decoded; the rest of the 16-byte
            // buffer is ignored.
            int n = ch.ReceiveData(buf, 5000);
            return Encoding.ASCII.GetString(buf, 0, n);
        }

        [Fact]
        public void TcpChannelConnectsSendsAndReceivesOverLoopback()
        {
            var listener = Listen();
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    string got = Read(s, 4);
                    s.Write(Encoding.ASCII.GetBytes("pong"), 0, 4);
                    // This read returns only when the channel closes the connection, which keeps
                    // the socket open until Disconnect.
                    Read(s, 1); // until the channel disconnects
                    return got;
                }
            });
            var ch = new TCPChannel(new TCPChannelConfig { HostPort = Port(listener), DelayAfterConnectionMS = 0 });
            bool established = false;
            ch.ConnectionEstablishedEvent += (s, e) => established = true;

            ch.Connect();
            ch.SendData(Encoding.ASCII.GetBytes("ping"));
            Assert.Equal("pong", Receive(ch));
            ch.Disconnect();

            Assert.True(established);
            Assert.False(ch.Connected);
            // Once the channel has disconnected, the server task finishes and returns what it
            // read.
            Assert.True(server.Wait(5000));
            Assert.Equal("ping", server.Result);
            listener.Stop();
        }

        [Fact]
        public void TcpChannelToAClosedPortThrowsCommChannelException()
        {
            var listener = Listen();
            int port = Port(listener);
            // Stopping the listener leaves a port that nothing listens on, so the connect attempt
            // is refused.
            listener.Stop();
            var ch = new TCPChannel(new TCPChannelConfig { HostPort = port, DelayAfterConnectionMS = 0 });

            Assert.Throws<CommChannelException>(() => ch.Connect());
            Assert.False(ch.Connected);
        }

        [Fact]
        public void SslChannelAuthenticatesWithItsPfxAndExchangesData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "commtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string pfx = MakeSelfSignedPfx(dir, "mtm", "test");
            var serverCert = new X509Certificate2(pfx, "test");
            var listener = Listen();
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var ssl = new SslStream(client.GetStream(), false, (a, b, c, d) => true))
                {
                    // The arguments require a client certificate, allow only TLS 1.2 and skip the
                    // revocation check.
                    ssl.AuthenticateAsServer(serverCert, true, SslProtocols.Tls12, false);
                    string got = Read(ssl, 4);
                    ssl.Write(Encoding.ASCII.GetBytes("pong"));
                    ssl.Flush();
                    // A non-null remote certificate means the channel presented its PFX. The
                    // result then gets "+cert".
                    bool clientCertSent = ssl.RemoteCertificate != null;
                    Read(ssl, 1);
                    return got + (clientCertSent ? "+cert" : "");
                }
            });
            var cfg = new SSLChannelConfig
            {
                HostAddress = "127.0.0.1", HostPort = Port(listener), ServerCertName = "mtm",
                SSLAuthProtocol = SslProtocols.Tls12, DelayAfterConnectionMS = 0
            };
            var password = new SecureString();
            // The password must match the "test" the PFX was exported with.
            foreach (char c in "test") password.AppendChar(c);
            var ch = new SSLChannel(cfg, pfx, password);

            ch.Connect();
            ch.SendData(Encoding.ASCII.GetBytes("ping"));
            Assert.Equal("pong", Receive(ch));
            ch.Disconnect();

            Assert.True(server.Wait(5000));
            Assert.Equal("ping+cert", server.Result);
            listener.Stop();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A self-signed certificate for this machine, made with openssl (Mono has no CertificateRequest),
        /// as a .pfx that Mono reads (3DES/SHA1).
        /// </summary>
        private static string MakeSelfSignedPfx(string dir, string cn, string password)
        {
            string key = Path.Combine(dir, "k.pem"), crt = Path.Combine(dir, "c.pem"), pfx = Path.Combine(dir, "c.pfx");
            // Makes a 2048-bit RSA key without a passphrase (-nodes) and a self-signed certificate
            // valid for 2 days, with subject CN=cn.
            Run("req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=" + cn + " -keyout " + key + " -out " + crt);
            // Packs the key and certificate into a PKCS#12 file with 3DES and SHA-1, protected by
            // the given password.
            Run("pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:" + password +
                " -inkey " + key + " -in " + crt + " -out " + pfx);
            return pfx;
        }

        private static void Run(string args)
        {
            var p = Process.Start(new ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read to its end before WaitForExit, so a full pipe cannot block
            // the process. The text appears in the assertion message when openssl fails.
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, "openssl " + args + ": " + err);
        }

        [Fact]
        public void BitBufferAndConvertersRoundTrip()
        {
            // The three writes add up to 3 + 1 + 16 = 20 bits, which needs 3 bytes.
            var bb = new BitBuffer(8, 8); // grows past its first byte
            bb.Write(5u, 3);
            bb.Write(true);
            bb.Write(0xBEEFu, 16);
            byte[] buf = bb.GetBuffer();
            // The fields are read back at bit offsets 0, 3 and 4, with their widths of 3, 1 and 16
            // bits.
            Assert.Equal(5u, Utils.GetInteger(buf, 0, 3));
            Assert.Equal(1u, Utils.GetInteger(buf, 3, 1));
            Assert.Equal(0xBEEFu, Utils.GetInteger(buf, 4, 16));

            var conv = new Converters();
            var date = new DateTime(2024, 5, 17, 13, 45, 0);
            // Seconds are zero here, so the round trip must give back the exact DateTime.
            Assert.Equal(date, conv.RetrieveDate(conv.ConvertDateToBits(date), 0));
            Assert.Equal(-12.25, conv.RetrieveLatitudeFromBits(conv.ConvertLatitudeToBits(-12.25), 0), 4);
        }

        [Fact]
        public void ConvertersKeepTheSignBelowOneDegreeAndTrailingHexBitsLowFirst()
        {
            var conv = new Converters();
            // Values below one degree check that the sign and the fraction survive the encoding.
            Assert.Equal(0.5, conv.RetrieveLatitudeFromBits(conv.ConvertLatitudeToBits(0.5), 0), 4);
            Assert.Equal(0.25, conv.RetrieveLongitudeFromBits(conv.ConvertLongitudeToBits(0.25), 0), 4);
            // Each group of four false bits gives a "0" digit. The two trailing bits (true, false)
            // read low bit first give 1, and the three in the next case (true, true, false) give 1
            // + 2 = 3.
            Assert.Equal("01", conv.ConvertBitArrayToHexString(new System.Collections.BitArray(new[] { false, false, false, false, true, false })));
            Assert.Equal("03", conv.ConvertBitArrayToHexString(new System.Collections.BitArray(new[] { false, false, false, false, true, true, false })));
        }

        [Fact]
        public void BuildStringLengthPrefixCountsTheTruncatedBytes()
        {
            var bb = new BitBuffer(8, 8);
            // "abcdef" is cut to 3 bytes. The 8-bit prefix holds 3, and the buffer is 1 prefix
            // byte plus 3 characters, 4 bytes in all.
            Utils.BuildString("abcdef", 3, bb);
            byte[] buf = bb.GetBuffer();
            Assert.Equal(3u, Utils.GetInteger(buf, 0, 8));
            Assert.Equal(4, buf.Length);
        }

        /// <summary>
        /// Native LZO, used only to produce compressed input for the provider's decompressors.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("liblzo2.so.2")]
        private static extern int lzo1x_1_compress(byte[] src, UIntPtr srcLen, byte[] dst, ref UIntPtr dstLen, byte[] wrkmem);

        [System.Runtime.InteropServices.DllImport("liblzo2.so.2")]
        private static extern int lzo1f_1_compress(byte[] src, UIntPtr srcLen, byte[] dst, ref UIntPtr dstLen, byte[] wrkmem);

        internal static byte[] Lzo(byte[] data, bool lzo1x)
        {
            // LZO's worst-case output size for its input. For the 3300-byte test data this is 3300
            // + 206 + 64 + 3 = 3573 bytes.
            var dst = new byte[data.Length + data.Length / 16 + 64 + 3];
            var len = (UIntPtr)dst.Length;
            // A 256 KB work area (1 << 18 bytes) for the compressor.
            var wrk = new byte[1 << 18];
            int r = lzo1x ? lzo1x_1_compress(data, (UIntPtr)data.Length, dst, ref len, wrk)
                          : lzo1f_1_compress(data, (UIntPtr)data.Length, dst, ref len, wrk);
            // The native call returns 0 on success.
            Assert.Equal(0, r);
            // The call sets len to the compressed size, and the buffer is cut to that size.
            Array.Resize(ref dst, (int)len);
            return dst;
        }

        [Fact]
        public void LzoAndZlibDataDecompress()
        {
            // larger than the provider's first 1 KB output buffer, so it also takes the grow-and-retry path
            byte[] data = Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("Lat:N 38 30.000 Lon:W 009 10.000\n", 100)));

            foreach (var type in new[] { Monicap2CompressionProvider.LZOCompressionType.LZO1X, Monicap2CompressionProvider.LZOCompressionType.LZO1F })
            {
                byte[] packed = Lzo(data, type == Monicap2CompressionProvider.LZOCompressionType.LZO1X);
                byte[] framed = new byte[packed.Length + 5];
                // Five leading bytes sit before the compressed data, so the decompressor must
                // honour its offset of 5 and its length argument.
                packed.CopyTo(framed, 5);
                Assert.Equal(data, Monicap2CompressionProvider.LZODecompress(framed, 5, packed.Length, type));
            }

            var ms = new MemoryStream();
            // Only the two zlib header bytes are written by hand. The body is raw deflate from
            // DeflateStream, and no Adler-32 checksum follows it.
            ms.WriteByte(0x78); ms.WriteByte(0x9C); // zlib header
            // leaveOpen keeps the MemoryStream usable after the DeflateStream is disposed, and
            // disposing it writes the final block.
            using (var deflate = new DeflateStream(ms, CompressionMode.Compress, true))
                deflate.Write(data, 0, data.Length);
            byte[] zlib = ms.ToArray();
            Assert.Equal(data, Monicap2CompressionProvider.ZLibDecompress(zlib, 0, zlib.Length));
            // A header byte alone, with no deflate data, gives null.
            Assert.Null(Monicap2CompressionProvider.ZLibDecompress(new byte[] { 0x78 }, 0, 1));
        }
    }
}
