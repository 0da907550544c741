/*
 * Hosts one report viewer and swaps it for a viewer subclass that matches the type of the report
 * it is given. LoadControl records the display options, removes the current viewer, builds the new
 * one from the report's Type, copies the options onto it and docks it in place. ExportReportToPDF
 * then forwards to whichever viewer is current. The userControlGenericReportViewer1 field is the
 * state both methods share, so an export reaches the viewer built by the last LoadControl call, or
 * the plain designer viewer if LoadControl has never run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class ViewAndPrintReportsControl : UserControl
    {
        public ViewAndPrintReportsControl()
        {
            InitializeComponent();
        }

        #region members

        /// <summary>
        /// These four fields hold the values passed to the last LoadControl call; their defaults
        /// only matter before the first call.
        /// </summary>
        Report report;
        bool enablePrintAndExport = true;
        bool isOperation = false;
        bool printLayout = false;

        #endregion members

        #region methods

        /// <summary>
        /// Can be called again with another report, and each call replaces the hosted viewer. A
        /// null report throws when its Type is read, which happens after the settings are stored
        /// and the old viewer is removed.
        /// </summary>
        public void LoadControl(bool isOperation, Report report, bool enablePrintAndExport, bool printLayout)
        {
            this.report = report;
            this.enablePrintAndExport = enablePrintAndExport;
            this.isOperation = isOperation;
            this.printLayout = printLayout;

            // Layout is suspended while the viewer is removed and replaced. The finally block
            // resumes it even when the switch throws.
            this.SuspendLayout();
            try
            {
                // remove old user control report viewer (if exists)
                this.Controls.Remove(this.userControlGenericReportViewer1);

                // Dispatch is on the Type property, not the runtime class, so each cast below
                // assumes the two agree. A report whose Type names a different class throws
                // InvalidCastException.
                switch (this.report.Type)
                {
                    // For example, a report with Type ReturnToPort is cast to ReturnToPortReport
                    // and shown by UserControlRepReturnToPort. Every case follows this pattern of
                    // one type, one cast and one viewer class.
                    case ReportTypeEnum.ReturnToPort:
                        ReturnToPortReport rtp_report = (ReturnToPortReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepReturnToPort(rtp_report);
                        break;
                    case ReportTypeEnum.FishingActivity:
                        FishingActivityReport fa_report = (FishingActivityReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepFishingActivity(fa_report);
                        break;
                    case ReportTypeEnum.AreaCrossing:
                        AreaCrossingReport ac_report = (AreaCrossingReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepAreaCrossing(ac_report);
                        break;
                    case ReportTypeEnum.CatchOnEntry:
                        CatchOnEntryReport coe_report = (CatchOnEntryReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepCatchOnEntry(coe_report);
                        break;
                    case ReportTypeEnum.CatchOnExit:
                        CatchOnExitReport coe2_report = (CatchOnExitReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepCatchOnExit(coe2_report);
                        break;
                    case ReportTypeEnum.ControlPoint:
                        ControlPointReport cp_report = (ControlPointReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepControlPoint(cp_report);
                        break;
                    case ReportTypeEnum.Departure:
                        DepartureReport dep_report = (DepartureReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepDeparture(dep_report);
                        break;
                    case ReportTypeEnum.Discard:
                        DiscardReport d_report = (DiscardReport)this.report;
                        userControlGenericReportViewer1 = new UserControlRepDiscard(d_report);
                        break;
                    case ReportTypeEnum.EndOfFishing:
                        // From here on the cases cast the report parameter rather than the field,
                        // which holds the same object after the assignment above.
                        EndOfFishingReport eof_report = (EndOfFishingReport)report;
                        userControlGenericReportViewer1 = new UserControlRepEndOfFishing(eof_report);
                        break;
                    case ReportTypeEnum.Inspection:
                        InspectionReport ins_report = (InspectionReport)report;
                        userControlGenericReportViewer1 = new UserControlRepInspection(ins_report);
                        break;
                    case ReportTypeEnum.Landing:
                        LandingReport land_report = (LandingReport)report;
                        userControlGenericReportViewer1 = new UserControlRepLanding(land_report);
                        break;
                    case ReportTypeEnum.PriorNotificationOfReturn:
                        PriorNotificationOfReturnReport pnr_report = (PriorNotificationOfReturnReport)report;
                        userControlGenericReportViewer1 = new UserControlRepPriorNotificationOfReturn(pnr_report);
                        break;
                    case ReportTypeEnum.Transhipment:
                        TranshipmentReport tr_report = (TranshipmentReport)report;
                        userControlGenericReportViewer1 = new UserControlRepTranshipment(tr_report);
                        break;
                    // The TransZonalFishing type is shown with the trans-zonal fishing layout.
                    case ReportTypeEnum.TransZonalFishing:
                        TransZonalFishingReport tzf_report = (TransZonalFishingReport)report;
                        userControlGenericReportViewer1 = new UserControlRepTransZonalFishing(tzf_report);
                        break;
                    case ReportTypeEnum.ActivityWithoutFishing:
                        ActivityWithoutFishingReport awf_report = (ActivityWithoutFishingReport)report;
                        userControlGenericReportViewer1 = new UserControlRepActivityWithoutFishing(awf_report);
                        break;
                    case ReportTypeEnum.FishingActivityObserver:
                        FishingActivityObserverReport faobsv_report = (FishingActivityObserverReport)report;
                        userControlGenericReportViewer1 = new UserControlRepFishingActivityObserver(faobsv_report);
                        break;
                    case ReportTypeEnum.Observer:
                        ObserverReport obsv_report = (ObserverReport)report;
                        userControlGenericReportViewer1 = new UserControlRepObserver(obsv_report);
                        break;
                    case ReportTypeEnum.FishRelocation:
                        FishRelocationReport fr_report = (FishRelocationReport)report;
                        userControlGenericReportViewer1 = new UserControlRepFishRelocation(fr_report);
                        break;
                    case ReportTypeEnum.PriorNotificationOfTransfer:
                        PriorNotificationOfTransferReport pnt_report = (PriorNotificationOfTransferReport)report;
                        userControlGenericReportViewer1 = new UserControlRepPriorNotificationOfTransfer(pnt_report);
                        break;
                    case ReportTypeEnum.MAR:
                        MARReport mar_report = (MARReport)report;
                        userControlGenericReportViewer1 = new UserControlRepMAR(mar_report);
                        break;
                    case ReportTypeEnum.Production:
                        ProductionReport prod_report = (ProductionReport)report;
                        userControlGenericReportViewer1 = new UserControlRepProduction(prod_report);
                        break;
                    // An unlisted type throws after the old viewer has already been taken out of
                    // Controls. This leaves the control empty while the field still refers to the
                    // removed viewer.
                    default:
                        throw new NotImplementedException("Missing MS Report for this operation / report.");
                }

                // Options are copied onto the new viewer before it is added to Controls, so they
                // are set before its Load handler can run.
                userControlGenericReportViewer1.Dock = DockStyle.Fill;
                userControlGenericReportViewer1.EnableExportAndPrint = this.enablePrintAndExport;
                userControlGenericReportViewer1.IsOperation = this.isOperation;
                userControlGenericReportViewer1.PrintLayout = this.printLayout;
                this.Controls.Add(userControlGenericReportViewer1);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Loads nothing itself, so the viewer it reaches is only as current as the last
        /// LoadControl call.
        /// </summary>
        public void ExportReportToPDF(string filePath)
        {
            userControlGenericReportViewer1.ExportReportToPDF(filePath);
        }

        #endregion methods
    }
}
