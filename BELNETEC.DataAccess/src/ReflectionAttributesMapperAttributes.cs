using System;
using System.Linq;
using BELNETEC.Utilities;

namespace BELNETEC.DataAccess
{
	/// <summary>
	/// Attribute that defines Domain Object Tables information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public class DataMapperTableAttribute : Attribute
	{
		/// <summary>
		/// Table name.
		/// </summary>
		public string TableName { get; set; }
		/// <summary>
		/// Indicates if the primary key for this Table is to be autoincremented at inserts.
		/// </summary>
		public bool AutoID { get; set; }
		/// <summary>
		/// Indicates if the Domain Object instances are to be shared.
		/// </summary>
		public bool UseSharedObjectReferences { get; set; }
		/// <summary>
		/// Maximum number of loaded instances in memory per mapper.
		/// </summary>
		public int LoadedObjectsMapCapacity { get; set; }

		/// <summary>
		/// Attribute constructor.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		/// <param name="autoID">Indicates if the primary key for this Table is to be autoincremented at inserts.</param>
		public DataMapperTableAttribute(string tableName, bool autoID)
		{
			this.TableName = tableName;
			this.AutoID = autoID;
			// Default for the two-argument form: instances are copied, not shared, and up to
			// 100000 loaded instances are kept per mapper.
			this.UseSharedObjectReferences = false;
			this.LoadedObjectsMapCapacity = 100000;
		}
		/// <summary>
		/// Attribute constructor.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		/// <param name="autoID">Indicates if the primary key for this Table is to be autoincremented at inserts.</param>
		/// <param name="useSharedObjectReferences">Indicates if the Domain Object instances are to be shared.</param>
		public DataMapperTableAttribute(string tableName, bool autoID, bool useSharedObjectReferences)
			: this(tableName, autoID)
		{
			this.UseSharedObjectReferences = useSharedObjectReferences;
		}
		/// <summary>
		/// Attribute constructor.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		/// <param name="autoID">Indicates if the primary key for this Table is to be autoincremented at inserts.</param>
		/// <param name="useSharedObjectReferences">Indicates if the Domain Object instances are to be shared.</param>
		/// <param name="loadedObjectsMapCapacity">Maximum number of loaded instances in memory per mapper.</param>
		public DataMapperTableAttribute(string tableName, bool autoID, bool useSharedObjectReferences, int loadedObjectsMapCapacity)
			: this(tableName, autoID, useSharedObjectReferences)
		{
			// A negative capacity removes the limit, since the mapper then passes null as the
			// maximum.
			this.LoadedObjectsMapCapacity = loadedObjectsMapCapacity;
		}
	}


	/// <summary>
	/// Attribute that defines Domain Object Column information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DataMapperColumnAttribute : Attribute
	{
		/// <summary>
		/// Column name.
		/// </summary>
		public string ColumnName { get; set; }
		/// <summary>
		/// Indicates if this column is the primary key of the Table.
		/// </summary>
		public bool IsPrimaryKey { get; set; }
		/// <summary>
		/// Indicates if the Domain Object is serialized as XML string for this Column.
		/// </summary>
		public bool SerializeObjectUsingXmlSerializer { get; set; }

		/// <summary>
		/// Constructor that sets nulls to columns name and indicates if is serialized using XmlSerializer.
		/// </summary>
		public DataMapperColumnAttribute()
		{
			this.ColumnName = null;
			this.IsPrimaryKey = false;
			this.SerializeObjectUsingXmlSerializer = false;
		}
		/// <summary>
		/// Constructor that sets nulls to columns name, and indicates if is primary key.
		/// </summary>
		public DataMapperColumnAttribute(bool isPrimaryKey)
			: this()
		{ 
			 this.IsPrimaryKey = isPrimaryKey;
		}
		/// <summary>
		/// Constructor that sets column name and indicates if it is primary key
		/// </summary>
		/// <param name="columnName">Column Name</param>
		/// <param name="isPrimaryKey">True if it is primary key.</param>
		public DataMapperColumnAttribute(string columnName, bool isPrimaryKey = false)
			: this()
		{
			this.ColumnName = columnName;
			this.IsPrimaryKey = isPrimaryKey;
		}
		/// <summary>
		/// Constructor that sets column name, and indicates if it is serialized using XmlSerializer.
		/// </summary>
		public DataMapperColumnAttribute(bool serializeObjectUsingXmlSerializer, string columnName)
			: this()
		{
			this.ColumnName = columnName;
			this.SerializeObjectUsingXmlSerializer = serializeObjectUsingXmlSerializer;
		}
	}


	/// <summary>
	/// Attribute that defines Domain Object as a Primary Key Column information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DataMapperPKeyColumnAttribute : DataMapperColumnAttribute
	{
		/// <summary>
		/// Property name.
		/// </summary>
		public string PropertyName { get; set; }
		/// <summary>
		/// Indicates if the primary key for this Table is to be autoincremented at inserts.
		/// </summary>		
		public bool AutoID { get; set; }

		/// <summary>
		/// Accepts multiple instances. Properties with attribute PKeyColumnAttribute mean that it is part of the primary key.
		/// </summary>
		/// <param name="columnName">Column Name</param>
		/// <param name="propertyName">Property name</param>
		/// <param name="autoID">Indicates if this is autoid.</param>
		public DataMapperPKeyColumnAttribute(string columnName, string propertyName, bool autoID) : base(columnName, true)
		{			
			this.PropertyName = propertyName;			
			this.AutoID = autoID;
		}
	}


	/// <summary>
	/// Attribute that defines Domain Object as a Foreign Key Column information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DataMapperFKeyColumnAttribute : Attribute
	{
		/// <summary>
		/// Column Name
		/// </summary>
		public string ColumnName { get; private set; }
		/// <summary>
		/// Property of this object representing this column.
		/// </summary>
		public string ForeignObjectIDPropertyName { get; private set; }
		/// <summary>
		/// Indicates whether the column is a foreign key in this table, or is a column of the foreign object.
		/// </summary>
		public bool IsForForeignObject { get; private set; }

		/// <summary>
		/// Creates a foreing key column attribute.
		/// </summary>
		/// <param name="columnName">Column Name</param>
		/// <param name="foreignObjectIDPropertyName">Property of this object representing this column.</param>
		public DataMapperFKeyColumnAttribute(string columnName, string foreignObjectIDPropertyName)
		{
			this.ColumnName = columnName;
			this.IsForForeignObject = true;
			this.ForeignObjectIDPropertyName = foreignObjectIDPropertyName;
		}

		/// <summary>
		/// Creates a foreing key column attribute.
		/// </summary>
		/// <param name="columnName">Column Name</param>
		/// <param name="foreignObjectIDPropertyName">Property of this object representing this column.</param>
		/// <param name="isForForeignObject">Indicates whether the column is a foreign key in this table, or is a column of the foreign object.</param>
		public DataMapperFKeyColumnAttribute(string columnName, string foreignObjectIDPropertyName, bool isForForeignObject)
		{
			this.ColumnName = columnName;
			this.IsForForeignObject = isForForeignObject;
			this.ForeignObjectIDPropertyName = foreignObjectIDPropertyName;
		}
	}


	/// <summary>
	/// Attribute that defines Domain Object as a Column resulting from a Many-To-One relationship information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DataMapperRelationshipManyToOneAttribute : Attribute
	{
		/// <summary>
		/// Type of the Domain Object the property that has this attribute refers to.
		/// </summary>
		public Type ForeignObjectType { get; set; }
		/// <summary>
		/// Name of the column which represents the property that has this attribute.
		/// </summary>
		public string ColumnName { get; private set; }
		/// <summary>
		/// Property of the Domain Object the property that has this attribute refers to, and which represents the column.
		/// </summary>
		public string ForeignObjectIDPropertyName { get; private set; }
		/// <summary>
		/// Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.
		/// </summary>
		public bool InsertOrUpdate { get; private set; }
		/// <summary>
		/// Mapper for the ForeignObjectType.
		/// </summary>
		public Type ForeignObjectDataMapperType { get; private set; }

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToOneAttribute(bool insertOrUpdate)
		{
			this.InsertOrUpdate = insertOrUpdate;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToOneAttribute(bool insertOrUpdate, Type foreignObjectType)
		{
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToOneAttribute(bool insertOrUpdate, Type foreignObjectType, Type foreignObjectDataMapperType)
		{
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
			this.ForeignObjectDataMapperType = foreignObjectDataMapperType;
		}

	}


	/// <summary>
	/// Attribute that defines Domain Object as a Column resulting from a One-To-Many relationship information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DataMapperRelationshipOneToManyAttribute : Attribute
	{
		/// <summary>
		/// Type of the Domain Object the property that has this attribute refers to.
		/// </summary>
		public Type ForeignObjectType { get; set; }
		/// <summary>
		/// Name of the column which represents the property that has this attribute.
		/// </summary>
		public string ColumnName { get; private set; }
		/// <summary>
		/// Property of the Domain Object the property that has this attribute refers to, and which represents the column.
		/// </summary>
		public string ForeignObjectIDPropertyName { get; private set; }
		/// <summary>
		/// Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.
		/// </summary>
		public bool InsertOrUpdate { get; private set; }
		/// <summary>
		/// Mapper for the ForeignObjectType.
		/// </summary>
		public Type ForeignObjectDataMapperType { get; private set; }

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>		
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipOneToManyAttribute(bool insertOrUpdate)
		{
			this.InsertOrUpdate = insertOrUpdate;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipOneToManyAttribute(bool insertOrUpdate, Type foreignObjectType)
		{
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipOneToManyAttribute(bool insertOrUpdate, Type foreignObjectType, Type foreignObjectDataMapperType)
		{
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
			this.ForeignObjectDataMapperType = foreignObjectDataMapperType;
		}
	}


	/// <summary>
	/// Attribute that defines Domain Object as a Column resulting from a Many-To-Many relationship information.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DataMapperRelationshipManyToManyAttribute : Attribute
	{
		/// <summary>
		/// Type of the Domain Object the property that has this attribute refers to.
		/// </summary>
		public Type ForeignObjectType { get; set; }
		/// <summary>
		/// Table that represents the relationship.
		/// </summary>
		public string RelationshipTableName { get; private set; }
		/// <summary>
		/// Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.
		/// </summary>
		public bool InsertOrUpdate { get; private set; }
		/// <summary>
		/// Mapper for the ForeignObjectType.
		/// </summary>
		public Type ForeignObjectDataMapperType { get; private set; }


		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="relationshipTableName">Table that represents the relationship.</param>
		public DataMapperRelationshipManyToManyAttribute(string relationshipTableName)
		{
			this.RelationshipTableName = relationshipTableName;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="relationshipTableName">Table that represents the relationship.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToManyAttribute(string relationshipTableName, bool insertOrUpdate)
		{
			this.RelationshipTableName = relationshipTableName;
			this.InsertOrUpdate = insertOrUpdate;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="relationshipTableName">Table that represents the relationship.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToManyAttribute(string relationshipTableName, bool insertOrUpdate, Type foreignObjectType)
		{
			this.RelationshipTableName = relationshipTableName;
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
		}

		/// <summary>
		/// Creates a relationship attribute.
		/// </summary>
		/// <param name="foreignObjectType">Type of the Domain Object the property that has this attribute refers to.</param>
		/// <param name="relationshipTableName">Table that represents the relationship.</param>
		/// <param name="insertOrUpdate">Indicates if object (and child relationships) is to be inserted or updated (false) when the parent object (the one wearing this attribute) is inserted or updated.</param>
		public DataMapperRelationshipManyToManyAttribute(string relationshipTableName, bool insertOrUpdate, Type foreignObjectType, Type foreignObjectDataMapper)
		{
			this.RelationshipTableName = relationshipTableName;
			this.InsertOrUpdate = insertOrUpdate;
			this.ForeignObjectType = foreignObjectType;
			this.ForeignObjectDataMapperType = foreignObjectDataMapper;
		}
	}


}
