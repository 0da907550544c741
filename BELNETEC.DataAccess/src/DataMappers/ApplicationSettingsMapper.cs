/*
 * Maps rows of the ApplicationSettings table to Setting objects and back, supplying the table
 * name, column list and type that the shared AbstractMapper logic works from. DoLoad turns a row
 * into a Setting, and DoInsertOrUpdate builds one parameter per column for writes. Find by name
 * loads every row through LoadAll and searches the result in memory. One lazily created instance
 * is shared through Instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using System;

namespace BELNETEC.DataAccess.DataMappers
{
	/// <summary>
	/// Summary description for ApplicationSettingsMapper.
	/// </summary>
	public class ApplicationSettingsMapper : AbstractMapper
	{

		protected ApplicationSettingsMapper()
		{}

		private static ApplicationSettingsMapper instance;
		/// <summary>
		/// Creates the mapper on first access and returns the same object afterwards; the protected
		/// constructor keeps classes other than subclasses from making their own.
		/// </summary>
		public static ApplicationSettingsMapper Instance
		{
			get 
			{ 
				if(instance == null)
				{
					instance = new ApplicationSettingsMapper();
				}
				return instance;
			}
		}

		#region Overrided members
		
		protected override string TableName
		{
			get { return "ApplicationSettings"; }
		}
      
		protected override string[] TableColumnsNames
		{
			get 
			{ 
				return new string[] {
									"SettingName",
									"SettingValue"
				}; 
			}
		}
		protected override System.Type DomainObjectType
		{
			get { return typeof(Setting); }
		}

		public override bool AutoID
		{
			get { return true;	}
		}

		#endregion
	
		/// <summary>
		/// The pre-increment skips column 0, so Name is read from column 1 and Value from column 2;
		/// a null Value column leaves Value at its default.
		/// </summary>
		protected override DomainObject DoLoad(long id, DbDataReader dataReader)
		{				
			Setting pmonitorSettings = new Setting();
			int colIndex = 0;

			pmonitorSettings.Name = dataReader.GetString(++colIndex);
			
			if(!dataReader.IsDBNull(++colIndex))
			{
				pmonitorSettings.Value = dataReader.GetString(colIndex);
			}
			return pmonitorSettings;
		}

		protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
		{	
			Setting pmonitorSettings = (Setting) subject;
			
			dbParams = new DBParameter[this.TableColumnsNames.Length];

			int colIndex = 0;
			
			// Parameters are named "@" plus the column name, giving "@SettingName" at index 0 and
			// "@SettingValue" at index 1, in TableColumnsNames order.
			dbParams[colIndex].Name ="@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = pmonitorSettings.Name.ToString();							
			dbParams[colIndex].Type = DbType.String;
			
			colIndex++;
			
			dbParams[colIndex].Name ="@" + this.TableColumnsNames[colIndex];
			dbParams[colIndex].Value = pmonitorSettings.Value;	
			dbParams[colIndex].Type = DbType.String;
		}

		public Setting Find(int id)
		{
			return (Setting)AbstractFind(id);
		}

		/// <summary>
		/// Reads the whole table on every call and returns the first exact, case-sensitive name
		/// match, or null when nothing matches.
		/// </summary>
		public Setting Find(string	settingName)
		{
			return (Setting) LoadAll().Find (
				delegate(Setting x) { return x.Name == settingName; } );
		}

		public List<Setting> LoadAll()
		{
			List<DomainObject> list = AbstractLoadAll();

			// Convert to List<Setting>
			List<Setting> result = list.ConvertAll(
				delegate(DomainObject item) { return (Setting) item; } );

			return result;
		}

		/// <summary>Inserts the new setting and returns its new, assigned ID</summary>
		public long Insert(Setting item)
		{
			// The ID is read back from the item after the base insert, so the returned value is
			// whatever the base left on the object.
			base.Insert(item);

			return item.ID;
		}

		/// <summary>Updates the setting into the persistance layer</summary>
		public void Update(Setting item)
		{
			base.Update(item);
		}

	}
}
