/*
 * Represents trans-zonal fishing, with a TransZonalFishingReport payload. It carries no species:
 * the getter returns null and the setter ignores its value. CanBeReported returns true, matching
 * the base default.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class TransZonalFishingOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.TransZonalFishing; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public TransZonalFishingReport OperationData
		{
			get { return (TransZonalFishingReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get { return null; }
            set { }
        }
	}
}
