/*
 * Holds a report that a vessel crossed a relevant area: the area, the entry and exit positions
 * with their times, and the target species type. It plugs into the Report base by fixing the type
 * to AreaCrossing and giving a display string from the assembly resources. The creation time
 * serves as the activity time.
 */
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class AreaCrossingReport : Report
    {
        #region FIELDS
        private RelevantArea mRelevantArea;
        /// <summary>
        /// Entry and exit positions start as empty objects, so a new report can fill in their
        /// fields without a null check. They become null only if null is assigned through the
        /// properties.
        /// </summary>
        private LatLongTime _areaEntryLatLongTime = new LatLongTime();
        private LatLongTime _areaExitLatLongTime = new LatLongTime();
        private TargetSpecieType mTargetSpecieType;
        #endregion

        #region PROPERTIES
        public LatLongTime AreaEntryLatLongTime 
        { 
            get { return _areaEntryLatLongTime; } 
            set { _areaEntryLatLongTime = value; } 
        }

        public LatLongTime AreaExitLatLongTime 
        { 
            get { return _areaExitLatLongTime; } 
            set { _areaExitLatLongTime = value; }
        }

        public RelevantArea RelevantArea
        {
            get{ return mRelevantArea; }
            set{ mRelevantArea = value;}
        }

        /// <summary>
        /// Gets the target specie type
        /// </summary>
        public TargetSpecieType TargetSpecieType
        {
            get { return mTargetSpecieType; }
            set { mTargetSpecieType = value; }
        }

        /// <summary>
        /// Gets the type of the execution/operation report
        /// </summary>
        public override ReportTypeEnum Type 
        { 
            get { return ReportTypeEnum.AreaCrossing; } 
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationAreaCrossing; }
        }

        /// <summary>
        /// Uses CreationDateTimeUTC, so the entry and exit times stored above never affect the
        /// activity time.
        /// </summary>
        public override DateTime ActivityDateTimeUTC
        {
            get { return this.CreationDateTimeUTC; }
        }
        #endregion

        #region CONSTRUCTORS
        public AreaCrossingReport() 
		{ 
		}
		#endregion
    }
}
