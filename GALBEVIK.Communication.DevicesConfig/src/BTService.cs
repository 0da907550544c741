/*
 * Wraps one service discovery record so it can be shown as text: its service name and class GUID,
 * or an empty string when no record is held.
 */
using CG.Wrappers.Widcomm;

namespace BELNETEC.Communication.DevicesConfig
{
    class BTService
    {
        public CManagedSdpDiscoveryRec service { get; set; }

        public BTService(CManagedSdpDiscoveryRec service)
        {
            this.service = service;
        }

        public override string ToString()
        {
            if (service == null)
                return "";
            else
                return service.ServiceName + ", " + service.ServiceClassGuid.ToString();
        }
    }
}
