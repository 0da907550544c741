/*
 * Serial-port settings extended with a selected Bluetooth device, which starts out null.
 */
using System.Xml.Serialization;

namespace BELNETEC.Communication.DevicesConfig
{
    public class BluetoothDevicesConfig : RS232DevicesConfig
    {
        public BluetoothDevice SelectedBluetoothDevice { get; set; }

        public BluetoothDevicesConfig() : base()
        {
            SelectedBluetoothDevice = null;
        }
    }
}
