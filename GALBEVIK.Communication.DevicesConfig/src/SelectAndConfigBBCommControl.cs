/*
 * Lets the user pick a Bluebox type and a connection kind, then sets that connection up and saves
 * it as an XML settings file. The constructor builds every control in code, and UpdateState
 * enables the groups from the chosen connection and the busy flag. A Bluetooth search runs through
 * the IBluetooth interface, and its done event fills the device list. Configure hands the port,
 * device and folder to a BackgroundWorker. The worker reports each step back to the UI thread and
 * waits there, so it can read the user's yes/no before it goes on; the worker's completion clears
 * busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.Communication.DevicesConfig.Properties;

namespace BELNETEC.Communication.DevicesConfig
{
    /// <summary>
    /// The choice of Bluebox type and connection, and the set-up of the chosen connection: the COM
    /// port for RS232, the device search and pairing for Bluetooth. The set-up runs in a background
    /// worker, shows its steps in the progress list and writes its settings file in
    /// CfgFilesFolderPath. (Missing class, written from the form's use of it.)
    /// </summary>
    public class SelectAndConfigBBCommControl : UserControl
    {
        public const string RS232CfgFileName = "RS232DevicesConfig.xml";
        public const string BluetoothCfgFileName = "BluetoothDevicesConfig.xml";

        private readonly RadioButton rbMTX, rbM4X;
        /// <summary>
        /// The radios are created in enum order, so a radio's index is the ConnectionType value it
        /// stands for.
        /// </summary>
        private readonly RadioButton[] connRadios = new RadioButton[4]; // indexed by ConnectionType
        private readonly GroupBox gbType, gbConnection, gbRS232, gbBluetooth;
        private readonly ComboBox cbCOMPort;
        private readonly ListBox lbDevices, lbProgress;
        private readonly Label lblStack;
        private readonly Button btnScan, btnConfigure;
        private readonly ProgressBar progressBar;
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private readonly IModem modem = new Modem();
        private IBluetooth bluetooth;
        private bool busy;

        public SelectAndConfigBBCommControl()
        {
            gbType = Add(this, new GroupBox(), "gbType", "Bluebox type", 3, 3, 150, 75);
            rbMTX = Add(gbType, new RadioButton { Checked = true }, "rbMTX", "MTX", 10, 20, 130, 22);
            rbM4X = Add(gbType, new RadioButton(), "rbM4X", "M4X", 10, 45, 130, 22);
            gbConnection = Add(this, new GroupBox(), "gbConnection", "Connection", 3, 82, 150, 125);
            string[] names = Enum.GetNames(typeof(ConnectionType));
            for (int i = 0; i < connRadios.Length; i++)
            {
                // Each radio is named "rb" plus the enum name; index 0 is labelled with the
                // localized None text instead of its enum name.
                connRadios[i] = Add(gbConnection, new RadioButton(), "rb" + names[i], i == 0 ? Resources.None : names[i], 10, 20 + 25 * i, 130, 22);
                // CheckedChanged fires for the radio being unchecked as well as the one being
                // checked, so UpdateState runs twice per switch; the result depends only on the
                // final state.
                connRadios[i].CheckedChanged += delegate { UpdateState(); };
            }
            gbRS232 = Add(this, new GroupBox(), "gbRS232", "RS232", 160, 3, 300, 75);
            Add(gbRS232, new Label(), "lblCOMPort", "COM port:", 10, 25, 70, 20);
            cbCOMPort = Add(gbRS232, new ComboBox(), "cbCOMPort", "", 85, 22, 205, 21);
            gbBluetooth = Add(this, new GroupBox(), "gbBluetooth", "Bluetooth", 160, 82, 300, 125);
            lblStack = Add(gbBluetooth, new Label(), "lblStack", "", 10, 20, 180, 20);
            btnScan = Add(gbBluetooth, new Button(), "btnScan", "Search", 200, 16, 90, 25);
            lbDevices = Add(gbBluetooth, new ListBox(), "lbDevices", "", 10, 45, 280, 70);
            progressBar = Add(this, new ProgressBar(), "progressBar", "", 3, 214, 360, 20);
            btnConfigure = Add(this, new Button(), "btnConfigure", "Configure", 370, 212, 90, 25);
            lbProgress = Add(this, new ListBox(), "lbProgress", "", 3, 242, 457, 80);
            Size = new Size(463, 325);

            btnScan.Click += btnScan_Click;
            btnConfigure.Click += btnConfigure_Click;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += delegate { SetBusy(false); };
            // Checking radio 0 here means one radio is always checked from the start, so
            // SelectedConnectionType does not start at -1.
            connRadios[0].Checked = true;
        }

        public BlueboxType SelectedBlueboxType
        {
            // Only an explicit M4X choice gives M4X; any other state reads as MTX, and the setter
            // also maps every value other than M4X to MTX.
            get { return rbM4X.Checked ? BlueboxType.M4X : BlueboxType.MTX; }
            set { (value == BlueboxType.M4X ? rbM4X : rbMTX).Checked = true; }
        }

        public ConnectionType SelectedConnectionType
        {
            // The radios share one group box, so at most one is checked; if none were, FindIndex
            // would give -1, cast to ConnectionType.
            get { return (ConnectionType)Array.FindIndex(connRadios, r => r.Checked); }
            // A value outside the radio range is ignored and the current choice stays.
            set { if ((int)value >= 0 && (int)value < connRadios.Length) connRadios[(int)value].Checked = true; }
        }

        public string CfgFilesFolderPath { get; set; }

        /// <summary>
        /// True once a connection set-up ended well.
        /// </summary>
        public bool Configured { get; private set; }

        /// <summary>
        /// Lists the COM ports and selects the one of the RS232 settings file, when there is one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                foreach (COMPort port in modem.GetAllCOMPorts())
                    cbCOMPort.Items.Add(port);
            }
            catch (Exception ex)
            {
                ShowMessage(String.Format(Resources.ErrorScanningCOMPorts, ex.Message), MessageBoxIcon.Error);
            }
            // With a null folder, Path.Combine gets "" and the file is looked up relative to the
            // current directory.
            string file = Path.Combine(CfgFilesFolderPath ?? "", RS232CfgFileName);
            if (File.Exists(file))
            {
                AbstractConfig cfg = new RS232DevicesConfig();
                // If the file is unreadable or of another layout version, LoadData rewrites it
                // with the defaults, and the COM port shown is then the default value.
                AbstractConfig.LoadData(file, ref cfg);
                cbCOMPort.Text = ((RS232DevicesConfig)cfg).COMPort;
            }
        }

        /// <summary>
        /// Returns the control with its own type, so each field is created, placed and assigned in
        /// one line.
        /// </summary>
        private static T Add<T>(Control parent, T control, string name, string text, int x, int y, int width, int height) where T : Control
        {
            control.Name = name;
            control.Text = text;
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
            return control;
        }

        private void UpdateState()
        {
            ConnectionType type = SelectedConnectionType;
            // Example: with Bluetooth chosen and not busy, only the type, connection and Bluetooth
            // groups and Configure are enabled; while busy, everything except Configure is
            // disabled, and Configure is then off as well.
            gbType.Enabled = gbConnection.Enabled = !busy;
            gbRS232.Enabled = !busy && type == ConnectionType.RS232;
            gbBluetooth.Enabled = !busy && type == ConnectionType.Bluetooth;
            // Configure needs RS232 or Bluetooth to be chosen, so the "None" radio leaves it
            // disabled.
            btnConfigure.Enabled = gbRS232.Enabled || gbBluetooth.Enabled;
        }

        private void SetBusy(bool value)
        {
            busy = value;
            // The marquee shows activity while a search or set-up runs, because neither reports a
            // percentage.
            progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            UpdateState();
        }

        private void ShowMessage(string text, MessageBoxIcon icon)
        {
            // An error is captioned with the Error text; any other message uses the parent form's
            // title, or nothing when the control has no form.
            MessageBox.Show(this, text, icon == MessageBoxIcon.Error ? Resources.Error : (ParentForm != null ? ParentForm.Text : ""), MessageBoxButtons.OK, icon);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            try
            {
                IBluetooth bt = BluetoothCreator.CreateUpdateBluetoothInterface();
                // Events are rewired only when a different interface comes back, so repeated
                // searches on the same instance do not add the found-devices handler twice.
                if (bt != bluetooth)
                {
                    if (bluetooth != null)
                        bluetooth.GetBluetoothDevicesAsyncDoneEvent -= bluetooth_DevicesFound;
                    bluetooth = bt;
                    bt.SyncInvoke = this;
                    bt.GetBluetoothDevicesAsyncDoneEvent += bluetooth_DevicesFound;
                    bt.StackStatusChangeEvent += delegate { lblStack.Text = bluetooth.StackName; };
                }
                lblStack.Text = bt.StackName;
                // The search stops here when no Bluetooth stack is active, before the control goes
                // busy.
                if (!bt.StackActive)
                {
                    ShowMessage(Resources.NoWidcommBluetoothFound, MessageBoxIcon.Warning);
                    return;
                }
                ShowProgress(new BWProgressData(Resources.ScanningBluetoothDevs));
                // Busy is cleared again by bluetooth_DevicesFound, or by the catch when starting
                // the search throws.
                SetBusy(true);
                bt.GetBluetoothDevicesAsync();
            }
            catch (Exception ex)
            {
                SetBusy(false);
                ShowMessage(String.Format(Resources.ErrorScanning, ex.Message), MessageBoxIcon.Error);
            }
        }

        private void bluetooth_DevicesFound(object sender, List<BluetoothDevice> devices)
        {
            lbDevices.Items.Clear();
            foreach (BluetoothDevice device in devices)
                lbDevices.Items.Add(device);
            SetBusy(false);
            ShowProgress(new BWProgressData(Resources.BluetoothDevScanDone));
        }

        private void btnConfigure_Click(object sender, EventArgs e)
        {
            COMPort item = cbCOMPort.SelectedItem as COMPort;
            // A port typed into the combo box is used when no listed COMPort is selected.
            string port = item != null ? item.Port : cbCOMPort.Text.Trim();
            BluetoothDevice device = SelectedConnectionType == ConnectionType.Bluetooth ? lbDevices.SelectedItem as BluetoothDevice : null;
            if (SelectedConnectionType == ConnectionType.RS232 && port == "")
                ShowMessage(Resources.MustSelectCOMPortFirst, MessageBoxIcon.Warning);
            else if (SelectedConnectionType == ConnectionType.Bluetooth && device == null)
                ShowMessage(Resources.MustSelectBluetoothDevFirst, MessageBoxIcon.Warning);
            else
            {
                SetBusy(true);
                // For Bluetooth the port passed here is replaced by the COM port that the worker
                // creates for the device.
                worker.RunWorkerAsync(new object[] { port, device, CfgFilesFolderPath ?? "" });
            }
        }

        /// <summary>
        /// The set-up, off the UI thread: the Bluetooth virtual COM port (paired with the device),
        /// the modem on the COM port, the port test (the user may go on when it fails), then the
        /// settings file. Each step is reported; an error ends the set-up.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            BluetoothDevice device = (BluetoothDevice)args[1];
            // The device decides the settings class, and later the file name;
            // BluetoothDevicesConfig is assignable to RS232DevicesConfig, so both share the
            // COMPort and ModemCreated code below.
            RS232DevicesConfig cfg = device == null ? new RS232DevicesConfig() : new BluetoothDevicesConfig { SelectedBluetoothDevice = device };
            cfg.COMPort = (string)args[0];
            // error is reset before each step, so the catch reports the step that failed; only the
            // COM-port step's text gets a "{0}" slot for the exception message.
            string error = Resources.ErrorConfiguringConnection;
            try
            {
                if (device != null)
                {
                    error = Resources.ErrorCreatingCOMPort + "\n{0}";
                    Report(new BWProgressData(String.Format(Resources.StartingCOMPortCreation, device.Name)));
                    cfg.COMPort = bluetooth.CreateCOMToBluetoothDevice(device);
                    Report(new BWProgressData(Resources.COMPortCreated + ": " + cfg.COMPort));
                }
                error = Resources.ErrorCreatingModem;
                Report(new BWProgressData(Resources.CreatingModem));
                modem.CreateModem(cfg.COMPort);
                cfg.ModemCreated = true;
                Report(new BWProgressData(Resources.ModemCreated));

                Report(new BWProgressData(Resources.TestingCOMPort));
                bool ok = TestCOMPort(cfg.COMPort);
                // A failed test is flagged to ask the user whether to go on; a passing test just
                // adds its line to the list.
                BWProgressData test = new BWProgressData(ok ? Resources.COMPortOk : Resources.COMPortNotWorkingContinueAnyway, false, !ok, !ok);
                Report(test);
                // test.cont is set during Report, because Invoke waits for the user's answer to
                // the Yes/No box.
                if (!ok && !test.cont)
                {
                    Report(new BWProgressData(Resources.ErrorTestingCOMPort, true, true, false));
                    return;
                }
                error = Resources.ErrorConfiguringConnection;
                // An empty folder makes the file land relative to the current directory.
                cfg.SaveData(Path.Combine((string)args[2], device == null ? RS232CfgFileName : BluetoothCfgFileName));
                Report(new BWProgressData(Resources.ConfigDone, true, false, false));
            }
            catch (Exception ex)
            {
                Report(new BWProgressData(String.Format(error, ex.Message), true, true, false));
            }
        }

        /// <summary>
        /// Shows a step on the UI thread and waits, so that the user's answer is in data.cont.
        /// </summary>
        private void Report(BWProgressData data)
        {
            // Invoke blocks this worker thread until ShowProgress returns, including any message
            // box it opens.
            Invoke(new Action<BWProgressData>(ShowProgress), data);
        }

        private void ShowProgress(BWProgressData data)
        {
            // Add returns the new item's index; setting it as TopIndex scrolls the list to the
            // latest step.
            lbProgress.TopIndex = lbProgress.Items.Add(data.message);
            if (data.askToContinue)
                data.cont = MessageBox.Show(this, data.message, Resources.Error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            else if (data.done)
            {
                // Once set, Configured stays true, even if a later set-up fails.
                Configured |= !data.error;
                ShowMessage(data.message, data.error ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Sends AT and waits about 2 seconds for the modem's OK.
        /// </summary>
        private static bool TestCOMPort(string port)
        {
            try
            {
                // The test opens the port at 115200 baud.
                using (SerialPort sp = new SerialPort(port, 115200))
                {
                    // The write timeout keeps Write from blocking when the port does not accept
                    // data.
                    sp.WriteTimeout = 2000;
                    sp.Open();
                    sp.Write("AT\r");
                    string answer = "";
                    // Mono's ReadExisting waits for a byte when none is there, so it is called only when some are.
                    for (DateTime end = DateTime.Now.AddSeconds(2); DateTime.Now < end && !answer.Contains("OK"); Thread.Sleep(100))
                        if (sp.BytesToRead > 0) answer += sp.ReadExisting();
                    return answer.Contains("OK");
                }
            }
            catch (Exception)
            {
                // Any failure to open, write or read the port counts as a failed test rather than
                // an error of the set-up.
                return false;
            }
        }
    }
}
