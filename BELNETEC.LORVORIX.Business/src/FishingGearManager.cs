/*
 * Keeps a static, shared cache of the fishing gear on board, along with lookup lists of gear
 * types, trawl types and problem types, all loaded once by Initialize. Initialize also relinks
 * each gear's type and trawl type to the shared lookup instances. Most methods call Initialize
 * first, so callers need no setup order; GetGearType and GetFishingGearTrawlType do not, because
 * Initialize uses them while loading. Insert and update write to the data layer first and touch
 * the audit log or cache only if that succeeds. Temporary gear can enter the cache without being
 * saved and is later removed as one batch.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.Business
{
    public static class FishingGearManager
    {
        /// <summary>
        /// Set only at the end of a load with no exception, so a failed load is retried on the next
        /// call.
        /// </summary>
        private static bool mInitialized = false;
        private static List<FishingGear> mGearOnBoard = new List<FishingGear>();
        /// <summary>
        /// Holds the same objects that InsertGearsOnBoardTemp also put into mGearOnBoard, so
        /// ClearGearsOnBoardTemp knows which ones to take out.
        /// </summary>
        private static List<FishingGear> mGearOnBoardTemp = new List<FishingGear>();
        private static List<FAOGearType> mGearTypes = new List<FAOGearType>();
        private static List<GearTrawlType> mFishingGearTrawlTypes = new List<GearTrawlType>();
        private static List<GearProblemType> mFishingGearProblemTypes = new List<GearProblemType>();

        public static List<FAOGearType> GearTypes
        {
            get
            {
                return mGearTypes;
            }
        }

        /// <summary>
        /// Builds a new distinct list on each call, looking each non-deleted gear up again by ID.
        /// For example, two trawls of one type and one gillnet give two entries.
        /// </summary>
        public static List<FAOGearType> GearTypesOnBoard
        {
            get
            {
                List<FAOGearType> gearTypesOnBoard = new List<FAOGearType>();

                foreach (FishingGear gear in GearOnBoard)
                {
                    if (!gearTypesOnBoard.Contains(GetGearOnBoard(gear.ID).Type))
                    {
                        gearTypesOnBoard.Add(GetGearOnBoard(gear.ID).Type);
                    }
                }

                return gearTypesOnBoard;
            }
        }

        /// <summary>
        /// FindAll returns a new list, so adding to it leaves the cache alone, but the gear objects
        /// in it are the cached ones.
        /// </summary>
        public static List<FishingGear> GearOnBoard
        {
            get
            {
                return mGearOnBoard.FindAll(x => !x.Deleted);
            }
        }

        /// <summary>
        /// Returns the live cache list itself, including deleted gear, so changes to it change the
        /// cache.
        /// </summary>
        public static List<FishingGear> GearOnBoardWithDeleted
        {
            get
            {
                return mGearOnBoard;
            }
        }

        public static List<GearTrawlType> FishingGearTrawlTypes
        {
            get
            {
                return mFishingGearTrawlTypes;
            }
        }

        public static List<GearProblemType> FishingGearProblemTypes
        {
            get
            {
                return mFishingGearProblemTypes;
            }
        }

        /// <summary>
        /// Returns true on every call after the first successful load. It returns false if an
        /// exception is thrown, which leaves it uninitialized, or if the gear list could not be
        /// loaded.
        /// </summary>
        public static bool Initialize()
        {
            if (mInitialized) return true;

            try
            {
                bool hasRemoteData = true;
                mGearTypes               = FAOGearTypesMapper.Instance.LoadAll();
                mFishingGearTrawlTypes   = GearTrawlTypesMapper.Instance.LoadAll();
                mFishingGearProblemTypes = GearProblemTypesMapper.Instance.LoadAll();

                // The gear list is passed as out, so the data layer sets it. A false result
                // only makes Initialize return false after the types are set up and mInitialized
                // is set, so later calls return true and do not load again.
                if (!DataAccessManager.DataAccess.GetFishingGearOnBoard(out mGearOnBoard))
                    hasRemoteData = false;

                // Store information of fishing gear type and fishing gear trawl type
                foreach (FishingGear gear in mGearOnBoard)
                {
                    // Swaps the loaded type for the shared instance with the same ID; if no ID
                    // matches, Type becomes null.
                    gear.Type = GetGearType(gear.Type.ID);

                    if (gear.TrawlType != null)
                        gear.TrawlType = GetFishingGearTrawlType(gear.TrawlType.ID);
                }

                mInitialized = true;
                return hasRemoteData;
            }
            catch (Exception e)
            {
                Logger.WriteError(e);
                return false;
            }
        }
        
        public static bool InsertGearOnBoard(FishingGear gear)
        {
            // On a first call where the gear could not be loaded, Initialize returns false, which
            // blocks this insert.
            if (!Initialize()) return false;

            if (!DataAccessManager.DataAccess.InsertFishingGearOnBoard(gear)) return false;

            AuditOperationManager.Insert(AuditOperationCode.GearCreate, gear.Name);
            // The gear reaches the cache only after the data layer and audit steps.
            mGearOnBoard.Add(gear);

            return true;
        }

        public static bool InsertGearsOnBoardTemp(List<FishingGear> gears)
        {
            if (!Initialize()) return false;
            if (gears == null) return false;

            // Not saved to the data layer; both lists get the same references.
            mGearOnBoard.AddRange(gears);
            mGearOnBoardTemp.AddRange(gears);

            return true;
        }

        public static bool ClearGearsOnBoardTemp()
        {
            if (!Initialize()) return false;

            foreach (FishingGear item in mGearOnBoardTemp)
                mGearOnBoard.Remove(item);
            
            mGearOnBoardTemp.Clear();

            return true;
        }

        public static bool UpdateGearOnBoard(FishingGear gear, AuditOperationCode operationCode)
        {
            if (!Initialize()) return false;

            // The cache list is not changed here; only the passed object carries the new values.
            if (!DataAccessManager.DataAccess.UpdateFishingGearOnBoard(gear)) return false;

            // AuditOperationCode.None means no audit entry is written for this update.
            if (operationCode != AuditOperationCode.None)
            AuditOperationManager.Insert(operationCode, gear.Name);

            return true;
        }

        /// <summary>
        /// Does not call Initialize, so it returns null before the first load.
        /// </summary>
        public static FAOGearType GetGearType(int gearTypeID)
        {
            foreach (FAOGearType gearType in mGearTypes)
            {
                if (gearType.ID == gearTypeID) return gearType;
            }

            return null;
        }

        /// <summary>
        /// Searches deleted gear too and returns the first name match, or null. The result of
        /// Initialize is ignored.
        /// </summary>
        public static FishingGear GetGearOnBoard(string gearName)
        {
            Initialize();

            foreach (FishingGear gear in mGearOnBoard)
            {
                if (gear.Name == gearName)
                    return gear;
            }

            return null;
        }

        public static FishingGear GetGearOnBoard(int gearID)
        {
            Initialize();

            foreach (FishingGear gear in mGearOnBoard)
            {
                if (gear.ID == gearID)
                    return gear;
            }

            return null;
        }      

        public static GearTrawlType GetFishingGearTrawlType(int fishingGearTrawlTypesID)
        {
            foreach (GearTrawlType type in mFishingGearTrawlTypes)
            {
                if (type.ID == fishingGearTrawlTypesID) return type;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetGearType, but it loads the cache first.
        /// </summary>
        public static FAOGearType GetFAOGearType(int ID)
        {
            Initialize();

            foreach (FAOGearType type in mGearTypes)
            {
                if (type.ID == ID) return type;
            }

            return null;
        }
    }
}
