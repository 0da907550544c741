/*
 * Pairs a database connection with its data adapter as settable properties.
 */
using System.Data.Common;

namespace BELNETEC.DataAccess
{
   public class DBProvider
   {
      public DbConnection Connection { get; set; }
      public DbDataAdapter DataAdapter { get; set; }
   }
}
