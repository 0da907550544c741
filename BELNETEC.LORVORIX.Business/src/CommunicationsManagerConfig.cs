/*
 * Holds the saved settings for the bluebox link: the device type, how it connects, whether inbox
 * messages are deleted, and whether and how often a position is sent to CCI. The constructor sets
 * the defaults, and the config reports version 2 to its base class.
 */
using System;
using System.Xml.Serialization;
using GALBEVIK.Communication.Channel.Utilities;

namespace BELNETEC.LORVORIX.Business
{
	public class CommunicationsManagerConfig : AbstractConfig
	{
		public enum ConnectionType : int
		{
			Invalid = -1,
			None,		// Defines that Connection module configurations were not defined yet
			RS232,
			Bluetooth,
			WiFi
		}

		public enum BlueboxTypeEnum : int
		{
			MTX = 0,
			M4X = 1,
			IridiumSBD = 2
		}

		public CommunicationsManagerConfig()
		{
			base.RecoveryOldDataOnNewVersion = true;	// Enables the Config Loader to recover old config data if possible when config is upgraded			
			BlueboxType = BlueboxTypeEnum.MTX;
			BlueboxConnectionType = ConnectionType.None;
			TempCommGUID = "";
			this.DeleteBlueboxInboxMessages = true;
			this.SendPositionToCCI = false;
			// 60000 ms is one minute between position sends.
			this.SendPositionToCCITimeIntervalMS = 60000;
		}

		public override int CurrentVersion
		{
			get
			{
				return 2;
			}
		}

		public BlueboxTypeEnum BlueboxType
		{
			get; set;
		}
		public ConnectionType BlueboxConnectionType
		{
			get; set;
		}

		public String TempCommGUID
		{
			get; set;
		}

		public Boolean DeleteBlueboxInboxMessages
		{
			get; set;
		}

		public Boolean SendPositionToCCI
		{
			get; set;			
		}

		public Int32 SendPositionToCCITimeIntervalMS
		{
			get; set;
		}

		/// <summary>
		/// The int views are left out of XML, so only the enum properties are saved. The cast does
		/// no range check, so setting 7 stores an enum value with no name.
		/// </summary>
		[XmlIgnore]
		public int BlueboxTypeAsInt
		{
			get { return (int)BlueboxType; }
			set { BlueboxType = (BlueboxTypeEnum)value; }
		}

		[XmlIgnore]
		public int BlueboxConnectionTypeAsInt
		{
			get { return (int)BlueboxConnectionType; }
			set { BlueboxConnectionType = (ConnectionType)value; }
		}
	}
}
