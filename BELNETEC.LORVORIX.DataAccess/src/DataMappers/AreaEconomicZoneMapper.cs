/*
 * Maps economic-zone areas from "Areas (EconomicZones)", with report-group restrictions taken from
 * the matching restrictions table. AreaMapper does the row reading, parent linking and restriction
 * loading. This class supplies the names, creates AreaEconomicZone objects and casts the base
 * lists. It has no typed Find, so callers use AreaMapper.Find and cast the result.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaEconomicZoneMapper : AreaMapper
    {
        private static AreaEconomicZoneMapper instance;

        protected AreaEconomicZoneMapper() : base()
        {
        }

        public static AreaEconomicZoneMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaEconomicZoneMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "Areas (EconomicZones)";

        protected override string RestrictionsTableName => "Areas (EconomicZones) - Restrictions";

        protected override Type DomainObjectType => typeof(AreaEconomicZone);

        public override bool AutoID => false;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaEconomicZone obj = new AreaEconomicZone();
            // The boxed id must be an int, or the cast throws. DoAreaLoad fills every other field.
            obj.ID = (int)id;

            return DoAreaLoad(obj, dataReader);
        }

        public List<AreaEconomicZone> LoadAllTopAreas()
        {
            List<Area> areas = base.LoadAllTopAreas();
            // Parents and valid report groups are already set by the base call; only the element
            // type changes.
            return areas.ConvertAll(new Converter<Area, AreaEconomicZone>(AreaToAreaEconomicZone));
        }

        public List<AreaEconomicZone> LoadAllAreas()
        {
            List<Area> areas = base.LoadAllAreas();
            return areas.ConvertAll(new Converter<Area, AreaEconomicZone>(AreaToAreaEconomicZone));
        }

        protected static AreaEconomicZone AreaToAreaEconomicZone(Area obj)
        {
            return (AreaEconomicZone)obj;
        }
    }
}
