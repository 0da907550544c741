/*
 * Represents an area crossing whose payload is an AreaCrossingReport. It has no species: the
 * getter returns null and the setter ignores its value. CanBeReported returns true, the same as
 * the base default.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class AreaCrossingOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.AreaCrossing; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public AreaCrossingReport OperationData
		{
			get { return (AreaCrossingReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get { return null; }
            set { }
        }
    }
}
