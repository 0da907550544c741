using System.Collections;

namespace BELNETEC.DataAccess
{
   /// <summary>
   /// Written from its callers: the untyped face of ReflectionAbstractMapper&lt;T&gt; through which the
   /// relationship code reaches a foreign mapper whose T it doesn't know.
   /// </summary>
   public interface IReflectionAbstractMapper
   {
      IList SQLExecuteQueryGeneric( string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null );
      int SQLExecuteNonQueryGeneric( string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null );
   }
}
