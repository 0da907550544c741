/*
 * Serializable domain object holding a partner vessel's identifying codes, country, name and
 * master name; every property is a plain auto-property with no validation.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class PairFishingPartner : BELNETEC.LORVORIX.Protocol.Model.Base.DomainObject
    {
        public string PartnerVesselCFR { get; set; }

        public string PartnerVesselIRCS { get; set; }

        public string PartnerVesselExternalID { get; set; }

        public Country PartnerVesselCountry { get; set; }

        public string PartnerVesselName { get; set; }

        public string PartnerVesselMasterName { get; set; }
    }
}
