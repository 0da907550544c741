/*
 * Gives AreaMapper the FRO area table, its restrictions table and the AreaFRO type. Loading goes
 * through DoLoad, which builds an AreaFRO with the given ID before DoAreaLoad reads the rest of
 * the row. The new LoadAllTopAreas and LoadAllAreas expose the base results as AreaFRO lists.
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
    public class AreaFROMapper : AreaMapper
    {
        #region Singleton

        static private AreaFROMapper instance;

        protected AreaFROMapper()
        {
        }

        /// <summary>
        /// Creates the mapper on the first call and returns the same one afterwards.
        /// </summary>
        static public AreaFROMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaFROMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            get { return "Areas (FROs)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (FROs) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaFRO); }
        }

        public override bool AutoID
        {
            // Reported as false to AbstractMapper, like the other area mappers.
            get { return false; }
        }

        #endregion

        #region Override(s)

        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaFRO domainObj = new AreaFRO();
            domainObj.ID = (int)id;
            return DoAreaLoad(domainObj, dataReader);
        }

        #endregion

        public new List<AreaFRO> LoadAllTopAreas()
        {
            List<Area> all = base.LoadAllTopAreas();
            return all.ConvertAll<AreaFRO>(AreaToAreaFRO);
        }

        /// <summary>
        /// All rows of the table, with parents linked and valid report destination groups set, cast
        /// to AreaFRO.
        /// </summary>
        public new List<AreaFRO> LoadAllAreas()
        {
            List<Area> all = base.LoadAllAreas();
            return all.ConvertAll<AreaFRO>(AreaToAreaFRO);
        }

        #region Converter Methods

        /// <summary>
        /// Plain downcast used by both list methods through ConvertAll.
        /// </summary>
        protected static AreaFRO AreaToAreaFRO(Area obj)
        {
            return (AreaFRO)obj;
        }

        #endregion
    }
}
