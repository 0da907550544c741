/*
 * Maps rows of the "Areas (Other)" table, with its restrictions in a separate table, to AreaOther
 * objects by supplying the table names and the domain type that the AreaMapper base works with.
 * Loading a row builds an AreaOther with the given id and passes the reader to the shared
 * DoAreaLoad. The typed Find and list methods call the base versions and cast their results to
 * AreaOther.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaOtherMapper : AreaMapper
    {
        private static AreaOtherMapper instance;

        protected AreaOtherMapper() { }

        public static AreaOtherMapper Instance
        {
            get
            {
                // The mapper is created on first access, and every later call returns that same
                // object, so all callers share one mapper.
                if (instance == null)
                {
                    instance = new AreaOtherMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "Areas (Other)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (Other) - Restrictions"; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaOther); }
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
            AreaOther newObj = new AreaOther();

            // The id must arrive as a boxed int, because any other type makes this cast throw
            // InvalidCastException.
            newObj.ID = (int)id;

            return DoAreaLoad(newObj, dataReader);
        }


        #region Override and shadown methods

        public AreaOther Find(int id)
        {
            return (AreaOther)Find(id, null);
        }

        /// <summary>
        /// This method hides the base method rather than overriding it, so a call through an
        /// AreaMapper reference gets the untyped List&lt;Area&gt; instead.
        /// </summary>
        public List<AreaOther> LoadAllTopAreas()
        {
            List<Area> tempList = base.LoadAllTopAreas();
            return tempList.ConvertAll(AreaToAreaOther);
        }

        public List<AreaOther> LoadAllAreas()
        {
            List<Area> tempList = base.LoadAllAreas();
            return tempList.ConvertAll(AreaToAreaOther);
        }

        protected static AreaOther AreaToAreaOther(Area obj)
        {
            return (AreaOther)obj;
        }

        #endregion Override and shadown methods

    }//class
}//ns
