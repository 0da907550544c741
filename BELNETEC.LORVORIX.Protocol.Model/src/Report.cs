/*
 * Abstract base for every report kind. It holds the shared header: creation, sent and receive
 * times, trip and operation ids, vessel identity, a test flag, a version, destination entities and
 * attachments. It also maps each subclass's Type to a three-letter EU code. Subclasses supply
 * Type, a localized TypeAsString and the moment that counts as ActivityDateTimeUTC. Fields are
 * tagged with the serialization version that introduced them, and ReportToXml serializes the
 * runtime subclass but skips the XmlIgnore members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public abstract class Report : DomainObject
    {
        private bool mIsTestReport;
        /// <summary>
        /// Fields marked OptionalField are left at their defaults (MinValue, 0, null) when a stream
        /// written before their VersionAdded is deserialized.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        DateTime mCreationDateTimeUTC;
        [OptionalField(VersionAdded = 2)]
        int mTripID;
        [OptionalField(VersionAdded = 4)]
        int mVersion;
        [OptionalField(VersionAdded = 5)]
        int mOperationGUIID;
        int mMTMID;
        [OptionalField(VersionAdded = 6)]
        string mVesselName;
        [OptionalField(VersionAdded = 7)]
        BindingList<byte[]> mAttachments;
        [OptionalField(VersionAdded = 8)]
        string mVesselPRT;
        [OptionalField(VersionAdded = 8)]
        string mVesselRegistration;
        [OptionalField(VersionAdded = 8)]
        string mVesselCallSign;
        [OptionalField(VersionAdded = 9)]
        DateTime mReceiveDateTimeUTC;
        [OptionalField(VersionAdded = 9)]
        DateTime mSentDateTimeUTC;

        /// <summary>
        /// Holds only the fractional part of Version; mVersion keeps the integer part.
        /// </summary>
        [OptionalField(VersionAdded = 10)]
        decimal mSubversion;

        /// <summary>
        /// Begins empty; the setter can replace it with null, which GetReportDestinationEntitiesIDs
        /// treats as having no entities.
        /// </summary>
        private List<ReportDestinationEntity> mReportDestinationEntities = new List<ReportDestinationEntity>();

        [OptionalField(VersionAdded = 3)]
        private string mSvalbardAuthorization = "";

        protected Report()
        {

        }

        public abstract ReportTypeEnum Type { get; }

        public abstract string TypeAsString { get; }
        /// <summary>
        /// Each subclass decides which moment this is, for example its creation time or the time of
        /// the operation it reports.
        /// </summary>
        public abstract DateTime ActivityDateTimeUTC { get; }

        public string ReportEUCode
        {
            get
            {
                // FishingActivity and ActivityWithoutFishing both map to "FAR"; any type not
                // listed here, such as Production or SpeciesOnBoardDeclaration, falls through to
                // null.
                switch(this.Type)
                {
                    case ReportTypeEnum.FishingActivity:
                    case ReportTypeEnum.ActivityWithoutFishing: return "FAR";
                    case ReportTypeEnum.AreaCrossing:			return "CRO";
                    case ReportTypeEnum.CatchOnEntry:			return "COE";
                    case ReportTypeEnum.CatchOnExit:			return "COX";
                    case ReportTypeEnum.ControlPoint:			return "CON";
                    case ReportTypeEnum.Departure:				return "DEP";
                    case ReportTypeEnum.Discard:				return "DIS";
                    case ReportTypeEnum.EndOfFishing:			return "EOF";
                    case ReportTypeEnum.FishingActivityObserver:return "CAX";
                    case ReportTypeEnum.FishRelocation:			return "RLC";
                    case ReportTypeEnum.Inspection:				return "INS";
                    case ReportTypeEnum.Landing:				return "LAN";
                    case ReportTypeEnum.Observer:				return "OBR";
                    case ReportTypeEnum.PriorNotificationOfReturn:return "PNO";
                    case ReportTypeEnum.PriorNotificationOfTransfer:return "PNT";
                    case ReportTypeEnum.ReturnToPort:			return "RTP";
                    case ReportTypeEnum.Transhipment:			return "TRA";
                    case ReportTypeEnum.TransZonalFishing:		return "TRZ";
                    default:									return null;
                }
            }
        }
        
        /// <summary>
        /// Splits the value into an integer part and a fractional part: setting 3.5 stores mVersion
        /// 3 and mSubversion 0.5, and reading adds them back to 3.5.
        /// </summary>
        public float Version
        {
            get 
            {
                return (float)((decimal)mVersion + mSubversion);
            }
            set
            {
                // The int cast truncates toward zero and the decimal remainder keeps the sign, so
                // -2.5 splits into -2 and -0.5, which still sum to -2.5.
                mVersion = (int)value;
                mSubversion = (decimal)value % 1.0m;
            }
        }

        public DateTime CreationDateTimeUTC
        {
            get { return mCreationDateTimeUTC; }
            set { mCreationDateTimeUTC = value; }
        }

        public int TripID
        {
            get { return mTripID; }
            set { mTripID = value; }
        }

        public bool IsTestReport
        {
            get { return mIsTestReport; }
            set { mIsTestReport = value; }
        }

        public List<ReportDestinationEntity> ReportDestinationEntities
        {
            get { return mReportDestinationEntities; }
            set { mReportDestinationEntities = value; }
        }

        /// <summary>
        /// Number of the Svalbard authorization that the vessel request to be able to fish in Svalbard
        /// </summary>
        public string SvalbardAuthorization
        {
            get { return this.mSvalbardAuthorization; }
            set { this.mSvalbardAuthorization = value; }
        }
        
        public int OperationGUIID
        {
            get { return mOperationGUIID; }
            set { mOperationGUIID = value; }
        }

        /// <summary>
        /// XmlIgnore members such as this one are left out of ReportToXml output.
        /// </summary>
        [XmlIgnore]
        public int MTMID
        {
            get { return mMTMID; }
            set { mMTMID = value; }
        }
        
        [XmlIgnore]
        public string VesselName
        {
            get { return mVesselName; }
            set { mVesselName = value; }
        }
		        
		[XmlIgnore]
		public string VesselPRT
        {
            get { return mVesselPRT; }
            set { mVesselPRT = value; }
        }
     
		[XmlIgnore]
		public string VesselRegistration
       {
           get { return mVesselRegistration; }
           set { mVesselRegistration = value; }
        }
     
		[XmlIgnore]
		public string VesselCallSign
		{
			 get { return mVesselCallSign; }
            set { mVesselCallSign = value; }
        }

        [XmlIgnore]
        public DateTime ReceiveDateTimeUTC
        {
            get { return mReceiveDateTimeUTC; }
            set { mReceiveDateTimeUTC = value; }
        }

        [XmlIgnore]
        public DateTime SentDateTimeUTC
        {
            get { return mSentDateTimeUTC; }
            set { mSentDateTimeUTC = value; }
        }

        [XmlIgnore]
        public BindingList<byte[]> Attachments
        {
            get { return mAttachments; }
            set { mAttachments = value; }
        }


        // Metodos auxiliares para se ver se uma entidade de destino está contida neste report

        public List<int> GetReportDestinationEntitiesIDs()
        {
            // Builds a new list of the destination entities' IDs on every call, in list order and
            // with duplicates kept; a null list gives an empty result.
            List<int> reportDestinationEntitiesIDs = new List<int>();
            if (mReportDestinationEntities != null)
            {
                foreach (ReportDestinationEntity rde in mReportDestinationEntities)
                {
                    reportDestinationEntitiesIDs.Add(rde.ID);
                }
            }
            return reportDestinationEntitiesIDs;
        }

        public bool ContainsReportDestinationEntity(int entityID)
        {
            // Rebuilds the ID list on each call, so the check is linear in the number of
            // destination entities.
            return GetReportDestinationEntitiesIDs().Contains(entityID);
        }

        public string ReportToXml()
        {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            // Uses GetType() rather than Report so the subclass's own public properties are
            // written; get-only members such as Type, TypeAsString and ReportEUCode are not
            // serialized.
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            xmlSerializer.Serialize(writer, this);
            return writer.ToString();
        }
    }
}
