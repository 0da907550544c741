/*
 * Maps statistical-rectangle areas, building on AreaMapper with its own main and restrictions
 * table names. DoLoad creates an AreaStatisticalRectangle, gives it the row ID and leaves the
 * remaining fields to the inherited DoAreaLoad. The two list methods call the base versions and
 * cast each Area to the narrower type.
 */
using System.Data.Common;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using System;

namespace BELNETEC.DataAccess.DataMappers
{
	/// <summary>
	/// Summary description for AreaStatisticalRectangleMapper.
	/// </summary>
	public class AreaStatisticalRectangleMapper :  AreaMapper
	{
		#region Instance/Constructor

		static AreaStatisticalRectangleMapper instance;

		protected AreaStatisticalRectangleMapper()
		{
		}

		public static AreaStatisticalRectangleMapper Instance
		{
			get 
			{ 
				if(instance==null)
				{
					instance = new AreaStatisticalRectangleMapper();
				}
				return instance;
			}
		}

		#endregion

		#region Overrided proprieties
		
		protected override string TableName
		{
			get { return "Areas (StatisticalRectangles)"; }
		}
		protected override string RestrictionsTableName
		{
			get { return "Areas (StatisticalRectangles) - Restrictions"; }
		}
	
		public override bool AutoID
		{
			get { return false;	}
		}

		protected override Type DomainObjectType
		{
			get { return typeof(AreaStatisticalRectangle); }
		}
		#endregion
			
		#region Overrided Members

		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{				
			AreaStatisticalRectangle obj = new AreaStatisticalRectangle();
			// The long id is narrowed to int for the ID property before the shared area loading
			// runs.
			obj.ID = (int)id;
			return DoAreaLoad(obj,dataReader);
		}

		#endregion
	
		#region Specific SELECTS

        /// <summary>
        /// Hides the base method of the same name. Each element is cast, so an Area that is not an
        /// AreaStatisticalRectangle raises InvalidCastException.
        /// </summary>
        public List<AreaStatisticalRectangle> LoadAllTopAreas()
        {
            List<Area> areas1 = base.LoadAllTopAreas();
            return areas1.ConvertAll<AreaStatisticalRectangle>(new Converter<Area, AreaStatisticalRectangle>(AreaToAreaStatisticalRectangle));
        }

        /// <summary>
        /// Same pattern as LoadAllTopAreas, but over the full area list returned by the base.
        /// </summary>
        public List<AreaStatisticalRectangle> LoadAllAreas()
        {
            List<Area> areas1 = base.LoadAllAreas();
            return areas1.ConvertAll<AreaStatisticalRectangle>(new Converter<Area, AreaStatisticalRectangle>(AreaToAreaStatisticalRectangle));
        }

        #endregion Specific SELECTS

        #region Private/protected methods

        protected static AreaStatisticalRectangle AreaToAreaStatisticalRectangle(Area obj)
        {
            return (AreaStatisticalRectangle)obj;
        }

        #endregion Private/protected methods
    }
}
