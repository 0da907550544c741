/*
 * Maps rows of the economic zone areas table to AreaEconomicZone objects, reusing AreaMapper for
 * column handling, parent links and restrictions. DoLoad builds the typed object, sets its ID and
 * hands it to DoAreaLoad. Areas built this way are AreaEconomicZone objects, which the two list
 * methods rely on when casting the base lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

using BELNETEC.DataAccess.UnitOfWork;
using BELNETEC.DataAccess.DataMappers.Helpers;

namespace BELNETEC.DataAccess.DataMappers
{
    public class AreaEconomicZoneMapper : AreaMapper
    {
        #region Singleton

        static private AreaEconomicZoneMapper instance;

        protected AreaEconomicZoneMapper()
        {
        }

        static public AreaEconomicZoneMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaEconomicZoneMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            // Used as the main table, while RestrictionsTableName names the companion table that
            // AreaMapper reads for report destination group restrictions.
            get { return "Areas (EconomicZones)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (EconomicZones) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaEconomicZone); }
        }

        /// <summary>
        /// False here, as in the other area mappers, while AreaColorMapper and
        /// AreaDelimitationMapper return true.
        /// </summary>
        public override bool AutoID
        {
            get { return false; }
        }

        #endregion

        #region Override(s)

        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaEconomicZone domainObj = new AreaEconomicZone();
            domainObj.ID = (int)id;
            return DoAreaLoad(domainObj, dataReader);
        }

        #endregion

        /// <summary>
        /// Hides the protected base method with new so callers get a typed public list. Parents and
        /// valid groups are already set by the base before the cast.
        /// </summary>
        public new List<AreaEconomicZone> LoadAllTopAreas()
        {
            List<Area> all = base.LoadAllTopAreas();
            return all.ConvertAll<AreaEconomicZone>(AreaToAreaEconomicZone);
        }

        public new List<AreaEconomicZone> LoadAllAreas()
        {
            List<Area> all = base.LoadAllAreas();
            return all.ConvertAll<AreaEconomicZone>(AreaToAreaEconomicZone);
        }

        #region Converter Methods

        protected static AreaEconomicZone AreaToAreaEconomicZone(Area obj)
        {
            return (AreaEconomicZone)obj;
        }

        #endregion
    }
}
