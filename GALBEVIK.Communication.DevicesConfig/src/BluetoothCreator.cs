/*
 * Picks which Bluetooth stack interface to hand out and caches the one in use. A cached stack is
 * returned while it stays active; if it has gone inactive it is closed and dropped, and detection
 * runs again. When the OS major version is above 5, only the Microsoft stack is tried; otherwise
 * Widcomm is tried first and Microsoft second. If no stack is active, a new NoneBluetooth is
 * returned and not cached, so every later call retries detection.
 */
using System;
using System.IO.Ports;

namespace BELNETEC.Communication.DevicesConfig
{
    public class BluetoothCreator
    {
        /// <summary>
        /// Shared across all calls; only ever holds a stack whose StackActive was true when it was
        /// stored.
        /// </summary>
        private static IBluetooth currentBT = null;

        public static IBluetooth CreateUpdateBluetoothInterface()
        {
            if (currentBT != null && currentBT.StackActive)
            {
                return currentBT;
            }

            // Reached only when a cached stack exists but has gone inactive; it is closed before a
            // fresh probe.
            if (currentBT != null && !currentBT.StackActive)
            {
                currentBT.Close();
                currentBT = null;
            }

            if (Environment.OSVersion.Version.Major > 5)
            {
                MicrosoftBluetooth mbt = new MicrosoftBluetooth();
                if (mbt.StackActive)
                {
                    currentBT = mbt;
                    return mbt;
                }
                else
                {
                    return new NoneBluetooth();
                }
            }
            else
            {
                // On older OS versions Widcomm takes priority, and Microsoft is the fallback.
                WidcommBluetooth mbt = new WidcommBluetooth();
                if (mbt.StackActive)
                {
                    currentBT = mbt;
                    return mbt;
                }
                else
                {
                    MicrosoftBluetooth mbt2 = new MicrosoftBluetooth();
                    if (mbt2.StackActive)
                    {
                        currentBT = mbt2;
                        return mbt2;
                    }
                    else
                    {
                        return new NoneBluetooth();
                    }
                }
            }
        }
    }
}
