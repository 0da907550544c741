/*
 * Window that shows a single report through the hosted ViewAndPrintReportsControl. The
 * constructors chain, so each overload sets one more display option on top of the defaults. On
 * Load the title is chosen and the control builds the matching viewer. ExportReportToPDF runs the
 * same build before exporting, so it does not depend on the Load event.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.PrintReports.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class ViewAndPrintReportsForm : Form
    {
        #region members

        Report report;
        bool enablePrintAndExport;
        bool isOperation;
        bool printLayout;

        #endregion members

        public ViewAndPrintReportsForm(Report report)
        {
            this.report = report;
            InitializeComponent();
            // initial state of the UI
            enablePrintAndExport = true;
            isOperation = false;
            printLayout = false;
        }

        public ViewAndPrintReportsForm(Report report, bool enablePrintAndExport)
            : this(report)
        {
            this.enablePrintAndExport = enablePrintAndExport;
        }

        /// <summary>
        /// For example, new ViewAndPrintReportsForm(r, false, true) runs the one-argument
        /// constructor first. It then sets enablePrintAndExport to false and isOperation to true,
        /// leaving printLayout false.
        /// </summary>
        public ViewAndPrintReportsForm(Report report, bool enablePrintAndExport, bool isOperation)
            : this(report, enablePrintAndExport)
        {
            this.isOperation = isOperation;
        }

        public ViewAndPrintReportsForm(Report report, bool enablePrintAndExport, bool isOperation, bool printLayout)
            : this(report, enablePrintAndExport, isOperation)
        {
            this.printLayout = printLayout;
        }

        #region event handlers

        private void ViewAndPrintReportsForm_Load(object sender, EventArgs e)
        {
            // The title prefix is the Registry resource for operations and the Report resource
            // otherwise, followed by the report's type text.
            if (isOperation)
            {
                this.Text = Resources.Registry + " " + report.TypeAsString;
            }
            else
            {
                this.Text = Resources.Report + " " + report.TypeAsString;
            }

            viewAndPrintReportsControl1.LoadControl(isOperation, report, enablePrintAndExport, printLayout);
        }

        #endregion event handlers

        #region methods

        public void ExportReportToPDF(string filePath)
        {
            // Rebuilds the hosted viewer from the stored settings, so export works whether or not
            // the form has been shown. If it has been shown, the viewer built on Load is replaced.
            viewAndPrintReportsControl1.LoadControl(isOperation, report, enablePrintAndExport, printLayout);
            viewAndPrintReportsControl1.ExportReportToPDF(filePath);
        }
      
        #endregion methods
    }
}
