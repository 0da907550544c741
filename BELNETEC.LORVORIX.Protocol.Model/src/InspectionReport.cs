/*
 * Records an inspection: the country, the inspector, the inspection time, a flag for inspection in
 * port, a port and a position. The class derives none of these from the others. The inspection
 * time serves as the activity time.
 */
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class InspectionReport : Report
	{
        #region FIELDS
		private Country _countryOfInspection;
		private string _assignedInspector;
		#endregion

		#region PROPERTIES
		public Country CountryOfInspection
		{
			get{ return _countryOfInspection; }
			set{ _countryOfInspection = value; }
		}

		public string AssignedInspector
		{
			get{ return _assignedInspector; }
			set{ _assignedInspector = value; }
		}

		public DateTime InspectionDateTime { get; set; }

		public bool InspectionWasInPort { get; set; }

		public Port InspectionPort { get; set; }

		public LatLong InspectionPosition { get; set; }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Inspection; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.ReportInspection; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Returned as stored; an unset time gives DateTime.MinValue and no UTC conversion is
            // made.
            get { return this.InspectionDateTime; }
        }
        #endregion
	}
}
