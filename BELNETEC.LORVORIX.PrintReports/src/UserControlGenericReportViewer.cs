/*
 * Hosts a ReportViewer that renders an RDLC layout embedded as a manifest resource, and serves as
 * the base for the concrete report controls. LoadReport reads the resource named by the derived
 * ReportFilePath and replaces the text of rd:LocID-tagged elements with strings from the project
 * resources. It then loads that layout and all eight embedded subreport definitions, and lets the
 * derived DoLoadReportDataSources bind the main dataset. During rendering, the viewer raises
 * SubreportProcessing, where this class feeds the generic subreport with the report, its
 * destination entities and a SubReportParams object. Derived classes attach their own handlers for
 * the other subreports, and the protected helpers read subreport parameters by position.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;
using Microsoft.Reporting.WinForms;

namespace BELNETEC.LORVORIX.PrintReports
{
    /// <summary>
    /// Derived controls must override ReportFilePath and DoLoadReportDataSources, because
    /// LoadReport calls both and the base versions throw NotSupportedException.
    /// </summary>
    public class UserControlGenericReportViewer : UserControl
    {
        /// <summary>
        /// These are full manifest resource names. LoadSubReport takes the subreport name from the
        /// second-to-last dot-separated part, and the SubreportProcessing handlers match
        /// e.ReportPath plus ".rdlc" against these strings with Contains, so renaming a resource
        /// affects both.
        /// </summary>
        public const string SUBREPORT = "BELNETEC.LORVORIX.PrintReports.SubReport.rdlc";
        public const string SUBREPORT_FISHING_GEAR = "BELNETEC.LORVORIX.PrintReports.SubReportFishingGear.rdlc";
        public const string SUBREPORT_FISHING_ACTIVITIES = "BELNETEC.LORVORIX.PrintReports.SubReportFishingActivities.rdlc";
        public const string SUBREPORT_FISHING_GEAR_OPERATION = "BELNETEC.LORVORIX.PrintReports.SubReportFishingGearOperation.rdlc";
        public const string SUBREPORT_STOCK_OPERATION_SPECIES = "BELNETEC.LORVORIX.PrintReports.SubReportStockOperationSpecies.rdlc";
        public const string SUBREPORT_FAO_SPECIES = "BELNETEC.LORVORIX.PrintReports.SubReportFAOSpecies.rdlc";
        public const string SUBREPORT_LAT_LON_TIME = "BELNETEC.LORVORIX.PrintReports.SubReportLatLonTime.rdlc";
        public const string SUBREPORT_PAIR_FISHING_PARTNER = "BELNETEC.LORVORIX.PrintReports.SubReportPairFishingPartner.rdlc";


        /// <summary>
        /// Held as the base Report type; each derived control keeps its own typed reference to the
        /// same object.
        /// </summary>
        private BELNETEC.LORVORIX.Protocol.Model.Report report;
        private bool isOperation;
        /// <summary>
        /// Backing object for the SubReportParams data source; only the constructor that takes a
        /// report creates it.
        /// </summary>
        private SubReportParams repParams;

        /// <summary>
        /// Setting the flag also copies it into repParams, which reaches the generic subreport
        /// through the SubReportParams data source.
        /// </summary>
        public bool IsOperation
        {
            get { return isOperation; }
            set
            {
                isOperation = value;
                repParams.IsOperation = value;
            }
        }

        /// <summary>
        /// Reads true only when both buttons are shown; setting it shows or hides both buttons
        /// together.
        /// </summary>
        public bool EnableExportAndPrint
        {
            get
            {
                return reportViewer1.ShowExportButton
                    && reportViewer1.ShowPrintButton;
            }
            set
            {
                reportViewer1.ShowPrintButton = value;
                reportViewer1.ShowExportButton = value;
            }
        }


        /// <summary>
        /// Write-only: true switches the viewer to print layout and false switches it back to
        /// normal view.
        /// </summary>
        public bool PrintLayout
        {
            set
            {
                if (value)
                {
                    this.reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                }
                else
                {
                    this.reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.Normal);
                }
            }
        }
        /// <summary>
        /// The base SubreportProcessing handler is attached here, so every derived control keeps it
        /// running alongside any handler the derived control adds.
        /// </summary>
        public UserControlGenericReportViewer()
        {
            InitializeComponent();
            this.report = null;
            this.isOperation = false;
            this.reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
        }

        /// <summary>
        /// The chained default constructor runs first so that the binding sources exist before they
        /// are pointed at the report. The report must not be null, because its
        /// ReportDestinationEntities is read here.
        /// </summary>
        public UserControlGenericReportViewer(BELNETEC.LORVORIX.Protocol.Model.Report report)
            : this()//call default constructor first
        {
            this.report = report;
            this.repParams = new SubReportParams();
            this.bindingSourceReport.DataSource = this.report;
            this.bindingSourceReportDestinationEntities.DataSource = this.report.ReportDestinationEntities;
            this.repParams = new SubReportParams();
            this.bindingSourceParams.DataSource = this.repParams;
        }


        /// <summary>
        /// Manifest resource name of the main .rdlc layout, which LoadReport opens.
        /// </summary>
        protected virtual string ReportFilePath
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Called last in LoadReport, after the main and subreport definitions are loaded, to add
        /// the main report's data sources.
        /// </summary>
        protected virtual void DoLoadReportDataSources()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// For an English UI, tries the name with ".rdlc" replaced by "EN.rdlc" and keeps that name
        /// only if such a manifest resource exists. For example, "X.ReportA.rdlc" becomes
        /// "X.ReportAEN.rdlc" when that resource is embedded; otherwise the given name is returned.
        /// </summary>
        protected string GetLocalizableReportFile(string reportFile)
        {
            string reportPath = reportFile;
            var language = GlobalizationUtils.GetCurrentUILanguage();
            var newReportFile = "";

            if (language == GlobalizationUtils.Language.English)
            {
                //try a localized version (if english)
                newReportFile = reportFile.Replace(".rdlc", "EN.rdlc");
            }

            var reportAsResource = Assembly.GetExecutingAssembly()
                .GetManifestResourceInfo(newReportFile);
            
            // A null result means no resource of that name is embedded, so the unlocalized name is
            // kept.
            if (reportAsResource != null)
                //there is a localized version
                reportPath = newReportFile;
    
            return reportPath;
        }

        /// <summary>
        /// Reads the first value of parameters 0, 1 and 2, in the subreport's declaration order, as
        /// the activity ID, the gear-shot flag and the gear-retrieved flag. Fewer than three
        /// parameters throws ApplicationException, and values that do not convert throw from
        /// Convert.
        /// </summary>
        protected void GetParamsSubReportFishingGearOperation(ReportParameterInfoCollection parameters, out int fishingActivityID, out bool gearShotOperation, out bool gearRetrievedOperation)
        {
            if (parameters.Count < 3)
                throw new ApplicationException("Error reading subreport FishingGearOperation parameters.");

            ReportParameterInfo parInfo;
            parInfo = parameters[0];
            //fish activity ID
            fishingActivityID = Convert.ToInt32(parInfo.Values[0]);

            parInfo = parameters[1];
            //gear shot operation
            gearShotOperation = Convert.ToBoolean(parInfo.Values[0]);

            parInfo = parameters[2];
            //gear retrieved operation
            gearRetrievedOperation = Convert.ToBoolean(parInfo.Values[0]);

        }

        /// <summary>
        /// Reads parameter 0 as the fishing activity ID; an empty collection throws
        /// ApplicationException.
        /// </summary>
        protected void GetParamsSubReportStockOperationSpecies(ReportParameterInfoCollection parameters, out int fishingActivityID)
        {
            if (parameters.Count < 1)
                throw new ApplicationException("Error reading subreport StockOperationSpecies parameters.");

            ReportParameterInfo parInfo = parameters[0];
            //fish activity ID
            fishingActivityID = Convert.ToInt32(parInfo.Values[0]);
        }

        /// <summary>
        /// Used for Landings
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="onBoard"></param>
        protected void GetParamsSubReportStockOperationSpecies(ReportParameterInfoCollection parameters, out bool onBoard)
        {
            // At least two parameters are needed because the on-board flag is read from position
            // 1, the slot after the activity ID.
            if (parameters.Count < 2)
                throw new ApplicationException("Error reading subreport StockOperationSpecies parameters.");

            ReportParameterInfo parInfo = parameters[0];
            parInfo = parameters[1];
            //on board flag
            onBoard = Convert.ToBoolean(parInfo.Values[0]);

        }

        /// <summary>
        /// Used in CatchOnReports
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="forCatchOnEntry"></param>
        protected void GetParamsSubReportStockOperationSpecies(ReportParameterInfoCollection parameters, out bool forCatchOnEntry, out bool forCatchOnExit)
        {
            // The entry and exit flags are read from positions 2 and 3, so at least four
            // parameters must be present.
            if (parameters.Count < 4)
                throw new ApplicationException("Error reading subreport StockOperationSpecies parameters.");

            ReportParameterInfo parInfo = parameters[0];
            parInfo = parameters[2];
            //forCatchOnEntry flag
            forCatchOnEntry = Convert.ToBoolean(parInfo.Values[0]);
            parInfo = parameters[3];
            //forCatchOnExit flag
            forCatchOnExit = Convert.ToBoolean(parInfo.Values[0]);

        }

        protected void GetIDParamSubReportStockOperationSpecies(ReportParameterInfoCollection parameters, out int id)
        {
            // The ID comes from position 4, past the slots the other overloads read, so fewer than
            // five parameters throws.
            if (parameters.Count < 5)
                throw new ApplicationException("Error reading subreport StockOperationSpecies parameters.");

            ReportParameterInfo parInfo = parameters[4];
            //fish activity ID
            id = Convert.ToInt32(parInfo.Values[0]);
        }

        /// <summary>
        /// The order matters. The main definition loads first, then the subreport definitions, then
        /// DoLoadReportDataSources adds data, so that a later RefreshReport or Render finds
        /// everything in place.
        /// </summary>
        protected void LoadReport()
        {
            StringReader localizedReportReader = null;
            //populate the report's definition
            using (Stream report = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(this.ReportFilePath))
            {
                // LocalizeReport copies the layout into its own string, so the reader stays usable
                // after the stream is disposed at the end of this block.
                localizedReportReader = LocalizeReport(report);
            }

            // Both the path and the embedded-resource settings are cleared so the viewer takes its
            // definition only from the localized reader loaded next.
            reportViewer1.LocalReport.ReportPath = 
                string.Empty;
            reportViewer1.LocalReport.ReportEmbeddedResource = 
                string.Empty;
            reportViewer1.LocalReport.LoadReportDefinition(localizedReportReader);

            LoadAllSubReports(reportViewer1.LocalReport);

           
            this.DoLoadReportDataSources();
        }

        /// <summary>
        /// Localizes the report, accoding to the report locID attribute
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        private StringReader LocalizeReport(Stream report)
        {
            if (report == null) return new StringReader(string.Empty); // no .rdlc is embedded: the ReportViewer stand-in renders without a layout
            // Resource strings are looked up using the element's LocID value as the key in the
            // project's Properties.Resources.
            System.Resources.ResourceManager rm =
                   new System.Resources.ResourceManager(typeof(Properties.Resources));

            var reportDefinition = new System.Xml.XmlDocument();
            // A null XmlResolver stops Load from fetching external entities or DTDs referenced by
            // the layout.
            reportDefinition.XmlResolver = null;
            reportDefinition.Load(report);

            // build an nsmgr that has both namespaces ready for use
            var nsmgr = new System.Xml.XmlNamespaceManager(reportDefinition.NameTable);
            // The nm: queries match only elements in this report definition namespace; layouts
            // saved under another schema namespace pass through unchanged.
            nsmgr.AddNamespace("nm", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");
            nsmgr.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");

            // Only the text of these three element kinds is localized.
            var tags = new[] { "Value", "ToolTip", "Label" };

            foreach (var tag in tags)
            {
                // get just the children of Value elements that have a LocID.

                var locs =
                    reportDefinition.DocumentElement.SelectNodes(
                        String.Format("//nm:{0}[@rd:LocID]", tag), nsmgr);

                
                foreach (System.Xml.XmlNode node in locs)
                {
                    var nodeValue = node.InnerText;

                    // Text starting with "=" is an expression and is kept. For example,
                    // "=Fields!Name.Value" stays as it is, while static text "Vessel" with LocID
                    // "lblVessel" becomes the resource string stored under lblVessel.
                    if (string.IsNullOrEmpty(nodeValue) || !nodeValue.StartsWith("="))
                    {
                        // now we can get the LocID attribute unambiguously
                        try
                        {
                            var newValue = rm.GetString(node.Attributes["rd:LocID"].Value);
                            // A missing key returns null and an empty string is skipped, so the
                            // design-time text remains in both cases.
                            if(!String.IsNullOrEmpty(newValue))
                                node.InnerText = newValue;
                        }
                        catch (InvalidCastException) { /* ignore */ }
                    }
                    
                }
            }

           
            // OuterXml of the root omits the XML declaration; this string is what
            // LoadReportDefinition or LoadSubreportDefinition reads.
            return new StringReader(reportDefinition.DocumentElement.OuterXml);
        }

        /// <summary>
        /// Every report gets all eight subreport definitions, whether or not its layout references
        /// them. A resource that is not embedded yields an empty reader through LocalizeReport.
        /// </summary>
        private void LoadAllSubReports(LocalReport localReport)
        {
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_FAO_SPECIES);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_FISHING_ACTIVITIES);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_FISHING_GEAR);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_FISHING_GEAR_OPERATION);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_STOCK_OPERATION_SPECIES);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_LAT_LON_TIME);
            LoadSubReport(localReport, UserControlGenericReportViewer.SUBREPORT_PAIR_FISHING_PARTNER);

        }

        /// <summary>
        /// The name passed to LoadSubreportDefinition must equal the subreport name referenced in
        /// the parent layout, and that same name later arrives as e.ReportPath in
        /// SubreportProcessing.
        /// </summary>
        private void LoadSubReport(LocalReport localReport, string subReportPath)
        {
            StringReader localizedReport = null;

            using (Stream subReportStream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(subReportPath))
            {
                localizedReport = LocalizeReport(subReportStream);
            }

            //extract name        
            //tricky to extract name of subreport
            //BELNETEC.LORVORIX.PrintReports.SubReportFishingGear.rdlc will be extracted to
            // SubReportFishingGear
            string[] arr = subReportPath.Split('.');
            //get the second last elem
            string name = arr[arr.Length - 2];

            localReport.LoadSubreportDefinition(name, localizedReport);

                     
        }


        /// <summary>
        /// Calls LoadReport itself, so the control does not need to have been shown first. The file
        /// is created or overwritten with the rendered PDF bytes.
        /// </summary>
        public void ExportReportToPDF(string filePath)
        {
            LoadReport();
            Warning[] warnings;
            string[] streams;
            string extension;
            string mimeType;
            string encoding;

            // A null device info uses the PDF renderer's defaults. The mime type, extension,
            // streams and warnings are returned but not inspected.
            byte[] arrayReport =
                this.reportViewer1.LocalReport.Render("PDF", null, out mimeType,
                    out encoding, out extension, out streams, out warnings);

            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                fs.Write(arrayReport, 0, arrayReport.Length);
            }
        }


        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // e.ReportPath holds the subreport name without its extension. For example,
            // "SubReport" gives "SubReport.rdlc", which is contained in SUBREPORT, while
            // "SubReportFishingGear.rdlc" is not.
            string subReportPath = e.ReportPath + ".rdlc";
            if (UserControlGenericReportViewer.SUBREPORT.Contains(subReportPath))
            {
                //feed a binding source from the report data source
                var rd = new ReportDataSource();
                // Each data source name must match, exactly, a dataset name declared in the
                // subreport layout for the rows to reach that dataset.
                rd.Name = "BELNETEC_LORVORIX_Protocol_Model_Report";
                rd.Value = this.bindingSourceReport;

                e.DataSources.Add(rd);

                //feed a binding source from the destination entities data source
                rd = new ReportDataSource();
                rd.Name = "BELNETEC_LORVORIX_Protocol_Model_ReportDestinationEntity";
                rd.Value = this.bindingSourceReportDestinationEntities;

                e.DataSources.Add(rd);

                //params source
                this.bindingSourceParams.DataSource = this.repParams;

                rd = new ReportDataSource();
                rd.Name = "BELNETEC_LORVORIX_PrintReports_SubReportParams";
                rd.Value = this.bindingSourceParams;

                e.DataSources.Add(rd);

            }
        }

        /// <summary>
        /// Disposes only this class's own designer container; derived controls dispose their own
        /// container before calling here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bindingSourceReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceReportDestinationEntities = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceParams = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReportDestinationEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParams)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(696, 378);
            this.reportViewer1.TabIndex = 0;
            // 
            // bindingSourceReport
            // 
            this.bindingSourceReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Report);
            // 
            // bindingSourceReportDestinationEntities
            // 
            this.bindingSourceReportDestinationEntities.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.ReportDestinationEntity);
            // 
            // bindingSourceParams
            // 
            this.bindingSourceParams.DataSource = typeof(global::BELNETEC.LORVORIX.PrintReports.SubReportParams);
            // 
            // UserControlGenericReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "UserControlGenericReportViewer";
            this.Size = new System.Drawing.Size(696, 378);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReportDestinationEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Protected so that derived controls can load layouts, add data sources and hook events on
        /// the same viewer.
        /// </summary>
        protected Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource bindingSourceReport;
        private System.Windows.Forms.BindingSource bindingSourceReportDestinationEntities;
        private System.Windows.Forms.BindingSource bindingSourceParams;
        private System.ComponentModel.IContainer components;
    }

    /// <summary>
    /// Mimics the parameters passed to the reports
    /// Warning: 
    /// The property names must match exactly to the parameter name in the reports
    /// </summary>
    public class SubReportParams
    {
        /// <summary>
        /// Set through UserControlGenericReportViewer.IsOperation and supplied to the generic
        /// subreport as the BELNETEC_LORVORIX_PrintReports_SubReportParams data source.
        /// </summary>
        public bool IsOperation { get; set; }
    }
}
