/*
 * Represents a departure, with a DepartureReport payload. Its species are the report's
 * InitialSpecies, read and written in place, so the base description and reporting work on the
 * report's own data.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class DepartureOperation : StockOperation
    {
        public DepartureReport OperationData
        {
            get { return (DepartureReport)mOperationData; }
            set { mOperationData = value; }
        }
        public override StockOperationType Type
        {
            get { return StockOperationType.Departure; }
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        /// <summary>
        /// Goes straight to the report, so OperationData must be set first; with it null, both
        /// accessors throw NullReferenceException.
        /// </summary>
        public override List<Specie> Species
		{
			get { return OperationData.InitialSpecies; }
			set { OperationData.InitialSpecies = value; }
		}
	}
}
