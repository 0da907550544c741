/*
 * Represents a prior notification of return, with a PriorNotificationOfReturnReport payload. It
 * carries no species: the getter returns null and the setter discards its value. CanBeReported
 * returns true, the same as the base default.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class PriorNotificationOfReturnOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.PriorNotificationOfReturn; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public PriorNotificationOfReturnReport OperationData
		{
			get { return (PriorNotificationOfReturnReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get { return null; }
		    set { }
        }
	}
}
