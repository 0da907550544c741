/*
 * Reuses all of ApplicationSettingsMapper's mapping but stores it in the UserSettings table. Its
 * own Instance hides the base one, so the two mappers are separate singletons.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    public class UserSettingsMapper : ApplicationSettingsMapper
    {
        #region Singleton Pattern

        protected UserSettingsMapper()
        { }

        private static UserSettingsMapper instance;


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
        #endregion

        protected override string TableName
        {
            get { return "UserSettings"; }
        }
    }
}
