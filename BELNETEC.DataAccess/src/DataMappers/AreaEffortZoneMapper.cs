/*
 * Effort zone variant of AreaMapper that names the effort zone area table and its restrictions
 * table. DoLoad creates an AreaEffortZone, stamps it with the row's ID and lets DoAreaLoad fill
 * the shared columns. The public list methods call the protected AreaMapper versions and cast each
 * Area back to AreaEffortZone.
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
    public class AreaEffortZoneMapper : AreaMapper
    {
        #region Singleton

        static private AreaEffortZoneMapper instance;

        protected AreaEffortZoneMapper()
        {
        }

        static public AreaEffortZoneMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaEffortZoneMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            get { return "Areas (EffortZones)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (EffortZones) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaEffortZone); }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        #endregion

        #region Override(s)

        /// <summary>
        /// The ID comes from the caller, narrowed from long to int, and not from the reader,
        /// because DoAreaLoad starts reading at position 1.
        /// </summary>
        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaEffortZone domainObj = new AreaEffortZone();
            domainObj.ID = (int)id;
            return DoAreaLoad(domainObj, dataReader);
        }

        #endregion

        /// <summary>
        /// Returns only the areas whose IsTopNode is true, after the base has linked parents.
        /// </summary>
        public new List<AreaEffortZone> LoadAllTopAreas()
        {
            List<Area> all = base.LoadAllTopAreas();
            return all.ConvertAll<AreaEffortZone>(AreaToAreaEffortZone);
        }

        public new List<AreaEffortZone> LoadAllAreas()
        {
            List<Area> all = base.LoadAllAreas();
            return all.ConvertAll<AreaEffortZone>(AreaToAreaEffortZone);
        }

        #region Converter Methods

        /// <summary>
        /// Cannot fail for areas built by this mapper's DoLoad, which always creates an
        /// AreaEffortZone.
        /// </summary>
        protected static AreaEffortZone AreaToAreaEffortZone(Area obj)
        {
            return (AreaEffortZone)obj;
        }

        #endregion
    }
}
