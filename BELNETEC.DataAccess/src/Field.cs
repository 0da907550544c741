/*
 * Describes a named column with its DbType, and reads typed values from a data reader while
 * handling database nulls.
 */
using System.Data;
using System.Data.Common;

namespace BELNETEC.DataAccess
{
	public class Field
	{
		public string Name { get; protected set; }
		public DbType DbType { get; protected set; }

		public Field(string name, System.Data.DbType dbType)
		{
			this.Name = name;
			this.DbType = dbType;
		}

		public static TOutput GetValue<TOutput>(DbDataReader reader, int fieldOrdinal)
		{
			// A database null returns default(TOutput), such as 0 for int or null for a class,
			// instead of failing the cast.
			if(reader.IsDBNull(fieldOrdinal))
				return default(TOutput);
			else
				return (TOutput)reader.GetValue(fieldOrdinal);
		}
	}
}
