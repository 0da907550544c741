/*
 * Provides MostUsedSpecie objects whose descriptive fields come from the FAO species data, not
 * from their own table. Through AbstractMapper, the MostUsedSpecies table supplies only which rows
 * exist: no columns are declared, DoLoad returns a blank object and no parameters are written.
 * Find and LoadAll then look up FAOSpeciesMapper by the same ID. They copy the alpha code, both
 * names and the scientific name onto each object.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    public class MostUsedSpeciesMapper : AbstractMapper
    {
        private static MostUsedSpeciesMapper instance;
  
        protected MostUsedSpeciesMapper() { }

        public static MostUsedSpeciesMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new MostUsedSpeciesMapper();
                }
                return instance;
            }
        }
 


        protected override string TableName
        {
            get { return "MostUsedSpecies"; }
        }
 

        /// <summary>
        /// With an empty column list, nothing beyond what the base class handles is read from or
        /// written to this table.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[0] { }; }
        }


        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(MostUsedSpecie); }
        }
 

        /// <summary>
        /// Returns a blank MostUsedSpecie; Find or LoadAll fill its names afterwards from
        /// FAOSpeciesMapper.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            MostUsedSpecie toBeReturned = new MostUsedSpecie();

            return toBeReturned;
        }
 

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            dbParams = new DBParameter[0] { };
        }
 

        /// <summary>
        /// Returns null when no MostUsedSpecies row matches, and also when the matching ID has no
        /// FAO species. A non-null result has had its codes and names copied from the FAO record.
        /// </summary>
        public MostUsedSpecie Find(long id)
        {
            MostUsedSpecie mostUsedSpecie = (MostUsedSpecie)this.AbstractFind(id);

            if (mostUsedSpecie == null) return null;

            FAOSpecie faoSpecie = FAOSpeciesMapper.Instance.Find (mostUsedSpecie.ID );

            if (faoSpecie == null) return null;

            mostUsedSpecie.AlphaCode = faoSpecie.AlphaCode;
            mostUsedSpecie.Name_PT = faoSpecie.Name_PT;
            mostUsedSpecie.Name_EN = faoSpecie.Name_EN;
            mostUsedSpecie.ScientificName = faoSpecie.ScientificName;

            return mostUsedSpecie;
        }


        public List<MostUsedSpecie> LoadAll()
        {
            List<MostUsedSpecie> mostUsedSpecies = this.AbstractLoadAll().ConvertAll<MostUsedSpecie>(UnboxFromDomainObject);

            // Unlike Find, this keeps entries with no FAO match in the list, with their names left
            // unset. Each entry costs one FAOSpeciesMapper.Find call.
            foreach (MostUsedSpecie specie in mostUsedSpecies) 
            {
                FAOSpecie faoSpecie = FAOSpeciesMapper.Instance.Find(specie.ID);

                if (faoSpecie == null) continue;

                specie.AlphaCode = faoSpecie.AlphaCode;
                specie.Name_PT = faoSpecie.Name_PT;
                specie.Name_EN = faoSpecie.Name_EN;
                specie.ScientificName = faoSpecie.ScientificName;                
            }

            return mostUsedSpecies;
        }


        private static MostUsedSpecie UnboxFromDomainObject(DomainObject domainObj)
        {
            return (MostUsedSpecie)domainObj;
        }
    }
}
