using BELNETEC.LORVORIX.Protocol.Model;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Model.Operations
{
    /// <summary>
    /// This class implements a MAR catch operation. Defines all common MAR catch data in the report
    /// </summary>
    public class MAROperation : StockOperation
    {
        /// <summary>
        /// Species are stored in the operation, unlike ProductionOperation, which keeps them in its
        /// report.
        /// </summary>
        List<Specie> mSpecies = new List<Specie>();

        /// <summary>
        /// Gets or sets the operation data
        /// </summary>
        /// <value>The operation data.</value>
        public MARReport OperationData
        {
            // A direct cast, so it throws InvalidCastException if mOperationData holds some other
            // report type.
            get { return (MARReport)mOperationData; }
            // The setter accepts only a MARReport, which keeps the getter's cast valid after
            // assignment.
            set { mOperationData = value; }
        }

        /// <summary>
        /// Gets the operation type
        /// </summary>
        /// <value>The type.</value>
        override public StockOperationType Type
        {
            get { return StockOperationType.MAR; }
        }

        /// <summary>
        /// Gets or sets the species.
        /// </summary>
        /// <value>The species.</value>
        override public List<Specie> Species
        {
            get { return mSpecies; }
            set { mSpecies = value; }
        }
    }
}
