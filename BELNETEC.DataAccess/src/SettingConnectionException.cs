/*
 * Database exception wrapping a connection-setup failure under a message taken from the resource
 * file.
 */
using System;
using System.Data.Common;
using Properties = BELNETEC.LORVORIX.DataAccess;

namespace BELNETEC.DataAccess
{
   public class SettingConnectionException : DbException
   {
      public SettingConnectionException( Exception innerException )
         : base( Properties.Resources.SettingConnectionException, innerException )
      {
      }
   }
}
