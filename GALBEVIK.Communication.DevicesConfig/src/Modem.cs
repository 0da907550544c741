/*
 * Lists COM ports with descriptions, checks whether a port exists, and installs a generic modem
 * driver on a port. Port descriptions come from a recursive walk of the registry Enum tree, which
 * maps friendly names to port names. Ports are then merged by name, ports with no entry are added,
 * and the list is sorted. Any failure falls back to the bare port names. Modem creation depends on
 * the OS: on 64-bit systems it runs an external helper process, elevated when the OS major version
 * is 6 or higher; otherwise it calls RegisterModem in-process.
 */
using System;
using System.Collections.Generic;
using BELNETEC.Communication.DialUpModem;
using System.IO.Ports;
using System.Collections;
using Microsoft.Win32;
using System.Diagnostics;
using BELNETEC.Utilities;

namespace BELNETEC.Communication.DevicesConfig
{
    public class Modem : IModem
    {
        /// <summary>
        /// Used by the in-process install path; the 64-bit path passes the same id as a literal
        /// string.
        /// </summary>
        private const string ModemHWID = "pnpc031"; // Generic WinModem
        private const string InfFile = "MDMHAYES.INF"; // Generic WinModem
        private RegisterModem regModem = new RegisterModem();
        private const string RegisterModemCOMFilePath = "BELNETEC.Communication.InstallDriver.Com64.exe";

        #region PortExists Methods

        public bool PortExists(string comPort)
        {
            // Delegates entirely to RegisterModem.
            return regModem.PortExists(comPort);
        }

        #endregion PortExists Methods

        #region GetAllCOMPorts Methods

        /// <summary>
        /// Get All COM ports in system, even virtual ones, also get description of COM Port
        /// </summary>
        /// <returns></returns>
        public List<COMPort> GetAllCOMPorts()
        {
            List<COMPort> comPorts = new List<COMPort>();
            string[] oPortName = SerialPort.GetPortNames();

            try
            {
                // Keys are friendly names and values are port names, so several friendly names can
                // map to the same port.
                Hashtable oFriendNameHash = BuildPortNameHash(oPortName);
                foreach (string sFriendlyName in oFriendNameHash.Keys)
                {
                    string tmpFriendlyName = sFriendlyName;
                    String comPort = (string)oFriendNameHash[sFriendlyName];

                    // Strips the "(COMx)" suffix: "USB Serial (COM3)" becomes "USB Serial ",
                    // trailing space kept. With index > 0, a name that starts with '(' is kept
                    // whole.
                    int index = tmpFriendlyName.LastIndexOf('(');
                    if (index > 0)
                        tmpFriendlyName = tmpFriendlyName.Remove(index);

                    // A second friendly name for a port already in the list is merged into that
                    // entry rather than added again.
                    COMPort oExistingComPort = comPorts.Find(delegate(COMPort target) { return target.Port == comPort; });
                    if (oExistingComPort == null)
                    {
                        COMPort cp = new COMPort(comPort, tmpFriendlyName);
                        comPorts.Add(cp);
                    }
                    else if (String.IsNullOrEmpty(oExistingComPort.Description))
                    {
                        oExistingComPort.Description = sFriendlyName;
                    }
                    else
                    {
                        // For example, "Modem A " and "Modem B " on one port end up as "Modem A  /
                        // Modem B ".
                        oExistingComPort.Description = oExistingComPort.Description + " / " + tmpFriendlyName;
                    }
                }

                // Ports without a registry entry are listed with an empty description.
                foreach (String s in oPortName)
                {
                    if (comPorts.Find(delegate(COMPort target) { return target.Port == s; }) == null)
                        comPorts.Add(new COMPort(s, ""));
                }
            }
            catch
            {
                // If something goes wrong fallback to default
                comPorts.Clear();
                // Any exception from the registry walk, such as OpenSubKey returning null for a
                // missing key, lands here, and the list falls back to the bare port names.
                foreach (String s in oPortName)
                {
                    COMPort cp = new COMPort(s, "");
                    comPorts.Add(cp);
                }
            }

            // Order the array, cause it goes easy to compare using the selected port in the GUI
            comPorts.Sort(delegate(COMPort a, COMPort b) { return String.Compare(a.Port, b.Port); });

            // String.Compare sorts the port text character by character, so "COM10" comes before
            // "COM2".
            return comPorts;
        }

        #endregion

        #region CreateModem Methods

        public void CreateModem(String comPort)
        {
    		string systemRoot = System.Environment.GetEnvironmentVariable("SystemRoot");
	    	// The INF path is built here from SystemRoot; the InfFile constant is not used for it.
	    	systemRoot += "\\inf\\MDMHAYES.INF";

            if (SystemUtils.IsWin64Bit())
            {
                // Builds the arguments: hardware id, INF path, and port, each quoted. Quotes are
                // removed from the port so it stays one argument, and a null port becomes an empty
                // quoted argument, for example pnpc031 "<SystemRoot>\inf\MDMHAYES.INF" "COM5".
                string args = "pnpc031 \"" + systemRoot + "\" \"" + (comPort ?? "").Replace("\"", "") + "\"";
                ProcessStartInfo psi = new ProcessStartInfo(RegisterModemCOMFilePath, args);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
    
                // The "runas" verb needs shell execute, and output redirection is only allowed
                // without shell execute, so redirection is turned off here.
                if(Environment.OSVersion.Version.Major >= 6) // Vista or Windows 7 or Windows 8
                {
                    psi.UseShellExecute = true;
                    psi.RedirectStandardOutput = false;
                    psi.WindowStyle = ProcessWindowStyle.Minimized;
                    psi.Verb = "runas";
                }
            
                Process proc = new Process();
                proc.StartInfo = psi;
                proc.Start();
                // Waits up to 480000 ms (8 minutes). A timeout or a non-zero exit code both throw.
                if (!proc.WaitForExit(480000))
                {
                    throw new ApplicationException("Error waiting for process " + RegisterModemCOMFilePath);
                }
                else if (proc.ExitCode != 0)
                {
                    throw new ApplicationException("Could not register modem, was return code error: " + proc.ExitCode.ToString());
                }
            }
            else
            {
                string description = "";
                // On failure, the ref argument carries the error text that goes into the
                // ModemException.
                if (!regModem.InstallRootEnumeratedDriver(ModemHWID, systemRoot, comPort, ref description))
                {
                    throw new ModemException(description);
                }
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Starts the walk at the root of the Enum tree, with an empty map that the recursion
        /// fills.
        /// </summary>
        private Hashtable BuildPortNameHash(string[] oPortsToMap)
        { 
            Hashtable oPortNameHash = new Hashtable();
            MineRegistryForPortName(@"SYSTEM\CurrentControlSet\Enum", oPortNameHash, oPortsToMap);
            return oPortNameHash;
        }

        private void MineRegistryForPortName(string strStartKey, Hashtable oTargetMap, string[] oPortNamesToMatchArray)
        { 
            // if we are full, terminate
            if (oTargetMap.Count >= oPortNamesToMatchArray.Length)
                return;
            // OpenSubKey returns null for a key that cannot be opened; the resulting exception
            // escapes to GetAllCOMPorts, which falls back to bare names.
            List<String> children = new List<string>(Registry.LocalMachine.OpenSubKey(strStartKey).GetSubKeyNames());
            List<String> arrayList = new List<string>(oPortNamesToMatchArray);

            // do we have Device Parameters for to look for PortName in this branch?
            if (children.Contains("Device Parameters") && strStartKey != @"SYSTEM\CurrentControlSet\Enum")
            {
                object oValue = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + strStartKey + @"\Device Parameters", "PortName", null);
                if (oValue != null && arrayList.Contains(oValue.ToString()))
                {
                    //now using the COM #, attempt to dig out a friendlyname. If not, use N/A.
                    object oFriendlyName = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + strStartKey, "FriendlyName", null);

                    string strFriendlyName = "N/A";
                    if (oFriendlyName != null)
                        strFriendlyName = oFriendlyName.ToString();

                    // The port is appended only when missing, so "Modem" on COM4 becomes "Modem
                    // (COM4)", while "Modem (COM4)" stays as it is.
                    if (!strFriendlyName.Contains(oValue.ToString()))
                        strFriendlyName = string.Format("{0} ({1})", strFriendlyName, oValue);
                    // Keyed by friendly name, so a repeat of the same name and port overwrites the
                    // entry and does not add a new one.
                    oTargetMap[strFriendlyName] = oValue;
                } 

                // nothing else to look for here / abort this branch
                return;
            } 

            // check subkeys
            foreach (string subKeyName in children)
            {
                MineRegistryForPortName(strStartKey + "\\" + subKeyName, oTargetMap, oPortNamesToMatchArray);
            }
        }

        #endregion
    }
}
