/*
 * Builds MostUsedSpecie objects from the MostUsedSpecies table and then fills in their names and
 * codes from FAOSpeciesMapper. The table mapping declares no columns: DoLoadObject returns a fresh
 * MostUsedSpecie without reading the row, and DoInsertOrUpdate produces no parameters. Find and
 * LoadAll then look up each object's ID in FAOSpeciesMapper. They copy AlphaCode, both names and
 * ScientificName across.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for MostUsedSpeciesMapper.
    /// </summary>
    public class MostUsedSpeciesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created lazily by Instance.
        /// </summary>
        private static MostUsedSpeciesMapper instance;
        #endregion //Attributes

        #region Constructors

        /// <summary>
        /// Construtor.
        /// </summary>
        protected MostUsedSpeciesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de MostUsedSpeciesMapper
        /// </summary>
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
        #endregion

        protected override string TableName => "MostUsedSpecies";
        /// <summary>
        /// The list is empty, which matches the zero-length parameter array from DoInsertOrUpdate.
        /// </summary>
        protected override string[] TableColumnsNames => new string[] { };
        public override bool AutoID => false;
        protected override Type DomainObjectType => typeof(MostUsedSpecie);

        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            // No column is read from the row here, so the object starts with default values.
            return new MostUsedSpecie();
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            dbParams = new DBParameter[0];
        }

        public MostUsedSpecie Find(int id)
        {
            var mostUsed = (MostUsedSpecie)AbstractFind(id);
            
            //Não existe
            if (mostUsed == null)
            {
                return null;
            }
            // Species details come from FAOSpeciesMapper, keyed by the same ID.
            var fao = FAOSpeciesMapper.Instance.Find(mostUsed.ID);

            //Não existe
            if (fao == null)
            {
                // A row whose ID has no FAO species makes Find return null, as if the row did not
                // exist.
                return null;
            }

            mostUsed.AlphaCode = fao.AlphaCode;
            mostUsed.Name_PT = fao.Name_PT;
            mostUsed.Name_EN = fao.Name_EN;
            mostUsed.ScientificName = fao.ScientificName;
            
            return mostUsed;
        }

        public List<MostUsedSpecie> LoadAll()
        {
            //Obtem lista com ids e contador
            var list = AbstractLoadAll().ConvertAll(new Converter<object, MostUsedSpecie>(UnboxFromDomainObject));
            
            //Para cada um, obtem os dados em falta
            foreach (var s in list)
            {
                // This makes one FAO lookup per entry, so a list of 40 entries makes 40 Find
                // calls.
                var fao = FAOSpeciesMapper.Instance.Find(s.ID);
                if (fao == null)
                {
                    // Unlike in Find, an entry without an FAO match stays in the list with its
                    // names left unset.
                    continue;
                }
                s.AlphaCode = fao.AlphaCode;
                s.Name_PT = fao.Name_PT;
                s.Name_EN = fao.Name_EN;
                s.ScientificName = fao.ScientificName;
            }

            return list;
        }

        private static MostUsedSpecie UnboxFromDomainObject(object domainObj)
        {
            return (MostUsedSpecie)domainObj;
        }
        #endregion //Methods

    }
}
