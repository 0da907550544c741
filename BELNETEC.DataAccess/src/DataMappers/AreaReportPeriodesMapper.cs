/*
 * Reads and writes the report-period settings of an area in the AreaReportPeriodes table. DoLoad
 * fills an AreaReportPeriodes object from a row by column position. DoInsertOrUpdate builds one
 * parameter for each of the seven names in TableColumnsNames, in the same order. Loading never
 * sets the owning area; only writing uses it, to fill AreaID.
 */
using System.Data;
using System.Data.Common;

using BELNETEC.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model.GIS;
using System;

namespace BELNETEC.DataAccess.DataMappers
{
	/// <summary>
	/// Summary description for AreaReportPeriodesMapper.
	/// </summary>
	public class AreaReportPeriodesMapper : AbstractMapper
	{
		#region Instance/Constructor

		static AreaReportPeriodesMapper instance;

		protected AreaReportPeriodesMapper() {}

		public static AreaReportPeriodesMapper Instance
		{
			get 
			{ 
				if(instance == null)
				{
					instance = new AreaReportPeriodesMapper();
				}
				return instance;
			}
		}

		#endregion

		#region Overrided Proprieties
		
		protected override string TableName
		{
			get { return "AreaReportPeriodes"; }
		}
	
		protected override string[] TableColumnsNames
		{
			get 
			{ 
				return new string[] {
										"AreaID",
										"CatchOnEntryMinimumPeriode",
										"CatchOnEntryMaximumPeriode",
										"CatchOnExitMinimumPeriode",
										"CatchOnExitMaximumPeriode",
                                        "CatchFirstReport",
                                        "CatchDayOfWeek"
									}; 
			}
		}	
	
		protected override Type DomainObjectType
		{
			get { return typeof(AreaReportPeriodes); }
		}

		public override bool AutoID
		{
			get { return true;	}
		}
		#endregion
			
		#region Overrided Members

		/// <summary>
		/// Reading starts at column 2, so columns 0 and 1 are not mapped here. Columns 2 to 6 are
		/// read as doubles into the five Catch period values, and column 7 as the CatchDayOfWeek
		/// string. Any null column leaves that property at its default.
		/// </summary>
		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{				
			AreaReportPeriodes reportPeriode = new AreaReportPeriodes();
			int colIndex = 2;

			if(!dataReader.IsDBNull(colIndex))
			{
				reportPeriode.CatchOnEntryMinimumPeriode = dataReader.GetDouble(colIndex);			
			}
			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				reportPeriode.CatchOnEntryMaximumPeriode = dataReader.GetDouble(colIndex);			
			}
			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				reportPeriode.CatchOnExitMinimumPeriode = dataReader.GetDouble(colIndex);			
			}
			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				reportPeriode.CatchOnExitMaximumPeriode = dataReader.GetDouble(colIndex);			
			}
			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				reportPeriode.CatchFirstReport = dataReader.GetDouble(colIndex);
			}
            colIndex++;
            if (!dataReader.IsDBNull(colIndex))
            {
                reportPeriode.CatchDayOfWeek = dataReader.GetString(colIndex);
            }
            return reportPeriode;
		}
		/// <summary>
		/// The array length comes from TableColumnsNames, so adding a name there needs a matching
		/// block here, or the extra entries are never filled.
		/// </summary>
		protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
		{
			AreaReportPeriodes reportPeriode = (AreaReportPeriodes)subject;

			dbParams = new DBParameter[this.TableColumnsNames.Length];

			int colIndex = 0;

			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			// AreaID is the only parameter that can be sent as DBNull; the period values and the
			// day string are passed exactly as the properties hold them.
			if (reportPeriode.OwnerArea != null)
				dbParams[colIndex].Value = reportPeriode.OwnerArea.ID;
			else
				dbParams[colIndex].Value = System.DBNull.Value;
			dbParams[colIndex].Type = DbType.Int32;
			colIndex++;
			
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = reportPeriode.CatchOnEntryMinimumPeriode;
			dbParams[colIndex].Type = DbType.Double;
			colIndex++;
			
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = reportPeriode.CatchOnEntryMaximumPeriode;
			dbParams[colIndex].Type = DbType.Double;
			colIndex++;
			
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = reportPeriode.CatchOnExitMinimumPeriode;
			dbParams[colIndex].Type = DbType.Double;
			colIndex++;
			
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = reportPeriode.CatchOnExitMaximumPeriode;
			dbParams[colIndex].Type = DbType.Double;
			colIndex++;

            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = reportPeriode.CatchFirstReport;
			dbParams[colIndex].Type = DbType.Double;
			colIndex++;

            dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            // CatchDayOfWeek is stored as text, matching the GetString read in DoLoad.
            dbParams[colIndex].Value = reportPeriode.CatchDayOfWeek;
			dbParams[colIndex].Type = DbType.String;
        }
		#endregion

		#region Specific SELECTS

		/// <summary>
		/// Looks up one row by ID through the base class and casts the result to
		/// AreaReportPeriodes; a null result stays null after the cast.
		/// </summary>
		public AreaReportPeriodes Find(int id)
		{
			return (AreaReportPeriodes)AbstractFind(id);
		}

		#endregion
	}
}
