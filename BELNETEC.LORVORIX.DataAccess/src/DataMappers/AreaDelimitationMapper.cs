/*
 * Loads rectangular latitude/longitude bounds from the AreaDelimitations table into
 * AreaDelimitation objects. AreaMapper calls Find with an area's DelimitationID to fill its
 * BoundaryRect, using the same ID it passes to AreaPointsMapper for the outline points. LoadAll
 * returns every row through AbstractLoadAll.
 */
using System.Data;
using System;
using System.Collections.Generic;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using System.Data.Common;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaDelimitationMapper : AbstractMapper
    {
        private static AreaDelimitationMapper instance;

        protected AreaDelimitationMapper() : base()
        {
        }

        public static AreaDelimitationMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaDelimitationMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "AreaDelimitations";

        /// <summary>
        /// These columns are read in this order from reader indexes 1 to 4: minimum latitude,
        /// minimum longitude, maximum latitude, maximum longitude.
        /// </summary>
        protected override string[] TableColumnsNames => new string[] { "LatitudeMin", "LongitudeMin", "LatitudeMax", "LongitudeMax" };

        protected override Type DomainObjectType => typeof(AreaDelimitation);

        public override bool AutoID => true;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaDelimitation obj = new AreaDelimitation();
            // Index 0 is skipped because the id reaches DoLoadObject as a parameter.
            int pos = 1;

            // A NULL bound leaves that property at the value the AreaDelimitation constructor
            // gives it.
            if (!dataReader.IsDBNull(pos))
            {
                obj.MinLat = dataReader.GetDouble(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.MinLon = dataReader.GetDouble(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.MaxLat = dataReader.GetDouble(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.MaxLon = dataReader.GetDouble(pos);
            }

            return obj;
        }

        public AreaDelimitation Find(int delimitationID)
        {
            return (AreaDelimitation)AbstractFind(delimitationID);
        }

        public List<AreaDelimitation> LoadAll()
        {
            // Each loaded object is cast, and an object of another type would throw
            // InvalidCastException.
            return AbstractLoadAll().ConvertAll<AreaDelimitation>(
                new Converter<object, AreaDelimitation>(DomainObjectToAreaDelimitation)
            );
        }

        private static AreaDelimitation DomainObjectToAreaDelimitation(object domainObj)
        {
            return (AreaDelimitation)domainObj;
        }

    }
}
