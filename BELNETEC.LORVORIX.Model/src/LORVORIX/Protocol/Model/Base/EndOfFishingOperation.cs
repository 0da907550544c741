/*
 * Represents the end of fishing, with an EndOfFishingReport payload. It carries no species: the
 * getter returns null and the setter ignores its value. CanBeReported returns true, as in the
 * base.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class EndOfFishingOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.EndOfFishing; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public EndOfFishingReport OperationData
		{
			get { return (EndOfFishingReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get { return null; }
            set { }
        }
	}
}
