/*
 * Maps the ControlPoints table, with its Code and Name columns, to ControlPoint objects from the
 * protocol model. DoLoad reads the two text columns by position and, unlike the other mappers
 * here, catches any read error, logs it and returns null instead of throwing. DoInsertOrUpdate
 * writes the same two columns, and Find and LoadAll wrap the base lookups with a cast.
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
	/// Summary description for ControlPointsMapper.
	/// </summary>
	public class ControlPointsMapper : AbstractMapper
	{
		#region Instance/Constructor

		private static ControlPointsMapper instance;

		protected ControlPointsMapper() {}

		public static ControlPointsMapper Instance
		{
			get 
			{ 
				if(instance == null)
				{
					instance = new ControlPointsMapper();
				}
				return instance;
			}
		}
		#endregion

		#region Overrided Proprieties
		
		protected override string TableName
		{
			get { return "ControlPoints"; }
		}
	
		protected override string[] TableColumnsNames
		{
			get 
			{ 
				return new string[] {
										"Code",
										"Name" }; 
			}
		}	

		public override bool AutoID
		{
			get { return false;	}
		}
	
		protected override Type DomainObjectType
		{
			get { return typeof(BELNETEC.LORVORIX.Protocol.Model.ControlPoint); }
		}
		#endregion
			
		#region Overrided Members

		/// <summary>
		/// After the pre-increments, Code comes from column 1 and Name from column 2; column 0 is
		/// not read here.
		/// </summary>
		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{				
			BELNETEC.LORVORIX.Protocol.Model.ControlPoint cp = new BELNETEC.LORVORIX.Protocol.Model.ControlPoint();
			
			try
			{
				int colIndex = 0;

				if(!dataReader.IsDBNull(++colIndex))
				{
					cp.Code = dataReader.GetString(colIndex);			
				}
				if(!dataReader.IsDBNull(++colIndex))
				{
					cp.Name = dataReader.GetString(colIndex);			
				}
			}
			catch(Exception e)
			{
				// On any failure, such as a non-string value in either column, the error is logged
				// and null is returned, so a caller of DoLoad gets null instead of an exception.
				Logger.WriteError(e);
				cp = null;
			}
			return cp;
		}
		protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
		{
			BELNETEC.LORVORIX.Protocol.Model.ControlPoint cp = (BELNETEC.LORVORIX.Protocol.Model.ControlPoint)subject;
			
			dbParams = new DBParameter[this.TableColumnsNames.Length];
		
			int colIndex = 0;

			// Parameters are "@Code" and "@Name", built from TableColumnsNames in order.
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = cp.Code;		
			dbParams[colIndex].Type = DbType.String;

			colIndex++;
			dbParams[colIndex].Name = "@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = cp.Name;		
			dbParams[colIndex].Type = DbType.String;

		}

		#endregion
	
		#region Specific SELECTS
		
		public BELNETEC.LORVORIX.Protocol.Model.ControlPoint Find(long id)
		{
			return (BELNETEC.LORVORIX.Protocol.Model.ControlPoint)AbstractFind(id);
		}

		/// <summary>
		/// Each loaded object is cast through UnboxFromDomainObject; a null element stays null
		/// after the cast.
		/// </summary>
		public List<BELNETEC.LORVORIX.Protocol.Model.ControlPoint> LoadAll()
		{
			List<BELNETEC.LORVORIX.Protocol.Model.ControlPoint> list = AbstractLoadAll().ConvertAll<BELNETEC.LORVORIX.Protocol.Model.ControlPoint>(new Converter<DomainObject, BELNETEC.LORVORIX.Protocol.Model.ControlPoint>(UnboxFromDomainObject));
			return list;
		}
		#endregion
		
		#region Private/Protected methods

		private static BELNETEC.LORVORIX.Protocol.Model.ControlPoint UnboxFromDomainObject(DomainObject domainObj)
		{
			return (BELNETEC.LORVORIX.Protocol.Model.ControlPoint)domainObj;

		}

		#endregion
	}
}
