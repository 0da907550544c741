using System.Collections.Generic;
using System.Data.Common;

namespace BELNETEC.DataAccess
{
   /// <summary>
   /// Holds a connection and an optional transaction so that several commands can share them.
   /// </summary>
   public class ConnTransaction
   {
      public DbConnection Connection;
      public DbTransaction Transaction;
      /// <summary>
      /// Objects inserted under the transaction, with their mapper, dropped from its cache on rollback.
      /// </summary>
      public List<KeyValuePair<AbstractMapper, object>> Inserted = new List<KeyValuePair<AbstractMapper, object>>();
   }
}
