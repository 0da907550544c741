/*
 * Reads area delimitation vertices from AreaDelimitationVertices and keeps them grouped by
 * delimitation id in a cache that the row loader fills as it reads. Find answers from that cache
 * when it can, and otherwise queries only that delimitation's rows, whose loading also caches
 * them. LoadAll empties the cache and reloads every row, which rebuilds the whole cache. Writing
 * through this mapper is not supported.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaPointsMapper : AbstractMapper
    {
        private static AreaPointsMapper instance;
        /// <summary>
        /// Maps each delimitation id to the List&lt;AreaPoint&gt; loaded for it. It lives on the
        /// single shared instance, so its contents span all callers until LoadAll clears it.
        /// </summary>
        Hashtable delimitationPoints = new Hashtable();

        protected AreaPointsMapper() { }

        public static AreaPointsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaPointsMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "AreaDelimitationVertices"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "DelimitationID", "VertexID", "Latitude", "Longitude" }; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaPoint); }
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
            AreaPoint newObj = new AreaPoint();
            // Column 0 is skipped because the reads assume the row id comes first and the listed
            // columns follow in order, so DelimitationID is column 1 and Longitude is column 4.
            int index = 1;

            // A row with a null DelimitationID still yields a point, but that point is not added
            // to any cached group.
            if (!dataReader.IsDBNull(index))
            {
                int delId = dataReader.GetInt32(index);
                if (!delimitationPoints.ContainsKey(delId))
                {
                    List<AreaPoint> points = new List<AreaPoint>();
                    points.Add(newObj);
                    delimitationPoints.Add(delId, points);
                }
                else
                {
                    ((List<AreaPoint>)delimitationPoints[delId]).Add(newObj);
                }
            }
            index++;

            if (!dataReader.IsDBNull(index))
                newObj.PointOrder = dataReader.GetInt32(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.Latitude = dataReader.GetDouble(index);
            index++;
            if (!dataReader.IsDBNull(index))
                newObj.Longitude = dataReader.GetDouble(index);

            return newObj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            // Inserts and updates always throw NotSupportedException, so this mapper only reads.
            throw new NotSupportedException();
        }

        #endregion


        #region Find methods

        public List<AreaPoint> Find(int delimitationID)
        {
            List<AreaPoint> tempList = null;

            // A cached group is returned as the same list instance the cache holds, so the Sort
            // below reorders the cached list itself.
            if (delimitationPoints.ContainsKey(delimitationID))
            {
                tempList = ((List<AreaPoint>)delimitationPoints[delimitationID]);
            }
            else
            {
                // For id 7, this builds SELECT * FROM [AreaDelimitationVertices] WHERE
                // DelimitationID = @DelimitationID and binds 7 as an Int32 parameter.
                string sql = "SELECT * FROM [" + TableName + "] WHERE " +
                                        TableColumnsNames[0] + " = @" + TableColumnsNames[0];

                DBParameter[] dbParams = new DBParameter[1];
                dbParams[0].Name = "@" + TableColumnsNames[0];
                dbParams[0].Value = delimitationID;
                dbParams[0].Type = System.Data.DbType.Int32;

                List<object> temp = SQLExecuteQuery(sql, dbParams, null);
                tempList = temp.ConvertAll(DomainObjectToAreaPoint);
            }

            // The order comes from AreaPoint's own comparison, which List.Sort uses when it is
            // called without arguments.
            tempList.Sort();
            return tempList;
        }

        public List<AreaPoint> LoadAll()
        {
            // Clearing the cache first keeps points from being appended a second time to groups
            // that already exist, since the reload adds every row again.
            delimitationPoints.Clear();
            List<AreaPoint> tempList = base.AbstractLoadAll().ConvertAll(DomainObjectToAreaPoint);
            return tempList;
        }

        private static AreaPoint DomainObjectToAreaPoint(object domainObj)
        {
            return (AreaPoint)domainObj;
        }

        #endregion Find methods
    }//class
}//ns
