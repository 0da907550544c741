/*
 * Drives the device configuration program end to end. Each test builds a command line, and
 * RunProgram invokes the program's non-public static Run through reflection on a
 * single-threaded-apartment thread. A Windows Forms timer on that same thread plays the user: on
 * each tick it answers any other open form as a message box, otherwise runs the current step
 * against the main form, and closes the main form once every step has returned true. Run's return
 * value is the exit code the tests check. The Click, Type and BoxesClosed helpers build the steps,
 * Pty supplies a pseudo-terminal path to type as the COM port, and one test reaches into
 * WidcommBluetooth's private fields to shorten its discovery wait.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.Communication.DevicesConfig;
using GALBEVIK.Communication.Channel.Utilities;
using Xunit;

namespace DevicesConfig.Tests
{
    /// <summary>
    /// Runs the program's entry (Program.Run, which Main calls with the command line) on a UI thread,
    /// and plays the user: each step acts on the main form until it returns true; message boxes are
    /// answered by the button named as answer (a Yes/No box closed answers No), or else closed; when
    /// the steps are done the form is closed.
    /// </summary>
    public class DevicesConfigTests
    {
        /// <summary>
        /// Delegates with DialogResult.None as the answer, so unless a button reads "None" each box
        /// is closed rather than clicked.
        /// </summary>
        private static int RunProgram(string options, params Func<SelectAndConfigBBCommForm, int, bool>[] steps)
        {
            return RunProgram(options, DialogResult.None, steps);
        }

        private static int RunProgram(string options, DialogResult answer, params Func<SelectAndConfigBBCommForm, int, bool>[] steps)
        {
            // Run is non-public, so it is looked up by name in the assembly that holds the form.
            // If it is renamed or made public, GetMethod returns null and the Invoke below throws
            // on the UI thread.
            MethodInfo run = typeof(SelectAndConfigBBCommForm).Assembly.GetType("BELNETEC.Communication.DevicesConfig.Program")
                .GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);
            // args starts with the executable name, followed by the options split on spaces with
            // empty entries dropped. For example, "-f:cfg  -b:0" gives two options, and an empty
            // options string adds none.
            string[] args = new[] { "GALBEVIK.Communication.DevicesConfig.exe" }.Concat(options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            // These locals are captured by the UI thread and read by the test thread only after
            // Join. code stays int.MinValue if Run never returns, step indexes the next step to
            // try, and boxesClosed counts every box answered or closed.
            int code = int.MinValue, step = 0, boxesClosed = 0;
            Thread ui = new Thread(() =>
            {
                // The timer is created on this thread, so it ticks only while Run pumps messages
                // here. The 200 ms interval is the pace at which steps and box answers advance.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    // Any open form other than the main form is taken as a message box. When
                    // several are open, only the first is handled on each tick.
                    Form box = open.FirstOrDefault(f => !(f is SelectAndConfigBBCommForm));
                    var main = (SelectAndConfigBBCommForm)open.FirstOrDefault(f => f is SelectAndConfigBBCommForm);
                    // Boxes come first: while a box is open no step runs. A step that returns
                    // false is retried on the next tick, and the main form is closed only when no
                    // box is open and every step has returned true.
                    if (box != null)
                    {
                        // The ampersand marks a mnemonic and is removed before comparing, so with
                        // answer Yes a button reading "&Yes" matches "Yes".
                        Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer.ToString());
                        if (button != null) button.PerformClick(); else box.Close();
                        // A box is counted whether it was clicked or closed, so BoxesClosed steps
                        // wait on boxes regardless of the answer given.
                        boxesClosed++;
                    }
                    else if (main != null && step < steps.Length) { if (steps[step](main, boxesClosed)) step++; }
                    else if (main != null) main.Close();
                };
                timer.Start();
                // The call returns when Run does, and its boxed result is unboxed to int, so Run
                // must return an int.
                code = (int)run.Invoke(null, new object[] { args });
                timer.Dispose();
            });
            // The Windows Forms UI thread needs a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A run still going after a minute fails the test instead of blocking it forever; the
            // thread itself is not a background thread and is left running.
            Assert.True(ui.Join(60000), "the program did not end");
            return code;
        }

        /// <summary>
        /// Looks the control up by name anywhere in the form's control tree and clicks it within
        /// one tick. A missing name throws from [0], and a control that is neither a RadioButton
        /// nor a Button throws InvalidCastException.
        /// </summary>
        private static Func<SelectAndConfigBBCommForm, int, bool> Click(string name)
        {
            return (form, boxes) =>
            {
                Control c = form.Controls.Find(name, true)[0];
                if (c is RadioButton) ((RadioButton)c).PerformClick(); else ((Button)c).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Sets the Text of a named control, as typing a port into the COM port box does; it
        /// finishes in one tick.
        /// </summary>
        private static Func<SelectAndConfigBBCommForm, int, bool> Type(string name, string text)
        {
            return (form, boxes) => { form.Controls.Find(name, true)[0].Text = text; return true; };
        }

        /// <summary>
        /// Waits tick after tick until at least count boxes have been handled. The counter is never
        /// reset during a run, so the count is cumulative from the start.
        /// </summary>
        private static Func<SelectAndConfigBBCommForm, int, bool> BoxesClosed(int count)
        {
            return (form, boxes) => boxes >= count;
        }

        [Theory]
        [InlineData("-f:cfg -b:0 -s:0 -l:pt-PT", "rbM4X rbWiFi", 13)]
        [InlineData("-f:cfg -b:1 -s:2", "rbMTX rbRS232", 1)]
        [InlineData("-f:cfg -b:1 -s:3", "", -3)]
        [InlineData("-f:cfg -b:0 -s:1", "rbNone", -3)]
        public void TheOptionsOfMainFormAndAChoiceGiveTheExitCode(string options, string clicks, int expected)
        {
            // Each name in clicks becomes one step, run in order, one per tick. With no clicks,
            // the main form is closed on the first tick that finds no box open.
            var steps = clicks.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Click).ToArray();
            Assert.Equal(expected, RunProgram(options, steps));
        }

        [Theory]
        [InlineData("-f:cfg -b:0", -1)]
        [InlineData("-f:cfg -b:M4X -s:1", -2)]
        [InlineData("-f:cfg -b:0 -s:serial", -2)]
        public void BadArgumentsGiveNegativeCodes(string options, int expected)
        {
            // No steps are given, so the main form, if it opens, is closed at once. The rows pair
            // -b:0 without -s with -1, and a word in place of a number after -b or -s with -2.
            Assert.Equal(expected, RunProgram(options));
        }

        [Fact]
        public void TheRS232SetUpWritesItsSettingsFileAndExitsWithRS232()
        {
            // A uniquely named temp folder is passed as -f:, so the settings file lands where the
            // test can read it.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dc-" + Guid.NewGuid().ToString("N"))).FullName;
            using (var port = new Pty())
            {
                // Mono's SerialPort can't open a pseudo terminal (it has no modem lines), so the port
                // test fails and the user goes on anyway: Yes, then the "done" box.
                int code = RunProgram("-f:" + dir + " -b:0 -s:0", DialogResult.Yes, Click("rbRS232"), Type("cbCOMPort", port.SlavePath), Click("btnConfigure"), BoxesClosed(2));

                Assert.Equal(1, code); // MainForm reads 01: MTX, RS232
                // LoadData fills the config by ref from the file under the fixed RS232 file name
                // in that folder. The stored port path and ModemCreated show that the set-up ran
                // to its end.
                AbstractConfig cfg = new RS232DevicesConfig();
                AbstractConfig.LoadData(Path.Combine(dir, SelectAndConfigBBCommControl.RS232CfgFileName), ref cfg);
                Assert.Equal(port.SlavePath, ((RS232DevicesConfig)cfg).COMPort);
                Assert.True(((RS232DevicesConfig)cfg).ModemCreated);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void APortThatFailsItsTestIsNotConfiguredWhenTheUserStops()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dc-" + Guid.NewGuid().ToString("N"))).FullName;
            using (var port = new Pty())
            {
                // The Yes/No question is answered No, then the error is shown: nothing changed, -3.
                int code = RunProgram("-f:" + dir + " -b:0 -s:1", Type("cbCOMPort", port.SlavePath), Click("btnConfigure"), BoxesClosed(2));

                Assert.Equal(-3, code);
                // Besides the code, the folder must hold no RS232 settings file.
                Assert.False(File.Exists(Path.Combine(dir, SelectAndConfigBBCommControl.RS232CfgFileName)));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ThePortTestOfASilentSerialPortEndsWithinItsTime()
        {
            // /dev/ttyS0 with nothing on it answers no byte (a pseudo terminal fails at Open, before the test).
            if (!File.Exists("/dev/ttyS0")) return;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dc-" + Guid.NewGuid().ToString("N"))).FullName;
            // The timing spans the whole run, including opening the port and both boxes. The
            // 15-second bound checks that the port test gives up on a line that never answers.
            DateTime start = DateTime.Now;
            int code = RunProgram("-f:" + dir + " -b:0 -s:1", Type("cbCOMPort", "/dev/ttyS0"), Click("btnConfigure"), BoxesClosed(2));

            Assert.Equal(-3, code);
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(15));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AWidcommDiscoveryThatNeverCallsBackEndsInAnError()
        {
            // The helper is built directly, without running the program. Its private fields are
            // set by reflection: bt gets a fresh instance of the field's declared type.
            var bluetooth = new WidcommBluetooth();
            FieldInfo bt = typeof(WidcommBluetooth).GetField("bt", BindingFlags.NonPublic | BindingFlags.Instance);
            bt.SetValue(bluetooth, Activator.CreateInstance(bt.FieldType)); // the stand-in stack, whose discovery never completes
            // A 500 ms discovery timeout keeps the expected wait well under the five-second Join
            // below.
            typeof(WidcommBluetooth).GetField("discoveryTimeoutMS", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bluetooth, 500);
            Exception error = null;
            // A background thread cannot keep the test process alive if the call never returns.
            // Any exception is captured for the type check.
            var call = new Thread(() =>
            {
                try { bluetooth.CreateCOMToBluetoothDevice(new BluetoothDevice("Box", new byte[6], "00:00:00:00:00:00")); }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            call.Start();

            Assert.True(call.Join(5000), "the call still waits");
            // Assert.IsType requires exactly ApplicationException, not a subclass. A null error,
            // meaning the call returned normally, fails too.
            Assert.IsType<ApplicationException>(error);
        }

        /// <summary>
        /// A pseudo terminal, whose slave device stands for the COM port.
        /// </summary>
        private sealed class Pty : IDisposable
        {
            /// <summary>
            /// libc calls that open and prepare a pseudo-terminal pair on Unix-like systems.
            /// </summary>
            [DllImport("libc")] private static extern int posix_openpt(int flags);
            [DllImport("libc")] private static extern int grantpt(int fd);
            [DllImport("libc")] private static extern int unlockpt(int fd);
            [DllImport("libc")] private static extern IntPtr ptsname(int fd);
            [DllImport("libc")] private static extern int close(int fd);

            /// <summary>
            /// The field initializer runs before the constructor body, so the check there sees its
            /// result.
            /// </summary>
            private readonly int master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            public readonly string SlavePath;

            public Pty()
            {
                // && stops at the first failure, so grantpt is never called on a negative
                // descriptor; any failure fails the test.
                Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0, "no pseudo terminal");
                // ptsname returns a pointer into libc's own buffer, which is copied at once into a
                // managed string.
                SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            }

            public void Dispose()
            {
                // Closing the master end releases the pair; close's result is ignored.
                close(master);
            }
        }
    }
}
