/*
 * Defines the exceptions raised when a domain type's mapping attributes are missing, conflicting
 * or malformed, all derived from ReflectionAttributesMapperException and through it from
 * DbException, so callers can catch them as database errors.
 */
using System.Data.Common;

namespace BELNETEC.DataAccess
{
	public class ReflectionAttributesMapperException : DbException
	{
		public ReflectionAttributesMapperException(string message)
			: base(message)
		{ }
		public ReflectionAttributesMapperException()
			: base()
		{ }
	}

	/// <summary>
	/// Raised when the type has no table attribute or more than one matches.
	/// </summary>
	public class MissingTableAttributeException : ReflectionAttributesMapperException
	{		
		public MissingTableAttributeException()
			: base()
		{ }
	}

	/// <summary>
	/// Raised when mapping ends with no column data, for example when the key is the only mapped
	/// property.
	/// </summary>
	public class MissingColumnAttributesException : ReflectionAttributesMapperException
	{
		public MissingColumnAttributesException()
			: base()
		{ }
	}

	public class MissingPrimaryKeyColumnAttributeException : ReflectionAttributesMapperException
	{
		public MissingPrimaryKeyColumnAttributeException()
			: base()
		{ }
	}

	public class ColumnCannotBePKeyAndXmlSerializedException : ReflectionAttributesMapperException
	{
		public ColumnCannotBePKeyAndXmlSerializedException()
			: base()
		{ }
	}

	public class CannotHaveColumnAttributeAndColumnAttributePKeyAtTheSameTimeException : ReflectionAttributesMapperException
	{
		public CannotHaveColumnAttributeAndColumnAttributePKeyAtTheSameTimeException()
			: base()
		{ }
	}

	/// <summary>
	/// Raised when a property with mapping attributes lacks a getter or a setter.
	/// </summary>
	public class MissingGetOrSetInPropertyWithColumnAttributeException : ReflectionAttributesMapperException
	{
		public MissingGetOrSetInPropertyWithColumnAttributeException()
			: base()
		{ }
	}

	/// <summary>
	/// Raised when a foreign key property path splits into more than two parts, as in A.B.C.
	/// </summary>
	public class MoreThatOneDotInPropertyNameException : ReflectionAttributesMapperException
	{
		public MoreThatOneDotInPropertyNameException()
			: base()
		{ }
	}

	public class RelationshipAtributteMustBeUsedWithTypifiedListsException : ReflectionAttributesMapperException
	{
		public RelationshipAtributteMustBeUsedWithTypifiedListsException()
			: base()
		{ }
	}

	public class MissingRelationshipSettingsException : ReflectionAttributesMapperException
	{
		public MissingRelationshipSettingsException()
			: base()
		{ }
	}

	public class MissingRelationshipTableObjectColumnsException : ReflectionAttributesMapperException
	{
		public MissingRelationshipTableObjectColumnsException()
			: base()
		{ }
	}

	public class MissingRelationshipTableForeignObjectColumnsException : ReflectionAttributesMapperException
	{
		public MissingRelationshipTableForeignObjectColumnsException()
			: base()
		{ }
	}

	/// <summary>
	/// Raised when the count of side A relationship columns does not fit this type's key shape,
	/// single or composite.
	/// </summary>
	public class InconsistentRelationshipTableObjectColumnsNumberException : ReflectionAttributesMapperException
	{
		public InconsistentRelationshipTableObjectColumnsNumberException()
			: base()
		{ }
	}

	public class InconsistentRelationshipTableForeignObjectColumnsNumberException : ReflectionAttributesMapperException
	{
		public InconsistentRelationshipTableForeignObjectColumnsNumberException()
			: base()
		{ }
	}

	public class DataMapperMustInheritFromAbstractReflectionMapperException : ReflectionAttributesMapperException
	{
		public DataMapperMustInheritFromAbstractReflectionMapperException()
			: base()
		{ }
	}

	/// <summary>
	/// The message names the missing property and the type that was searched.
	/// </summary>
	public class InvalidPropertyNameException : ReflectionAttributesMapperException
	{
		public InvalidPropertyNameException(string message)
			: base(message)
		{ }
	}

	/// <summary>
	/// Raised for relationship properties that are not List&lt;T&gt; or whose foreign type is not a
	/// class.
	/// </summary>
	public class InvalidPropertyTypeException : ReflectionAttributesMapperException
	{
		public InvalidPropertyTypeException(string message)
			: base(message)
		{ }
	}

}
