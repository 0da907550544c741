/*
 * Discard operation backed by a DiscardReport whose discarded-species list serves as the
 * operation's species. Its observation text prefixes the base species description, so an operation
 * with no discards gets the without-captures wording.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [System.Serializable]
    public class DiscardOperation : StockOperation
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

        /// <summary>
        /// Requires OperationData to be set; with a null report both the getter and the setter
        /// throw.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.SpeciesDiscarded; }
            set { OperationData.SpeciesDiscarded = value; }
        }

        /// <summary>
        /// Goes through SpeciesDescription and so through Species, which needs OperationData to be
        /// present.
        /// </summary>
        public override string Observations
        {
            get
            {
                return "Pescado rejeitado: " + SpeciesDescription;
            }
        }
    }
}
