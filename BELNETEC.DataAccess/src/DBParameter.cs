/*
 * Plain value holding a parameter's name, value and DbType, filled field by field by the mappers.
 */
using System;
using System.Data;

namespace BELNETEC.DataAccess
{
   public struct DBParameter
   {
      public string Name;
      public Object Value;
      public DbType Type;

      public DBParameter( string name, Object value, DbType type )
      {
         Name = name;
         Value = value;
         Type = type;
      }
   }
}
