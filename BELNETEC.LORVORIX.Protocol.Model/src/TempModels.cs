/*
 * Export containers: LORVORIXData bundles a stock list and a list of reports. Each report is
 * wrapped in a ReportExtended that records its data kind and delivery state.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model {
    #region LORVORIXData
    /// <summary>
    /// Shared Version - LORVORIXData
    /// </summary>
    [Serializable]
    public class LORVORIXData
    {
        public int MTMID { get; set; }
        public DateTime ExportedDate { get; set; }
        public List<ReportExtended> Operations { get; set; }
        public List<Specie> Stock { get; set; }

        /// <summary>
        /// Both lists start empty, so a new export can be filled with Add without null checks.
        /// </summary>
        public LORVORIXData()
        {
            Operations = new List<ReportExtended>();
            this.Stock = new List<Specie>();
        }
    }
    #endregion

    #region ReportExtended
    /// <summary>
    /// Shared Version - ReportExtended
    /// </summary>
    [Serializable]
    public class ReportExtended
    {
        public Report Report { get; set; }
        public ReportDataTypeEnum ReportDataType { get; set; }
        public ReportDeliveryStateEnum ReportDeliveryState { get; set; }

        /// <summary>
        /// Leaves every property at its default: a null Report and 0 for both enums, a value that
        /// names no member since both enums start at 1.
        /// </summary>
        public ReportExtended() { }
        public ReportExtended(Report report, ReportDataTypeEnum dataType, ReportDeliveryStateEnum deliveryState)
        {
            Report = report;
            ReportDataType = dataType;
            ReportDeliveryState = deliveryState;
        }

        public enum ReportDataTypeEnum
        {
            Data = 1,
            Correction = 2,
            Corrected = 3,
            Deleted = 4
        };

        /// <summary>
        /// The values are numbered explicitly, so they stay the same even if the members are
        /// reordered.
        /// </summary>
        public enum ReportDeliveryStateEnum
        {
            WaitingForConfirmation = 1,
            Confirmed = 2,
            ConfirmedWithErrors = 3,
            TimeoutReached = 4,
            TransmitionErros = 5
        };
    }

    #endregion
}
