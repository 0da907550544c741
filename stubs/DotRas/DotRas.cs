// Stand-in for the DotRas dial-up (RAS) library, with only the members that GALBEVIK.Communication.Channel's PPPChannel and
// PPPChannelConfig call. It is a plain device stand-in: the serial PPP link to the terminal is this
// machine's own network, so there is one "modem" whose dial always comes up; PPPChannel then checks
// the terminal's host with a ping (so the fixed 10.0.0.1 still fails, the Bluebox stand-in on 127.0.0.1 answers).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace DotRas
{
    public enum RasConnectionState { Connected, Disconnected }
    public enum RasEncryptionType { None, Require, RequireMax, Optional }
    public enum RasEntryType { None, Phone, Vpn, Direct, Internet, Broadband }
    public enum RasVpnStrategy { Default }
    public enum RasFramingProtocol { Ppp }

    public class RasEntryOptions
    {
        public bool IPHeaderCompression, RemoteDefaultGateway, DisableLcpExtensions, TerminateBeforeDial, TerminateAfterDial,
            ModemLights, SoftwareCompression, RequireEncryptedPassword, RequireMSEncryptedPassword, RequireDataEncryption,
            NetworkLogOn, UseLogOnCredentials, PromoteAlternates, SecureLocalFiles, RequireEap, RequirePap, RequireSpap,
            CustomEncryption, PreviewPhoneNumber, SharedPhoneNumbers, PreviewUserPassword, PreviewDomain, ShowDialingProgress,
            RequireChap, RequireMSChap, RequireMSChap2, RequireWin95MSChap, CustomScript, SecureFileAndPrint,
            SecureClientForMSNet, DoNotNegotiateMultilink, DoNotUseRasCredentials, UsePreSharedKey, Internet, DisableNbtOverIP,
            UseGlobalDeviceSettings, ReconnectIfDropped, SharePhoneNumbers;
    }

    public class RasNetworkProtocols { public bool IP, Ipx; }

    public class RasDevice
    {
        public string Name { get; set; }
        public string DeviceType { get; set; }
        private static readonly RasDevice Link = new RasDevice { Name = "Serial link stand-in", DeviceType = "modem" };
        public static ReadOnlyCollection<RasDevice> GetDevices() { return new List<RasDevice> { Link }.AsReadOnly(); }
        /// <summary>
        /// Ignores deviceType and exactMatchOnly, which DotRas uses in its lookup; only the exact
        /// name of the single device matches.
        /// </summary>
        public static RasDevice GetDeviceByName(string name, string deviceType, bool exactMatchOnly) { return name == Link.Name ? Link : null; }
    }

    public class RasEntry
    {
        public RasEntry(string name) { Name = name; }
        public string Name { get; }
        public RasEncryptionType EncryptionType { get; set; }
        public RasEntryType EntryType { get; set; }
        public RasVpnStrategy VpnStrategy { get; set; }
        public string PhoneNumber { get; set; }
        public RasFramingProtocol FramingProtocol { get; set; }
        public RasNetworkProtocols NetworkProtocols { get; } = new RasNetworkProtocols();
        public RasDevice Device { get; set; }
    }

    public class RasEntryCollection : KeyedCollection<string, RasEntry>
    {
        protected override string GetKeyForItem(RasEntry item) { return item.Name; }
    }

    public class RasPhoneBook : IDisposable
    {
        public RasEntryCollection Entries { get; } = new RasEntryCollection();
        /// <summary>
        /// Ignores the path and reads nothing, so Entries holds only what the caller adds, where
        /// DotRas loads the phone book file's entries.
        /// </summary>
        public void Open(string path) { }
        public void Dispose() { }
    }

    public class RasHandle : SafeHandle
    {
        public RasHandle() : base(IntPtr.Zero, true) { }
        internal RasHandle(int id) : base(IntPtr.Zero, true) { SetHandle(new IntPtr(id)); }
        public override bool IsInvalid { get { return handle == IntPtr.Zero; } }
        protected override bool ReleaseHandle() { return true; }
    }

    public class RasConnectionStatus { public RasConnectionState ConnectionState { get; set; } }

    public class RasConnection
    {
        public Guid SessionId { get; set; }
        public string EntryName { get; set; }
        internal static readonly List<RasConnection> Active = new List<RasConnection>();
        internal RasHandle Handle;
        public static ReadOnlyCollection<RasConnection> GetActiveConnections() { lock (Active) return new List<RasConnection>(Active).AsReadOnly(); }
        public static RasConnection GetActiveConnectionByHandle(RasHandle handle) { lock (Active) return Active.Find(c => c.Handle == handle); }
        /// <summary>
        /// Always Connected, even after HangUp; DotRas reads the connection's live state.
        /// </summary>
        public RasConnectionStatus GetConnectionStatus() { return new RasConnectionStatus { ConnectionState = RasConnectionState.Connected }; }
        public void HangUp() { lock (Active) Active.Remove(this); }
    }

    public class RasDialOptions { }

    public class RasDialer : IDisposable
    {
        public RasDialOptions Options { get; set; }
        public string PhoneBookPath { get; set; }
        public string EntryName { get; set; }
        private static int lastId;
        public RasHandle Dial()
        {
            // No dialing takes place and the entry is not looked up, so this never fails, where
            // DotRas dials the entry and throws when the connection fails.
            var c = new RasConnection { SessionId = Guid.NewGuid(), EntryName = EntryName, Handle = new RasHandle(System.Threading.Interlocked.Increment(ref lastId)) };
            lock (RasConnection.Active) RasConnection.Active.Add(c);
            return c.Handle;
        }
        public void Dispose() { }
    }
}
