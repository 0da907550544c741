/*
 * Describes how an ID column maps to an object property, with an AutoID flag; IDMappingExt adds
 * the resolved PropertyInfo.
 */
using System.Reflection;

namespace BELNETEC.DataAccess
{
   public class IDMapping
   {
      public string TableColumnName { get; set; }
      public string ObjectPropertyName { get; set; }
      public bool AutoID { get; set; }

      public IDMapping( string tableColumnName, string objectPropertyName, bool autoID )
      {
         TableColumnName = tableColumnName;
         ObjectPropertyName = objectPropertyName;
         AutoID = autoID;
      }
   }

   class IDMappingExt : IDMapping
   {
      public PropertyInfo ObjectProperty { get; set; }

      /// <summary>
      /// Copies the three values but leaves ObjectProperty null until it is assigned.
      /// </summary>
      public IDMappingExt( IDMapping idMapping )
         : base( idMapping.TableColumnName, idMapping.ObjectPropertyName, idMapping.AutoID )
      { }

      public IDMappingExt( string tableColumnName, string objectPropertyName, bool autoID, PropertyInfo objectProperty )
         : base( tableColumnName, objectPropertyName, autoID )
      {
         ObjectProperty = objectProperty;
      }
   }

}
