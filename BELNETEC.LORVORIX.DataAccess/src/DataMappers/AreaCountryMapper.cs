/*
 * Maps country areas from the "Areas (Countries)" table, with each report group's allowed areas
 * taken from the matching restrictions table. This class supplies only the table names, creates
 * AreaCountry objects and casts results. AreaMapper does the column reading, parent linking and
 * restriction loading.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaCountryMapper : AreaMapper
    {
        private static AreaCountryMapper instance;

        protected AreaCountryMapper() : base()
        {
        }

        public static AreaCountryMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaCountryMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "Areas (Countries)";

        protected override string RestrictionsTableName => "Areas (Countries) - Restrictions";

        protected override Type DomainObjectType => typeof(AreaCountry);

        public override bool AutoID => false;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaCountry obj = new AreaCountry();
            // The id must be a boxed int, or this cast throws InvalidCastException. DoAreaLoad
            // then fills the remaining fields.
            obj.ID = (int)id;

            return DoAreaLoad(obj, dataReader);
        }


        public AreaCountry Find(int id)
        {
            // This goes through AreaMapper.Find, so the parent chain is resolved as well.
            return (AreaCountry)Find(id, null);
        }

        public List<AreaCountry> LoadAllTopAreas()
        {
            List<Area> areas = base.LoadAllTopAreas();
            // The base list already has parents and valid report groups set. Each element is only
            // cast to AreaCountry, and the cast throws if an element is another Area type.
            return areas.ConvertAll(new Converter<Area, AreaCountry>(AreaToAreaCountry));
        }

        public List<AreaCountry> LoadAllAreas()
        {
            List<Area> areas = base.LoadAllAreas();
            return areas.ConvertAll(new Converter<Area, AreaCountry>(AreaToAreaCountry));
        }

        protected static AreaCountry AreaToAreaCountry(Area obj)
        {
            return (AreaCountry)obj;
        }
    }

}
