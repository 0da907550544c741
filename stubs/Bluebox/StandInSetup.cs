// Part of the Bluebox stand-in: makes the certificates for this machine (with openssl) and writes the channel
// settings files that point the program's communication factories at the stand-in on 127.0.0.1.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Authentication;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Logic.Configurations;

namespace Bluebox
{
    public static class StandInSetup
    {
        /// <summary>The name that the channel files expect on the stand-in's certificate.</summary>
        public const string ServerName = "localhost";

        /// <summary>
        /// A self-signed certificate for this machine as a .pfx that Mono reads (3DES/SHA1), made with openssl.
        /// </summary>
        public static string MakePfx(string dir, string commonName, string password)
        {
            Directory.CreateDirectory(dir);
            string key = Path.Combine(dir, "key.pem"), crt = Path.Combine(dir, "cert.pem");
            string pfx = Path.Combine(dir, commonName.Replace(' ', '_') + ".pfx");
            Openssl($"req -x509 -newkey rsa:2048 -nodes -days 30 -subj \"/CN={commonName}\" -keyout \"{key}\" -out \"{crt}\"");
            Openssl($"pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:{password} -inkey \"{key}\" -in \"{crt}\" -out \"{pfx}\"");
            File.Delete(key);
            File.Delete(crt);
            return pfx;
        }

        private static void Openssl(string args)
        {
            var p = Process.Start(new ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true });
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException("openssl " + args + ": " + err);
        }

        /// <summary>
        /// Writes the data and Telnet channel files of every Bluebox factory (RS232, Bluetooth, Ethernet, M4X Ethernet)
        /// into the communications folder, pointing at the stand-in, and BlueboxConfig.xml when a config is given. The
        /// PPP link's file (RS232 and Bluetooth) asks for one dial try and no modem settings in the phone book.
        /// </summary>
        public static void WriteChannelConfigs(string folder, int binaryPort, int telnetPort, BlueboxCommLogicConfig logicConfig = null)
        {
            Directory.CreateDirectory(folder);
            foreach (string link in new[] { "RS232", "Bluetooth", "Ethernet", "EthernetM4X" })
            {
                Channel(binaryPort, null).SaveData(Path.Combine(folder, $"SSL{link}Ch1Config.xml"));
                Channel(telnetPort, "Telnet").SaveData(Path.Combine(folder, $"SSL{link}Ch2TelnetConfig.xml"));
            }
            new PPPChannelConfig
            {
                RasPhoneBookFilePath = Path.Combine(folder, "ppp-mtm.pbk"), RasDeviceSettings = new RasDevicePBKSetting[0],
                ConnectionRetries = 1, DelayAfterConnectionMS = 0
            }.SaveData(Path.Combine(folder, "PPPChannelConfig.xml"));
            logicConfig?.SaveData(Path.Combine(folder, "BlueboxConfig.xml"));
        }

        private static SSLChannelConfig Channel(int port, string description)
        {
            var c = new SSLChannelConfig
            {
                HostAddress = "127.0.0.1", HostPort = port, ServerCertName = ServerName,
                SSLAuthProtocol = SslProtocols.Tls12, DelayAfterConnectionMS = 0
            };
            if (description != null) c.ChannelDescription = description;
            return c;
        }
    }
}
