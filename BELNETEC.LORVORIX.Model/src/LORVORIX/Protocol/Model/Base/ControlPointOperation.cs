/*
 * Represents passing a control point, with a ControlPointReport payload. It carries no species:
 * the getter returns null and the setter ignores its value. CanBeReported returns true, matching
 * the base default.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class ControlPointOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.ControlPoint; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public ControlPointReport OperationData
		{
			get { return (ControlPointReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
