/*
 * Converts a terminal status snapshot to and from one '&'-separated string of groups, and each
 * part encodes its own group. The MTX group comes first because its HasIridiumSBDComm and
 * HasMiniCComm flags decide which link groups follow: SBD, or MiniC plus MiniC GPS, or neither.
 * EncodeToString and DecodeFromString must walk the same order, with internal GPS next and
 * software identification last. The nested MTXAnomalies struct gives the anomaly flags value
 * equality and their own '|'-separated encoding.
 */
using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    public class MTXStatus : IStringEncoder
    {
        /// <summary>
        /// Its HasIridiumSBDComm and HasMiniCComm flags choose the optional groups in both
        /// EncodeToString and DecodeFromString.
        /// </summary>
        public MTXData MTX { get; set; }
        public MTXAnomalies Anomalies { get; set; }
        public SBCData SBC { get; set; }
        public GPSStatusData InternalGPS { get; set; }
        public GPSStatusData MiniCGPS { get; set; }
        public MiniCData MiniC { get; set; }
        public SBDData SBD { get; set; }
        public VHFData VHF { get; set; }
        public SoftwareIdentification SoftwareIdentificationData { get; set; }

        #region Encode/Decode

        /// <summary>
        /// Builds the group list in wire order: MTX, anomalies, SBC, the link groups chosen by MTX,
        /// internal GPS, then software identification.
        /// </summary>
        public string EncodeToString()
        {
           List<string> strList = new List<string>() 
                {
                   this.MTX.EncodeToString(),
                   this.Anomalies.EncodeToString(),
                   this.SBC.EncodeToString(),
                };
            // Iridium is tested first, so when both MTX flags are set only the SBD group is
            // written and the MiniC groups are dropped; DecodeFromString makes the same choice, so
            // the group positions still line up.
            if (this.MTX.HasIridiumSBDComm)
            {
                strList.Add(this.SBD?.EncodeToString());
            }
            else if (this.MTX.HasMiniCComm)
            {
                strList.Add(this.MiniC?.EncodeToString());
                strList.Add(this.MiniCGPS.EncodeToString());
            }
            strList.Add(this.InternalGPS.EncodeToString());
            strList.Add(this.SoftwareIdentificationData?.EncodeToString());

            // '&' separates groups, while MTXAnomalies joins its own fields with '|', so the two
            // levels use different separators.
            return StringEncoderUtils.EncodeToString(strList.ToArray(), "&");
        }

        /// <summary>
        /// Reads groups with a running index, so a string with fewer groups than the decoded MTX
        /// flags require throws IndexOutOfRangeException from the array access.
        /// </summary>
        public static MTXStatus DecodeFromString(string str)
        {
            int idx = 0;
            string[] groups = StringEncoderUtils.DecodeFromString(str, "&");
            MTXStatus mtxStatus = new MTXStatus()
            {
                MTX = MTXData.DecodeFromString(groups[idx++]),
                Anomalies = MTXAnomalies.DecodeFromString(groups[idx++]),
                SBC = SBCData.DecodeFromString(groups[idx++])
            };

            // MTX has to be decoded first because these flags decide whether the next group is
            // SBD, MiniC plus MiniC GPS, or already the internal GPS.
            if (mtxStatus.MTX.HasIridiumSBDComm)
            {
                mtxStatus.SBD = SBDData.DecodeFromString(groups[idx++]);
            }
            else if (mtxStatus.MTX.HasMiniCComm)
            {
                mtxStatus.MiniC = MiniCData.DecodeFromString(groups[idx++]);
                mtxStatus.MiniCGPS = GPSStatusData.DecodeFromString(groups[idx++]);
            }
            mtxStatus.InternalGPS = GPSStatusData.DecodeFromString(groups[idx++]);
            // The last group is optional. Example: with the SBD flag set, groups 0 to 2 are MTX,
            // anomalies and SBC, 3 is SBD and 4 is internal GPS, so software identification is
            // read only when the array has at least 6 entries; otherwise it stays null.
            if (groups.Length > idx)
            {
                mtxStatus.SoftwareIdentificationData = SoftwareIdentification.DecodeFromString(groups[idx++]);
            }

            return mtxStatus;
        }

        #endregion

        #region MTXAlarms

        /// <summary>
        /// Value type holding thirteen anomaly flags with field-by-field equality; only six of them
        /// take part in the string encoding.
        /// </summary>
        public struct MTXAnomalies : IStringEncoder
        {
            public bool HasAnomalies;
            public bool NoMiniCComm;
            public bool NoVHFComm;
            public bool NoIridiumSBDComm ;
            public bool NoGPRSComm ;
            public bool NoWiFiComm;
            public bool NoMiniCGPS ;
            public bool NoInternalGPS;
            public bool NoCommunications;
            public bool NoLocalization;
            public bool CaseOpen ;
            public bool ExternalPowerOff ;
            public bool SOSHWFailure ;

            /// <summary>
            /// Compares all thirteen flags; null or a boxed value of any other type gives false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is MTXAnomalies)
                {
                    MTXAnomalies mtxAnomaly = (MTXAnomalies)obj;
                    return this.HasAnomalies == mtxAnomaly.HasAnomalies &&
                        this.NoMiniCComm == mtxAnomaly.NoMiniCComm &&
                        this.NoVHFComm == mtxAnomaly.NoVHFComm &&
                        this.NoIridiumSBDComm == mtxAnomaly.NoIridiumSBDComm &&
                        this.NoGPRSComm == mtxAnomaly.NoGPRSComm &&
                        this.NoWiFiComm == mtxAnomaly.NoWiFiComm &&
                        this.NoMiniCGPS == mtxAnomaly.NoMiniCGPS &&
                        this.NoInternalGPS == mtxAnomaly.NoInternalGPS &&
                        this.NoCommunications == mtxAnomaly.NoCommunications &&
                        this.NoLocalization == mtxAnomaly.NoLocalization &&
                        this.CaseOpen == mtxAnomaly.CaseOpen &&
                        this.ExternalPowerOff == mtxAnomaly.ExternalPowerOff &&
                        this.SOSHWFailure == mtxAnomaly.SOSHWFailure;
                }

                return false;
            }

            /// <summary>
            /// Folds each flag into the hash in the same order Equals compares them, so equal
            /// values give equal hash codes.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = -451221364;
                hashCode = hashCode * -1521134295 + HasAnomalies.GetHashCode();
                hashCode = hashCode * -1521134295 + NoMiniCComm.GetHashCode();
                hashCode = hashCode * -1521134295 + NoVHFComm.GetHashCode();
                hashCode = hashCode * -1521134295 + NoIridiumSBDComm.GetHashCode();
                hashCode = hashCode * -1521134295 + NoGPRSComm.GetHashCode();
                hashCode = hashCode * -1521134295 + NoWiFiComm.GetHashCode();
                hashCode = hashCode * -1521134295 + NoMiniCGPS.GetHashCode();
                hashCode = hashCode * -1521134295 + NoInternalGPS.GetHashCode();
                hashCode = hashCode * -1521134295 + NoCommunications.GetHashCode();
                hashCode = hashCode * -1521134295 + NoLocalization.GetHashCode();
                hashCode = hashCode * -1521134295 + CaseOpen.GetHashCode();
                hashCode = hashCode * -1521134295 + ExternalPowerOff.GetHashCode();
                hashCode = hashCode * -1521134295 + SOSHWFailure.GetHashCode();
                return hashCode;
            }

            /// <summary>
            /// Delegates to Equals, so == and != follow the same thirteen-field comparison.
            /// </summary>
            public static bool operator ==(MTXAnomalies left, MTXAnomalies right)
            {
              return left.Equals(right);
            }

            public static bool operator !=(MTXAnomalies left, MTXAnomalies right)
            {
                return !(left == right);
            }

            /// <summary>
            /// Writes six flags as '1' or '0' in a fixed order that DecodeFromString reads back by
            /// position.
            /// </summary>
            public string EncodeToString()
            {
                //Truncated for space
                return StringEncoderUtils.EncodeToString(
                    new string[]
                        {
                            this.HasAnomalies ? "1" : "0",
                            this.CaseOpen ? "1" : "0",
                            this.ExternalPowerOff ? "1" : "0",
                            this.NoCommunications ? "1" : "0", //Joined as a OR bool
                            this.NoInternalGPS ? "1" : "0",
                            this.NoLocalization ? "1" : "0", //Joined as a OR bool
                        }, "|");
            }

            /// <summary>
            /// Fields are read by position, and only the exact text '1' means true; fewer than six
            /// fields throws IndexOutOfRangeException. The seven flags that are not on the wire
            /// stay false, so a decoded value equals the encoded one only when those seven were
            /// false.
            /// </summary>
            public static MTXAnomalies DecodeFromString(string str)
            {
                string[] fields = StringEncoderUtils.DecodeFromString(str, "|");
                return new MTXAnomalies()
                {
                    HasAnomalies = fields[0].Equals("1"),
                    CaseOpen = fields[1].Equals("1"),
                    ExternalPowerOff = fields[2].Equals("1"),
                    NoCommunications = fields[3].Equals("1"),
                    NoInternalGPS = fields[4].Equals("1"),
                    NoLocalization = fields[5].Equals("1"),
                                        };
            }
        }
        #endregion
    }

}
