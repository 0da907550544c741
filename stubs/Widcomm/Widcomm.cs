// Stand-in for CG.Wrappers.Widcomm, the managed wrapper of the Widcomm Bluetooth stack, with only the
// members that GALBEVIK.Communication.DevicesConfig's WidcommBluetooth and BTService call. It is a plain device stand-in: no Widcomm
// stack is present here, so IsDllPresent() is false and the stack is never used.
using System;

namespace CG.Wrappers.Widcomm
{
    /// <summary>
    /// Declares the Widcomm types that callers compile against, with no stack behind them:
    /// CManagedBtIf reports IsDllPresent as false, each of its calls returns false, zero or null or
    /// does nothing, and none of its four events is ever raised; DeviceAddress prints its bytes as
    /// colon-separated hex.
    /// </summary>
    public static class Enums
    {
        public enum eStackStatus { Unknown, Up, Down }
        public enum WBT_STATUS_CODE { WBT_SUCCESS }
        public enum eGuidServiceClass { SYS_CLASS_NONE }
        public enum eSecurityId { SDP_SECURITY_NONE }
        public enum eSecurityLevel { BTM_SEC_NONE }
        public enum eUuidServiceClass { SDP_UUID_SERVICE_SERIAL_PORT }
    }

    public static class Datatypes
    {
        public class DeviceAddress
        {
            public DeviceAddress(byte[] address) { Address = address; }
            public byte[] Address { get; private set; }
            public override string ToString() { return BitConverter.ToString(Address ?? new byte[0]).Replace("-", ":"); }
        }

        public class DeviceClass
        {
            public int ServiceClass { get; set; }
        }
    }

    public class CManagedSdpDiscoveryRec
    {
        public string ServiceName { get; set; }
        public Guid ServiceClassGuid { get; set; }
        public Enums.eGuidServiceClass ServiceClassEnum { get; set; }
    }

    public class CManagedBtIf : IDisposable
    {
        public delegate void StackStatusChangeDelegate(Enums.eStackStatus newStatus);
        public delegate void DeviceRespondedDelegate(Datatypes.DeviceAddress deviceAddress, Datatypes.DeviceClass deviceClass, string deviceName, bool connected);
        public delegate void InquiryCompleteDelegate(bool success, short numResponses);
        public delegate void DiscoveryCompleteWithInfosDelegate(short numRecs, Enums.WBT_STATUS_CODE resultCode);

        public event StackStatusChangeDelegate StackStatusChange;
        public event DeviceRespondedDelegate DeviceResponded;
        public event InquiryCompleteDelegate InquiryComplete;
        public event DiscoveryCompleteWithInfosDelegate DiscoveryCompleteWithInfos;

        public static bool IsDllPresent() { return false; }
        public bool GetLocalDeviceName(out string name) { name = null; return false; }
        public bool StartInquiry() { return false; }
        public void StartDiscovery(Datatypes.DeviceAddress address, Enums.eGuidServiceClass serviceClass) { }
        public void ReadDiscoveryRecords(Datatypes.DeviceAddress address, int max, ref CManagedSdpDiscoveryRec[] records, Enums.eGuidServiceClass serviceClass) { }
        public void RemoveCOMPortAssociation(ushort comPort) { }
        public bool CreateCOMPortAssociation(Datatypes.DeviceAddress address, Enums.eGuidServiceClass serviceClass, string serviceName, int mtu,
            Enums.eSecurityId securityId, Enums.eSecurityLevel securityLevel, Enums.eUuidServiceClass uuid, out ushort comPort) { comPort = 0; return false; }
        public void Dispose() { }
    }
}
