/*
 * Exposes a static, read-only list of fishing gear on board through GearsOnBoard, and a LoadData
 * call that reports success by returning true.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Business
{
	public static class Vessel
	{
		private static List<FishingGear> mGearsOnBoard;

		public static List<FishingGear> GearsOnBoard
		{
			get { return mGearsOnBoard; }
		}

		public static Boolean LoadData()
		{
			return true;
		}
	}
}
