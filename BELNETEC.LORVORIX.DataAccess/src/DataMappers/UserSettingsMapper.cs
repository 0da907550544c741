/*
 * Maps the UserSettings table, inheriting all column handling, loading and writing from
 * ApplicationSettingsMapper; only the table name and the singleton differ.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.Utilities;
using System.Data.Common;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class UserSettingsMapper : ApplicationSettingsMapper
    {
        /// <summary>
        /// A static field separate from the base class's private one, so
        /// ApplicationSettingsMapper.Instance and UserSettingsMapper.Instance hand out two distinct
        /// mappers, one per table.
        /// </summary>
        static UserSettingsMapper instance;

        protected UserSettingsMapper()
        {
        }


        //
        // Public Properties
        //

        // singleton
        public static new UserSettingsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UserSettingsMapper();
                }

                return instance;
            }
        }

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "UserSettings"; }
        }
    }
}
