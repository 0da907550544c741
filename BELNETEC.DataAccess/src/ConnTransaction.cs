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
   }
}
