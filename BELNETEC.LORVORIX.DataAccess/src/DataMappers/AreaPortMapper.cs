/*
 * Maps rows of the "Areas (Ports)" table and its restrictions table to AreaPort objects through
 * the shared AreaMapper loading. A loaded row becomes an AreaPort with the given id, filled in by
 * DoAreaLoad. The list methods return the base results cast to AreaPort.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaPortMapper : AreaMapper
    {
        private static AreaPortMapper instance;

        protected AreaPortMapper() { }

        public static AreaPortMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaPortMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "Areas (Ports)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (Ports) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaPort); }
        }

        /// <summary>
        /// Devolve o valor que indica se os IDs são automáticos
        /// </summary>
        public override bool AutoID
        {
            get { return false; }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaPort newObj = new AreaPort();

            // The id must be a boxed int, otherwise this cast throws InvalidCastException.
            newObj.ID = (int)id;
            return DoAreaLoad(newObj, dataReader);
        }


        #region Override and shadown methods

        /// <summary>
        /// This method hides the base method, so only calls made through an AreaPortMapper
        /// reference receive the typed list.
        /// </summary>
        public List<AreaPort> LoadAllTopAreas()
        {
            List<Area> tempList = base.LoadAllTopAreas();
            return tempList.ConvertAll(AreaToAreaPort);
        }

        public List<AreaPort> LoadAllAreas()
        {
            List<Area> tempList = base.LoadAllAreas();
            return tempList.ConvertAll(AreaToAreaPort);
        }

        protected static AreaPort AreaToAreaPort(Area obj)
        {
            // If a base result is not an AreaPort, this cast throws InvalidCastException, and so
            // does the whole list conversion.
            return (AreaPort)obj;
        }

        #endregion Override and shadown methods
    }//class
}//ns
