/*
 * Builds the table mapping for a domain type by reading its table, column, key and relationship
 * attributes through reflection. BuildObjectTableMappingDefinitions reads the class attribute
 * first, then walks every public property and sorts each into a key part, a many-to-one,
 * one-to-many or many-to-many relationship, or a plain column, storing the results in inherited
 * column and relationship collections. For each relationship it gets a mapper for the foreign type
 * through GetDataMapper and builds parameterized SQL text for finding, inserting and deleting
 * related rows. Mappers it creates itself are cached per type and receive the connection settings
 * passed to SetDBConnectionSettings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;

namespace BELNETEC.DataAccess
{
	/// <summary>
	/// This class maps a Domain Object (many instances of classes inheriting from INOVIDomainObjectBase). 
	/// The Domain Object has to have an attribute DataMapperTable, properties with attributes DataMapperColumn, 
	/// and an attribute DataMapperPKeyColumn as mandatory for the primary key column. 
	/// It supports auto increment insert primary key value, returning the same instance for objects with 
	/// same id, so that changes to one result in changes to other, and transactions on insert, update and
	/// delete operations.
	/// </summary>
	/// <typeparam name="T">Type of the Domain Object</typeparam>
	public class ReflectionAttributesMapper<T> : ReflectionAbstractMapper<T>
		where T : class
	{
		/// <summary>
		/// These fields keep their initial values until BuildObjectTableMappingDefinitions fills
		/// them from the attributes.
		/// </summary>
		private string _tableName = "";
		private string _idColumnName = "";
		private string _idObjectName = "";
		/// <summary>
		/// Stays true until the table attribute's AutoID overwrites it.
		/// </summary>
		private bool _autoID = true;
		/// <summary>
		/// Set to the inverse of the table attribute's UseSharedObjectReferences.
		/// </summary>
		private bool _returnCopiedObjects = true;

		/// <summary>
		/// Mappers this instance built for foreign types that had no mapper in the assembly, keyed
		/// by domain type so each type is built once and later gets connection settings.
		/// </summary>
		private Dictionary<Type, AbstractMapper> _createdDataMappers = new Dictionary<Type, AbstractMapper>();


		protected override string TableName
		{
			get { return _tableName; }
		}


		/// <summary>
		/// The array is filled from the column data keys at the end of
		/// BuildObjectTableMappingDefinitions.
		/// </summary>
		protected override string[] TableColumnsNames
		{
			get { return _tableColumnsNames; }
		}


		public override bool AutoID
		{
			get { return _autoID; }
		}


		/// <summary>
		/// Set only by a single plain primary key column; the DataMapperPKeyColumn branch leaves it
		/// empty.
		/// </summary>
		public override string IDColumnName
		{
			get { return _idColumnName; }
		}


		public override string IDObjectName
		{
			get { return _idObjectName; }
		}


		public override bool ReturnCopiedObjects
		{
			get { return _returnCopiedObjects; }
		}


		/// <summary>
		/// A public parameterless constructor is needed because GetDataMapper creates these mappers
		/// through Activator.CreateInstance.
		/// </summary>
		public ReflectionAttributesMapper()
		{
		}


		public override void BuildObjectTableMappingDefinitions()
		{
			Type objectType = DomainObjectType;
			// Passing true also finds the attribute when it is declared on a base class.
			object[] attsTable = objectType.GetCustomAttributes(typeof(DataMapperTableAttribute), true);
			// Exactly one table attribute is required.
			if(attsTable == null || attsTable.Length != 1)
				throw new MissingTableAttributeException();
			DataMapperTableAttribute attTable = (DataMapperTableAttribute)attsTable[0];

			//Table attribute definitions
			_tableName = attTable.TableName;
			_autoID = attTable.AutoID;
			uint? maxObjsMap = null;
			// A negative capacity leaves the limit null; the default of 100000 is passed on as
			// 100000u.
			if(attTable.LoadedObjectsMapCapacity >= 0)
				maxObjsMap = (uint)attTable.LoadedObjectsMapCapacity;
			SetMaxDomainObjectsInMemory(maxObjsMap);
			_returnCopiedObjects = !attTable.UseSharedObjectReferences;


			//Column and relationship attributes definitions

			//Loads properties information
			bool hasIdMapping = false;
			// GetProperties returns public properties only, so non-public properties are never
			// mapped.
			foreach(PropertyInfo prop in objectType.GetProperties())
			{
				object[] attsColumns = prop.GetCustomAttributes(typeof(DataMapperColumnAttribute), true);
				object[] pKeyAtts = prop.GetCustomAttributes(typeof(DataMapperPKeyColumnAttribute), true);
				object[] fKeyAtts = prop.GetCustomAttributes(typeof(DataMapperFKeyColumnAttribute), true);
				object[] relationshipManyToOneAtts = prop.GetCustomAttributes(typeof(DataMapperRelationshipManyToOneAttribute), true);
				object[] relationshipOneToManyAtts = prop.GetCustomAttributes(typeof(DataMapperRelationshipOneToManyAttribute), true);
				object[] relationshipManyToManyAtts = prop.GetCustomAttributes(typeof(DataMapperRelationshipManyToManyAttribute), true);

				// Any property that carries column, key or many-to-many attributes must be both
				// readable and writable, because values are read and written back.
				if(attsColumns.Length >= 1 || pKeyAtts.Length >= 1 || fKeyAtts.Length >= 1 || relationshipManyToManyAtts.Length >= 1)
				{
					if(attsColumns.Length == 1 && pKeyAtts.Length != 0)
						throw new CannotHaveColumnAttributeAndColumnAttributePKeyAtTheSameTimeException();
					if(!prop.CanRead || !prop.CanWrite)
						throw new MissingGetOrSetInPropertyWithColumnAttributeException();
				}

				// A key attribute takes priority over all other branches; each
				// DataMapperPKeyColumn attribute becomes one IDMapping, so several attributes
				// describe a composite key.
				if(pKeyAtts.Length != 0)
				{
					hasIdMapping = true;
					this.idProp = prop;
					this.idType = prop.PropertyType;
					// For example an int or Guid key gives true, and a key class declared in
					// another namespace gives false.
					this.isIDSystemObject = (idType.Namespace == "System");
					IDMapping[] mappings = new IDMapping[pKeyAtts.Length];
					for(int i = 0; i < pKeyAtts.Length; i++)
					{
						DataMapperPKeyColumnAttribute pKeyAtt = pKeyAtts[i] as DataMapperPKeyColumnAttribute;
						mappings[i] = new IDMapping(pKeyAtt.ColumnName, pKeyAtt.PropertyName, pKeyAtt.AutoID);
					}
					SetIDsMapping(mappings);
				}
				else if(relationshipManyToOneAtts.Length == 1 && fKeyAtts.Length != 0)
				{
					//is MANY-TO-ONE
					RelationshipManyToOneColumnData relationshipData = new RelationshipManyToOneColumnData() { ObjectProperty = prop, ForeignKeyColumnsData = new List<ColumnData>() };
					DataMapperRelationshipManyToOneAttribute relAtt = relationshipManyToOneAtts[0] as DataMapperRelationshipManyToOneAttribute;
					// An explicit ForeignObjectType in the attribute wins; otherwise the
					// property's own type is the foreign type.
					if(relAtt.ForeignObjectType != null)
						relationshipData.ForeignObjectType = relAtt.ForeignObjectType;
					else
						relationshipData.ForeignObjectType = prop.PropertyType;
					// The class check also guarantees that GetDataMapper can close
					// ReflectionAttributesMapper<> over the type, since its parameter is
					// constrained to class.
					if(!relationshipData.ForeignObjectType.IsClass)
						throw new InvalidPropertyTypeException("This property [" + prop.Name + "] must be a class or specify in DataMapperRelationship attribute the type.");
					relationshipData.ForeignObjectDataMapper = GetDataMapper(relationshipData.ForeignObjectType, relAtt.ForeignObjectDataMapperType);

					relationshipData.UpdateOrInsert = relAtt.InsertOrUpdate;
					// Many-to-one keys are columns of this object's table, so each one is also
					// added to the column data; ForeignObjectIDProperty ends up holding the value
					// from the last key attribute.
					foreach(DataMapperFKeyColumnAttribute keyAtt in fKeyAtts)
					{
						ColumnData keyData = BuildColumnData(relationshipData.ForeignObjectType, keyAtt);
						keyData.ForeignKeyColumnData = relationshipData;
						relationshipData.ForeignKeyColumnsData.Add(keyData);
						relationshipData.ForeignObjectIDProperty = keyData.ObjectIDProperty;

						_columnsData.Add(keyData.Name, keyData);
					}

					_relationshipsManyToOneColumnsData.Add(relationshipData);
				}
                else if (relationshipOneToManyAtts.Length == 1 && fKeyAtts.Length != 0)
				{// Is ONE-TO-MANY
					RelationshipOneToManyColumnData relationshipData = new RelationshipOneToManyColumnData() { ObjectProperty = prop, ForeignKeyColumnsData = new List<ColumnData>() };
					DataMapperRelationshipOneToManyAttribute relAtt = relationshipOneToManyAtts[0] as DataMapperRelationshipOneToManyAttribute;
					// Any type implementing the non-generic IList counts as a collection.
					Type[] interfaces = prop.PropertyType.GetInterfaces();
					bool isCollection = false;
					foreach(Type inter in interfaces)
					{
						if(inter == typeof(System.Collections.IList))
							isCollection = true;
					}
					// Non-generic IList types, arrays included, are rejected here, so only generic
					// lists such as List<T> go on.
					if(isCollection && !prop.PropertyType.IsGenericType)
						throw new InvalidPropertyTypeException("The Collection type of this property " + prop.Name + " must be List<T>.");
					if(prop.PropertyType.IsArray)
						throw new InvalidPropertyTypeException("This property " + prop.Name + " cannot be an Array, it must be a List<T>.");
					// Without an explicit type, the element type is taken from the first generic
					// argument, for example Order from List<Order>.
					if(isCollection && prop.PropertyType.IsGenericType)
					{
						if(relAtt.ForeignObjectType != null)
							relationshipData.ForeignObjectType = relAtt.ForeignObjectType;
						else
							relationshipData.ForeignObjectType = prop.PropertyType.GetGenericArguments()[0];
						if(!relationshipData.ForeignObjectType.IsClass)
							throw new InvalidPropertyTypeException("This property [" + prop.Name + "] must be a class or specify in DataMapperRelationship attribute the type.");
					}
					else
						throw new InvalidPropertyTypeException("This property " + prop.Name + " must be a List<T>.");
					relationshipData.ForeignObjectDataMapper = GetDataMapper(relationshipData.ForeignObjectType, relAtt.ForeignObjectDataMapperType);

					relationshipData.UpdateOrInsert = relAtt.InsertOrUpdate;
					// These keys are built against the foreign type and are not added to this
					// table's column data, because they live in the foreign table.
					foreach(DataMapperFKeyColumnAttribute keyAtt in fKeyAtts)
					{
						ColumnData keyData = BuildColumnData(relationshipData.ForeignObjectType, keyAtt);
						relationshipData.ForeignKeyColumnsData.Add(keyData);
						relationshipData.ForeignObjectIDProperty = keyData.ObjectIDProperty;
					}

					string query;
					{
						// With key columns A and B this yields SELECT * FROM foreign WHERE A = pA
						// AND B = pB, where p is ParamChar, so each parameter must be named after
						// its column.
						query = string.Format("SELECT * FROM {0} WHERE ", ProcessTableName(relationshipData.ForeignObjectDataMapper.TableNamePublic));
						foreach(ColumnData keyData in relationshipData.ForeignKeyColumnsData)
							query += ProcessColumnName(keyData.Name) + " = " + ParamChar + keyData.Name + " AND ";
						// Removes last 'AND'
						query = query.Remove(query.Length - 5);
						relationshipData.FindQuery = query;

						// The delete uses the same WHERE clause as the find query, so it removes
						// every child row of the parent.
						query = string.Format("DELETE FROM {0} WHERE ", ProcessTableName(relationshipData.ForeignObjectDataMapper.TableNamePublic));
						foreach(ColumnData keyData in relationshipData.ForeignKeyColumnsData)
							query += ProcessColumnName(keyData.Name) + " = " + ParamChar + keyData.Name + " AND ";
						// Removes last 'AND'
						query = query.Remove(query.Length - 5);
						relationshipData.DeleteQuery = query;

						_relationshipsOneToManyColumnsData.Add(relationshipData);
					}
				}
				else if(relationshipManyToManyAtts.Length == 1 && fKeyAtts.Length != 0)
				{// Is MANY-TO-MANY
					RelationshipManyToManyColumnData relationshipData = new RelationshipManyToManyColumnData();
					relationshipData.ObjectProperty = prop;
					DataMapperRelationshipManyToManyAttribute relAtt = relationshipManyToManyAtts[0] as DataMapperRelationshipManyToManyAttribute;
					relationshipData.UpdateOrInsert = relAtt.InsertOrUpdate;
					relationshipData.RelationshipTableName = relAtt.RelationshipTableName;
					Type[] interfaces = prop.PropertyType.GetInterfaces();
					bool isCollection = false;
					foreach(Type inter in interfaces)
					{
						if(inter == typeof(System.Collections.IList))
							isCollection = true;
					}
					if(isCollection && !prop.PropertyType.IsGenericType)
						throw new InvalidPropertyTypeException("The Collection type of this property " + prop.Name + " must be List<T>.");
					if(prop.PropertyType.IsArray)
						throw new InvalidPropertyTypeException("This property " + prop.Name + " cannot be an Array, it must be a List<T>.");
					relationshipData.ForeignObjectType = relAtt.ForeignObjectType;
					// A List<T> property holds many related objects, while a single class property
					// is flagged IsRelationshipOneToMany and its own type becomes the foreign
					// type.
					if(isCollection && prop.PropertyType.IsGenericType)
					{
						relationshipData.IsRelationshipOneToMany = false;
						if(relationshipData.ForeignObjectType == null)
							relationshipData.ForeignObjectType = prop.PropertyType.GetGenericArguments()[0];
					}
					else
					{
						relationshipData.IsRelationshipOneToMany = true;
						if(relationshipData.ForeignObjectType == null)
							relationshipData.ForeignObjectType = prop.PropertyType;
					}
					if(!relationshipData.ForeignObjectType.IsClass)
						throw new InvalidPropertyTypeException("This property [" + prop.Name + "] must be a class or specify in DataMapperRelationship attribute the type.");
					relationshipData.ForeignObjectDataMapper = GetDataMapper(relationshipData.ForeignObjectType, relAtt.ForeignObjectDataMapperType);

					foreach(DataMapperFKeyColumnAttribute keyAtt in fKeyAtts)
					{
						// IsForForeignObject is true with the two-argument constructor; those
						// columns point to the foreign object (side B), and false ones point to
						// this domain type (side A).
						if(keyAtt.IsForForeignObject)
						{//foreign table keys
							ColumnData keyData = BuildColumnData(relationshipData.ForeignObjectType, keyAtt);
							relationshipData.TableBKeyColumnsData.Add(keyData);
							relationshipData.ForeignObjectIDProperty = keyData.ObjectIDProperty;
						}
						else
						{//relationship table keys
							ColumnData keyData = BuildColumnData(DomainObjectType, keyAtt);
							relationshipData.TableAKeyColumnsData.Add(keyData);
						}
					}
					if(relationshipData.TableAKeyColumnsData.Count == 0)
						throw new MissingRelationshipTableObjectColumnsException();
					if(relationshipData.TableBKeyColumnsData.Count == 0)
						throw new MissingRelationshipTableForeignObjectColumnsException();
					// The number of relationship columns must match the key shape: one column
					// needs a single key and several columns need a composite key, so for example
					// two A columns with one IDMapping throw.
					if((relationshipData.TableAKeyColumnsData.Count == 1 && this.IDMappings != null && this.IDMappings.Length > 1) ||
						(relationshipData.TableAKeyColumnsData.Count > 1 && (this.IDMappings == null || this.IDMappings.Length <= 1)))
						throw new InconsistentRelationshipTableObjectColumnsNumberException();
					if((relationshipData.TableBKeyColumnsData.Count == 1 && relationshipData.ForeignObjectDataMapper.IDMappings != null && relationshipData.ForeignObjectDataMapper.IDMappings.Length > 1) ||
						(relationshipData.TableBKeyColumnsData.Count > 1 && (relationshipData.ForeignObjectDataMapper.IDMappings == null || relationshipData.ForeignObjectDataMapper.IDMappings.Length <= 1)))
						throw new InconsistentRelationshipTableForeignObjectColumnsNumberException();

					string foreignTableName = relationshipData.ForeignObjectDataMapper.TableNamePublic;
					string relTableName = relationshipData.RelationshipTableName;
					string query;
					{
						relationshipData.FindQuery = "SELECT * FROM " + ProcessTableName(foreignTableName) + " INNER JOIN " + ProcessTableName(relTableName) + " ON (";
						// For a composite foreign key, each B column is joined to the foreign
						// column whose IDMapping property name matches the column's
						// ObjectProperty, or its ObjectIDProperty when ObjectProperty is null;
						// otherwise a single join uses the foreign IDColumnName and the first B
						// column.
						if(relationshipData.TableBKeyColumnsData.Count > 1 && relationshipData.ForeignObjectDataMapper.IDMappings != null && relationshipData.ForeignObjectDataMapper.IDMappings.Length > 1)
						{
							for(int i = 0; i < relationshipData.TableBKeyColumnsData.Count; i++)
							{
								string col = relationshipData.TableBKeyColumnsData[i].Name;
								string colTail = "";
								for(int j = 0; j < relationshipData.ForeignObjectDataMapper.IDMappings.Length; j++)
								{
									if(relationshipData.ForeignObjectDataMapper.IDMappings[j].ObjectPropertyName == (relationshipData.TableBKeyColumnsData[i].ObjectProperty != null ? relationshipData.TableBKeyColumnsData[i].ObjectProperty.Name : relationshipData.TableBKeyColumnsData[i].ObjectIDProperty.Name))
										colTail = relationshipData.ForeignObjectDataMapper.IDMappings[j].TableColumnName;
								}
								relationshipData.FindQuery += ProcessTableName(relTableName) + "." + ProcessColumnName(col) + " = " + ProcessTableName(foreignTableName) + "." + ProcessColumnName(colTail) + " AND ";
							}
							relationshipData.FindQuery = relationshipData.FindQuery.Remove(relationshipData.FindQuery.Length - 5);
							relationshipData.FindQuery += ")";
						}
						else
							relationshipData.FindQuery += ProcessTableName(foreignTableName) + "." + ProcessColumnName(relationshipData.ForeignObjectDataMapper.IDColumnName) + " = " + ProcessTableName(relTableName) + "." + ProcessColumnName(relationshipData.TableBKeyColumnsData[0].Name) + ")";

						// Rows are filtered by this object's side A key columns, with parameters
						// named after the columns.
						relationshipData.FindQuery += " WHERE ";
						foreach(ColumnData keyColumn in relationshipData.TableAKeyColumnsData)
							relationshipData.FindQuery += ProcessTableName(relTableName) + "." + ProcessColumnName(keyColumn.Name) + " = " + ParamChar + keyColumn.Name + " AND ";
						relationshipData.FindQuery = relationshipData.FindQuery.Remove(relationshipData.FindQuery.Length - 5);

						// Columns are listed A first, then B, and the values follow the same
						// order; with A OwnerId and B TagId this gives INSERT INTO rel
						// (OwnerId,TagId) VALUES (pOwnerId,pTagId).
						query = "INSERT INTO " + ProcessTableName(relTableName) + " (";
						foreach(ColumnData keyColumn in relationshipData.TableAKeyColumnsData)
							query += ProcessColumnName(keyColumn.Name) + ",";
						foreach(ColumnData keyColumn in relationshipData.TableBKeyColumnsData)
							query += ProcessColumnName(keyColumn.Name) + ",";
						// Drops the trailing comma left by the loops.
						query = query.Remove(query.Length - 1);
						query += ") VALUES (";
						foreach(ColumnData keyColumn in relationshipData.TableAKeyColumnsData)
							query += ParamChar + keyColumn.Name + ",";
						foreach(ColumnData keyColumn in relationshipData.TableBKeyColumnsData)
							query += ParamChar + keyColumn.Name + ",";
						query = query.Remove(query.Length - 1);
						query += ")";
						relationshipData.InsertQuery = query;

						// Filters only on side A, so it deletes every link of this object at once
						// rather than a single pair.
						query = "DELETE FROM " + ProcessTableName(relTableName) + " WHERE ";
						foreach(ColumnData keyColumn in relationshipData.TableAKeyColumnsData)
							query += ProcessColumnName(keyColumn.Name) + " = " + ParamChar + keyColumn.Name + " AND ";
						query = query.Remove(query.Length - 5);
						relationshipData.DeleteQuery = query;

						_relationshipsManyToManyColumnsData.Add(relationshipData);
					}
				}
				else if(attsColumns.Length == 1)
				{
					//**************************************** IS COMMON COLUMN ***********************
					DataMapperColumnAttribute attColumn = (DataMapperColumnAttribute)attsColumns[0];
					bool pKey = attColumn.IsPrimaryKey;
					string name = prop.Name;
					// The column name falls back to the property name when the attribute gives
					// none.
					if(!string.IsNullOrEmpty(attColumn.ColumnName))
						name = attColumn.ColumnName;
					DbType dbType;
					// XML-serialized properties are stored as strings whatever their declared
					// type.
					if(attColumn.SerializeObjectUsingXmlSerializer)
						dbType = System.Data.DbType.String;
					else
					{
						// A type that ConvertToDbType cannot map is rethrown with the property and
						// class names, keeping the original as inner exception.
						try
						{
							dbType = ConvertToDbType(prop.PropertyType);
						}
						catch(Exception e)
						{
							throw new ApplicationException(string.Format("Invalid property type [{0}] for data mapping in class [{1}].", prop.Name, DomainObjectType.Name), e);
						}
					}

					if(pKey && attColumn.SerializeObjectUsingXmlSerializer)
						throw new ColumnCannotBePKeyAndXmlSerializedException();
					// A single key column is recorded as the id but is not added to the column
					// data, so it is left out of the table column names.
					if(pKey)
					{
						this.idProp = prop;
						this.idType = prop.PropertyType;
						_idColumnName = name;
						_idObjectName = prop.Name;
						hasIdMapping = true;
					}
					else
					{
						ColumnData colData = new ColumnData(name, dbType, prop, attColumn.SerializeObjectUsingXmlSerializer);
						_columnsData.Add(name, colData);
					}
				}
			}

			// At least one non-key column or many-to-one key is required; a type whose only mapped
			// property is its key fails here.
			if(_columnsData.Keys.Count == 0)
				throw new MissingColumnAttributesException();
			if(!hasIdMapping)
				throw new MissingPrimaryKeyColumnAttributeException();

			// The column names are copied in the order the keys are enumerated.
			_tableColumnsNames = new string[_columnsData.Keys.Count];
			_columnsData.Keys.CopyTo(_tableColumnsNames, 0);
		}


		
		/// <summary>
		/// Resolves a dotted property path against objectType: with Customer.Id, Customer is looked
		/// up on objectType and Id on Customer's type, and the DbType comes from Id; with
		/// CustomerId only the first lookup runs.
		/// </summary>
		private ColumnData BuildColumnData(Type objectType, DataMapperFKeyColumnAttribute att)
		{
			string objProp = null;
			string objIDProp = null;
			// Split always returns at least one element, so objProp is always set.
			string[] objComp = att.ForeignObjectIDPropertyName.Split(new char[] { '.' });
			if(objComp.Length >= 1)
				objProp = objComp[0];
			if(objComp.Length == 2)
				objIDProp = objComp[1];
			if(objComp.Length > 2)
				throw new MoreThatOneDotInPropertyNameException();

			PropertyInfo propComponent = objectType.GetProperty(objProp);
			if(propComponent == null)
				throw new InvalidPropertyNameException("Property: " + objProp + " in object: " + objectType.ToString());

			PropertyInfo componentIdProp = null;
			PropertyInfo p;
			if(!string.IsNullOrEmpty(objIDProp))
			{
				componentIdProp = propComponent.PropertyType.GetProperty(objIDProp);
				if(componentIdProp == null)
					throw new InvalidPropertyNameException("Property: " + objIDProp + " in object: " + propComponent.PropertyType.ToString());
			}
			p = componentIdProp != null ? componentIdProp : propComponent;

			System.Data.DbType typeOfProp = ConvertToDbType(p.PropertyType);

			// ObjectProperty receives the second-level property, which is null when the path has
			// no dot, while ObjectIDProperty always holds the first-level property.
			ColumnData colData = new ColumnData(att.ColumnName, typeOfProp, componentIdProp, false);
			colData.ObjectIDProperty = propComponent;
			return colData;
		}


		/// <summary>
		/// Without an explicit mapper type, looks for a mapper of the domain type in the assembly
		/// of this mapper's runtime type, then falls back to a cached or new
		/// ReflectionAttributesMapper for that type. With an explicit type, a public Instance
		/// property is used when present, else a new instance is created.
		/// </summary>
		private AbstractMapper GetDataMapper(Type domainObjectType, Type dataMapperType = null)
		{
			AbstractMapper mapper = null;

			if(dataMapperType == null)
			{// Try to find a mapper in memory, in the same assembly of this class
				Assembly executingAsm = Assembly.GetAssembly(this.GetType());
				mapper = AbstractMapper.GetMapperForDomainObjectType(executingAsm, domainObjectType);
				if(mapper == null)
				{// Build a new mapper if not found, and store in cache
					if(_createdDataMappers.ContainsKey(domainObjectType))
						mapper = _createdDataMappers[domainObjectType];
					else
					{
						mapper = Activator.CreateInstance(typeof(ReflectionAttributesMapper<>).MakeGenericType(new Type[] { domainObjectType })) as AbstractMapper;
						_createdDataMappers.Add(domainObjectType, mapper);
					}
				}
			}
			else
			{// Try to get the mapper from the static property Instance, if exists
				PropertyInfo instanceProp = dataMapperType.GetProperty("Instance");
				if(instanceProp != null)
				{
					// Passing null as target assumes Instance is static.
					mapper = (AbstractMapper)instanceProp.GetValue(null, null);
				}
				else
				{
					mapper = (AbstractMapper)Activator.CreateInstance(dataMapperType);
				}
			}

			return mapper;
		}

		/// <summary>
		/// Mappers found in the assembly or given as explicit types are not updated here.
		/// </summary>
		public override void SetDBConnectionSettings(ConnectionStringSettings connSettings, bool testConnection = true)
		{
			// The base call runs first and tests the connection once when asked; the created
			// mappers then get the same settings with testing turned off.
			base.SetDBConnectionSettings(connSettings, testConnection);

			foreach(AbstractMapper m in _createdDataMappers.Values)
				m.SetDBConnectionSettings(connSettings, false);
		}

	}//class ReflectionAttributesMapper
}
