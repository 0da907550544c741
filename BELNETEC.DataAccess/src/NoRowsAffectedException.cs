/*
 * Database exception for a statement that changed no rows, optionally naming the ID and type.
 */
using System;
using System.Data.Common;
using BELNETEC.Utilities;

namespace BELNETEC.DataAccess
{
   public class NoRowsAffectedException : DbException
   {
      public NoRowsAffectedException()
         : base("No rows affected by the SQL statement.")
      {
      }
      /// <summary>
      /// obj must be non-null, because its ID and runtime type are read while building the base
      /// message.
      /// </summary>
      public NoRowsAffectedException( IDomainObject obj )
         : base( string.Format( "No rows affected by the SQL statement for Domain Object with ID: {0} and type : {1}.", obj.ID, obj.GetType() ) )
      {
      }

      public NoRowsAffectedException( object objID )
         : base( string.Format( "No rows affected by the SQL statement for Domain Object with ID: {0}.", objID ) )
      {
      }
   }
}
