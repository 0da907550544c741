/*
 * Departure operation whose report is a DepartureReport: the typed OperationData casts the shared
 * base field, and Species reads and writes that report's InitialSpecies, so the report must be set
 * before Species is used or a NullReferenceException follows.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.Model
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
            get {return StockOperationType.Departure;}
        }

        public override bool CanBeReported
        {
            get { return true; }
        }

        public override List<Specie> Species
        {
            get { return this.OperationData.InitialSpecies; }
            set { this.OperationData.InitialSpecies = value; }
        }
    }
}
