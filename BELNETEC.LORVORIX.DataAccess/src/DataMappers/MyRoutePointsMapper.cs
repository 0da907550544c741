/*
 * Stores and queries GPS route points in the MyRoute table, each with a latitude, longitude, time
 * and trip ID. DoLoadObject fills a RoutePoint by column name and takes PointOrder from the id
 * argument, and DoInsertOrUpdate builds four typed parameters for writes. FindAllForTripID,
 * FindForTripIDByDateRange and FindForTripIDByDate run their own SQL through SQLExecuteQuery, each
 * filtered by trip and ordered by ID. The last of these then picks, in memory, the point whose
 * time is closest to a target. Like the other mappers, it is reached through a single instance
 * created on first use.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Model.GIS;
using System.Data;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;
using System.Data.Common;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class MyRoutePointsMapper : AbstractMapper
    {
        static MyRoutePointsMapper instance;

        protected MyRoutePointsMapper()
        {
        }



        //
        // Public Properties
        //

        // singleton
        public static MyRoutePointsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MyRoutePointsMapper();
                }

                return instance;
            }
        }

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "MyRoute"; }
        }

        /// <summary>
        /// Database columns names
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[]
			    {
					"Latitude",
                    "Longitude",
                    "DateTime",
                    "TripID"
			    };
            }
        }

        /// <summary>
        /// Model object type
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(RoutePoint); }
        }

        public override bool AutoID
        {
            get
            {
                // Auto ID
                return true;
            }
        }


        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            RoutePoint mrPoint = new RoutePoint();

            // The (int) cast unboxes id, so id must arrive as a boxed int; a boxed long or any
            // other numeric type throws InvalidCastException.
            mrPoint.PointOrder = (int)id;

            // Columns are found by name with GetOrdinal, so their position in the result set does
            // not matter, unlike in the ordinal-based mappers. A column name that is absent makes
            // GetOrdinal throw.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("Latitude")))
                mrPoint.Latitude = dataReader.GetDouble(dataReader.GetOrdinal("Latitude"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("Longitude")))
                mrPoint.Longitude = dataReader.GetDouble(dataReader.GetOrdinal("Longitude"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("DateTime")))
                mrPoint.DateTime = dataReader.GetDateTime(dataReader.GetOrdinal("DateTime"));
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("TripID")))
                mrPoint.TripID = dataReader.GetInt32(dataReader.GetOrdinal("TripID"));

            return mrPoint;
        }


        /// <summary>
        /// Populate database CRUD parameters with domain object data.
        /// </summary>
        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            RoutePoint location = (RoutePoint)subject;

            dbParams = new DBParameter[TableColumnsNames.Length];

            int count = 0;
            // Parameter names are spelled out here and must stay in step with the entries of
            // TableColumnsNames, which only sets the array size.
            dbParams[count].Name = "@Latitude";
            dbParams[count].Value = location.Latitude;
            dbParams[count].Type = DbType.Double;
            count++;
            dbParams[count].Name = "@Longitude";
            dbParams[count].Value = location.Longitude;
            dbParams[count].Type = DbType.Double;
            count++;
            dbParams[count].Name = "@DateTime";
            // Sent as a DateTime value, not as text.
            dbParams[count].Value = location.DateTime;
            dbParams[count].Type = DbType.DateTime;
            count++;
            dbParams[count].Name = "@TripID";
            dbParams[count].Value = location.TripID;
            dbParams[count].Type = DbType.Int32;
        }





        public RoutePoint Find(int id)
        {
            return (RoutePoint)AbstractFind(id);
        }

        public List<RoutePoint> LoadAll()
        {
            return AbstractLoadAll().ConvertAll<RoutePoint>((obj) => { return (RoutePoint)obj; });
        }

        public List<RoutePoint> FindAllForTripID(int tripID)
        {
            DBParameter[] parameters = new DBParameter[1]{
                 new DBParameter("@TripID",tripID,DbType.Int32)};
            // The table name is joined into the SQL text, while the trip ID travels as a
            // parameter; rows come back ordered by ID.
            string query = "SELECT * FROM [" + TableName + "] " +
                "WHERE TripID = @TripID " +
                "ORDER BY ID ";

            return SQLExecuteQuery(query, parameters).ConvertAll<RoutePoint>((obj) => { return (RoutePoint)obj; });
        }

        public List<RoutePoint> FindForTripIDByDateRange(int tripID, DateTime start, DateTime end)
        {
            // Bounds go as whole-second text: a query parameter is bound as DBTimeStamp, which Jet
            // refuses with a fraction of a second (inserts are bound as OleDbType.Date).
            DBParameter[] parameters = new DBParameter[3]{
                 new DBParameter("@TripID",tripID,DbType.Int32),
                 new DBParameter("@DateMin",start.ToString(),DbType.DateTime),
                 new DBParameter("@DateMax",end.ToString(),DbType.DateTime)};
            // Both bounds are strict, so a point stamped exactly at a bound is left out. Because
            // the bounds lose their fraction of a second, a start of 10:00:00.700 becomes
            // 10:00:00, and a point at 10:00:00.300 still passes DateTime > @DateMin.
            string query = "SELECT * FROM [" + TableName + "] " +
                "WHERE TripID = @TripID " +
                "AND DateTime > @DateMin " +
                "AND DateTime < @DateMax " +
                "ORDER BY ID ";

            // The as operator yields null instead of throwing for any object that is not a
            // RoutePoint.
            var list = SQLExecuteQuery(query, parameters).ConvertAll<RoutePoint>((obj) => { return (obj as RoutePoint); });
            return list;
        }

        /// <summary>
        /// Find the GPS Route Point nearest the given date within the range given.
        /// </summary>
        public RoutePoint FindForTripIDByDate(int tripID, DateTime date, TimeSpan range)
        {
            // The window runs from date minus range to date plus range; for example, 12:00:00 with
            // a 5-minute range gives 11:55:00 to 12:05:00, both ends exclusive. A negative range
            // puts the minimum above the maximum, so no row matches and the method returns null.
            DBParameter[] parameters = new DBParameter[3]{
                 new DBParameter("@TripID",tripID,DbType.Int32),
                 new DBParameter("@DateMin",(date-range).ToString(),DbType.DateTime),
                 new DBParameter("@DateMax",(date+range).ToString(),DbType.DateTime)};
            string query = "SELECT * FROM [" + TableName + "] " +
                "WHERE TripID = @TripID " +
                "AND DateTime > @DateMin " +
                "AND DateTime < @DateMax " +
                "ORDER BY ID";

            var list = SQLExecuteQuery(query, parameters).ConvertAll<RoutePoint>((obj) => { return (obj as RoutePoint); });

            RoutePoint result = null;
            
            // A linear scan for the smallest absolute time difference. With points at 11:58:00 and
            // 12:01:00 and a target of 12:00:00, the differences are 120 and 60 seconds, so
            // 12:01:00 is kept. The comparison is strict, so on a tie the point earlier in ID
            // order wins.
            foreach(RoutePoint rp in list)
            {
                if (result == null)
                {
                    result = rp;
                    continue;
                }

                if (Math.Abs((rp.DateTime-date).TotalSeconds) < Math.Abs((result.DateTime - date).TotalSeconds))
                {
                    result = rp;
                    continue;
                }
            }

            // Returns null when no point falls inside the window.
            return result;
        }
    }
}
