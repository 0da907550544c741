// The Bluebox stand-in as a console program: starts BlueboxStandIn on 127.0.0.1, writes the channel settings files
// into the program's communications folder, then takes commands on its input (chat, egc, refuse, accept, drop, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.Communication.Logic.Configurations;

namespace Bluebox
{
    public static class Program
    {
        private const string Usage =
            "mono Bluebox.exe --folder <communications folder> [--binary-port N] [--telnet-port N]\n" +
            "                 [--cert terminal.pfx --password P] [--start LAT,LON | --route FILE] [--fast]\n" +
            "  --route FILE: one \"LAT,LON\" per line, given in turn on each position read.\n" +
            "  --fast: also writes BlueboxConfig.xml polling every 2 s (GPS, inbox, delivery state).\n" +
            "Input: chat TEXT | egc TEXT | goto LAT,LON | refuse CODE TEXT | accept | drop | quit";

        public static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            // Each flag takes the next argument unless that one also starts with "--": "--fast
            // --folder x" gives "--fast" an empty value and "--folder" the value "x", and a
            // repeated flag keeps its last value.
            for (int i = 0; i < args.Length; i++)
                opt[args[i]] = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : "";
            if (!opt.TryGetValue("--folder", out string folder))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            List<double[]> route = opt.TryGetValue("--route", out string file)
                ? File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(Point).ToList()
                : new List<double[]> { Point(opt.TryGetValue("--start", out string start) ? start : "38.70,-9.40") };
            string password = opt.TryGetValue("--password", out string p) ? p : "standin";
            string pfx = opt.TryGetValue("--cert", out string c) ? c : StandInSetup.MakePfx(Path.Combine(folder, "standin"), StandInSetup.ServerName, password);

            using (var box = new BlueboxStandIn(new X509Certificate2(pfx, password), route))
            {
                box.Log += Console.WriteLine;
                box.Start(Port(opt, "--binary-port", 40001), Port(opt, "--telnet-port", 40992));
                BlueboxCommLogicConfig logic = null;
                if (opt.ContainsKey("--fast"))
                    logic = new BlueboxCommLogicConfig
                    {
                        AutoGetGPSDataTimeIntervalMS = 2000, AutoCheckNewMessagesTimeIntervalMS = 2000,
                        AutoCheckSendMessageStateTimeIntervalMS = 2000, AutoConnIfConnDroppedTimeBetweenRetriesMS = 2000
                    };
                StandInSetup.WriteChannelConfigs(folder, box.BinaryPort, box.TelnetPort, logic);
                Console.WriteLine($"Bluebox stand-in on 127.0.0.1: binary {box.BinaryPort}, telnet {box.TelnetPort}; settings in {folder}");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    string[] w = line.Trim().Split(new[] { ' ' }, 2);
                    string rest = w.Length > 1 ? w[1] : "";
                    switch (w[0])
                    {
                        case "chat": box.DeliverChat(rest); break;
                        case "egc": box.DeliverEgc(rest); break;
                        case "goto": double[] to = Point(rest); box.MoveTo(to[0], to[1]); break;
                        case "drop": box.DropConnections(); break;
                        case "accept": box.Authority = m => Response(CCIReportResponseErrorCodeEnum.None, null); break;
                        case "refuse":
                            string[] r = rest.Split(new[] { ' ' }, 2);
                            var code = (CCIReportResponseErrorCodeEnum)int.Parse(r[0]);
                            box.Authority = m => Response(code, r.Length > 1 ? r[1] : null);
                            break;
                        default: Console.WriteLine(Usage); break;
                    }
                }
            }
            return 0;
        }

        private static CCIReportResponseMessage Response(CCIReportResponseErrorCodeEnum code, string text) =>
            new CCIReportResponseMessage(new List<ReportDestinationEntity>(), code, text);

        private static double[] Point(string s) =>
            s.Split(',').Select(v => double.Parse(v.Trim(), CultureInfo.InvariantCulture)).ToArray();

        private static int Port(Dictionary<string, string> opt, string name, int fallback) =>
            opt.TryGetValue(name, out string v) ? int.Parse(v) : fallback;
    }
}
