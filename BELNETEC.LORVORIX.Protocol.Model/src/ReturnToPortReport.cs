/*
 * Return-to-port report giving the port, the reason, the fishing gear on board and the time of
 * return. For its Type, ReturnToPort, the base class yields the EU code "RTP".
 */
using System;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class ReturnToPortReport : Report
    {
        private Port mPort;
        private ReturnToPortReason mReturnToPortReason;
        /// <summary>
        /// The gear list is null until assigned.
        /// </summary>
        private List<FishingGear> mFishingGearOnBoard;
        private DateTime mReturnToPortDateTime;
        
        public DateTime ReturnToPortDateTime
        {
            get { return mReturnToPortDateTime; }
            set { mReturnToPortDateTime = value; }
        }

        public Port Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        public ReturnToPortReason ReturnToPortReason
        {
            get { return mReturnToPortReason; }
            set { mReturnToPortReason = value; }
        }

        public List<FishingGear> FishingGearOnBoard
        {
            get { return mFishingGearOnBoard; }
            set { mFishingGearOnBoard = value; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.RegressoAPorto; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.ReturnToPort; }
        }
        /// <summary>
        /// Unlike reports that use their creation time, activity time here is ReturnToPortDateTime,
        /// which is DateTime.MinValue until set.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => ReturnToPortDateTime; }
    }
}
