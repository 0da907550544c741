/*
 * Brings up a dial-up PPP link through the DotRas wrapper around Windows RAS, driven by the base
 * class's retrying Connect loop. Connect calls TryConnect once per retry and passes lastTry on the
 * final one. TryConnect finds or builds a phone book entry, picks a device by configured name or
 * by trying each modem, and dials through TryDialUp. The rasHandle field is the shared state:
 * TryDialUp sets it, Connected queries the live connection behind it, and Disconnect hangs up and
 * clears it. The channel carries no data, and CheckNewRasDeviceConnectionEvent lets a subscriber
 * reject a freshly dialed link.
 */
using System;

using GALBEVIK.Communication.Channel.Utilities;
using System.IO;
using System.Text;
using DotRas;
using System.Collections.ObjectModel;

namespace GALBEVIK.Communication.Channel
{
    public class PPPChannel : AbstractCommChannel
    {

        #region Public Members

        /// <summary>
        /// A config is required. The dialer's phone book path and entry name are copied from it
        /// here, once, so later changes to those two config values do not reach the dialer.
        /// </summary>
        public PPPChannel(PPPChannelConfig channelConfig)
        {
            if (channelConfig == null)
                throw new ArgumentNullException("channelConfig");

            this.config = channelConfig;

            this.dialer = new RasDialer();
            this.dialer.Options = new RasDialOptions();
            this.dialer.PhoneBookPath = config.RasPhoneBookFilePath;
            this.dialer.EntryName = config.RasEntryName;
        }

        /// <summary>
        /// Releases the handle and the dialer when the object is collected. After a successful
        /// Disconnect the handle is already null, so only the dialer is disposed.
        /// </summary>
        ~PPPChannel()
        {
            if (this.rasHandle != null)
            {
                this.rasHandle.Dispose();
            }
            if (this.dialer != null)
                this.dialer.Dispose();
        }

        /// <summary>
        /// Gets the human friendly name of this channel.
        /// </summary>
        public override string Name
        {
            get { return "PPP Channel"; }
        }

        /// <summary>
        /// Gets whether the remote host is connected.
        /// </summary>
        public override bool Connected
        {
            get
            {
                // Returns true only when all of these hold: the handle is open and valid, RAS
                // still lists an active connection for it, and that connection reports Connected.
                // Every other state yields false, including any exception from the status query.
                if (this.rasHandle != null)
                {
                    if (!this.rasHandle.IsClosed && !this.rasHandle.IsInvalid)
                    {
                        RasConnection conn = RasConnection.GetActiveConnectionByHandle(this.rasHandle);
                        if (conn == null)
                            return false;
                        try
                        {
                            RasConnectionStatus status = conn.GetConnectionStatus();
                            if (status == null)
                                return false;
                            if (status.ConnectionState == RasConnectionState.Connected)
                                return true;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the configuration object of this channel instance.
        /// </summary>
        public override CommChannelConfig Config
        {
            get { return this.config; }
        }

        /// <summary>
        /// Gets the channel capabilities
        /// </summary>
        public override CommChannelCapabilities CommCapabilities
        {
            get
            {
                CommChannelCapabilities capabilites;
                // All three flags are false. This matches SendData and ReceiveData, which throw,
                // and the fact that this channel never raises the received-data or
                // dropped-connection events.
                capabilites.CanReceiveAndSendData = false;
                capabilites.HasReceiveMessageEvent = false;
                capabilites.HasConnectionDroppedEvent = false;
                return capabilites;
            }
        }

        #endregion


        public override void TryConnect(bool lastTry)
        {
            RasPhoneBook phoneBook = null;

            // When already connected there is nothing to do, and the base Connect loop then sees
            // Connected and succeeds.
            if (this.Connected)
                return;

            // Any exception raised inside this try reaches the catch at the end and is rethrown
            // wrapped under ChannelErrorConn. That includes the exceptions thrown by
            // ThrowCommChannelException below, and this rethrow is what makes the base class
            // retry.
            try
            {
                RasEntry entry = null;

                string rasPBKFile = config.RasPhoneBookFilePath;
                string rasEntryName = config.RasEntryName;
                // The phone book is opened afresh on each attempt and is disposed in the finally
                // block whatever the outcome.
                phoneBook = new RasPhoneBook();
                phoneBook.Open(rasPBKFile);
                if (phoneBook.Entries.Contains(rasEntryName))
                {
                    StateDescription = Properties.Resources.ChannelStartConn;
                    entry = phoneBook.Entries[config.RasEntryName]; // update in case of config changes,like allow Msn on/off

                    // Try connect using config settings, without checking rasdevice in config non exists
                    if (!TryDialUp(rasPBKFile, rasEntryName))
                    {
                        // On a non-final try the failure is thrown, so the base loop waits and
                        // retries with the same entry. On the final try the entry is removed and
                        // execution falls through to rebuild it and choose a device again.
                        if (lastTry) // remove pbk entry so that next connection retry starts fresh
                        {
                            phoneBook.Entries.Remove(entry);
                            entry = null;
                            StateDescription = Properties.Resources.ChannelErrorConn;
                        }
                        else
                            ThrowCommChannelException(Properties.Resources.ChannelErrorConn);
                    }
                    else
                    {
                        StateDescription = Properties.Resources.ChannelConnDone;
                        return;
                    }
                }

                // Reached when the file has no entry of this name, or when the last-try branch
                // above removed it. A successful dial always returns before this point.
                if (entry == null) // Entry does not exist or was just deleted after an unsuccesful connection tentative
                {
                    StateDescription = Properties.Resources.PPPCreatingPBK;
                    // A new entry takes its encryption and entry type from config, uses PPP
                    // framing, and enables IP but not IPX.
                    entry = new RasEntry(config.RasEntryName);
                    entry.EncryptionType = config.RasEncryptionType;
                    entry.EntryType = config.RasEntryType;
                    entry.VpnStrategy = RasVpnStrategy.Default;
                    entry.PhoneNumber = "0"; // Dial string phone number
                    entry.FramingProtocol = RasFramingProtocol.Ppp;
                    entry.NetworkProtocols.IP = true;
                    entry.NetworkProtocols.Ipx = false;

                    // Fixed-device mode: the configured name and type must resolve to a device.
                    // Otherwise a not-found error is thrown with the device name appended.
                    if (!config.AutoDetectRasDevice)
                    {
                        if (string.IsNullOrEmpty(config.RasDeviceName))
                            ThrowCommChannelException("Error in PPP Channel config file. Is not set to auto detect RAS device, but is missing the RAS device name.");

                        RasDevice device = RasDevice.GetDeviceByName(config.RasDeviceName, config.RasDeviceType, true);
                        if (device == null)
                            ThrowCommChannelException(Properties.Resources.PPPRasDeviceNotFound + " <" + config.RasDeviceName + ">");
                        entry.Device = device;
                        phoneBook.Entries.Add(entry);
                        SetRasDeviceSettings(); // Must do it after pbk.Entries.Add(entry)

                        StateDescription = Properties.Resources.PPPTryConnWithDevice + " " + device.Name;
                        // The entry added above stays in the phone book whether or not this dial
                        // succeeds.
                        if (TryDialUp(rasPBKFile, rasEntryName))
                        {
                            StateDescription = Properties.Resources.ChannelConnDone;
                            return;
                        }
                        else // Connection fail leaving auto detect to false
                            ThrowCommChannelException(Properties.Resources.ChannelErrorConn);
                    }
                    else // Auto detect on, so we dial for every device we find until we succeed whit one
                    {
                        StateDescription = Properties.Resources.PPPAutoDetectingDevice;
                        // Auto-detect mode tries devices in the order RAS returns them. It skips
                        // every device whose type is not exactly "modem".
                        ReadOnlyCollection<RasDevice> devices = RasDevice.GetDevices();
                        if (devices.Count == 0)
                            ThrowCommChannelException(Properties.Resources.PPPRasDeviceNotFound);

                        foreach (RasDevice device in devices)
                        {
                            if (device.DeviceType == "modem")
                            {
                                // The same entry object is pointed at each candidate device and
                                // added again, because a failed attempt removes it from the phone
                                // book.
                                entry.Device = device;
                                phoneBook.Entries.Add(entry);
                                SetRasDeviceSettings(); // Must do it after pbk.Entries.Add(entry);

                                StateDescription = Properties.Resources.PPPTryConnWithDevice + " " + device.Name;
                                if (TryDialUp(rasPBKFile, rasEntryName))
                                {
                                    // The winning device's name and type are written into config
                                    // and saved to the file the config was loaded from.
                                    // AutoDetectRasDevice itself is left unchanged.
                                    config.RasDeviceName = device.Name;
                                    config.RasDeviceType = device.DeviceType;
                                    config.SaveDataToLoadedFile();
                                    StateDescription = Properties.Resources.ChannelConnDone;
                                    return;
                                }
                                else // Connection failed, remove entry and try again with another device 
                                    phoneBook.Entries.Remove(entry);
                            }
                        }
                        // Reached when no modem dialed successfully, including the case where
                        // devices exist but none has the type modem. Each failed candidate has
                        // already been removed from the phone book.
                        ThrowCommChannelException(Properties.Resources.PPPRasDeviceNotFound);
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller then gets ChannelErrorConn followed by the channel description.
                // StateDescription gets the innermost exception message in brackets.
                ThrowCommChannelException(Properties.Resources.ChannelErrorConn, ex);
            }
            finally
            {
                if (phoneBook != null)
                    phoneBook.Dispose();
            }
        }

        /// <summary>
        /// Disconnects the channel.
        /// </summary>
        /// <exception cref="ChannelException"/>Gen
        public override void Disconnect()
        {
            // Only a held handle means there is something to hang up. Without one, Disconnect just
            // reports that it is done.
            if (this.rasHandle != null)
            {
                try
                {
                    StateDescription = Properties.Resources.ChannelEndConn;
                    // Builds a diagnostic state line that lists every active RAS connection on the
                    // machine, not just this channel's. For example, two connections give "[Active
                    // connections: 2, id: …, id: …]".
                    ReadOnlyCollection<RasConnection> conns = RasConnection.GetActiveConnections();
                    int numConns = 0;
                    if (conns != null)
                        numConns = conns.Count;
                    string aux = string.Format("[Active connections: {0}", numConns);
                    if (conns != null)
                    {
                        foreach (RasConnection c in conns)
                        {
                            aux += ", id: " + c.SessionId.ToString();
                        }
                    }
                    aux += "]";
                    StateDescription = aux;
                    // Connection must be disconnected first or next dispose of rasHandle gets Access denied
                    RasConnection conn = RasConnection.GetActiveConnectionByHandle(this.rasHandle);
                    // Hang-up is attempted at most twice. After each attempt the handle is looked
                    // up again, and "[No more active connections]" is reported once RAS no longer
                    // lists it.
                    if (conn != null)
                    {
                        StateDescription = string.Format("[RAS Hang Up connection {0}...]", conn.SessionId.ToString());
                        conn.HangUp();
                        conn = RasConnection.GetActiveConnectionByHandle(this.rasHandle);
                        if (conn == null)
                            StateDescription = "[No more active connections]";
                        else
                        {
                            StateDescription = string.Format("[RAS Hang Up connection {0}...]", conn.SessionId.ToString());
                            conn.HangUp();
                            conn = RasConnection.GetActiveConnectionByHandle(this.rasHandle);
                            if (conn == null)
                                StateDescription = "[No more active connections]";
                        }
                    }

                    // Disposing the handle and nulling the field makes Connected return false. It
                    // also means TryDialUp and the finalizer skip the handle later.
                    this.rasHandle.Dispose();
                    this.rasHandle = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    StateDescription = Properties.Resources.ChannelDisconnDone;
                }
                catch (Exception ex)
                {
                    // If hanging up fails, rasHandle stays set, so a later Disconnect or the
                    // finalizer reaches it again.
                    ThrowCommChannelException(Properties.Resources.ChannelErrorEndConn, ex);
                }
            }
            else // Good if try to connect with an unlocking pbk 
                StateDescription = Properties.Resources.ChannelDisconnDone;
        }

        /// <summary>
        /// Sets data to be sent over the channel.
        /// Not supported by this channel; calling this method throws an exception.
        /// </summary>
        public override void SendData(byte[] data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Tries to receiving the provided amount of data over the channel.
        /// Not supported by this channel; calling this method throws an exception.
        /// </summary>
        /// <param name="data">A data bufer to receive channel input</param>
        /// <returns>Never returns.</returns>
        public override int ReceiveData(byte[] data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true only when a dial yields a Connected RAS connection that any
        /// CheckNewRasDeviceConnectionEvent subscriber accepts. On failure it hangs up through
        /// Disconnect, puts the reason in StateDescription and returns false.
        /// </summary>
        private bool TryDialUp(string pbkFile, string entryName)
        {
            // A handle left over from a previous attempt is torn down first, so the dial starts
            // without one.
            if (this.rasHandle != null)
                Disconnect(); // So a StateDescription with no active connections is set

            try
            {
                // Dirty dial RAS dial fix, “Two Connection” RAS bug
                ReadOnlyCollection<RasConnection> conns = RasConnection.GetActiveConnections();
                // Hangs up the first active connection already using this entry name before
                // dialing. At most one such connection is closed.
                foreach (RasConnection c in conns)
                {
                    if (c.EntryName == entryName)
                    {
                        if (c != null)
                            c.HangUp(); // Kill this connection 
                        break;
                    }
                }

                // The dialer uses the phone book path and entry name set in the constructor. If
                // RAS lists no connection for the new handle, the chained status call throws and
                // control lands in the catch below.
                this.rasHandle = this.dialer.Dial();
                if (RasConnection.GetActiveConnectionByHandle(this.rasHandle).GetConnectionStatus().ConnectionState != RasConnectionState.Connected)
                {
                    Disconnect(); // Cleaning possible resources still connected
                    return false;
                }

                // With several subscribers, the return value of the last one invoked decides, as
                // with any multicast delegate that returns a value.
                if (CheckNewRasDeviceConnectionEvent != null) // Asking deriving class if connection can be used
                {
                    StateDescription = Properties.Resources.PPPTestingConn;
                    if (!CheckNewRasDeviceConnectionEvent(this))
                    {
                        Disconnect();
                        StateDescription = Properties.Resources.PPPTestConnError;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                StateDescription = Properties.Resources.PPPConnWithDeviceFail + string.Format(" [{0}]", e.Message);
                Disconnect();
                return false;
            }
            StateDescription = Properties.Resources.PPPTestConnOk;
            return true;
        }

        /// <summary>
        /// Replaces the existing PBK rasdevice setting in a config file.
        /// PBK's config with modified settings for a special RasDevice.
        /// </summary>
        /// <exception cref="ChannelException">Any other error while trying to read data.</exception>
        private void SetRasDeviceSettings()
        {
            // Rewrites, in place, the values of settings already present in the phone book file.
            // Settings not found in the file are not added, and an empty settings array leaves the
            // file untouched.
            string eol = Environment.NewLine;
            string pbkFile = config.RasPhoneBookFilePath;
            RasDevicePBKSetting[] settings = config.RasDeviceSettings;

            if (settings.Length == 0)
                return;

            FileStream fs = null;
            FileStream fsout = null;
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                fs = new FileStream(pbkFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.Default);
                string content = sr.ReadToEnd();
                foreach (RasDevicePBKSetting option in settings)
                {
                    // A match needs a line break before the name, so a setting on the very first
                    // line of the file is not found. Only the first occurrence of each setting is
                    // replaced.
                    string rx = eol + option.SettingName + "=";
                    if (content.Contains(rx)) // Already defined in pbk
                    {
                        // Line Feeds are concatenated with last line of value
                        int offset = content.IndexOf(rx) + eol.Length;
                        // Worked example with a CRLF line break, using the text A=1 CRLF
                        // Speed=9600 CRLF B=2. The match is at 3, so offset is 5, end is 15 and
                        // length is 10, and Speed=9600 is replaced by the new Speed value. If no
                        // line break follows, everything up to the end of the text is replaced.
                        int end = content.IndexOf(eol, offset);
                        int length = 0;
                        if (end < 0)
                            length = (content.Length - offset);
                        else
                            length = (end - offset);
                        content = content.Remove(offset, length);
                        content = content.Insert(offset, option.SettingName + "=" + option.SettingValue);
                    }
                }
                // The input file is closed before it is reopened with FileMode.Create. That
                // truncates the file, and the whole edited content is written back with the same
                // Encoding.Default used to read it.
                sr.Close();
                sr = null;
                fs.Close();
                fs = null;

                fsout = new FileStream(pbkFile, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fsout, Encoding.Default);
                sw.Write(content);
            }
            catch (Exception ex)
            {
                // Read and write errors are rethrown wrapped. Because TryConnect calls this method
                // inside its own try, they end up there as a connection error.
                ThrowCommChannelException(Properties.Resources.PPPErrorSavingRasDevSettings, ex);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
                if (fsout != null)
                    fsout.Close();
            }
        }

        /// <summary>
        /// A handler returns true to accept the freshly dialed connection, or false to make
        /// TryDialUp hang it up and report failure.
        /// </summary>
        public delegate bool CheckNewRasDeviceConnectionEventHandler(object sender);
        public event CheckNewRasDeviceConnectionEventHandler CheckNewRasDeviceConnectionEvent;

        #region Private Variables

        private PPPChannelConfig config;
        /// <summary>
        /// Handle of the current RAS connection. It is null before the first dial and after
        /// Disconnect.
        /// </summary>
        private RasHandle rasHandle;
        /// <summary>
        /// Created in the constructor and reused for every dial; it is released only in the
        /// finalizer.
        /// </summary>
        private RasDialer dialer;

        #endregion
    }
}
