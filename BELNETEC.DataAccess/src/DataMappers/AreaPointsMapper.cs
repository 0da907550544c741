/*
 * Loads the vertices of area delimitations from the AreaDelimitationVertices table as AreaPoint
 * objects; this mapper has no write path. While DoLoad reads rows, it also files each point under
 * its delimitation ID in the delimitationPoints cache. Find can then answer later requests for the
 * same delimitation without a query. LoadAll empties that cache before a full load, and Find sorts
 * the list before returning it.
 */
using System.Collections;
using System.Data.Common;
using System.Data;
using System.Collections.Generic;

using BELNETEC.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using System;

namespace BELNETEC.DataAccess.DataMappers
{
	/// <summary>
	/// Summary description for AreaPointsMapper.
	/// </summary>
	public class AreaPointsMapper : AbstractMapper
	{
		#region Instance/Constructor

		private static AreaPointsMapper instance;

		protected AreaPointsMapper() {}

		public static AreaPointsMapper Instance
		{
			get 
			{ 
				if(instance==null)
				{
					instance = new AreaPointsMapper();
				}
				return instance;
			}
		}


		#endregion

		#region Overrided Proprieties
		
		protected override string TableName
		{
			get { return "AreaDelimitationVertices"; }
		}

		protected override string[] TableColumnsNames
		{
			get 
			{ 
				return new string[] {
										"DelimitationID",
										"VertexID",
										"Latitude",										
										"Longitude"
									}; 
			}
		}	


		protected override Type DomainObjectType
		{
			get { return typeof(AreaPoint); }
		}

		public override bool AutoID
		{
			get { return true; }
		}
		#endregion

		#region protected override load/save operations

		/// <summary>
		/// The value in column 1 is used as the delimitation key, and the point is added to that
		/// key's list before its other fields are set. Later columns give PointOrder (2), Latitude
		/// (3) and Longitude (4). A row whose key is null is still returned but is not cached.
		/// </summary>
		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{
			AreaPoint point = new AreaPoint();
			int colIndex = 1;  // skip column 0 because is the parentID: DelimitationID

			if(!dataReader.IsDBNull(colIndex))
			{
			   int delitID = dataReader.GetInt32(colIndex);	  
			   if (!delimitationPoints.ContainsKey(delitID))
			   {
				   List<AreaPoint> tmpList = new List<AreaPoint>();
				   tmpList.Add(point);
					delimitationPoints.Add(delitID, tmpList);
			   }
			   else
				   ((List<AreaPoint>)delimitationPoints[delitID]).Add(point);
			}

			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				point.PointOrder = dataReader.GetInt32(colIndex); 			
			}

			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				point.Latitude = dataReader.GetDouble(colIndex); 
			}

			colIndex++;
			if(!dataReader.IsDBNull(colIndex))
			{
				point.Longitude = dataReader.GetDouble(colIndex); 
			}

			return point;
		}
		protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
		{
			// Saving is not supported by this mapper
			throw new NotSupportedException();
		}

		#endregion

		#region Specific SELECTS

		/// <summary>
		/// When the delimitation is already cached, the cached list object itself is returned, so
		/// no query runs and later changes to the table are not seen until LoadAll clears the
		/// cache. Otherwise a parameterised SELECT on DelimitationID fetches the rows.
		/// </summary>
		public List<AreaPoint> Find(int delimitationID)
		{
			List<AreaPoint> points = null;
			if (delimitationPoints.ContainsKey(delimitationID))
			{
				points = (List<AreaPoint>)delimitationPoints[delimitationID];
			}
			else
			{
				// select points for zone delitmitationID
				string sql = "SELECT * FROM [" + this.TableName + "]";
				sql += " WHERE " + this.TableColumnsNames[0] + " = @" + this.TableColumnsNames[0];

				DBParameter[] parameters = new DBParameter[1];
				parameters[0].Name = "@" + this.TableColumnsNames[0];
				parameters[0].Value = delimitationID;
				parameters[0].Type = DbType.Int32;
		
				List<DomainObject> domainObjList = this.SQLExecuteQuery(sql, parameters);
				points = domainObjList.ConvertAll(new Converter<DomainObject,AreaPoint>(DomainObjectToAreaPoint));
			}
			// Sorting uses AreaPoint's own comparison and reorders the list in place, so a cached
			// list is reordered too.
			points.Sort();		// ensure that points are in order !!!!
			return points;

		}
		
		public List<AreaPoint> LoadAll()
		{
			delimitationPoints.Clear();
			List<AreaPoint> points = AbstractLoadAll().ConvertAll(
				new Converter<DomainObject,AreaPoint>(DomainObjectToAreaPoint));
			return points;
		}


		#endregion

		#region Private/protected methods

		private static AreaPoint DomainObjectToAreaPoint(DomainObject domainObj)
		{
			return (AreaPoint)domainObj;
		}

		/// <summary>
		/// Keys are delimitation IDs as int and values are List&lt;AreaPoint&gt;; the cache is
		/// filled only in DoLoad and cleared only in LoadAll.
		/// </summary>
		private Hashtable delimitationPoints = new Hashtable();

		#endregion
	}
}
