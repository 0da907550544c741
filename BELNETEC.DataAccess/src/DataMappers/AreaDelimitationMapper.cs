/*
 * Maps rows of the AreaDelimitations table, each a latitude and longitude bounding box, to
 * AreaDelimitation objects and back. DoLoad and DoInsertOrUpdate walk the four columns in
 * TableColumnsNames order, minimums before maximums. AreaMapper looks up a box through Find using
 * an area's DelimitationID, the same ID it passes to AreaPointsMapper for the outline points.
 * LoadAll returns every row as a typed list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

using BELNETEC.DataAccess.UnitOfWork;
using BELNETEC.DataAccess.DataMappers.Helpers;

namespace BELNETEC.DataAccess.DataMappers
{
    public class AreaDelimitationMapper : AbstractMapper
    {
        #region Singleton

        /// <summary>
        /// Lazily created on the first read of Instance, and the protected constructor keeps other
        /// code from making more.
        /// </summary>
        static private AreaDelimitationMapper instance;

        protected AreaDelimitationMapper()
        {
        }

        static public AreaDelimitationMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaDelimitationMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            get { return "AreaDelimitations"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "LatitudeMin", "LongitudeMin", "LatitudeMax", "LongitudeMax" }; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaDelimitation); }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        #endregion

        #region Override(s)

        /// <summary>
        /// Columns are read from reader position 1 onward, from LatitudeMin into MinLat through
        /// LongitudeMax into MaxLon. A null column leaves that property as the new object has it.
        /// </summary>
        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaDelimitation areaDelimitation = new AreaDelimitation();
            int i = 1;
            if(!dataReader.IsDBNull(i))
                areaDelimitation.MinLat = dataReader.GetDouble(i);

            i++;
            if(!dataReader.IsDBNull(i))
                areaDelimitation.MinLon = dataReader.GetDouble(i);

            i++;
            if(!dataReader.IsDBNull(i))
                areaDelimitation.MaxLat = dataReader.GetDouble(i);

            i++;
            if(!dataReader.IsDBNull(i))
                areaDelimitation.MaxLon = dataReader.GetDouble(i);

            return areaDelimitation;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            AreaDelimitation areaDelimitation = (AreaDelimitation)subject;

            // Four Double parameters: @LatitudeMin, @LongitudeMin, @LatitudeMax and @LongitudeMax.
            // Their order must stay in step with TableColumnsNames, since each name is built from
            // the same index as its value.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaDelimitation.MinLat;
            dbParams[i].Type = DbType.Double;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaDelimitation.MinLon;
            dbParams[i].Type = DbType.Double;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaDelimitation.MaxLat;
            dbParams[i].Type = DbType.Double;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaDelimitation.MaxLon;
            dbParams[i].Type = DbType.Double;
        }

        #endregion

        /// <summary>
        /// The int ID is passed to AbstractFind and the result is cast to AreaDelimitation.
        /// </summary>
        public AreaDelimitation Find(int delimitationID)
        {
            return (AreaDelimitation)AbstractFind(delimitationID);
        }

        /// <summary>
        /// AbstractLoadAll yields DomainObject items, and ConvertAll casts each one through
        /// DomainObjectToAreaDelimitation, which throws InvalidCastException for any item that is
        /// not an AreaDelimitation.
        /// </summary>
        public List<AreaDelimitation> LoadAll()
        {
            return AbstractLoadAll().ConvertAll<AreaDelimitation>(DomainObjectToAreaDelimitation);
        }

        #region Converter Methods

        /// <summary>
        /// Static so it can serve as the Converter delegate for ConvertAll.
        /// </summary>
        static private AreaDelimitation DomainObjectToAreaDelimitation(DomainObject domainObj)
        {
            return (AreaDelimitation)domainObj;
        }
        #endregion
    }
}
