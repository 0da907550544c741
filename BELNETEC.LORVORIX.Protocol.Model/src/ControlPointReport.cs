/*
 * Reports passing a control point, together with a predicted position and time. The predicted
 * position starts as an empty object. The activity time given to the Report base is the creation
 * time.
 */
using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class ControlPointReport : Report
    {
        #region FIELDS
        private ControlPoint mControlPoint;
        /// <summary>
        /// Starts as an empty object, so callers can set its fields on a new report without
        /// creating one first.
        /// </summary>
        private LatLongTime mPredictedLatLongTime = new LatLongTime();
        #endregion

        #region PROPERTIES
        public ControlPoint ControlPoint
        {
            get { return mControlPoint; }
            set { mControlPoint = value; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.ControlPoint; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationControlPoint; }
        }

        public LatLongTime PredictedLatLongTime
        {
            get { return mPredictedLatLongTime; }
            set { mPredictedLatLongTime = value; }
        }

        /// <summary>
        /// Uses CreationDateTimeUTC even when PredictedLatLongTime holds a time, so the predicted
        /// time never becomes the activity time.
        /// </summary>
        public override DateTime ActivityDateTimeUTC
        {
            get { return this.CreationDateTimeUTC; }
        }
        #endregion

        public ControlPointReport()
        {
        }
    }
}
