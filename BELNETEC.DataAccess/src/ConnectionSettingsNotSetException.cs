/*
 * Database exception carrying a fixed message saying connection settings are not defined.
 */
using System.Data.Common;

namespace BELNETEC.DataAccess
{
   public class ConnectionSettingsNotSetException : DbException
   {
      public ConnectionSettingsNotSetException()
         : base("Connection settings not defined.")
      {
      }
   }
}
