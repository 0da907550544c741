/*
 * Maps the ApplicationSettings table to Setting objects. A single mapper instance, created on
 * first use, gives AbstractMapper the table name, the column list and the model type. DoLoadObject
 * turns reader rows into Setting objects, and DoInsertOrUpdate turns a Setting into two string
 * parameters. The public Find, LoadAll, Insert and Update methods hand off to the base class and
 * cast its object results back to Setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class ApplicationSettingsMapper : AbstractMapper
    {
        /// <summary>
        /// Holds the one shared mapper, created on the first read of Instance. The constructor is
        /// protected, so outside code reaches the mapper through Instance or through a subclass
        /// such as UserSettingsMapper.
        /// </summary>
        static ApplicationSettingsMapper instance;

        protected ApplicationSettingsMapper()
        {
        }


        //
        // Public Properties
        //

        // singleton
        public static ApplicationSettingsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ApplicationSettingsMapper();
                }

                return instance;
            }
        }

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "ApplicationSettings"; }
        }

        /// <summary>
        /// Database columns names
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[]
			    {
					"SettingName",
					"SettingValue"
			    };
            }
        }

        /// <summary>
        /// Model object type
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(Setting); }
        }

        public override bool AutoID { get { return true; } }


        //
        // Overrides Mapper
        //
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            Setting setting = new Setting();

            // Reading starts at ordinal 1: the name comes from ordinal 1 and the value from
            // ordinal 2, so the reader's columns must arrive in that order after whatever sits at
            // ordinal 0. Name has no null check, so a DBNull name throws in GetString, while a
            // null value just leaves Value unset.
            int count = 1;
            setting.Name = dataReader.GetString(count);
            count++;
            if (!dataReader.IsDBNull(count))
                setting.Value = dataReader.GetString(count);

            return setting;
        }

        protected override void DoInsertOrUpdate(Object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            Setting setting = (Setting)subject;
            // There is one parameter per entry of TableColumnsNames, two here. The fields are
            // written straight into the fresh array slots, which works only because DBParameter is
            // a value type.
            dbParams = new DBParameter[TableColumnsNames.Length];

            int count = 0;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            // ToString is called on Name, so a setting with a null Name throws here instead of
            // writing a null.
            dbParams[count].Value = setting.Name.ToString();
            dbParams[count].Type = DbType.String;
            count++;
            dbParams[count].Name = "@" + TableColumnsNames[count];
            dbParams[count].Value = setting.Value;
            dbParams[count].Type = DbType.String;
        }


        public Setting Find(int id)
        {
            return (Setting)AbstractFind(id);
        }

        public Setting Find(string settingName, ConnTransaction conn = null)
        {
            // Loads every row and filters in memory with an ordinal, case-sensitive string
            // comparison. List.Find returns the first match, so with duplicate names the earliest
            // row from the base load wins, and with no match the default of Setting comes back.
            return LoadAll(conn).Find(x => x.Name == settingName);
        }

        public List<Setting> LoadAll(ConnTransaction conn = null)
        {
            List<object> objs = AbstractLoadAll(conn);
            List<Setting> settings = objs.ConvertAll<Setting>(delegate(object item) { return (Setting)item; });
            return settings;
        }

        public long Insert(Setting item)
        {
            base.Insert(item);
            // The ID is read from the item after the base insert has run, so the returned value is
            // whatever that insert left in it.
            return item.ID;
        }

        public void Update(Setting item)
        {
            base.Update(item);

        }
    }
}
