/*
 * Maps rows of the FishConversionFactors table to FishConversionFactor objects and back, through
 * the AbstractMapper hooks it overrides. DoLoad reads columns by position and turns each foreign
 * key into a full object through the other mappers' singleton Find methods. DoInsertOrUpdate
 * flattens the object back into one parameter per entry of TableColumnsNames, in the same order.
 * FindAll builds on LoadAll to pick the factors that apply to a species, presentation type,
 * preservation state and set of report destinations, filtering in memory.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Data;
using System.Data.Common;

namespace BELNETEC.DataAccess.DataMappers
{
    public class FishConversionFactorsMapper : AbstractMapper
    {
        #region Singleton Pattern

        protected FishConversionFactorsMapper()
        {
        }

        private static FishConversionFactorsMapper instance;

        public static FishConversionFactorsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FishConversionFactorsMapper();
                }
                return instance;
            }
        }
        #endregion

        protected override string TableName
        {
            get { return "FishConversionFactors"; }
        }

        /// <summary>
        /// The position of each name here drives both DoLoad's reader ordinals (name k is read at
        /// ordinal k+1) and DoInsertOrUpdate's parameter slots (name k fills slot k), so reordering
        /// or inserting a name means changing both methods.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[]{"ReportDestinationEntityGroupID", "ReportDestinationEntityID", 
                "FishPreservationStateID", "FAOSpeciesID", "FishPresentationTypeID", "ConversionFactor"}; }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(FishConversionFactor); }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FishConversionFactor aConversion = new FishConversionFactor();

            //Preserve Order
            int i = 1;

            // A NULL foreign key leaves the property unset; a non-NULL one is resolved into a full
            // object through that type's mapper, so loading one factor can run up to five further
            // Find calls.
            if (!dataReader.IsDBNull(i)){
                aConversion.ReportDestinationEntityGroup = ReportDestinationEntityGroupsMapper.Instance.Find(dataReader.GetInt32(i));
            }
            i++;
            if (!dataReader.IsDBNull(i))
            {
                aConversion.ReportDestinationEntity = ReportDestinationEntityMapper.Instance.Find(dataReader.GetInt32(i));
            }
            i++;
            if (!dataReader.IsDBNull(i))
            {
                aConversion.FishPreservationState = FishPreservationStatesMapper.Instance.Find(dataReader.GetInt32(i));
            }
            i++;
            if (!dataReader.IsDBNull(i))
            {
                aConversion.FAOSpecie = FAOSpeciesMapper.Instance.Find(dataReader.GetInt32(i));
            }
            i++;
            if (!dataReader.IsDBNull(i))
            {
                aConversion.FishPresentationType = FishPresentationTypesMapper.Instance.Find(dataReader.GetInt32(i));
            }
            i++;
            if (!dataReader.IsDBNull(i))
            {
                aConversion.ConversionFactor = dataReader.GetDouble(i);
            }
            return aConversion;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FishConversionFactor aConversion = (FishConversionFactor)subject;


            // One slot per column name; each block sets Name as "@" plus the column name, then
            // Value, and the Type assignment uses i++ so the index moves on only after that slot
            // is complete.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i = 0;
            
           
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aConversion.ReportDestinationEntityGroup.ID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            if (aConversion.ReportDestinationEntity != null)
            {
                dbParams[i].Value = aConversion.ReportDestinationEntity.ID;
            }
            else
            {
                // With no destination entity the parameter is written as 0 rather than null, so
                // the column receives zero.
                dbParams[i].Value = 0;
            }
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aConversion.FishPreservationState.ID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aConversion.FAOSpecie.ID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aConversion.FishPresentationType.ID;
            dbParams[i++].Type = System.Data.DbType.Int32;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = aConversion.ConversionFactor;
            // Last slot, so i is not advanced.
            dbParams[i].Type = System.Data.DbType.Double;

        }

        public FishConversionFactor Find(int id)
        {
            return (FishConversionFactor)base.AbstractFind(id);
        }

        public List<FishConversionFactor> LoadAll()
        {
            // AbstractLoadAll yields DomainObject items; ConvertAll casts each through
            // UnboxFromDomainObject, which throws InvalidCastException if any item is not a
            // FishConversionFactor.
            return base.AbstractLoadAll().ConvertAll<FishConversionFactor>(new Converter<DomainObject, FishConversionFactor>(UnboxFromDomainObject));
        }

        static FishConversionFactor UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FishConversionFactor)domainObj;
        }

        /// <summary>
        /// Get the fish converrsion factor regardilng the entity to send, the species, the preservation type and
        /// the presentation type of the fish
        /// </summary>
        /// <param name="fAOSpecie"></param>
        /// <param name="destinationEntities"></param>
        /// <param name="fishPresentationType"></param>
        /// <param name="fishPreservationState"></param>
        /// <returns></returns>
        public List<FishConversionFactor> FindAll(FAOSpecie fAOSpecie,
            List<ReportDestinationEntity> destinationEntities,
            FishPresentationType fishPresentationType,
            FishPreservationState fishPreservationState)
        {
            // Collects the IDs of the given destinations, and separately their GroupID values with
            // zero and negatives dropped, so a destination without a positive group adds nothing
            // to the group list.
            List<int> destinationEntitiesIDs = destinationEntities.ConvertAll<int>(delegate(ReportDestinationEntity x) { return x.ID; });
            List<int> destinationEntitiesGroupsIDs = destinationEntities.ConvertAll<int>(delegate(ReportDestinationEntity x) { return x.GroupID; }).FindAll(delegate(int x) { return x > 0; });

            // Every factor is loaded and then filtered here. Since && binds tighter than ||, a
            // factor needs matching species, presentation and preservation IDs, and then either
            // its entity or its group in the lists. For example, destinations 5 (group 2) and 7
            // (group 0) give [5, 7] and [2], so a factor for entity 7 or for group 2 matches, and
            // one for group 0 alone does not.
            return LoadAll().FindAll(delegate(FishConversionFactor x)
            {
                return x.FAOSpecie.ID == fAOSpecie.ID &&
                    x.FishPresentationType.ID == fishPresentationType.ID &&
                    x.FishPreservationState.ID == fishPreservationState.ID &&
                    (x.ReportDestinationEntity != null && destinationEntitiesIDs.Contains(x.ReportDestinationEntity.ID) ||
                    x.ReportDestinationEntityGroup != null && destinationEntitiesGroupsIDs.Contains(x.ReportDestinationEntityGroup.ID));
            });
        }

       
    }
}
