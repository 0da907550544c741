/*
 * Reads and writes per-area reporting periods in the AreaReportPeriodes table, mapping one row to
 * one AreaReportPeriodes object. Both loading and saving rely on the column order in
 * TableColumnsNames. A column added there needs a matching read in DoLoadObject and a matching
 * parameter in DoInsertOrUpdate, each at the same position.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.GIS;
using System;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaReportPeriodesMapper : AbstractMapper
    {
        private static AreaReportPeriodesMapper instance;

        protected AreaReportPeriodesMapper() { }

        public static AreaReportPeriodesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaReportPeriodesMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "AreaReportPeriodes"; }
        }

        protected override string[] TableColumnsNames
        {
            // This order fixes the reader columns used on load, shifted by one for the leading id
            // column. It also fixes the order and names of the parameters on save.
            get { return new string[] { "AreaID", "CatchOnEntryMinimumPeriode", "CatchOnEntryMaximumPeriode", "CatchOnExitMinimumPeriode", "CatchOnExitMaximumPeriode", "CatchFirstReport", "CatchDayOfWeek" }; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(AreaReportPeriodes); }
        }

        /// <summary>
        /// Devolve o valor que indica se os IDs são automáticos
        /// </summary>
        public override bool AutoID
        {
            get { return true; }
        }


        #region AbstactMapper methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaReportPeriodes newObj = new AreaReportPeriodes();
            // Starting at 2 skips column 0 and the AreaID in column 1, so this method sets no
            // OwnerArea on the loaded object. CatchOnEntryMinimumPeriode is column 2 and
            // CatchDayOfWeek is column 7.
            int index = 2;

            // A null column leaves the matching property at whatever default value
            // AreaReportPeriodes gives it.
            if (!dataReader.IsDBNull(index))
                newObj.CatchOnEntryMinimumPeriode = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.CatchOnEntryMaximumPeriode = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.CatchOnExitMinimumPeriode = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.CatchOnExitMaximumPeriode = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.CatchFirstReport = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.CatchDayOfWeek = dataReader.GetString(index);

            return newObj;
        }

        protected override void DoInsertOrUpdate(object subject,
                                                 out DBParameter[] dbParams,
                                                 ConnTransaction connTransaction)
        {
            AreaReportPeriodes reportsPeriods = (AreaReportPeriodes)subject;

            // Seven parameters are built, one per listed column. Each is named "@" plus its column
            // name, so the first is @AreaID.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int index = 0;

            dbParams[index].Name = "@" + TableColumnsNames[index];
            // Without an owner area, the AreaID parameter is DBNull rather than an id.
            if (reportsPeriods.OwnerArea != null)
                dbParams[index].Value = reportsPeriods.OwnerArea.ID;
            else
                dbParams[index].Value = DBNull.Value;
            dbParams[index].Type = System.Data.DbType.Int32;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = reportsPeriods.CatchOnEntryMinimumPeriode;
            dbParams[index].Type = System.Data.DbType.Double;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = reportsPeriods.CatchOnEntryMaximumPeriode;
            dbParams[index].Type = System.Data.DbType.Double;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = reportsPeriods.CatchOnExitMinimumPeriode;
            dbParams[index].Type = System.Data.DbType.Double;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = reportsPeriods.CatchOnExitMaximumPeriode;
            dbParams[index].Type = System.Data.DbType.Double;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = reportsPeriods.CatchFirstReport;
            dbParams[index].Type = System.Data.DbType.Double;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            // CatchDayOfWeek is the only text column, while the four periods and CatchFirstReport
            // are sent as doubles.
            dbParams[index].Value = reportsPeriods.CatchDayOfWeek;
            dbParams[index].Type = System.Data.DbType.String;
        }

        #endregion


        #region Find methods

        public AreaReportPeriodes Find(int id)
        {
            // Finds a row by its id through the base lookup and casts the result to
            // AreaReportPeriodes.
            return (AreaReportPeriodes)base.AbstractFind(id);
        }

        #endregion Find methods
    }//class
}//ns
