// Stand-in for InTheHand.Net (32feet.NET), the wrapper of the Microsoft Bluetooth stack, with only the
// members that GALBEVIK.Communication.DevicesConfig's MicrosoftBluetooth calls. It is a plain device stand-in: this machine has no
// Bluetooth radio, so PrimaryRadio is null and discovery finds no device.
using System;

namespace InTheHand.Net
{
    public class BluetoothAddress
    {
        private readonly byte[] address;
        public BluetoothAddress(byte[] address) { this.address = address; }
        public byte[] ToByteArray() { return address; }
        public override string ToString() { return BitConverter.ToString(address ?? new byte[0]).Replace("-", ""); }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public class BluetoothRadio
    {
        public static BluetoothRadio PrimaryRadio { get { return null; } }
    }

    public static class BluetoothService
    {
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public static class BluetoothSecurity
    {
        public static bool RemoveDevice(BluetoothAddress device) { return false; }
        public static bool PairRequest(BluetoothAddress device, string pin) { return false; }
        public static bool SetPin(BluetoothAddress device, string pin) { return false; }
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public BluetoothDeviceInfo(BluetoothAddress address) { DeviceAddress = address; DeviceName = ""; }
        public BluetoothAddress DeviceAddress { get; private set; }
        public string DeviceName { get; set; }
        public void SetServiceState(Guid service, bool state) { }
    }

    public class BluetoothClient
    {
        public BluetoothDeviceInfo[] DiscoverDevices() { return new BluetoothDeviceInfo[0]; }
        public void Close() { }
    }
}
