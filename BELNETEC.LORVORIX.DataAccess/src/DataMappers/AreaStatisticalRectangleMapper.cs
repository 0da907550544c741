/*
 * Maps rows of the "Areas (StatisticalRectangles)" table and its restrictions table to
 * AreaStatisticalRectangle objects, using the shared AreaMapper loading with this table and type.
 * Each row becomes an AreaStatisticalRectangle that carries the given id and is filled in by
 * DoAreaLoad. The typed list methods cast each base result to that type.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class AreaStatisticalRectangleMapper : AreaMapper
    {
        private static AreaStatisticalRectangleMapper instance;

        protected AreaStatisticalRectangleMapper() { }

        public static AreaStatisticalRectangleMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaStatisticalRectangleMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "Areas (StatisticalRectangles)"; }
        }

        protected override string RestrictionsTableName
        {
            get { return "Areas (StatisticalRectangles) - Restrictions"; }
        }

        /// <summary>
        /// Devolve o valor que indica se os IDs são automáticos
        /// </summary>
        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(AreaStatisticalRectangle); }
        }

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaStatisticalRectangle newObj = new AreaStatisticalRectangle();

            // The id has to be a boxed int, because any other type makes this cast throw
            // InvalidCastException.
            newObj.ID = (int)id;
            return DoAreaLoad(newObj, dataReader);
        }

        #region Override and shadown methods

        /// <summary>
        /// This method hides the base method of the same name, so a call through an AreaMapper
        /// reference gets List&lt;Area&gt; from the base instead.
        /// </summary>
        public List<AreaStatisticalRectangle> LoadAllTopAreas()
        {
            List<Area> tempList = base.LoadAllTopAreas();
            return tempList.ConvertAll(AreaToAreaStatisticalRectangle);
        }

        public List<AreaStatisticalRectangle> LoadAllAreas()
        {
            List<Area> tempList = base.LoadAllAreas();
            return tempList.ConvertAll(AreaToAreaStatisticalRectangle);
        }

        protected static AreaStatisticalRectangle AreaToAreaStatisticalRectangle(Area obj)
        {
            // An element of any other Area type makes this cast throw InvalidCastException, which
            // fails the whole ConvertAll call.
            return (AreaStatisticalRectangle)obj;
        }

        #endregion Override and shadown methods
    }//class
}//ns
