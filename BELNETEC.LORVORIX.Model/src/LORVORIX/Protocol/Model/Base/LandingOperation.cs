/*
 * Represents a landing, with a LandingReport payload. Species maps to the report's SpeciesLanded
 * list, and Observations prefixes the joined species text with a fixed Portuguese label.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable]
    public class LandingOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Landing; }
        }

        public LandingReport OperationData
        {
            get { return (LandingReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // With OperationData null this throws NullReferenceException, so the report must be
            // assigned before Species or Observations is read.
            get { return OperationData.SpeciesLanded; }
            set { OperationData.SpeciesLanded = value; }
        }

        public override String Observations
        {
            // When there are no species, SpeciesDescription returns the WithoutCaptures resource,
            // so the label always has text after it.
            get { return "Pescado desembarcado: " + SpeciesDescription;}
        }
    }
}
