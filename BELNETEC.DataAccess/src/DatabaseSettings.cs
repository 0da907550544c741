/*
 * Groups a connection, data adapter, provider factory and SQL Server flag as settable properties.
 */
using System.Data.Common;

namespace BELNETEC.DataAccess
{
   public class DatabaseSettings
   {
      public DbConnection DBConnection { get; set; }
      public DbDataAdapter DBDataAdapter { get; set; }
      public DbProviderFactory ProviderFactory { get; set; }
      public bool IsSQLServer { get; set; }
   }
}
