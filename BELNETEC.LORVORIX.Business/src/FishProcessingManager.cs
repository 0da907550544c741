/*
 * Keeps a static in-memory cache of fish processing lookup lists, the processings in use and the
 * conversion factors, all loaded once by Initialize. Most members throw unless Initialize has run;
 * ClearFishProcessingTemp calls Initialize itself instead. Inserts and updates write through the
 * data access layer first and touch the cache or the audit log only after that succeeds. Temporary
 * processings go into both the used list and a temp list, so lookups find them until
 * ClearFishProcessingTemp takes them out again. Conversion factors can be exported to a
 * tab-separated file and imported back. The import replaces the stored factors in one transaction
 * and then reloads the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.Utilities;
using System.Windows.Forms;
using System.IO;
using BELNETEC.DataAccess;
using System.Data;

namespace BELNETEC.LORVORIX.Business
{
	public static class FishProcessingManager
	{
		// Notifies that the processing progress changed
		public delegate void NotifyProgress(int progress, String description);

		// Local data
		private static bool mInitialized = false;
		/// <summary>
		/// Holds the persisted processings and also any temporary ones, so GetProcessing and
		/// GetFishProcessing search both kinds.
		/// </summary>
		private static List<FishProcessing> mFishProcessingsUsed = new List<FishProcessing>();
		/// <summary>
		/// Holds the entries from InsertFishProcessingsTemp that ClearFishProcessingTemp must take
		/// back out of the used list. These are never written to the database.
		/// </summary>
		private static List<FishProcessing> mFishProcessingsTemp = new List<FishProcessing>();
		private static List<FishFreshnessCategory> mFishFreshnessTypes = new List<FishFreshnessCategory>();
		private static List<FishPreservationState> mFishStateOfPreservationTypes = new List<FishPreservationState>();
		private static List<FishPresentationType> mFishPresentationTypes = new List<FishPresentationType>();
		private static List<FishPackagingType> mFishPackagingTypes = new List<FishPackagingType>();
		/// <summary>
		/// Reloaded after each successful import so it matches the database.
		/// </summary>
		private static List<FishConversionFactor> mFishConversionFactors = new List<FishConversionFactor>();
		private static List<DiscardReason> mDiscardReasons = new List<DiscardReason>();
        // Accessors
        public static List<FishProcessing> FishProcessingsUsed
		{
			get { return mFishProcessingsUsed; }
			set { mFishProcessingsUsed = value; }
        }
        public static List<FishFreshnessCategory> FishFreshnessTypes
        {
            get { return mFishFreshnessTypes; }
        }
        public static List<FishPreservationState> FishStateOfPreservationTypes
        {
            get { return mFishStateOfPreservationTypes; }
        }
        public static List<FishPresentationType> FishPresentationTypes
        {
            get { return mFishPresentationTypes; }
        }
        public static List<FishPackagingType> FishPackagingTypes
        {
            get { return mFishPackagingTypes; }
        }
        public static List<DiscardReason> DiscardReasons
        {
            get { return mDiscardReasons; }
        }

        public static bool Initialize()
		{
			bool result = true;
			// A later call returns true without reloading, even if the first call returned false
			// because GetFishProcessingsUsed failed, since mInitialized is still set below.
			if (mInitialized) return true;

			try
			{
				mFishFreshnessTypes = FishFreshnessCategoriesMapper.Instance.LoadAll();
				mFishStateOfPreservationTypes = FishPreservationStatesMapper.Instance.LoadAll();
				mFishPresentationTypes = FishPresentationTypesMapper.Instance.LoadAll();
				mFishPackagingTypes = FishPackagingTypesMapper.Instance.LoadAll();
				mFishConversionFactors = FishConversionFactorsMapper.Instance.LoadAll(null);
				mDiscardReasons = DiscardReasonsMapper.Instance.LoadAll();

				// A failure here only marks the result false. The lookup lists stay loaded and
				// initialization still completes.
				if (!DataAccessManager.DataAccess.GetFishProcessingsUsed(out mFishProcessingsUsed))
				{
					result = false;
				}

				// Must be set before the loop, because the Get* lookups it calls throw while
				// mInitialized is false.
				mInitialized = true;
				// Swaps each processing's type objects for the cached instances with the same ID,
				// so that all processings share one object per type. An ID missing from the cache
				// leaves null in its place. A null packaging type is allowed and is kept as null.
				foreach (FishProcessing fp in mFishProcessingsUsed)
				{
					fp.FishFreshnessType = GetFishFreshnessType(fp.FishFreshnessType.ID);
					if (fp.FishPackagingType != null)
					{
						fp.FishPackagingType = GetFishPackagingType(fp.FishPackagingType.ID);
					}
					fp.FishPresentationType = GetFishPresentationType(fp.FishPresentationType.ID);
					fp.FishStateOfPreservationType = GetFishStateOfPreservationType(fp.FishStateOfPreservationType.ID);
				}
				return result;
			}
			catch (Exception e)
			{
				// If an exception comes before mInitialized is set, the flag stays false and the
				// next call tries the whole load again.
				Logger.WriteError(e);
				return false;
			}
		}

		// Insert a FishProcessingUsed (false -> error when inserting
		public static bool InsertFishProcessingUsed(FishProcessing fishProcessing)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}

			// The database insert comes first; on failure nothing is audited and the cache is left
			// as it was.
			if (!DataAccessManager.DataAccess.InsertFishProcessingUsed(fishProcessing))
			{
				return false;
			}

			AuditOperationManager.Insert(AuditOperationCode.FishProcessing_Create, fishProcessing.Name);

			mFishProcessingsUsed.Add(fishProcessing);
			return true;
		}

		/// <summary>
		/// Adds to the cache only, with no database write and no audit entry.
		/// </summary>
		public static bool InsertFishProcessingsTemp(List<FishProcessing> fishProcessings)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			// A null list returns false. An empty list returns true and changes nothing.
			if (fishProcessings == null)
			{
				return false;
			}
			mFishProcessingsUsed.AddRange(fishProcessings);
			mFishProcessingsTemp.AddRange(fishProcessings);
			return true;
		}

		public static bool ClearFishProcessingTemp()
		{
			// Unlike the other members, this one initializes on demand instead of throwing.
			if (!Initialize())
			{
				return false;
			}
			foreach (FishProcessing processing in mFishProcessingsTemp)
			{
				// Each temp item removes one matching entry from the used list. Then the temp list
				// is emptied.
				mFishProcessingsUsed.Remove(processing);
			}

			mFishProcessingsTemp.Clear();
			return true;
		}

		public static bool UpdateFishProcessingUsed(FishProcessing fishProcessing, AuditOperationCode operationCode)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}

			if (!DataAccessManager.DataAccess.UpdateFishProcessingUsed(fishProcessing))
			{
				return false;
			}

			// None means the update is saved without an audit entry.
			if (operationCode != AuditOperationCode.None)
			{
				AuditOperationManager.Insert(operationCode, fishProcessing.Name);
			}

			return true;
		}

		/// <summary>
		/// Linear search that returns the first item with a matching ID, or null if there is none.
		/// The three lookups below work the same way.
		/// </summary>
		public static FishFreshnessCategory GetFishFreshnessType(int ID)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishFreshnessCategory item in mFishFreshnessTypes)
			{
				if (item.ID == ID)
				{
					return item;
				}
			}
			return null;
		}

		public static FishPreservationState GetFishStateOfPreservationType(int ID)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishPreservationState item in mFishStateOfPreservationTypes)
			{
				if (item.ID == ID)
				{
					return item;
				}
			}
			return null;
		}

		public static FishPresentationType GetFishPresentationType(int ID)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishPresentationType item in mFishPresentationTypes)
			{
				if (item.ID == ID)
				{
					return item;
				}
			}
			return null;
		}

		public static FishPackagingType GetFishPackagingType(int ID)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishPackagingType item in mFishPackagingTypes)
			{
				if (item.ID == ID)
				{
					return item;
				}
			}
			return null;
		}

		// Get FishProcessing from its full name
		public static FishProcessing GetProcessing(String name)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishProcessing fishProcessing in mFishProcessingsUsed)
			{
				if (fishProcessing.Name == name)
				{
					return fishProcessing;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike the name overload, which returns null, this overload throws when no processing
		/// has the ID.
		/// </summary>
		public static FishProcessing GetProcessing(int ID)
		{
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}
			foreach (FishProcessing fishProcessing in mFishProcessingsUsed)
			{
				if (fishProcessing.ID == ID)
				{
					return fishProcessing;
				}
			}

			throw new Exception("FishProcessing with ID <" + ID + "> not found.");
		}

		/// <summary>
		/// All five values must match. Processings without a packaging type never match. For
		/// example, asking for freshness 1, state 2, presentation 3, packaging 4 and 10 kg finds
		/// only an entry that has all five, with packaging ID 4.
		/// </summary>
		public static FishProcessing GetFishProcessing(int fishFreshnessCategoryId,  int fishPreservationStateId,  int fishPresentationTypeId,  int fishPackagingTypeId,  int avgWeightPerPackingUnitKg)
        {
			if (!mInitialized)
			{
				throw new Exception("Fish Processing Manager not initialized");
			}

			foreach (FishProcessing fishProcessing in mFishProcessingsUsed)
			{
				if (fishProcessing.FishFreshnessType.ID == fishFreshnessCategoryId &&
					fishProcessing.FishStateOfPreservationType.ID == fishPreservationStateId &&
					fishProcessing.FishPresentationType.ID == fishPresentationTypeId &&
					fishProcessing.FishPackagingType != null &&
					fishProcessing.FishPackagingType.ID == fishPackagingTypeId &&
					fishProcessing.AvgWeightPerPackingUnitKg == avgWeightPerPackingUnitKg)
				{
					return fishProcessing;
				}
			}
			return null;
		}

		public static void ExportConvertionFactorsToFile(String filePath)
		{
			if(!mInitialized)
			{
				throw new ApplicationException("Fish Processing Manager not initialized");
			}

			if(String.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}

			// FileMode.Create overwrites any existing file.
			using(FileStream fileStream = new FileStream(filePath, FileMode.Create))
			{
				using(StreamWriter streamWriter = new StreamWriter(fileStream))
				{
					// The six header columns follow the order the import reads. The import skips
					// this first line.
					streamWriter.WriteLine("ReportDestinationEntityGroupCode\tReportDestinationEntityCode\tFAOSpeciesCode\tFishPresentationTypeCode\tFishPreservationStateCode\tConversionFactor");

					// Read straight from the database, not from the cache.
					List<FishConversionFactor> conversionFactors = FishConversionFactorsMapper.Instance.LoadAll(null);
					foreach(FishConversionFactor cf in conversionFactors)
					{
						// The "#NULL" marker stands for a factor with no entity; the import turns
						// it back into null.
						String entityCode = "#NULL";
						if(cf.ReportDestinationEntity != null)
						{
							entityCode = cf.ReportDestinationEntity.Code;
						}

						// The factor is formatted with the current culture, and the import's
						// Double.TryParse also uses the current culture by default.
						streamWriter.WriteLine(String.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", cf.ReportDestinationEntityGroup.Code, entityCode, cf.FAOSpecie.AlphaCode, cf.FishPresentationType.Code, cf.FishPreservationState.Code, cf.ConversionFactor));
					}
				}
			}
		}

		public static void ImportConvertionFactorsFromFile(String filePath, NotifyProgress del = null)
		{
			if(!mInitialized)
			{
				throw new ApplicationException("Fish Processing Manager not initialized");
			}

			if(String.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}

			String msgError = "Erro ao ler ficheiro dos factores de conversão";
			List<FishConversionFactor> fishConversionFactors = new List<FishConversionFactor>();
			// Lists each group found in the file once. Only factors of these groups are deleted
			// later; factors of other groups are kept.
			List<ReportDestinationEntityGroup> conversionFctrEntityGroups = new List<ReportDestinationEntityGroup>();

			int lineCount = 0;
			//Read data table
			using(FileStream fileStream = new FileStream(filePath, FileMode.Open))
			{
				using(StreamReader streamReader = new StreamReader(fileStream))
				{
					String text = streamReader.ReadToEnd();
					// Splitting on '\n' leaves a trailing '\r' on Windows-style lines. It ends up
					// in the factor column, which TryParse's default style accepts as trailing
					// white space.
					String[] lines = text.Split('\n');
					// Counts the pieces after the header. With a header and 3 rows ending in a
					// newline, there are 5 pieces, so lineCount is 4, and reading progress peaks
					// at (3/4)*50 = 37.
					lineCount = lines.Length - 1;
					// Starts at 1 to skip the header line.
					for(int i = 1; i < lines.Length; i++)
					{
						String line = lines[i];
						// Only fully empty pieces are skipped. A line holding just '\r' fails the
						// six-column check.
						if(!String.IsNullOrEmpty(line))
						{
							String[] lineElements = line.Split('\t');
							if(lineElements.Length != 6)
							{
								throw new ApplicationException(msgError + ", tem de existir 6 elementos na linha " + (i + 1));
							}

							FishConversionFactor fishConversionFactor = new FishConversionFactor();

							int colIndex = 0;
							fishConversionFactor.ReportDestinationEntityGroup = ReportDestinationEntityGroupsMapper.Instance.FindByCode(lineElements[colIndex]);
							if(fishConversionFactor.ReportDestinationEntityGroup == null)
							{
								throw new ApplicationException(msgError + ", não foi possível encontrar o ReportDestinationEntityGroupID na Base de Dados, na linha " + i);
							}
							if(!conversionFctrEntityGroups.Contains(fishConversionFactor.ReportDestinationEntityGroup))
							{
								conversionFctrEntityGroups.Add(fishConversionFactor.ReportDestinationEntityGroup);
							}

							// colIndex moves through the six columns in the same fixed order as
							// the export header.
							colIndex++;
							// "#NULL" means no entity; any other code must exist, like the other
							// columns.
							if(lineElements[colIndex] != "#NULL")
							{
								fishConversionFactor.ReportDestinationEntity = ReportDestinationEntityMapper.Instance.FindByCode(lineElements[colIndex]);
								if(fishConversionFactor.ReportDestinationEntity == null)
								{
									throw new ApplicationException(msgError + ", não foi possível encontrar o ReportDestinationEntityID na Base de Dados, na linha " + i);
								}
							}

							colIndex++;
							fishConversionFactor.FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(lineElements[colIndex]);
							if(fishConversionFactor.FAOSpecie == null)
							{
								throw new ApplicationException(msgError + ", não foi possível encontrar o FAOSpeciesID na Base de Dados, na linha " + i);
							}

							colIndex++;
							fishConversionFactor.FishPresentationType = FishPresentationTypesMapper.Instance.FindByCode(lineElements[colIndex]);
							if(fishConversionFactor.FishPresentationType == null)
							{
								throw new ApplicationException(msgError + ", não foi possível encontrar o FishPresentationTypeID na Base de Dados, na linha " + i);
							}

							colIndex++;
							fishConversionFactor.FishPreservationState = FishPreservationStatesMapper.Instance.FindByCode(lineElements[colIndex]);
							if(fishConversionFactor.FishPreservationState == null)
							{
								throw new ApplicationException(msgError + ", não foi possível encontrar o FishPreservationStateID na Base de Dados, na linha " + i);
							}

							colIndex++;
							Double factor;
							// If the factor is not a number, the import stops with an error.
							if(!Double.TryParse(lineElements[colIndex],out factor))
							{
								throw new ApplicationException(msgError + ", o elemento ConversionFactor tem de ser um número, na linha " + i);
							}
							fishConversionFactor.ConversionFactor = factor;

							// Save data
							fishConversionFactors.Add(fishConversionFactor);

							if(del != null)
							{
								// Reading the file fills the first half of the progress range, 0
								// to 50.
								del((Int32)(((double)i / (double)lineCount) * 50), "A lêr linha " + i + " de " + lineCount + " do ficheiro...");
							}
						}
					}
				}
			}

			// The whole file is parsed before this transaction starts, so a bad line throws before
			// the database changes.
			ConnTransaction transaction = FishConversionFactorsMapper.Instance.CreateConnAndBeginTransaction(IsolationLevel.ReadCommitted);
			try
			{
				// Delete old data
				List<FishConversionFactor> remFishConversionFactors = FishConversionFactorsMapper.Instance.LoadAll(transaction);
				foreach(FishConversionFactor fcconv in remFishConversionFactors)
				{
					// Deletes only the old factors whose group appears in the imported file.
					if(conversionFctrEntityGroups.Contains(fcconv.ReportDestinationEntityGroup))
					{
						FishConversionFactorsMapper.Instance.Delete(fcconv.ID, transaction);
					}
				}

				// Insert new data
				int curr = 1;
				int tot = fishConversionFactors.Count;
				foreach(FishConversionFactor fcconv in fishConversionFactors)
				{
					FishConversionFactorsMapper.Instance.Insert(fcconv, transaction);

					if(del != null)
					{
						// Inserting fills 50 to 100. With tot = 4 the reports are 62, 75, 87 and
						// 100.
						del(50 + (Int32)(((double)curr / (double)tot) * 50), "A inserir factor " + curr + " de " + tot + " na Base de Dados...");
					}
					curr ++;
				}

				AbstractMapper.CommitTransaction(transaction);
			}
			catch(Exception e)
			{
				// Any failure undoes both the deletes and the inserts, then rethrows wrapped. In
				// that case the cache below is not reloaded.
				AbstractMapper.RollbackTransaction(transaction);
				throw new ApplicationException("Erro ao actualizar Base de Dados.", e);
			}


			// Rebuild local conversion factors array
			mFishConversionFactors = FishConversionFactorsMapper.Instance.LoadAll(null);
		}
	}
}
