/*
 * Maps a class T to table columns by reflection and manages its relationships through the base
 * mapper's load and save hooks. The constructor turns each convertible read-write property except
 * the ID into a _columnsData entry, and the keys of those entries also form TableColumnsNames.
 * DoLoadObject builds a T from a reader row, giving many-to-one properties placeholders that carry
 * only foreign IDs; PosLoadObject swaps those for found objects and fills collection properties by
 * querying other mappers. On save, PreInsertOrUpdateObject saves flagged related objects,
 * DoInsertOrUpdate turns columns into parameters, and PosInsertOrUpdateObject rewrites link and
 * child rows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using BELNETEC.Utilities;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace BELNETEC.DataAccess
{
   public abstract class ReflectionAbstractMapper<T> : AbstractMapper, IReflectionAbstractMapper where T : class
   {
      /// <summary>
      /// Holds column names in _columnsData key order and is set by
      /// BuildObjectTableMappingDefinitions; DoInsertOrUpdate sizes its parameter array from its
      /// length, so entries added to _columnsData afterwards would overrun that array.
      /// </summary>
      protected string[] _tableColumnsNames;

      protected override Type DomainObjectType
      {
         get { return typeof( T ); }
      }

      protected override string[] TableColumnsNames
      {
         get { return _tableColumnsNames; }
      }

      /// <summary>
      /// Keyed by property name, which doubles as the column name; DoLoadObject matches reader
      /// column names against these keys with the dictionary's default case-sensitive string
      /// comparison.
      /// </summary>
      protected Dictionary<string, ColumnData> _columnsData = new Dictionary<string, ColumnData>();
      /// <summary>
      /// These relationship descriptions are read by the load and save overrides; they start empty
      /// and nothing in this class adds to them.
      /// </summary>
      protected List<RelationshipManyToOneColumnData> _relationshipsManyToOneColumnsData = new List<RelationshipManyToOneColumnData>();
      protected List<RelationshipOneToManyColumnData> _relationshipsOneToManyColumnsData = new List<RelationshipOneToManyColumnData>();
      protected List<RelationshipManyToManyColumnData> _relationshipsManyToManyColumnsData = new List<RelationshipManyToManyColumnData>();

      /// <summary>
      /// The virtual build method runs from this base constructor, so an override executes before
      /// any derived constructor body and can't rely on fields that body sets.
      /// </summary>
      public ReflectionAbstractMapper()
      {
         BuildObjectTableMappingDefinitions();
      }

      /// <summary>
      /// Only properties with both a getter and a setter count. The one named IDObjectName only
      /// marks the ID as found and gets no column, and any property whose type makes
      /// ConvertToDbType throw is skipped. For example, read-write ID and Name plus a read-only
      /// Total yield just the Name column, provided Name's type converts. Every column starts with
      /// XML serialization off. A second call throws, because Add rejects keys that already exist.
      /// </summary>
      public virtual void BuildObjectTableMappingDefinitions()
      {
         Type type = DomainObjectType;
         bool foundID = false;
         foreach( PropertyInfo propInfo in type.GetProperties() )
         {
            if( propInfo.CanRead && propInfo.CanWrite )
            {
               if( propInfo.Name == IDObjectName )
               {
                  foundID = true;
               }
               else
               {
                  string name = propInfo.Name;
                  DbType dbType;
                  try
                  {
                     dbType = ConvertToDbType( propInfo.PropertyType );
                  }
                  catch { continue; }
                  ColumnData columnData = new ColumnData( name, dbType, propInfo, false );
                  _columnsData.Add( name, columnData );
               }
            }
         }
         // With no usable columns, MissingPropertiesException wins even when the ID is also
         // missing; both checks run before the names array is built.
         if( _columnsData.Keys.Count == 0 ) throw new MissingPropertiesException();
         if( !foundID ) throw new MissingIDPropertyException();
         _tableColumnsNames = new string[ _columnsData.Keys.Count ];
         _columnsData.Keys.CopyTo( _tableColumnsNames, 0 );
      }

      /// <summary>
      /// T needs a public parameterless constructor for Activator.CreateInstance.
      /// </summary>
      protected override object DoLoadObject( object id, DbDataReader dataReader, ConnTransaction connTransaction = null )
      {
         object obj = Activator.CreateInstance( DomainObjectType );
         #region create ManyToOne Objects
         // Each many-to-one property first gets a fresh foreign object whose ID property receives
         // GetNewForeignObjectIDInstance. That value is null for string and System value-type IDs,
         // and a new instance otherwise, so the reader's key columns can fill its members.
         foreach( RelationshipManyToOneColumnData relOneToMany in _relationshipsManyToOneColumnsData )
         {
            object relObj = Activator.CreateInstance( relOneToMany.ForeignObjectType );
            object idRelObj = relOneToMany.GetNewForeignObjectIDInstance();
            relOneToMany.ForeignObjectIDProperty.SetValue( relObj, idRelObj, null );
            relOneToMany.ObjectProperty.SetValue( obj, relObj, null );
         }
         #endregion
         // DBNull columns and columns without a matching entry are skipped, so those properties
         // keep whatever the constructor gave them.
         for( int i = 0; i < dataReader.FieldCount; i++ )
            if( !dataReader.IsDBNull( i ) )
            {
               string columnName = dataReader.GetName( i );
               if( _columnsData.ContainsKey( columnName ) )
               {
                  // Values go in unconverted, so each property type must accept what the reader
                  // returns, or SetValue throws.
                  ColumnData columnData = _columnsData[ columnName ];
                  PropertyInfo objectProperty = columnData.ObjectProperty;
                  // A foreign-key column writes into the placeholder. With no ObjectProperty the
                  // value becomes the whole foreign ID, so a key column of 7 sets the
                  // placeholder's ID to 7; otherwise it sets that member on the ID instance the
                  // placeholder holds.
                  if( columnData.ForeignKeyColumnData != null )
                  {
                     if( columnData.ObjectProperty == null )
                     {
                        object foreinObject = columnData.ForeignKeyColumnData.ObjectProperty.GetValue( obj, null );
                        columnData.ForeignKeyColumnData.ForeignObjectIDProperty.SetValue( foreinObject, dataReader.GetValue( i ), null );
                     }
                     else
                     {
                        object foreinObject = columnData.ForeignKeyColumnData.ObjectProperty.GetValue( obj, null );
                        var foreinObjID = columnData.ForeignKeyColumnData.ForeignObjectIDProperty.GetValue( foreinObject, null );
                        columnData.ObjectProperty.SetValue( foreinObjID, dataReader.GetValue( i ), null );
                     }
                  }
                  else if( columnData.SerializeObjectUsingXmlSerializer )
                  {
                     // The column must hold a string, which DeserializeXmlToObject turns back into
                     // the property's value.
                     string xmlSerializedString = dataReader.GetString( i );
                     var xmlDeserializedValue = DeserializeXmlToObject( xmlSerializedString );
                     objectProperty.SetValue( obj, xmlDeserializedValue, null );
                  }
                  else objectProperty.SetValue( obj, dataReader.GetValue( i ), null );
               }
            }
         return obj;
      }

      /// <summary>
      /// Resolves relationships on an already built object, passing forceDBRead false and a null
      /// state to every nested find or query.
      /// </summary>
      protected override void PosLoadObject( object subject, ConnTransaction connTransaction = null, object state = null)
      {
         #region create ManyToOne Objects
         foreach( RelationshipManyToOneColumnData relOneToMany in _relationshipsManyToOneColumnsData )
         {
            object relObj = relOneToMany.ObjectProperty.GetValue( subject, null );
            object idRelObj = null;
            // A missing placeholder or a null placeholder ID leaves the property null; a composite
            // ID instance placed by DoLoadObject is never null, so for those IDs a find is always
            // attempted.
            if( relObj != null )
            {
               idRelObj = relOneToMany.ForeignObjectIDProperty.GetValue( relObj, null );
            }
            if( idRelObj != null )
            {
               // The property gets whatever the foreign mapper's AbstractFind returns for that ID.
               object relObjFound = relOneToMany.ForeignObjectDataMapper.AbstractFind( idRelObj, connTransaction, false, null );
               relOneToMany.ObjectProperty.SetValue( subject, relObjFound, null );
            }
            else relOneToMany.ObjectProperty.SetValue( subject, null, null );
         }
         #endregion
         #region create OneToMany Objects
         foreach( RelationshipOneToManyColumnData relManyToOne in _relationshipsOneToManyColumnsData )
         {
            // Builds one parameter per foreign-key column, named and typed like the column; its
            // value is the subject's whole ID when the column has no ObjectProperty, and otherwise
            // that member read from the ID object.
            DBParameter[] dbParams = new DBParameter[ relManyToOne.ForeignKeyColumnsData.Count ];
            for( int i = 0; i < relManyToOne.ForeignKeyColumnsData.Count; i++ )
            {
               ColumnData columnData = relManyToOne.ForeignKeyColumnsData[ i ];
               dbParams[ i ].Name = columnData.Name;
               dbParams[ i ].Type = columnData.Type;
               object objID = GetIDValue( subject );
               if( columnData.ObjectProperty == null )
               {
		           dbParams[ i ].Value = objID;
               }
               else
               {
		           dbParams[ i ].Value = columnData.ObjectProperty.GetValue( objID, null );
               }
            }
            // The foreign mapper must implement IReflectionAbstractMapper; with any other mapper
            // the as-cast yields null and the call throws NullReferenceException.
            IList foreignObjectList = ( relManyToOne.ForeignObjectDataMapper as IReflectionAbstractMapper ).SQLExecuteQueryGeneric( relManyToOne.FindQuery, dbParams, connTransaction, false, null );
            // When the property's type differs from ForeignObjectType, that type is created with
            // the result list as its only constructor argument, so it needs a constructor that
            // accepts the list; otherwise the list is assigned as returned.
            if( relManyToOne.ForeignObjectType != relManyToOne.ObjectProperty.PropertyType )
               foreignObjectList = Activator.CreateInstance( relManyToOne.ObjectProperty.PropertyType, new object[] { foreignObjectList } ) as IList;
            relManyToOne.ObjectProperty.SetValue( subject, foreignObjectList, null );
         }
         #endregion
         #region create ManyToMany Objects
         foreach( RelationshipManyToManyColumnData relManyToMany in _relationshipsManyToManyColumnsData )
         {
            // Uses the same parameter scheme as the one-to-many case, built from the table-A key
            // columns.
            DBParameter[] dbParams = new DBParameter[ relManyToMany.TableAKeyColumnsData.Count ];
            for( int i = 0; i < relManyToMany.TableAKeyColumnsData.Count; i++ )
            {
               ColumnData columnData = relManyToMany.TableAKeyColumnsData[ i ];
               dbParams[ i ].Name = columnData.Name;
               dbParams[ i ].Type = columnData.Type;
               object objID = GetIDValue( subject );
               if( columnData.ObjectProperty == null )
               {
		           dbParams[ i ].Value = objID;
               }
               else
               {
		           dbParams[ i ].Value = columnData.ObjectProperty.GetValue( objID, null );
               }
            }
            IList foreignObjectList = ( relManyToMany.ForeignObjectDataMapper as IReflectionAbstractMapper ).SQLExecuteQueryGeneric( relManyToMany.FindQuery, dbParams, connTransaction, false, null );
            // A single-valued relationship turns zero rows into null and one row into that object;
            // more rows throw FoundedMoreThatOneObjectInARelationshipOneToMany.
            if( relManyToMany.IsRelationshipOneToMany )
            {
               if( foreignObjectList.Count < 1 )
               {
                  relManyToMany.ObjectProperty.SetValue( subject, null, null );
               }
               else if( foreignObjectList.Count == 1 )
               {
                  relManyToMany.ObjectProperty.SetValue( subject, foreignObjectList[ 0 ], null );
               }
               else throw new FoundedMoreThatOneObjectInARelationshipOneToMany();
            }
            else
            {
               if( relManyToMany.ForeignObjectType != relManyToMany.ObjectProperty.PropertyType )
                  foreignObjectList = Activator.CreateInstance( relManyToMany.ObjectProperty.PropertyType, new object[] { foreignObjectList } ) as IList;
               relManyToMany.ObjectProperty.SetValue( subject, foreignObjectList, null );
            }
         }
         #endregion
      }

      /// <summary>
      /// Only relations flagged UpdateOrInsert are saved, and null related objects are skipped;
      /// one-to-many children are handled in PosInsertOrUpdateObject instead.
      /// </summary>
      protected override void PreInsertOrUpdateObject( object subject, ConnTransaction connTransaction = null )
      {
         #region insert or update ManyToOne objects
         foreach( RelationshipManyToOneColumnData relOneToMany in _relationshipsManyToOneColumnsData )
         {
            if( relOneToMany.UpdateOrInsert )
            {
               var relatedObj = relOneToMany.ObjectProperty.GetValue( subject, null );
               if( relatedObj != null )
               {
                   InsertOrUpdateObjectUsingDataMapper( relOneToMany.ForeignObjectDataMapper, relatedObj, relOneToMany.ForeignObjectIDProperty, connTransaction);
               }
            }
         }
         #endregion
         #region insert or update ManyToMany objects
         foreach( RelationshipManyToManyColumnData relManyToMany in _relationshipsManyToManyColumnsData )
         {
            if( relManyToMany.UpdateOrInsert )
            {
               if( relManyToMany.IsRelationshipOneToMany )
               {
                  var relatedObj = relManyToMany.ObjectProperty.GetValue( subject, null );
                  if( relatedObj != null )
                  {
                      InsertOrUpdateObjectUsingDataMapper( relManyToMany.ForeignObjectDataMapper, relatedObj, relManyToMany.ForeignObjectIDProperty, connTransaction);
                  }
               }
               else {
                  // A list-valued property must implement IList, or the cast throws; a null list
                  // is skipped, and each non-null element is inserted or updated according to its
                  // ID.
                  var listRelatedObjs = (IList)relManyToMany.ObjectProperty.GetValue(subject, null);
                  if (listRelatedObjs != null)
                  {
                     foreach (var relatedObj in listRelatedObjs)
                     {
                        if (relatedObj != null)
                        {
                            InsertOrUpdateObjectUsingDataMapper( relManyToMany.ForeignObjectDataMapper, relatedObj, relManyToMany.ForeignObjectIDProperty, connTransaction);
                        }
                     }
                  }
               }
            }
         }
         #endregion
      }

      /// <summary>
      /// Builds one parameter per _columnsData entry in enumeration order, which matches
      /// TableColumnsNames because both come from the same dictionary. For example, Name = "Ann"
      /// plus a foreign-key column whose related object is null gives [Name = "Ann", key =
      /// DBNull.Value].
      /// </summary>
      protected override void DoInsertOrUpdate( object subject, out DBParameter[] dbParams, ConnTransaction connTransaction )
      {
         #region setup DBParameters
         dbParams = new DBParameter[ TableColumnsNames.Length ];
         int i = 0;
         foreach( ColumnData columnData in _columnsData.Values )
         {
            dbParams[ i ].Name = columnData.Name;
            object val = null;
            // A foreign-key column reads the related object's ID, or one member of that ID when
            // ObjectProperty is set; a null related object gives null.
            if( columnData.ForeignKeyColumnData != null )
            {
               object foreinObject = columnData.ForeignKeyColumnData.ObjectProperty.GetValue( subject, null );
               if( foreinObject != null )
               {
                  val = columnData.ForeignKeyColumnData.ForeignObjectIDProperty.GetValue( foreinObject, null );
                  if( columnData.ObjectProperty != null )
                     val = columnData.ObjectProperty.GetValue( val, null );
               }
            }
            else
            {
               val = columnData.ObjectProperty.GetValue( subject, null );
            }
            // Null becomes DBNull.Value, and XML columns are serialized to a string. With an OLE
            // DB provider a DateTime is sent as its ToString text, which follows the current
            // culture.
            if( val == null ) dbParams[ i ].Value = DBNull.Value;
            else if( columnData.SerializeObjectUsingXmlSerializer ) dbParams[ i ].Value = SerializeObjectToXml( val );
            else if( columnData.Type == DbType.DateTime && isOLEDBProvider )
               dbParams[ i ].Value = val.ToString();
            else dbParams[ i ].Value = val;
            dbParams[ i ].Type = columnData.Type;
            i++;
         }
         #endregion
      }

      /// <summary>
      /// Rewrites relationship rows from the subject's current ID for every many-to-many and
      /// one-to-many relation, whatever their UpdateOrInsert flag.
      /// </summary>
      protected override void PosInsertOrUpdateObject( object subject, ConnTransaction connTransaction = null )
      {
         object id = GetIDValue( subject );
         #region insert ManyToMany relationships
         foreach( RelationshipManyToManyColumnData relManyToMany in _relationshipsManyToManyColumnsData )
         {
            #region Setup DBParameters
            // One array holds the table-A key values, filled from the subject ID here, followed by
            // table-B slots that receive a related object's key values before each insert.
            DBParameter[] dbParams = new DBParameter[ relManyToMany.TableAKeyColumnsData.Count + relManyToMany.TableBKeyColumnsData.Count ];
            int j = 0;
            for( int i = 0; i < relManyToMany.TableAKeyColumnsData.Count; i++ )
            {
               dbParams[ j ].Name = relManyToMany.TableAKeyColumnsData[ i ].Name;
               dbParams[ j ].Type = relManyToMany.TableAKeyColumnsData[ i ].Type;
               if( relManyToMany.TableAKeyColumnsData[ i ].ObjectProperty == null )
               {
    	           dbParams[ j ].Value = id;
               }
               else
               {
    	           dbParams[ j ].Value = relManyToMany.TableAKeyColumnsData[ i ].ObjectProperty.GetValue( id, null );
               }
               j++;
            }
            for( int i = 0; i < relManyToMany.TableBKeyColumnsData.Count; i++ )
            {
               dbParams[ j ].Name = relManyToMany.TableBKeyColumnsData[ i ].Name;
               dbParams[ j ].Type = relManyToMany.TableBKeyColumnsData[ i ].Type;
               j++;
            }
            #endregion
            #region delete relationship if actually exists
            // DeleteQuery runs with only the table-A keys and removes every existing link for this
            // subject, so a null property or an empty list ends with no links.
            DBParameter[] dbParamsForeignId = new DBParameter[ relManyToMany.TableAKeyColumnsData.Count ];
            for( int i = 0; i < relManyToMany.TableAKeyColumnsData.Count; i++ )
            {
               dbParamsForeignId[ i ].Name = relManyToMany.TableAKeyColumnsData[ i ].Name;
               dbParamsForeignId[ i ].Type = relManyToMany.TableAKeyColumnsData[ i ].Type;
               if( relManyToMany.TableAKeyColumnsData[ i ].ObjectProperty == null )
               {
    	           dbParamsForeignId[ i ].Value = id;
               }
               else
               {
    	           dbParamsForeignId[ i ].Value = relManyToMany.TableAKeyColumnsData[ i ].ObjectProperty.GetValue( id, null );
               }
            }
            SQLExecuteNonQuery( relManyToMany.DeleteQuery, dbParamsForeignId, connTransaction );
            #endregion
            if( relManyToMany.IsRelationshipOneToMany )
            {
               var objForeignKey = relManyToMany.ObjectProperty.GetValue( subject, null );
               if( objForeignKey != null )
               {
                  // j restarts after the table-A slots, so only the table-B values are
                  // overwritten.
                  j = relManyToMany.TableAKeyColumnsData.Count;
                  for( int i = 0; i < relManyToMany.TableBKeyColumnsData.Count; i++ )
                  {
                     object objForeignKeyID = relManyToMany.ForeignObjectIDProperty.GetValue( objForeignKey, null );
                     if( relManyToMany.TableBKeyColumnsData[ i ].ObjectProperty == null )
                     {
    	                 dbParams[ j ].Value = objForeignKeyID;
                     }
                     else
                     {
    	                 dbParams[ j ].Value = relManyToMany.TableBKeyColumnsData[ i ].ObjectProperty.GetValue( objForeignKeyID, null );
                     }
                     j++;
                  }
                  SQLExecuteNonQuery( relManyToMany.InsertQuery, dbParams, connTransaction );
               }
            }
            else
            {
               var objForeignKeys = ( IList )relManyToMany.ObjectProperty.GetValue( subject, null );
               if( objForeignKeys != null )
               {
                  foreach( var objForeignKey in objForeignKeys )
                  {
                     if( objForeignKey != null )
                     {
                        // With one key column on each side and related IDs 3 and 4, the same array
                        // is reused and InsertQuery runs twice, with (id, 3) and then (id, 4).
                        j = relManyToMany.TableAKeyColumnsData.Count;
                        for( int i = 0; i < relManyToMany.TableBKeyColumnsData.Count; i++ )
                        {
                           object objForeignKeyID = relManyToMany.ForeignObjectIDProperty.GetValue( objForeignKey, null );
                           if( relManyToMany.TableBKeyColumnsData[ i ].ObjectProperty == null )
                           {
                              dbParams[ j ].Value = objForeignKeyID;
                           }
                           else
                           {
                              dbParams[ j ].Value = relManyToMany.TableBKeyColumnsData[ i ].ObjectProperty.GetValue( objForeignKeyID, null );
                           }
                           j++;
                        }
                        SQLExecuteNonQuery( relManyToMany.InsertQuery, dbParams, connTransaction );
                     }
                  }
               }
            }
         }
         #endregion
         #region insert OneToMany relationships
         foreach( RelationshipOneToManyColumnData relOneToMany in _relationshipsOneToManyColumnsData )
         {
            #region delete ids
            // Every existing child row is deleted through the child mapper's DeleteQuery, keyed by
            // the subject's ID, before the current children are inserted again.
            DBParameter[] dbParams = new DBParameter[ relOneToMany.ForeignKeyColumnsData.Count ];
            for( int i = 0; i < relOneToMany.ForeignKeyColumnsData.Count; i++ )
            {
               ColumnData columnData = relOneToMany.ForeignKeyColumnsData[ i ];
               dbParams[ i ].Name = columnData.Name;
               dbParams[ i ].Type = columnData.Type;
               if( columnData.ObjectProperty == null )
               {
    	           dbParams[ i ].Value = id;
               }
               else
               {
                  dbParams[ i ].Value = columnData.ObjectProperty.GetValue( id, null );
               }
            }
            ( relOneToMany.ForeignObjectDataMapper as IReflectionAbstractMapper ).SQLExecuteNonQueryGeneric( relOneToMany.DeleteQuery, dbParams, connTransaction );
            #endregion
            var foreignObjectList = ( IList )relOneToMany.ObjectProperty.GetValue( subject, null );
            if( foreignObjectList != null )
            {
               foreach( var foreignObject in foreignObjectList )
               {
                  if( foreignObject != null )
                  {
                     // Each non-null child gets the subject's whole ID in ForeignObjectIDProperty
                     // and is inserted, never updated, so children are recreated on every save.
                     relOneToMany.ForeignObjectIDProperty.SetValue( foreignObject, id, null );
                     relOneToMany.ForeignObjectDataMapper.Insert( foreignObject, connTransaction );
                  }
               }
            }
         }
         #endregion
      }

      /// <summary>
      /// The class constraint on T lets a null result pass the cast; a result of another type
      /// throws InvalidCastException.
      /// </summary>
      public virtual T Find( object id, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null )
      {
         return ( T )AbstractFind( id, connTransaction, forceDBRead, state );
      }

      /// <summary>
      /// The base list is copied into a new List&lt;T&gt; by casting each element.
      /// </summary>
      public virtual List<T> LoadRange( long startRow, long endRow, string whereClause = null, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null )
      {
         return AbstractLoadRange( startRow, endRow, whereClause, connTransaction, forceDBRead, state ).ConvertAll<T>( x => ( T )x );
      }

      public virtual List<T> LoadAll( ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null )
      {
         return AbstractLoadAll( connTransaction, forceDBRead, state ).ConvertAll<T>( x => ( T )x );
      }

      public virtual List<T> SQLExecuteQuery( string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null )
      {
         return base.SQLExecuteQuery( sql, dbParams, connTransaction, forceDBRead, state ).ConvertAll<T>( x => ( T )x );
      }

      /// <summary>
      /// Returns the typed list as a non-generic IList; PosLoadObject calls it through
      /// IReflectionAbstractMapper without knowing T.
      /// </summary>
      public IList SQLExecuteQueryGeneric( string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null, bool forceDBRead = false, object state = null)
      {
         return base.SQLExecuteQuery( sql, dbParams, connTransaction, forceDBRead, state ).ConvertAll<T>( x => ( T )x );
      }

      /// <summary>
      /// PosInsertOrUpdateObject calls this on a child mapper to run that mapper's DeleteQuery.
      /// </summary>
      public int SQLExecuteNonQueryGeneric( string sql, DBParameter[] dbParams, ConnTransaction connTransaction = null)
      {
         return base.SQLExecuteNonQuery( sql, dbParams, connTransaction);
      }

      /// <summary>
      /// A null ID, or one AbstractFind returns null for, leads to Insert, and a found ID leads to
      /// Update. An int ID of 0 is not null, so a find runs first, and the object is inserted only
      /// if nothing comes back.
      /// </summary>
      protected void InsertOrUpdateObjectUsingDataMapper( AbstractMapper mapper, object subject, PropertyInfo idProperty, ConnTransaction connTransaction = null )
      {
         var id = idProperty.GetValue( subject, null );
         if( id == null || mapper.AbstractFind( id, connTransaction, false, null ) == null )
         {
            mapper.Insert( subject, connTransaction );
         }
         else
         {
            mapper.Update( subject, connTransaction );
         }
      }
   }

   /// <summary>
   /// Describes one mapped column. For a plain column ObjectProperty is the property on T. When
   /// ForeignKeyColumnData is set, a null ObjectProperty means the column holds the whole foreign
   /// ID, and a non-null one names a member of that ID object.
   /// </summary>
   public class ColumnData
   {
      public ColumnData()
      { }

      public ColumnData( string name, DbType type, PropertyInfo objectProp, bool serializeObjectUsingXmlSerializer )
      {
         Name = name;
         Type = type;
         ObjectProperty = objectProp;
         SerializeObjectUsingXmlSerializer = serializeObjectUsingXmlSerializer;
      }

      public string Name { get; set; }
      public DbType Type { get; set; }
      public PropertyInfo ObjectProperty { get; set; }
      public bool SerializeObjectUsingXmlSerializer { get; set; }
      public PropertyInfo ObjectIDProperty { get; set; }
      public RelationshipManyToOneColumnData ForeignKeyColumnData { get; set; }
   }

   /// <summary>
   /// Describes a child collection loaded by FindQuery with the subject's ID and cleared by
   /// DeleteQuery before the children are reinserted; the constructor leaves ForeignObjectType and
   /// both queries unset.
   /// </summary>
   public class RelationshipOneToManyColumnData
   {
      public RelationshipOneToManyColumnData()
      { }

      public RelationshipOneToManyColumnData( PropertyInfo objectProp, PropertyInfo foreignObjectIDProp, List<ColumnData> foreignKeyColumnsData, AbstractMapper foreignObjectDataMapper, bool updateOrInsert )
      {
         ObjectProperty = objectProp;
         ForeignObjectIDProperty = foreignObjectIDProp;
         ForeignKeyColumnsData = foreignKeyColumnsData;
         ForeignObjectDataMapper = foreignObjectDataMapper;
         UpdateOrInsert = updateOrInsert;
      }

      public Type ForeignObjectType { get; set; }
      public List<ColumnData> ForeignKeyColumnsData { get; set; }
      public AbstractMapper ForeignObjectDataMapper { get; set; }
      public PropertyInfo ObjectProperty { get; set; }
      public PropertyInfo ForeignObjectIDProperty { get; set; }
      public bool UpdateOrInsert { get; set; }
      public string FindQuery { get; set; }
      public string DeleteQuery { get; set; }

      /// <summary>
      /// Returns null when the ID is a string or a System value type such as int or Guid, since those
      /// get their value straight from the reader. Any other ID type gets a new instance so its
      /// members can be set.
      /// </summary>
      public object GetNewForeignObjectIDInstance()
      {
         if( ForeignObjectDataMapper.IDType == typeof( string ) || ( ForeignObjectDataMapper.IDType.Namespace.StartsWith( "System" ) && !ForeignObjectDataMapper.IDType.IsClass ) )
            return null;
         return Activator.CreateInstance( ForeignObjectDataMapper.IDType );
      }
   }

   /// <summary>
   /// Describes a property holding one related object whose ID is read from this row's foreign-key
   /// columns.
   /// </summary>
   public class RelationshipManyToOneColumnData
   {
      public RelationshipManyToOneColumnData()
      { }

      public RelationshipManyToOneColumnData( PropertyInfo objectProp, PropertyInfo foreignObjectIDProp, List<ColumnData> foreignKeyColumnsData, AbstractMapper foreignObjectDataMapper, bool updateOrInsert )
      {
         ObjectProperty = objectProp;
         ForeignObjectIDProperty = foreignObjectIDProp;
         ForeignKeyColumnsData = foreignKeyColumnsData;
         ForeignObjectDataMapper = foreignObjectDataMapper;
         UpdateOrInsert = updateOrInsert;
      }

      public Type ForeignObjectType { get; set; }
      public List<ColumnData> ForeignKeyColumnsData { get; set; }
      public AbstractMapper ForeignObjectDataMapper { get; set; }
      public PropertyInfo ObjectProperty { get; set; }
      public PropertyInfo ForeignObjectIDProperty { get; set; }
      public bool UpdateOrInsert { get; set; }

      /// <summary>
      /// Follows the same rule as the one-to-many version: int, Guid or string IDs give null, while
      /// a class ID type or one outside System namespaces gets a new instance.
      /// </summary>
      public object GetNewForeignObjectIDInstance()
      {
         if( ForeignObjectDataMapper.IDType == typeof( string ) || ( ForeignObjectDataMapper.IDType.Namespace.StartsWith( "System" ) && !ForeignObjectDataMapper.IDType.IsClass ) )
            return null;
         return Activator.CreateInstance( ForeignObjectDataMapper.IDType );
      }
   }

   /// <summary>
   /// Describes a relationship stored in a link table: table-A key columns take values from the
   /// subject's ID, and table-B columns from each related object's ID. With IsRelationshipOneToMany
   /// set, the property holds a single object instead of a list. The constructor creates both key
   /// lists, so their counts start at zero.
   /// </summary>
   public class RelationshipManyToManyColumnData
   {
      public RelationshipManyToManyColumnData()
      {
         TableAKeyColumnsData = new List<ColumnData>();
         TableBKeyColumnsData = new List<ColumnData>();
      }

      public Type ForeignObjectType { get; set; }
      public bool IsRelationshipOneToMany { get; set; }
      public string RelationshipTableName { get; set; }
      public List<ColumnData> TableAKeyColumnsData { get; set; }
      public List<ColumnData> TableBKeyColumnsData { get; set; }
      public AbstractMapper ForeignObjectDataMapper { get; set; }
      public PropertyInfo ObjectProperty { get; set; }
      public PropertyInfo ForeignObjectIDProperty { get; set; }
      public bool UpdateOrInsert { get; set; }
      public string FindQuery { get; set; }
      public string InsertQuery { get; set; }
      public string DeleteQuery { get; set; }
   }

   /// <summary>
   /// Thrown by BuildObjectTableMappingDefinitions when no property becomes a column.
   /// </summary>
   public class MissingPropertiesException : DbException
   { }

   /// <summary>
   /// Thrown by BuildObjectTableMappingDefinitions when no read-write property is named
   /// IDObjectName.
   /// </summary>
   public class MissingIDPropertyException : DbException
   { }

   /// <summary>
   /// Thrown by PosLoadObject when a single-valued link-table relationship finds more than one row.
   /// </summary>
   public class FoundedMoreThatOneObjectInARelationshipOneToMany : DbException
   { }

}
