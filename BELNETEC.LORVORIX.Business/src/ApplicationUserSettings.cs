using System;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.Business
{
	/// <summary>
	/// Static facade over two settings stores: the application settings mapper for the data version
	/// and the user settings mapper for vessel and communication values.
	/// </summary>
	public static class ApplicationUserSettings
	{
		private const string DB_DATA_VERSION = "DBDataVersion";
      // Begin IN20978
      private const string VESSEL_RADIO_CALL_SIGN = "VesselRadioCallSign";
      private const string VESSEL_SKIPPER_NAME = "VesselSkipperName";
      private const string VESSEL_SKIPPER_ADDRESS = "VesselSkipperAddress";
      private const string VESSEL_NAME = "VesselName";
      // End IN20978

      // Begin IN21592
      private const string VESSEL_SVALBARD_AUTH = "VesselSvalbardAuthentication";
      private static string VESSEL_LICENSA_CANTARILHO = "VesselLicencaCantarilho";

      //Begin IN24360
      private static string SYSTEM_GUID_FORM_COMM = "SystemGUIDForComm";

      // End IN21592

      public static int EntitiesDBDataVersion
		{ 
			get 
             {
                // Assumes the DBDataVersion row exists. A null value converts to 0.
                return Convert.ToInt32(ApplicationSettingsMapper.Instance.Find(DB_DATA_VERSION).Value);
             }
		}

      /// <summary>
      /// Writes the entities data version on the entities update's own connection and transaction,
      /// so that it commits with the update. It only updates and never inserts, unlike
      /// SetUserSetting, so the row must already be there.
      /// </summary>
      public static void SetEntitiesDBDataVersion(int value, ConnTransaction connTransaction)
      {
         Setting s = ApplicationSettingsMapper.Instance.Find(DB_DATA_VERSION, connTransaction);
         s.Value = value.ToString();
         ApplicationSettingsMapper.Instance.Update(s, connTransaction);
      }

      // Begin Vessel Info: IN20978
      /// <summary>
      /// The Vessel Radio Call Sign
      /// </summary>
      public static string VesselRadioCallSign
      {
         get { return GetUserSetting(VESSEL_RADIO_CALL_SIGN); }
         set { SetUserSetting(VESSEL_RADIO_CALL_SIGN, value); }
      }

      /// <summary>
      /// The Vessel Skipper Name
      /// </summary>
      public static string VesselSkipperName
      {
         get { return GetUserSetting(VESSEL_SKIPPER_NAME); }
         set { SetUserSetting(VESSEL_SKIPPER_NAME, value); }
      }

      /// <summary>
      /// The Vessel Skipper Address
      /// </summary>
      public static string VesselSkipperAddress
      {
         get { return GetUserSetting(VESSEL_SKIPPER_ADDRESS); }
         set { SetUserSetting(VESSEL_SKIPPER_ADDRESS, value); }
      }

      /// <summary>
      /// The Vessel Name
      /// </summary>
      public static string VesselName
      {
         get { return GetUserSetting(VESSEL_NAME); }
         set { SetUserSetting(VESSEL_NAME, value); }
      }

      /// <summary>
      /// Svalbard Authentication (IN21592)
      /// </summary>
      public static string VesselSvalbardAuthentication
      {
         get { return GetUserSetting(VESSEL_SVALBARD_AUTH); }
         set { SetUserSetting(VESSEL_SVALBARD_AUTH, value); }
      }

      /// <summary>
      /// Licença cantarilho
      /// </summary>
      public static string VesselLicencaCantarilho
      {
         get { return GetUserSetting(VESSEL_LICENSA_CANTARILHO); }
         set { SetUserSetting(VESSEL_LICENSA_CANTARILHO, value); }
      }

      /// <summary>
      /// Unique Identifier that identifies a SS into ERSNet
      /// </summary>
      public static string SystemGUIDForComm
      {
         get { return GetUserSetting(SYSTEM_GUID_FORM_COMM); }
         set { SetUserSetting(SYSTEM_GUID_FORM_COMM, value); }
      }


      /// <summary>
      /// Get User Setting
      /// </summary>
      private static string GetUserSetting(string settingName)
      {
         string result = "";

         // Reads are guarded so that they can run before a connection exists, but SetUserSetting
         // has no such guard.
         if (!UserSettingsMapper.Instance.IsDBConnectionDefined)
         {
            return result;
         }

         Setting setting = UserSettingsMapper.Instance.Find(settingName);

         if (setting != null)
         {
            result = setting.Value;
         }

         return result;
      }

      /// <summary>
      /// Set User Setting
      /// </summary>
      private static void SetUserSetting(string settingName, string value)
      {
         Setting setting = UserSettingsMapper.Instance.Find(settingName);

         if (setting == null)
         {
            setting = new Setting(settingName, value);
            UserSettingsMapper.Instance.Insert(setting);
         }
         else
         {
            setting.Value = value;
            UserSettingsMapper.Instance.Update(setting);
         }
      }
      // End Vessel Info: IN20978
   }
}
