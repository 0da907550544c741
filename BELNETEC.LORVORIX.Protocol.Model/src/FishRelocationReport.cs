/*
 * Records fish moved from donor vessels to a receiving vessel: the position and time, the
 * destination type and the species moved. The constructor makes both lists empty and sets the
 * destination to None. The position stays null, so a new report takes its activity time from its
 * creation time.
 */
using System;
using System.Collections.Generic;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class FishRelocationReport : Report
    {
        #region PROPERTIES

        public override String TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationRelocation; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.FishRelocation; }
        }

        /// <summary>
        /// Coordenada/posicao da operacao
        /// </summary>
        public LatLongTime OperationLatLongTime { get; set; }

        /// <summary>
        /// Embarcacao que recebeu as especies relocadas
        /// </summary>
        public PairFishingPartner ReceivingVessel { get; set; }

        /// <summary>
        /// Embarcacoes doadoras
        /// </summary>
        public List<PairFishingPartner> DonorVessels { get; set; }

        /// <summary>
        /// Tipo de destino das especies relocadas
        /// </summary>
        public RelocationTo RelocatedTo { get; set; }

        /// <summary>
        /// Especies relocadas
        /// </summary>
        public List<Specie> Species { get; set; }

        #region OVERRIDES

        public override DateTime ActivityDateTimeUTC
        {
            // Switches to the operation time once a position is assigned, even if that position's
            // time is still DateTime.MinValue.
            get { return OperationLatLongTime?.TimeUTC ?? CreationDateTimeUTC; }
        }
        #endregion
        #endregion

        #region CONSTRUCTOR
        public FishRelocationReport()
        {
            // None is the starting state until a destination is chosen, and the empty lists let
            // callers add entries without a null check.
            RelocatedTo = RelocationTo.None;
            DonorVessels = new List<PairFishingPartner>();
            Species = new List<Specie>();
        }
        #endregion
    }
}
