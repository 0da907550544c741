/*
 * Implements IBluetooth on the Widcomm stack wrapper. Scanning is asynchronous:
 * GetBluetoothDevicesAsync clears the device list and starts an inquiry, bt_DeviceResponded adds
 * each answer to that list, and bt_InquiryComplete copies the list into BluetoothDevice objects
 * for the done event. CreateCOMToBluetoothDevice works synchronously. It drops COM associations,
 * starts service discovery for the chosen device, waits on waitH until
 * bt_DiscoveryCompleteWithInfos has read one record into services, then associates a serial port
 * and returns its name. selDevice and services carry the discovery target and result between that
 * method and its callback.
 */
using CG.Wrappers.Widcomm;
using BELNETEC.Communication.DevicesConfig.Properties;
using BELNETEC.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;

namespace BELNETEC.Communication.DevicesConfig
{
    public class WidcommBluetooth : IBluetooth
    {
        /// <summary>
        /// Stays null when the Widcomm DLL is absent. Scanning and COM creation then throw
        /// ApplicationException, StackActive is false and Close does nothing.
        /// </summary>
        CManagedBtIf bt;
        /// <summary>
        /// Set only after an inquiry starts successfully and cleared in bt_InquiryComplete, so a
        /// second scan during an inquiry throws.
        /// </summary>
        bool searching;
        /// <summary>
        /// Auto-reset: one Set releases a single WaitOne, after which the handle is unsignalled
        /// again.
        /// </summary>
        EventWaitHandle waitH = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// How long CreateCOMToBluetoothDevice waits for the discovery callback.
        /// </summary>
        int discoveryTimeoutMS = 60000;
        /// <summary>
        /// Every read, write and clear of this list happens under a lock on the list itself.
        /// </summary>
        List<BTDevice> devices = new List<BTDevice>();
        /// <summary>
        /// Passed by ref to ReadDiscoveryRecords, so that call can replace the array; only element
        /// 0 is used.
        /// </summary>
        CManagedSdpDiscoveryRec[] services = new CManagedSdpDiscoveryRec[1];
        /// <summary>
        /// The callback ignores discovery completions while this is null.
        /// </summary>
        BluetoothDevice selDevice;

        public event GetBluetoothDevicesAsyncDelegate GetBluetoothDevicesAsyncDoneEvent;
        public event EventHandler StackStatusChangeEvent;

        public ISynchronizeInvoke SyncInvoke { get; set; }
        public string StackName { get { return "Widcomm"; } }
        public bool StackActive
        {
            get
            {
                if (bt == null)
                    return false;
                else
                {
                    string localName = null;
                    // The stack counts as active only if it can report the local device name. The
                    // name itself is discarded.
                    return bt.GetLocalDeviceName(out localName);
                }
            }
        }

        public WidcommBluetooth()
        {
            if (CManagedBtIf.IsDllPresent())
            {
                bt = new CManagedBtIf();
                bt.StackStatusChange += new CManagedBtIf.StackStatusChangeDelegate(bt_StackStatusChange);
                bt.DeviceResponded += new CManagedBtIf.DeviceRespondedDelegate(bt_DeviceResponded);
                bt.InquiryComplete += new CManagedBtIf.InquiryCompleteDelegate(bt_InquiryComplete);
                bt.DiscoveryCompleteWithInfos += new CManagedBtIf.DiscoveryCompleteWithInfosDelegate(bt_DiscoveryCompleteWithInfos);
            }
        }

        public WidcommBluetooth(ISynchronizeInvoke syncInvoke)
            : this()
        {
            SyncInvoke = syncInvoke;
        }

        public void Close()
        {
            // Release the Widcomm stack 
            if (bt != null)
                bt.Dispose();
        }

        public void GetBluetoothDevicesAsync()
        {
            if (bt == null)
                throw new ApplicationException(Resources.ErrorInitBluetoothModule);

            if (!searching)
            {
                lock (this.devices)
                    this.devices.Clear();

                // The list is cleared before the inquiry starts, so answers from an earlier scan
                // are not mixed in.
                if (!bt.StartInquiry())
                    throw new ApplicationException(Resources.ErrorScanningInBluetoothAPI);

                searching = true;
            }
            else
                throw new ApplicationException(Resources.ErrorAlreadyScanningBluetoothDev);
        }

        /// <summary>
        /// Blocks the calling thread until service discovery completes, for up to a minute, so it
        /// should not run on the UI thread.
        /// </summary>
        public string CreateCOMToBluetoothDevice(BluetoothDevice device)
        {
            if (bt == null)
                throw new ApplicationException(Resources.ErrorInitBluetoothModule);

            if (device == null)
                throw new ArgumentNullException("device");

            // remove all associations
            foreach (string i in SerialPort.GetPortNames())
            {
                short j;
                // A name such as "COM7" becomes 7. Names that do not parse as a number are
                // skipped.
                if (short.TryParse(i.Replace("COM", ""), out j))
                {
                    // Every existing COM port number is unbound, not only ports tied to this
                    // device.
                    bt.RemoveCOMPortAssociation((ushort)j);
                }
            }

            Datatypes.DeviceAddress devAdd = new Datatypes.DeviceAddress(device.MACAddress);
            this.selDevice = device;
            // A callback of an earlier discovery that timed out must not release this wait.
            waitH.Reset();
            // A discovery that never completes shows up as the timeout exception below.
            bt.StartDiscovery(devAdd, Enums.eGuidServiceClass.SYS_CLASS_NONE);
            // If the callback does not fire in time, the service counts as not found.
            bool discovered = waitH.WaitOne(discoveryTimeoutMS);

            // For example, if 60000 ms pass with no callback, discovered is false and the method
            // throws.
            if (!discovered || services == null || services.Length < 1)
                throw new ApplicationException(Resources.ErrorNotFoundSerialPortServiceForBluetoothDev);

            CManagedSdpDiscoveryRec service = services[0];
            ushort portOutput = 0;

            // On success portOutput holds the port number the stack assigned; for example, 5
            // yields "COM5".
            if (!bt.CreateCOMPortAssociation(devAdd, service.ServiceClassEnum, service.ServiceName, 0, Enums.eSecurityId.SDP_SECURITY_NONE, Enums.eSecurityLevel.BTM_SEC_NONE, Enums.eUuidServiceClass.SDP_UUID_SERVICE_SERIAL_PORT, out portOutput))
                throw new ApplicationException(Resources.ErrorInBluetoothAPIToCreateCOMPort);

            return string.Format("COM{0}", portOutput);
        }

        void bt_DiscoveryCompleteWithInfos(short numRecs, Enums.WBT_STATUS_CODE resultCode)
        {
            if (this.selDevice != null)
            {
                CG.Wrappers.Widcomm.Datatypes.DeviceAddress da = new CG.Wrappers.Widcomm.Datatypes.DeviceAddress(this.selDevice.MACAddress);
                // Reads at most one record for the selected device, then signals the thread
                // waiting in CreateCOMToBluetoothDevice.
                bt.ReadDiscoveryRecords(da, 1, ref this.services, Enums.eGuidServiceClass.SYS_CLASS_NONE);
                this.waitH.Set();
            }
        }

        void bt_InquiryComplete(bool success, short numResponses)
        {
            // Cleared before the event is raised, so a new scan can be requested from then on.
            searching = false;
            List<BluetoothDevice> devs = new List<BluetoothDevice>();
            lock (this.devices)
            {
                // Copies the list under the lock, so event handlers receive a list separate from
                // the one the callbacks fill.
                foreach (BTDevice device in this.devices)
                {
                    BluetoothDevice newDevice = new BluetoothDevice(device.Name, device.Address.Address, device.Address.ToString());
                    devs.Add(newDevice);
                }
            }

            this.OnGetBluetoothDevicesAsyncDoneEvent(devs);
        }

        void bt_DeviceResponded(CG.Wrappers.Widcomm.Datatypes.DeviceAddress deviceAddress, CG.Wrappers.Widcomm.Datatypes.DeviceClass deviceClass, string deviceName, bool connected)
        {
            var dev = new BTDevice(deviceAddress, deviceClass, deviceName, connected);
            lock (this.devices)
            {
                // Devices are de-duplicated by address, so a device that answers more than once
                // keeps only the first entry, and a later answer supplies a missing name.
                BTDevice existing = this.devices.Find((d) => (d.Address.ToString() == dev.Address.ToString()));
                if (existing == null)
                    this.devices.Add(dev);
                else if (string.IsNullOrEmpty(existing.Name) && !string.IsNullOrEmpty(dev.Name))
                    existing.Name = dev.Name;
            }
        }

        void bt_StackStatusChange(Enums.eStackStatus newStatus)
        {
            // newStatus is not passed on. Listeners get EventArgs.Empty and must query StackActive
            // themselves.
            this.OnStackStatusChange();
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            // These three forward to SyncInvoke; with SyncInvoke null they throw
            // NullReferenceException.
            return this.SyncInvoke.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return this.SyncInvoke.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return this.SyncInvoke.Invoke(method, args);
        }

        private void OnGetBluetoothDevicesAsyncDoneEvent(List<BluetoothDevice> devices)
        {
            EventsUtils.RaiseEventOnUIThread(GetBluetoothDevicesAsyncDoneEvent, new object[] { this, devices });
        }

        private void OnStackStatusChange()
        {
            EventsUtils.RaiseEventOnUIThread(StackStatusChangeEvent, new object[] { this, EventArgs.Empty });            
        }
    }


    /// <summary>
    /// One inquiry answer. Name is settable so that a later answer from the same address can fill
    /// in a missing name.
    /// </summary>
    class BTDevice
    {
        public CG.Wrappers.Widcomm.Datatypes.DeviceAddress Address { get; set; }
        public CG.Wrappers.Widcomm.Datatypes.DeviceClass Class { get; set; }
        public string Name { get; set; }
        public bool Connected { get; set; }

        public BTDevice(CG.Wrappers.Widcomm.Datatypes.DeviceAddress add, CG.Wrappers.Widcomm.Datatypes.DeviceClass cla, string name, bool conn)
        {
            Address = add;
            Class = cla;
            Name = name;
            Connected = conn;
        }

        public override string ToString()
        {
            // The format indices reorder the arguments, so the text shows Name first, then
            // Address, the class's ServiceClass and Connected.
            return string.Format("Name: {2}\t Address: {0}\t Class: {1}\t Connected: {3}", Address.ToString(), Class.ServiceClass.ToString(), Name, Connected.ToString());
        }
    }
}
