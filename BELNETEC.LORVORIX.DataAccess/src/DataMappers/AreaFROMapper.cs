/*
 * Maps FRO areas from "Areas (FROs)", with report-group restrictions taken from the matching
 * restrictions table. Loading, parent linking and restriction handling come from AreaMapper. This
 * class names the tables, creates AreaFRO objects and casts the base lists.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaFROMapper : AreaMapper
    {
        private static AreaFROMapper instance;

        protected AreaFROMapper() : base()
        {
        }

        public static AreaFROMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaFROMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "Areas (FROs)";

        protected override string RestrictionsTableName => "Areas (FROs) - Restrictions";

        protected override Type DomainObjectType => typeof(AreaFRO);

        public override bool AutoID => false;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaFRO obj = new AreaFRO();
            // The boxed id must be an int, or the cast throws. DoAreaLoad fills the remaining
            // fields.
            obj.ID = (int)id;

            return DoAreaLoad(obj, dataReader);
        }

        public List<AreaFRO> LoadAllTopAreas()
        {
            List<Area> areas = base.LoadAllTopAreas();
            // Parents and valid report groups come already set from the base call; only the
            // element type changes.
            return areas.ConvertAll(new Converter<Area, AreaFRO>(AreaToAreaFRO));
        }

        public List<AreaFRO> LoadAllAreas()
        {
            List<Area> areas = base.LoadAllAreas();
            return areas.ConvertAll(new Converter<Area, AreaFRO>(AreaToAreaFRO));
        }

        protected static AreaFRO AreaToAreaFRO(Area obj)
        {
            return (AreaFRO)obj;
        }
    }
}
