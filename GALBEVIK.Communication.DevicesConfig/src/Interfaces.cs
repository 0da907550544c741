using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace BELNETEC.Communication.DevicesConfig
{
    public interface IModem
    {
        bool PortExists(string comPort);
        List<COMPort> GetAllCOMPorts();
        void CreateModem(string comPort);
    }

    public interface IBluetooth
    {
        event GetBluetoothDevicesAsyncDelegate GetBluetoothDevicesAsyncDoneEvent;
        event EventHandler StackStatusChangeEvent;
        /// <summary>
        /// Used to tell the user which stack is in use, for example "Widcomm".
        /// </summary>
        string StackName { get; } // get the name of the bluetooth stack
        bool StackActive { get; } // get a value if the stack is active and installed
        ISynchronizeInvoke SyncInvoke { get; set; } // gets the sync invoker
        void Close();
        void GetBluetoothDevicesAsync();
        /// <summary>
        /// Returns the port name, such as "COM5".
        /// </summary>
        string CreateCOMToBluetoothDevice(BluetoothDevice device);
    }

    public enum BlueboxType { MTX, M4X }
    public enum ConnectionType { None, RS232, Bluetooth, WiFi }

    /// <summary>
    /// Raised once per scan with the deduplicated device list; the list may be empty.
    /// </summary>
    public delegate void GetBluetoothDevicesAsyncDelegate(object sender, List<BluetoothDevice> devicesFounded);
}
