/*
 * Implements the Bluetooth interface with the InTheHand library. The stack counts as active when a
 * primary radio is found. Discovery runs on a background delegate invocation and reports its list
 * through a done event. A searching flag blocks a second scan until the callback clears it.
 * CreateCOMToBluetoothDevice unpairs the device, counts the WMI serial ports, pairs with a fixed
 * PIN and enables the serial service. It then polls WMI for up to a minute for a new port whose
 * PNPDeviceID contains the address text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNETEC.Communication.DevicesConfig.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.Communication.DevicesConfig
{
    class MicrosoftBluetooth : IBluetooth
    {
        private const string MonicapBoxPIN = "1234";
        private delegate void GetBluetoothDevicesAsyncDel();
        /// <summary>
        /// Set before BeginInvoke and cleared in GetBluetoothDevicesDone; this is the only guard
        /// against overlapping scans.
        /// </summary>
        private bool searching;

        public event GetBluetoothDevicesAsyncDelegate GetBluetoothDevicesAsyncDoneEvent;
        public event EventHandler StackStatusChangeEvent;

        public string StackName
        {
            get { return "Microsoft"; }
        }

        public bool StackActive
        {
            get { return InTheHand.Net.Bluetooth.BluetoothRadio.PrimaryRadio != null; }
        }

        public ISynchronizeInvoke SyncInvoke { get; set; }

        /// <summary>
        /// This stack holds nothing that needs releasing.
        /// </summary>
        public void Close()
        {
        }

        public void GetBluetoothDevicesAsync()
        {
            GetBluetoothDevicesAsyncDel del = new GetBluetoothDevicesAsyncDel(GetBluetoothDevices);
            if (searching)
                throw new ApplicationException(Resources.ErrorAlreadyScanningBluetoothDev);
            else
            {
                searching = true;
                AsyncCallback callback = new AsyncCallback(GetBluetoothDevicesDone);
                // The delegate is passed as async state so the callback can call EndInvoke on the
                // same instance.
                del.BeginInvoke(callback, del);
            }
        }

        public String CreateCOMToBluetoothDevice(BluetoothDevice device)
        {
            // The device info is rebuilt from the stored address bytes.
            InTheHand.Net.Sockets.BluetoothDeviceInfo btDev = new InTheHand.Net.Sockets.BluetoothDeviceInfo(new InTheHand.Net.BluetoothAddress(device.MACAddress));
            // remove
            btDev.SetServiceState(InTheHand.Net.Bluetooth.BluetoothService.SerialPort, false);
            // Turning off the serial service and removing the pairing first makes the pairing
            // below start from an unpaired state.
            InTheHand.Net.Bluetooth.BluetoothSecurity.RemoveDevice(btDev.DeviceAddress);

            // get current serial ports
            System.Management.SelectQuery query = new System.Management.SelectQuery("Win32_SerialPort");
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
            System.Management.ManagementObjectCollection queryCollection = searcher.Get();
            // This baseline count is how a newly created virtual port is detected later.
            int initialCount = queryCollection.Count;

            // require to do pair request
            InTheHand.Net.Bluetooth.BluetoothSecurity.PairRequest(btDev.DeviceAddress, MonicapBoxPIN);
            // The same fixed PIN is used both to pair and as the stored PIN.
            InTheHand.Net.Bluetooth.BluetoothSecurity.SetPin(btDev.DeviceAddress, MonicapBoxPIN);

            // activate serial device
            btDev.SetServiceState(InTheHand.Net.Bluetooth.BluetoothService.SerialPort, true);

            // get serial ports so we refresh the state
            System.IO.Ports.SerialPort.GetPortNames();

            DateTime initialTime = DateTime.Now;
            TimeSpan maxInitalState = new TimeSpan(0, 1, 0); // 1 minute

            // Polls WMI repeatedly, with no pause between queries, until one minute has passed
            // since the serial service was enabled.
            while (((DateTime.Now) - initialTime) < maxInitalState)
            {
                queryCollection = searcher.Get();
                // The ports are scanned only once the count has grown past the baseline. The match
                // then requires MACAddressAsString to appear verbatim inside a port's PNPDeviceID.
                if (queryCollection.Count > initialCount)
                {
                    foreach (System.Management.ManagementObject res in queryCollection)
                    {
                        String comPort = res.GetPropertyValue("DeviceID").ToString();
                        if (res.GetPropertyValue("PNPDeviceID").ToString().Contains(device.MACAddressAsString))
                        {
                            return comPort;
                        }
                    }
                }
            }
            // Reached when no matching port shows up within the minute.
            throw new ApplicationException(Resources.VirtualCOMPortNotFound);
        }

        private void GetBluetoothDevices()
        {
            List<BluetoothDevice> devices = new List<BluetoothDevice>();

            InTheHand.Net.Sockets.BluetoothClient bcClient = new InTheHand.Net.Sockets.BluetoothClient();
            // Runs on the background invocation, so the blocking discovery does not hold up the
            // caller of GetBluetoothDevicesAsync.
            InTheHand.Net.Sockets.BluetoothDeviceInfo[] bdiArray = bcClient.DiscoverDevices();

            if (bdiArray != null)
            {
                foreach (InTheHand.Net.Sockets.BluetoothDeviceInfo bdi in bdiArray)
                {
                    // The address text comes from the library's own formatting, and
                    // CreateCOMToBluetoothDevice later searches PNP ids for it.
                    BluetoothDevice device = new BluetoothDevice(bdi.DeviceName, bdi.DeviceAddress.ToByteArray(), bdi.DeviceAddress.ToString());
                    devices.Add(device);
                }
            }
            bcClient.Close();

            // On success the list is raised from here. On failure, GetBluetoothDevicesDone raises
            // an empty list instead.
            OnGetBluetoothDevicesAsyncDoneEvent(devices);
        }

        private void GetBluetoothDevicesDone(IAsyncResult res)
        {
            // Cleared before EndInvoke so a failed scan still allows a new one; a discovery exception
            // rethrown by EndInvoke is handled here by reporting an empty list.
            searching = false;
            GetBluetoothDevicesAsyncDel del = (GetBluetoothDevicesAsyncDel)res.AsyncState;
            try
            {
                del.EndInvoke(res);
            }
            catch (Exception)
            {
                OnGetBluetoothDevicesAsyncDoneEvent(new List<BluetoothDevice>());
            }
        }

        private void OnGetBluetoothDevicesAsyncDoneEvent(List<BluetoothDevice> devices)
        {
            // Passes the done event, this instance and the list to
            // EventsUtils.RaiseEventOnUIThread.
            EventsUtils.RaiseEventOnUIThread(GetBluetoothDevicesAsyncDoneEvent, this, devices);
        }
    }
}
