/*
 * Represents a discard, with a DiscardReport payload. Species maps to the report's
 * SpeciesDiscarded list, and Observations prefixes the joined species text with a fixed Portuguese
 * label.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable]
    public class DiscardOperation
        : StockOperation
    {
        public override StockOperationType Type
        {
            get { return StockOperationType.Discard; }
        }

        public DiscardReport OperationData
        {
            get { return (DiscardReport)mOperationData; }
            set { mOperationData = value; }
        }

        public override List<Specie> Species
        {
            // With OperationData null this throws NullReferenceException, so the report must be
            // assigned before Species or Observations is read.
            get { return OperationData.SpeciesDiscarded; }
            set { OperationData.SpeciesDiscarded = value; }
        }

        public override String Observations
        {
            // SpeciesDescription supplies the WithoutCaptures resource when the list is null or
            // empty, so the label is never followed by an empty string.
            get { return "Pescado rejeitado: " + SpeciesDescription; }
        }
    }
}
