/*
 * Holds a discovered device's name and its address in both byte and text form. The checking
 * constructor rejects bad addresses, while the parameterless one leaves an empty device with a
 * null address.
 */
using System;

namespace BELNETEC.Communication.DevicesConfig
{
    public class BluetoothDevice
    {
        public byte[] MACAddress { get; set; }
        public string MACAddressAsString { get; set; }
        public string Name { get; set; }

        public BluetoothDevice(string name, byte[] address, string addressAsString)
        {
            if(address == null)
                throw new ArgumentNullException("address");

            // Only a minimum of 6 bytes is enforced, so longer arrays are accepted; the name may
            // be null.
            if (address.Length < 6)
                throw new ArgumentOutOfRangeException("address", "Must have 6 bytes.");

            if (String.IsNullOrEmpty(addressAsString))
                throw new ArgumentNullException("addressAsString");

            MACAddress = address;
            MACAddressAsString = addressAsString;
            Name = name;
        }

        public BluetoothDevice()
        {
            MACAddress = null;
            MACAddressAsString = "";
            Name = "";
        }

        public override string ToString()
        {
            // For example, a name of "Box" gives "Box - " followed by the address text.
            return Name + " - " + MACAddressAsString;
        }
    }
}
