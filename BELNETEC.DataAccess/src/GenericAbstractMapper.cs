using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BELNETEC.Utilities;

namespace BELNETEC.DataAccess
{
	/// <summary>
	/// Provides common functions operating mappings between Domain Objects and Tables.
	/// Maps a Domain Object (many instances of classes inheriting from INOVIDomainObjectBase), 
	/// with at least one primary key property, that can or cannot be autoincremented, 
	/// which returns the same instance for objects with same id, so that changes to one result in 
	/// changes to other, and which supports composite keys.
	/// </summary>
	/// <typeparam name="T">Type of the mapped Domain Object.</typeparam>
	public abstract class GenericAbstractMapper<T> : AbstractMapper
		where T : IGenericDomainObject
	{
		protected override Type DomainObjectType
		{
			get { return typeof(T); }
		}


		/// <summary>
		/// The result is the base lookup cast to T; whether an instance is shared or copied depends
		/// on the mapper's settings.
		/// </summary>
		public virtual T Find(object id, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null)
		{
			return (T)AbstractFind(id, connTransaction, forceDBRead, state);
		}


		/// <summary>
		/// The meaning of startRow and endRow comes from AbstractLoadRange. Each object returned is
		/// cast to T.
		/// </summary>
		public virtual List<T> LoadRange(long startRow, long endRow, string whereClause = null, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null)
		{
			return AbstractLoadRange(startRow, endRow, whereClause, connTransaction, forceDBRead, state).ConvertAll(x => (T)x);
		}


		public virtual List<T> LoadAll(ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null)
		{
			return AbstractLoadAll(connTransaction, forceDBRead, state).ConvertAll(x => (T)x);
		}


		/// <summary>
		/// Hides the base SQLExecuteQuery, so a call through this type returns a typed list.
		/// </summary>
		protected virtual List<T> SQLExecuteQuery(string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null)
		{
			return base.SQLExecuteQuery(sql, dbParams, connTransaction, forceDBRead, state).ConvertAll(x => (T)x);
		}
	}
}
