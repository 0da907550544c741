/*
 * Maps effort-zone areas from "Areas (EffortZones)", with report-group restrictions taken from the
 * matching restrictions table. AreaMapper does all row reading, parent linking and restriction
 * loading. This class only supplies names, creates AreaEffortZone objects and narrows the base
 * lists by casting.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaEffortZoneMapper : AreaMapper
    {
        private static AreaEffortZoneMapper instance;

        protected AreaEffortZoneMapper() : base()
        {
        }

        public static AreaEffortZoneMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaEffortZoneMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "Areas (EffortZones)";

        protected override string RestrictionsTableName => "Areas (EffortZones) - Restrictions";

        protected override Type DomainObjectType => typeof(AreaEffortZone);

        public override bool AutoID => false;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaEffortZone obj = new AreaEffortZone();
            // The boxed id must be an int, or this cast throws InvalidCastException.
            obj.ID = (int)id;

            return DoAreaLoad(obj, dataReader);
        }

        public List<AreaEffortZone> LoadAllTopAreas()
        {
            List<Area> areas = base.LoadAllTopAreas();
            // Parents and valid report groups come already set from the base call. Each element is
            // cast to AreaEffortZone.
            return areas.ConvertAll(new Converter<Area, AreaEffortZone>(AreaToAreaEffortZone));
        }

        public List<AreaEffortZone> LoadAllAreas()
        {
            List<Area> areas = base.LoadAllAreas();
            return areas.ConvertAll(new Converter<Area, AreaEffortZone>(AreaToAreaEffortZone));
        }

        protected static AreaEffortZone AreaToAreaEffortZone(Area obj)
        {
            return (AreaEffortZone)obj;
        }
    }
}
