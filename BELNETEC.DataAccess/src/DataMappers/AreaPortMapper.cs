/*
 * Port variant of AreaMapper for the ports area table and its restrictions table. DoLoad sets the
 * ID on a new AreaPort and delegates the column reading to DoAreaLoad. The list methods hide the
 * protected base ones to return AreaPort lists.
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
    public class AreaPortMapper : AreaMapper
    {
        #region Singleton

        static private AreaPortMapper instance;

        protected AreaPortMapper()
        {
        }

        static public AreaPortMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaPortMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            get { return "Areas (Ports)"; }
        }

        protected override string RestrictionsTableName
        {
            // AreaMapper brackets this name when querying, since it holds spaces, parentheses and
            // a hyphen.
            get { return "Areas (Ports) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaPort); }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        #endregion

        #region Override(s)

        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaPort domainObj = new AreaPort();
            // Set before DoAreaLoad because that method reads from reader position 1 and never
            // sets the ID itself.
            domainObj.ID = (int)id;
            return DoAreaLoad(domainObj, dataReader);
        }

        #endregion

        /// <summary>
        /// Filtered on IsTopNode from the full load, so the whole table is read even when few areas
        /// are top nodes.
        /// </summary>
        public new List<AreaPort> LoadAllTopAreas()
        {
            List<Area> all = base.LoadAllTopAreas();
            return all.ConvertAll<AreaPort>(AreaToAreaPort);
        }

        public new List<AreaPort> LoadAllAreas()
        {
            List<Area> all = base.LoadAllAreas();
            return all.ConvertAll<AreaPort>(AreaToAreaPort);
        }

        #region Converter Methods

        protected static AreaPort AreaToAreaPort(Area obj)
        {
            return (AreaPort)obj;
        }

        #endregion
    }
}
