/*
 * Declaration of the species currently on board. Its Type, SpeciesOnBoardDeclaration, has no case
 * in Report.ReportEUCode, so its EU code is null.
 */
using System;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class SpeciesOnBoardDeclarationReport : Report
    {
        private List<Specie> _speciesOnBoard;

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.SpeciesOnBoardDeclaration; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationSpeciesOnBoardDeclaration; }
        }

        /// <summary>
        /// Species on board
        /// </summary>
        public List<Specie> SpeciesOnBoard
        {
            get { return _speciesOnBoard; }
            set { _speciesOnBoard = value; }
        }
        /// <summary>
        /// Activity time is the creation time.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => CreationDateTimeUTC; }

        public SpeciesOnBoardDeclarationReport()
        {
            // Starts with an empty list so callers can add species directly; the setter can still
            // replace it with null.
            _speciesOnBoard = new List<Specie>();
        }
        
    }
}
