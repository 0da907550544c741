using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Representa uma operação de exportação de relatórios
    /// </summary>
    public class ReportExportOperation : DomainObject
    {
        #region Propriedades

        #region ExportDate

        private DateTime mExportDate;
        /// <summary>
        /// Data da exportação do(s) relatório(s)
        /// </summary>
        public DateTime ExportDate
        {
            get { return mExportDate; }
            set { mExportDate = value; }
        }
        
        #endregion ExportDate

        #region User

        private User mUser;
        /// <summary>
        /// Utilizador que exportou o relatório
        /// </summary>
        public User User
        {
            get { return mUser; }
            set { mUser = value; }
        }

        #endregion User

        #region TripID

        private int mTripID;
        /// <summary>
        /// ID da viagem a que estavam associados os relatórios exportados
        /// </summary>
        public int TripID
        {
            get { return mTripID; }
            set { mTripID = value; }
        }

        #endregion TripID

        #region Reports

        private List<ReportDBData> mReports;
        /// <summary>
        /// Lista de relatórios exportados
        /// </summary>
        public List<ReportDBData> Reports
        {
            get { return mReports; }
            set { mReports = value; }
        }

        #endregion Reports

        #region ReportsGUIIDsAsString

        /// <summary>
        /// IDs dos relatórios exportados no formato de string
        /// </summary>
        public string ReportsGUIIDsAsString
        {
            get
            {
                // Each ID comes out as "Nº" plus the GUIID and a trailing space, e.g. "Nº12 Nº15
                // "; with a null or empty list the result is an empty string.
                string guiids = string.Empty;

                if (mReports != null)
                    foreach (ReportDBData report in mReports)
                        guiids += "Nº" + report.GUIID.ToString() + " ";                

                return guiids;
            }
        }
        
        #endregion ReportsGUIIDsAsString

        #endregion Propriedades

        #region Overrides

        /// <summary>
        /// Converte o ReportExportOperation em String
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Example: trip 7 with reports 12 and 15 gives "Viagem Nº7 Relatórios: Nº12 Nº15 ".
            return "Viagem Nº" + mTripID.ToString() + " Relatórios: " + this.ReportsGUIIDsAsString;
        }

        #endregion Overrides
    }
}
