/*
 * Null-object stack used when no Bluetooth stack is active. It reports itself inactive, and its
 * scan does nothing and never raises the done event.
 */
using System;
using BELNETEC.Communication.DevicesConfig.Properties;
using System.ComponentModel;

namespace BELNETEC.Communication.DevicesConfig
{
    class NoneBluetooth : IBluetooth
    {
        public event GetBluetoothDevicesAsyncDelegate GetBluetoothDevicesAsyncDoneEvent;
        public event EventHandler StackStatusChangeEvent;

        public string StackName
        {
            get { return Resources.None; }
        }

        public bool StackActive
        {
            get { return false; }
        }

        public ISynchronizeInvoke SyncInvoke { get; set; }

        public void Close()
        {
        }

        public void GetBluetoothDevicesAsync()
        {
        }

        public string CreateCOMToBluetoothDevice(BluetoothDevice device)
        {
            // Callers must check StackActive first; creating a port always throws here.
            throw new NotSupportedException();
        }
    }
}
