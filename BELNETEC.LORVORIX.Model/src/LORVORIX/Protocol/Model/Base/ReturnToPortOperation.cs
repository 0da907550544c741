/*
 * Represents a return to port, with a ReturnToPortReport payload. It carries no species: the
 * getter returns null and the setter ignores its value. CanBeReported returns true, matching the
 * base default.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public class ReturnToPortOperation
        : StockOperation
	{
		public override StockOperationType Type
		{
			get { return StockOperationType.ReturnToPort; }
		}

		public override bool CanBeReported
		{
			get { return true; }
		}

		/// <summary>
		/// Casts the shared base field; a different report type stored there makes this throw
		/// InvalidCastException.
		/// </summary>
		public ReturnToPortReport OperationData
		{
			get { return (ReturnToPortReport) mOperationData; }
			set { mOperationData = value; }
		}

		public override List<Specie> Species
        {
            get {return null;}
		    set { }
        }
	}
}
