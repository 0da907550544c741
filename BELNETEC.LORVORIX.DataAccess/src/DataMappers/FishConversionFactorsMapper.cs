/*
 * Maps rows of the FishConversionFactors table to FishConversionFactor objects and back, through
 * the AbstractMapper base. The base uses DoLoadObject to read a row and DoInsertOrUpdate to build
 * write parameters. Loading turns each foreign-key column into its referenced object through the
 * other mappers' Find methods, and writing reduces those objects back to their IDs. FindAll reads
 * the whole table through LoadAll and filters the factors in memory by species, presentation type,
 * preservation state and destination.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class FishConversionFactorsMapper : AbstractMapper
    {
        #region Singleton implementation

        private static FishConversionFactorsMapper instance;
        protected FishConversionFactorsMapper() { }
        
        public static FishConversionFactorsMapper Instance
        {
            get
            {
                // The instance is created on the first read of Instance and the same object is
                // returned afterwards; the protected constructor leaves creation to this property
                // and to subclasses.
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
        /// Each read builds a new array. Its order fixes both the parameter order in
        /// DoInsertOrUpdate and reader positions 1 to 6 in DoLoadObject.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { "ReportDestinationEntityGroupID", "ReportDestinationEntityID", "FishPreservationStateID", "FAOSpeciesID", "FishPresentationTypeID", "ConversionFactor" }; }    
        }

        public override bool AutoID { get { return true; } }

        protected override Type DomainObjectType { get { return typeof(FishConversionFactor); } }

        /// <summary>
        /// Reads by position with the ID at position 0, so the row must carry the ID followed by
        /// these six columns in TableColumnsNames order. A NULL column leaves the matching property
        /// at its default; a factor stored only for a group, for example, keeps
        /// ReportDestinationEntity null.
        /// </summary>
        protected override Object DoLoadObject(Object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            FishConversionFactor fishConversionFactor = new FishConversionFactor();
            
            //index zero is the ID column
            int column = 1;
            if(!dataReader.IsDBNull(column))
            {
                fishConversionFactor.ReportDestinationEntityGroup = ReportDestinationEntityGroupsMapper.Instance.Find(dataReader.GetInt32(column));
            }
            column++;

            if(!dataReader.IsDBNull(column))
            {
                fishConversionFactor.ReportDestinationEntity = ReportDestinationEntityMapper.Instance.Find(dataReader.GetInt32(column));
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                fishConversionFactor.FishPreservationState = FishPreservationStatesMapper.Instance.Find(dataReader.GetInt32(column));
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                fishConversionFactor.FAOSpecie = FAOSpeciesMapper.Instance.Find(dataReader.GetInt32(column));
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                fishConversionFactor.FishPresentationType = FishPresentationTypesMapper.Instance.Find(dataReader.GetInt32(column));
            }
            column++;
            if (!dataReader.IsDBNull(column))
            {
                fishConversionFactor.ConversionFactor = dataReader.GetDouble(column);
            }

            return fishConversionFactor;
        }

        /// <summary>
        /// Fills one parameter per TableColumnsNames entry, in the same order, each named "@" plus
        /// the column name. The group, preservation state, species and presentation type are
        /// dereferenced without checks, so they must be set before saving.
        /// </summary>
        protected override void DoInsertOrUpdate(Object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            FishConversionFactor fishConversionFactor = (FishConversionFactor)subject;

            dbParams = new DBParameter[TableColumnsNames.Length];
            int column = 0;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = fishConversionFactor.ReportDestinationEntityGroup.ID;
            dbParams[column].Type = System.Data.DbType.Int32;
            
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            // A missing destination entity is written as 0 rather than as NULL.
            if (fishConversionFactor.ReportDestinationEntity == null)
            {
                dbParams[column].Value = 0;
            }
            else
            {
                dbParams[column].Value = fishConversionFactor.ReportDestinationEntity.ID;
            }
            dbParams[column].Type = System.Data.DbType.Int32;
            
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = fishConversionFactor.FishPreservationState.ID;
            dbParams[column].Type = System.Data.DbType.Int32;
            
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = fishConversionFactor.FAOSpecie.ID;
            dbParams[column].Type = System.Data.DbType.Int32;
            
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = fishConversionFactor.FishPresentationType.ID;
            dbParams[column].Type = System.Data.DbType.Int32;
            
            column++;
            dbParams[column].Name = "@" + TableColumnsNames[column];
            dbParams[column].Value = fishConversionFactor.ConversionFactor;
            dbParams[column].Type = System.Data.DbType.Double;
        }

        public FishConversionFactor Find(int id)
        {
            return (FishConversionFactor)AbstractFind(id);
        }

        public List<FishConversionFactor> LoadAll(ConnTransaction conn = null)
        {
            return AbstractLoadAll(conn).ConvertAll<FishConversionFactor>(UnboxFromDomainObject);
        }

        private static FishConversionFactor UnboxFromDomainObject(Object domainObj)
        {
            return (FishConversionFactor)domainObj;
        }

        /// <summary>
        /// Keeps the stored factors whose species, presentation type and preservation state IDs
        /// equal the given ones, and whose entity ID is among the destinations' IDs or whose group
        /// ID is among their group IDs. Example: destinations with ID 3 (GroupID 0) and ID 7
        /// (GroupID 2) give entity IDs [3, 7] and group IDs [2]. A factor for entity 3 or for group
        /// 2 matches; a factor for entity 5 in group 4 does not.
        /// </summary>
        public List<FishConversionFactor> FindAll(FAOSpecie fAOSpecie, List<ReportDestinationEntity> destinationEntities, FishPresentationType fishPresentationType, FishPreservationState fishPreservationState)
        {
            List<int> destinationEntitiesIDs = destinationEntities.ConvertAll<int>(delegate (ReportDestinationEntity x) { return x.ID; });
            // Group IDs of zero or below are dropped, so a destination without a group can match
            // only through its own ID.
            List<int> destinationEntitiesGroupsIDs = destinationEntities.ConvertAll<int>(delegate (ReportDestinationEntity x) { return x.GroupID; }).FindAll(delegate (int x) { return x > 0; });
            // Every stored factor must have species, presentation type and preservation state set,
            // because they are dereferenced for each row before any match is decided.
            return LoadAll().FindAll(delegate(FishConversionFactor x) { return x.FAOSpecie.ID == fAOSpecie.ID && x.FishPresentationType.ID == fishPresentationType.ID && x.FishPreservationState.ID == fishPreservationState.ID && //NOSONAR
                    ((x.ReportDestinationEntity != null && destinationEntitiesIDs.Contains(x.ReportDestinationEntity.ID)) || //NOSONAR
                     (x.ReportDestinationEntityGroup != null && destinationEntitiesGroupsIDs.Contains(x.ReportDestinationEntityGroup.ID)));
            });
        }
    }
}
