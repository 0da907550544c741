// Stand-in for the DotRas dial-up (RAS) library, with only the members that 002's PPPChannel and
// PPPChannelConfig call. It is a plain device stand-in: this machine has no RAS modem, so
// GetDevices() finds none, no connection is ever active and Dial() fails.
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
        public static ReadOnlyCollection<RasDevice> GetDevices() { return new List<RasDevice>().AsReadOnly(); }
        public static RasDevice GetDeviceByName(string name, string deviceType, bool exactMatchOnly) { return null; }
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
        public void Open(string path) { }
        public void Dispose() { }
    }

    public class RasHandle : SafeHandle
    {
        public RasHandle() : base(IntPtr.Zero, true) { }
        public override bool IsInvalid { get { return handle == IntPtr.Zero; } }
        protected override bool ReleaseHandle() { return true; }
    }

    public class RasConnectionStatus { public RasConnectionState ConnectionState { get; set; } }

    public class RasConnection
    {
        public Guid SessionId { get; set; }
        public string EntryName { get; set; }
        public static ReadOnlyCollection<RasConnection> GetActiveConnections() { return new List<RasConnection>().AsReadOnly(); }
        public static RasConnection GetActiveConnectionByHandle(RasHandle handle) { return null; }
        public RasConnectionStatus GetConnectionStatus() { return new RasConnectionStatus { ConnectionState = RasConnectionState.Disconnected }; }
        public void HangUp() { }
    }

    public class RasDialOptions { }

    public class RasDialer : IDisposable
    {
        public RasDialOptions Options { get; set; }
        public string PhoneBookPath { get; set; }
        public string EntryName { get; set; }
        public RasHandle Dial() { throw new InvalidOperationException("No RAS device on this machine: " + EntryName); }
        public void Dispose() { }
    }
}
