/*
 * Maps the CCIReportResponseErrors table, which has one mapped column, Description_PT, to
 * CCIReportResponseError objects, with AutoID set to false. DoLoad reads that column and
 * DoInsertOrUpdate writes it back as a single parameter. Find loads one entry by ID and LoadAll
 * loads all of them, casting each DomainObject to the concrete type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BELNETEC.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
	/// <summary>
	/// Summary description for CCIReportResponseErrorsMapper.
	/// </summary>
	public class CCIReportResponseErrorsMapper : AbstractMapper
	{
		#region Instance/Constructor

		private static CCIReportResponseErrorsMapper instance;

		protected CCIReportResponseErrorsMapper() {}

		public static CCIReportResponseErrorsMapper Instance
		{
			get 
			{ 
				if(instance == null)
				{
					instance = new CCIReportResponseErrorsMapper();
				}
				return instance;
			}
		}
		#endregion

		#region Overrided Proprieties
		
		protected override string TableName
		{
			get { return "CCIReportResponseErrors"; }
		}
	
		protected override string[] TableColumnsNames
		{
			get 
			{ 
				return new string[] {
										"Description_PT" }; 
			}
		}	

		public override bool AutoID
		{
			get { return false;	}
		}
	
		protected override System.Type DomainObjectType
		{
			get { return typeof(CCIReportResponseError); }
		}
		#endregion
			
		#region Overrided Members

		/// <summary>
		/// The pre-increment skips column 0, so Description_PT is read from column 1; a null there
		/// leaves the description unset.
		/// </summary>
		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{				
			CCIReportResponseError cp = new CCIReportResponseError();

            int colIndex = 0;

            if (!dataReader.IsDBNull(++colIndex))
            {
                cp.Description_PT = dataReader.GetString(colIndex);
            }
			return cp;
		}
		protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
		{
			CCIReportResponseError cp = (CCIReportResponseError)subject;
			
			dbParams = new DBParameter[this.TableColumnsNames.Length];

			int colIndex = 0;

			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
            dbParams[colIndex].Value = cp.Description_PT;
			dbParams[colIndex].Type = DbType.String;
		}

		#endregion
	
		#region Specific SELECTS
		
		/// <summary>
		/// Returns the base lookup cast to CCIReportResponseError; a null from the base stays null
		/// after the cast.
		/// </summary>
		public CCIReportResponseError Find(long id)
		{
			return (CCIReportResponseError)AbstractFind(id);
		}

		/// <summary>
		/// ConvertAll with UnboxFromDomainObject casts each loaded object; an object of another
		/// type would raise InvalidCastException.
		/// </summary>
		public List<CCIReportResponseError> LoadAll()
		{
			List<CCIReportResponseError> list = AbstractLoadAll().ConvertAll<CCIReportResponseError>(new Converter<DomainObject, CCIReportResponseError>(UnboxFromDomainObject));
			return list;
		}
		#endregion
		
		#region Private/Protected methods

		private static CCIReportResponseError UnboxFromDomainObject(DomainObject domainObj)
		{
			return (CCIReportResponseError)domainObj;

		}

		#endregion
	}
}
