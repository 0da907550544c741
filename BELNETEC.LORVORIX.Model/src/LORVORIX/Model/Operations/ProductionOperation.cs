using BELNETEC.LORVORIX.Protocol.Model;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Model.Operations
{
    /// <summary>
    /// This class implements a Production operation. Defines all common Production data in the report
    /// </summary>
    public class ProductionOperation : StockOperation
    {
        /// <summary>
        /// Gets the operation type
        /// </summary>
        override public StockOperationType Type
        {
            get { return StockOperationType.Production; }
        }

        /// <summary>
        /// Gets or sets the operation data
        /// </summary>
        public ProductionReport OperationData
        {
            // A direct cast, so it throws if the data is not a ProductionReport.
            get { return (ProductionReport)mOperationData; }
            set { mOperationData = value; }
        }

        /// <summary>
        /// Gets or sets the species.
        /// </summary>
        /// <value>The species.</value>
        override public List<Specie> Species
        {
            // Species are read from and written to OperationData.SpeciesLanded. With no operation
            // data set, both throw NullReferenceException.
            get { return OperationData.SpeciesLanded; }
            set { OperationData.SpeciesLanded = value; }
        }

        public override string Observations
        {
            get
            {
                // The observation text is a fixed Portuguese prefix ("Pescado produzido: ", fish
                // produced) followed by the species description.
                return "Pescado produzido: " + this.SpeciesDescription;
            }
        }
    }
}
