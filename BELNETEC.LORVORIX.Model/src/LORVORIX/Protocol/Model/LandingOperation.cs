/*
 * Landing operation backed by a LandingReport whose landed-species list serves as the operation's
 * species. Its observation text prefixes the base species description, so a landing without
 * species shows the without-captures wording.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [System.Serializable]
    public class LandingOperation : StockOperation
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

        /// <summary>
        /// Requires OperationData to be set; with a null report both accessors throw.
        /// </summary>
        public override System.Collections.Generic.List<Specie> Species
        {
            get { return OperationData.SpeciesLanded; }
            set { OperationData.SpeciesLanded = value; }
        }

        /// <summary>
        /// Reaches the report through SpeciesDescription, so a missing report throws here as well.
        /// </summary>
        public override string Observations
        {
            get
            {
                return "Pescado desembarcado: " + SpeciesDescription;
            }
        }
    }
}
