using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// Runs BELNETEC.LORVORIX.exe through its own Main on a fresh user folder (XDG_CONFIG_HOME / XDG_DATA_HOME), under Xvfb,
    /// in a child process (Program.Main below), so that what Mono does at the end of a WinForms process stays out of the runner.
    /// </summary>
    public class StartFixture : IDisposable
    {
        public static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../BELNETEC.LORVORIX/bin/Debug"));
        public readonly string Home = Path.Combine(Path.GetTempPath(), "lorvorix-start-" + Guid.NewGuid().ToString("N"));
        public readonly string[] FirstStart;

        public StartFixture() : this(true) { }

        /// <param name="firstStart">false: a folder of its own where nothing has run yet.</param>
        internal StartFixture(bool firstStart)
        {
            try { FirstStart = firstStart ? Run(null) : null; }
            catch { Dispose(); throw; }
        }

        /// <param name="wrongPassword">Typed at the login, which is then cancelled (or Driver.Flag: the PT flag is clicked there;
        /// Driver.NoConnection: DevicesConfig is closed with no choice and the program is not to go on); null: the first start.</param>
        public string[] Run(string wrongPassword)
        {
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + typeof(Program).Assembly.Location + "\" " + wrongPassword)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            foreach (string v in new[] { "XDG_CONFIG_HOME", "XDG_DATA_HOME" })
                start.EnvironmentVariables[v] = Path.Combine(Home, v);
            var log = new List<string>();
            using (Process child = Process.Start(start))
            {
                child.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
                child.BeginOutputReadLine();
                if (!child.WaitForExit(180000))
                    child.Kill();
                child.WaitForExit();
            }
            lock (log)
            {
                Assert.True(log.Contains("closed"), "the program did not close: " + string.Join(" | ", log));
                return log.ToArray();
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }

    public static class Program
    {
        /// <summary>
        /// The child process: runs the exe's Main by AppDomain.ExecuteAssembly (the exe is the entry assembly and its output
        /// folder the one it loads from), with a Driver in its domain that prints what it sees, one line each.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string exe = Path.Combine(StartFixture.ExeDir, "BELNETEC.LORVORIX.exe");
            AppDomain domain = AppDomain.CreateDomain("LORVORIX", null, new AppDomainSetup { ApplicationBase = StartFixture.ExeDir, ConfigurationFile = exe + ".config" });
            var driver = (Driver)domain.CreateInstanceFromAndUnwrap(typeof(Driver).Assembly.Location, typeof(Driver).FullName);
            driver.Start(args.Length > 0 ? args[0] : null);
            domain.ExecuteAssembly(exe);
            Console.WriteLine("closed");
            Console.Out.Flush();
            Environment.Exit(0);
        }
    }

    public class StartTests : IClassFixture<StartFixture>
    {
        readonly StartFixture fx;

        public StartTests(StartFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void FirstStartGoesFromTheSplashToTheMainWindowAndCloses()
        {
            string[] log = fx.FirstStart;
            string all = string.Join(" | ", log);
            // splash, templates copied into the user's folder, first admin created at the login
            Assert.Contains("form StartAppSplash", log);
            string[] dbs = Directory.GetFiles(fx.Home, "*.mdb", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
            Assert.Contains(dbs, f => f.StartsWith("database_user"));
            Assert.Contains(dbs, f => f.StartsWith("database_ent"));
            Assert.Contains("first admin created", log);
            // no connection type yet: DevicesConfig is started from the exe's folder on the user's config folder
            string devices = log.FirstOrDefault(l => l.StartsWith("devicesconfig "));
            Assert.True(devices != null, all);
            Assert.Contains(Path.Combine(StartFixture.ExeDir, "GALBEVIK.Communication.DevicesConfig.exe"), devices);
            Assert.Contains("-f:" + Path.Combine(fx.Home, "XDG_CONFIG_HOME"), devices);
            // no vendor certificate: communications fail to start, the error is shown and the program goes on without them
            Assert.Contains(log, l => l.StartsWith("error ") && l.Contains("LoadCommunicationsManager"));
            // the main window with its menus, the map with areas and ports, the active events panel
            string main = log.FirstOrDefault(l => l.StartsWith("main "));
            Assert.True(main != null, all);
            Assert.Contains("menus=Trip", main.Replace("&", ""));
            Assert.Matches(@"areas=[1-9]", main);
            Assert.Matches(@"ports=[1-9]", main);
            Assert.Contains("events=True", main);
            // the crash handler offers a restart
            Assert.Contains(log, l => l.StartsWith("error ") && l.Contains("crash on the UI thread"));
            Assert.Contains("message AskingToRestartApp", log);
        }

        /// <summary>The first start turned off the infraction warnings (Settings > Events settings...): the next start keeps
        /// them off and its language, the default one.</summary>
        [Fact]
        public void EventsSettingsAndTheLanguageAreKeptAtTheNextStart()
        {
            string[] log = fx.Run(null);
            string main = log.FirstOrDefault(l => l.StartsWith("main "));
            Assert.True(main != null, string.Join(" | ", log));
            Assert.Contains("infractions=False", main);
            Assert.Contains("language=en-GB", main);
        }

        /// <summary>The login's PT flag stores pt-PT and restarts the program: the old process ends, the new one runs alone.</summary>
        [Fact]
        public void ThePortugueseFlagRestartsIntoOneProcess()
        {
            using (var own = new StartFixture()) // a folder of its own, where the language stays pt-PT
            {
                string[] log = own.Run(Driver.Flag);
                Assert.Contains("flag pt-PT", log);
                Assert.Contains("restarted alone", log);
            }
        }

        /// <summary>A first start where DevicesConfig is closed with no connection type, and No is answered to "configure the
        /// connection first": the program closes.</summary>
        [Fact]
        public void NoToConfiguringTheConnectionClosesTheProgram()
        {
            using (var own = new StartFixture(false))
            {
                string[] log = own.Run(Driver.NoConnection);
                Assert.Contains("message MustConfigConnection", log);
                Assert.DoesNotContain(log, l => l.StartsWith("main "));
            }
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefused()
        {
            string[] log = fx.Run("not-the-password");
            Assert.Contains("message InvalidPassword", log);
            Assert.Contains("login refused", log);
            Assert.DoesNotContain(log, l => l.StartsWith("main "));
        }
    }

    /// <summary>Lives in the program's domain; plays the user on the forms that open.</summary>
    public class Driver : MarshalByRefObject
    {
        public const string Password = "start-test";
        public const string Flag = "flag:pt-PT";
        public const string NoConnection = "no-connection";
        readonly List<string> log = new List<string>();
        readonly HashSet<Form> busy = new HashSet<Form>();
        string wrongPassword;
        bool crashed;

        void Write(string line)
        {
            lock (log)
                if (!log.Contains(line))
                {
                    log.Add(line);
                    Console.WriteLine(line.Replace("\r", "").Replace("\n", " "));
                }
        }

        public void Start(string wrongPassword)
        {
            this.wrongPassword = wrongPassword;
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (true)
            {
                Thread.Sleep(200);
                try
                {
                    CheckDevicesConfig();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        lock (busy)
                            if (f.IsHandleCreated && f.Visible && busy.Add(f))
                                f.BeginInvoke((Action)(() => { bool done = Act(f); lock (busy) if (!done) busy.Remove(f); }));
                }
                catch (InvalidOperationException) { } // a form list changed or a form closed meanwhile
            }
        }

        static bool Runs(string pid)
        {
            try { return !File.ReadAllText("/proc/" + pid + "/stat").Contains(") Z "); }
            catch (IOException) { return false; } // ended
        }

        static T Get<T>(object o, string field) where T : class
        {
            return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o) as T;
        }

        static void Enter(Form f, string name, string text)
        {
            f.Controls.Find(name, true)[0].Text = text;
        }

        static void Click(Form f, string name)
        {
            ((Button)f.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <returns>false to be called again for the same form.</returns>
        bool Act(Form f)
        {
            string type = f.GetType().Name;
            Write("form " + type);
            switch (type)
            {
                case "MessageBoxForm":
                    string text = Get<string>(f, "msgbox_text") ?? f.Text;
                    Write("message " + (new[] { "AskingToRestartApp", "InvalidPassword", "MustConfigConnection" }.FirstOrDefault(k => text == Resource(k)) ?? text));
                    f.DialogResult = text == Resource("MustConfigConnection") ? DialogResult.No : DialogResult.OK;
                    return true;
                case "UserPropertiesForm":
                    Enter(f, "txLoginName", "admin");
                    Enter(f, "txUserName", "Administrator");
                    Enter(f, "txPassword", Password);
                    Enter(f, "txPasswordConf", Password);
                    Enter(f, "txAddressStreet", "Rua do Cais 1");
                    Enter(f, "txAddressPostalCode", "1100-001");
                    Enter(f, "txAddressCity", "Lisboa");
                    Click(f, "buttonOk");
                    Write("first admin created");
                    return true;
                case "LoginForm" when wrongPassword == Flag:
                    // Restart starts this same child again (its command line), with this process's environment
                    string old = Environment.GetEnvironmentVariable("LORVORIX_RESTARTED_FROM");
                    if (old == null)
                    {
                        Environment.SetEnvironmentVariable("LORVORIX_RESTARTED_FROM", Process.GetCurrentProcess().Id.ToString());
                        Write("flag pt-PT");
                        ((Button)f.Controls.Find("buttonpt-PT", true)[0]).PerformClick();
                        return true;
                    }
                    Write(Runs(old) ? "restarted, the old process runs on" : "restarted alone");
                    Click(f, "buttonCancel");
                    return true;
                case "LoginForm":
                    Enter(f, "cbUser", "admin");
                    Enter(f, "txPassword", wrongPassword == null || wrongPassword == NoConnection ? Password : wrongPassword);
                    Click(f, "buttonOk");
                    if (wrongPassword == null || wrongPassword == NoConnection)
                        return true;
                    if (f.Visible && f.DialogResult != DialogResult.OK)
                        Write("login refused");
                    Click(f, "buttonCancel");
                    return true;
                case "SetVesselInfo":
                    Enter(f, "txRadioCallSign", "CSTEST");
                    Enter(f, "txVesselName", "Test vessel");
                    Click(f, "buttonOk");
                    return true;
                case "EventsConfigForm":
                    ((CheckBox)f.Controls.Find("checkBoxWarnInfractions", true)[0]).Checked = false;
                    Click(f, "buttonOK");
                    return true;
                case "ExceptionForm":
                    Write("error " + string.Join(" ", AllTexts(f)));
                    f.Close();
                    return true;
                case "MainForm":
                    if (!Get<System.Windows.Forms.Timer>(f, "timerMessageStatus").Enabled)
                        return false; // still loading
                    if (!crashed)
                    {
                        // the crash handler: an exception on the UI thread is shown and a restart offered
                        crashed = true;
                        Write("main " + Describe(f));
                        ((ToolStripMenuItem)Get<ToolStripItem>(f, "avisosToolStripMenuItem")).PerformClick(); // Settings > Events settings...
                        // thrown while a window message is handled (Mono keeps BeginInvoke's own exceptions for EndInvoke)
                        bool thrown = false;
                        f.MouseMove += (s, e) => { if (!thrown) { thrown = true; throw new InvalidOperationException("crash on the UI thread"); } };
                        Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI"), msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
                        xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                            .Invoke(null, new object[] { f.Handle, Enum.ToObject(msg, 0x0200), IntPtr.Zero, (IntPtr)((10 << 16) | 10) }); // WM_MOUSEMOVE
                        return false;
                    }
                    if (!log.Contains("message AskingToRestartApp"))
                        return false; // answered with OK, not Yes: no restart
                    f.GetType().GetMethod("Close", new[] { typeof(bool) }).Invoke(f, new object[] { true });
                    return true;
                case "StartAppSplash":
                case "ConnectingForm":
                    return true;
                default:
                    f.Close();
                    return true;
            }
        }

        static string Resource(string name)
        {
            Type resources = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("BELNETEC.LORVORIX.Properties.Resources")).First(t => t != null);
            return (string)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        static IEnumerable<string> AllTexts(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child.Text;
                foreach (string t in AllTexts(child))
                    yield return t;
            }
        }

        static string Describe(Form main)
        {
            var menus = Get<MenuStrip>(main, "menuStrip2") ?? main.MainMenuStrip;
            object gis = Get<object>(main, "interfaceGIS1");
            var areas = Get<System.Collections.IEnumerable>(gis, "areasLayers").Cast<object>().ToList();
            int areaShapes = areas.Sum(l => Get<System.Collections.ICollection>(l, "items")?.Count ?? 0);
            object ports = Get<object>(gis, "portsLayer");
            var events = Get<Control>(main, "activeEventsControl1");
            Type manager = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("BELNETEC.LORVORIX.Business.EventsManager")).First(t => t != null);
            object config = manager.GetProperty("EventsConfig").GetValue(manager.GetProperty("Instance").GetValue(null));
            Type settings = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("BELNETEC.LORVORIX.Properties.Settings")).First(t => t != null);
            return "menus=" + string.Join(",", menus.Items.Cast<ToolStripItem>().Select(i => i.Text))
                + " areas=" + areaShapes + " ports=" + (Get<System.Collections.ICollection>(ports, "items")?.Count ?? 0)
                + " events=" + (events != null && events.Parent != null && Get<object>(events, "evManager") != null)
                + " infractions=" + config.GetType().GetProperty("WarnInfractions").GetValue(config) + " language=" + settings.GetProperty("Language").GetValue(settings.GetProperty("Default").GetValue(null));
        }

        /// <summary>
        /// DevicesConfig is started by the program and waited for. The driver records its command line, makes the choice
        /// that its exit code would carry (RS232, as MainForm stores it), and ends it by its id.
        /// </summary>
        void CheckDevicesConfig()
        {
            int me = Process.GetCurrentProcess().Id;
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    string stat = File.ReadAllText(dir + "/stat");
                    string cmd = File.ReadAllText(dir + "/cmdline").Replace('\0', ' ').Trim();
                    if (int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]) != me || !cmd.Contains("DevicesConfig"))
                        continue;
                    Write("devicesconfig " + cmd);
                    if (wrongPassword == NoConnection)
                    {
                        Process.GetProcessById(pid).Kill(); // closed with no choice
                        continue;
                    }
                    Type manager = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("BELNETEC.LORVORIX.Business.CommunicationsManager")).First(t => t != null);
                    object config = manager.GetProperty("Config").GetValue(manager.GetProperty("Instance").GetValue(null));
                    config.GetType().GetProperty("BlueboxConnectionTypeAsInt").SetValue(config, 1);
                    config.GetType().GetMethod("SaveDataToLoadedFile", Type.EmptyTypes).Invoke(config, null);
                    Process.GetProcessById(pid).Kill();
                }
                catch (IOException) { } // the process ended meanwhile
            }
        }
    }
}
