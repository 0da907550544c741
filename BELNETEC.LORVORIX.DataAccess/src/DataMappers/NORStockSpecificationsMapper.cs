/*
 * Maps NorwegianStockSpecification objects to the NORStockSpecifications table through
 * AbstractMapper. It reads each field by column name with GetOrdinal, so the column order of the
 * result set does not matter, but the names must match. The column names appear as local constants
 * in TableColumnsNames, DoLoadObject and DoInsertOrUpdate, and the three sets must stay identical.
 * DoInsertOrUpdate sizes its parameter array from TableColumnsNames and fills five slots in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for NORStockSpecificationsMapper.
    /// </summary>
    public class NORStockSpecificationsMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created on first access to Instance.
        /// </summary>
        private static NORStockSpecificationsMapper instance;
        
        #endregion //Attributes

        #region Constructors

        /// <summary>
        /// Construtor.
        /// </summary>
        protected NORStockSpecificationsMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de NORStockSpecificationsMapper
        /// </summary>
        public static NORStockSpecificationsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NORStockSpecificationsMapper();
                }
                return instance;
            }
        }
        #endregion

        protected override string TableName => "NORStockSpecifications";
        /// <summary>
        /// The base mapper gets the five column names from here. DoInsertOrUpdate also uses the
        /// length of this array to size its parameter array.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get
            {
                /////////////////////////////////
                // NEVER CHANGE THIS !!! They are used later to search for the columns
                const string CCode = "Code";
                const string CSpeciesCodeNOR = "SpeciesCodeNOR";
                const string CName_PT = "Name_PT";
                const string CName_EN = "Name_EN";
                const string CScientificName = "ScientificName";
                /////////////////////////////////

                return new[] {CCode, CSpeciesCodeNOR, CName_PT, CName_EN, CScientificName};
            }
        }
        public override bool AutoID => false;
        protected override Type DomainObjectType => typeof(NorwegianStockSpecification);

        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            /////////////////////////////
            // These must exist in TableColumnsNames (the same name)
            const string CCode = "Code";
            const string CSpeciesCodeNOR = "SpeciesCodeNOR";
            const string CName_PT = "Name_PT";
            const string CName_EN = "Name_EN";
            const string CScientificName = "ScientificName";
            /////////////////////////////
            
            var obj = new NorwegianStockSpecification();

            // GetOrdinal finds the column by name, and DbDataReader throws
            // IndexOutOfRangeException when no column has that name. A renamed column therefore
            // fails here rather than reading the wrong field.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal(CCode)))
            {
                // The ordinal is looked up a second time for the read; both calls resolve the same
                // name to the same position.
                obj.Code = dataReader.GetString(dataReader.GetOrdinal(CCode));
            }

            // A NULL column leaves the property at its default, and each of the five fields is
            // handled this way.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal(CSpeciesCodeNOR)))
            {
                obj.SpeciesCodeNOR = dataReader.GetString(dataReader.GetOrdinal(CSpeciesCodeNOR));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal(CName_PT)))
            {
                obj.Name_PT = dataReader.GetString(dataReader.GetOrdinal(CName_PT));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal(CName_EN)))
            {
                obj.Name_EN = dataReader.GetString(dataReader.GetOrdinal(CName_EN));
            }

            if (!dataReader.IsDBNull(dataReader.GetOrdinal(CScientificName)))
            {
                obj.ScientificName = dataReader.GetString(dataReader.GetOrdinal(CScientificName));
            }

            return obj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            /////////////////////////////
            // These must exist in TableColumnsNames (the same name)
            const string CCode = "Code";
            const string CSpeciesCodeNOR = "SpeciesCodeNOR";
            const string CName_PT = "Name_PT";
            const string CName_EN = "Name_EN";
            const string CScientificName = "ScientificName";
            /////////////////////////////
            
            var obj = (NorwegianStockSpecification)subject;
            // TableColumnsNames has five names, giving slots 0 to 4. Removing a name there would
            // make the last assignment below run past the end of the array.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            // Parameter names are built from the local constants rather than from
            // TableColumnsNames, for example "@Code" in slot 0.
            dbParams[index].Name = "@" + CCode;
            dbParams[index].Value = obj.Code;
            dbParams[index].Type = DbType.String;
            // The index is advanced after each block; the final block at slot 4 needs no
            // increment.
            index++;

            dbParams[index].Name = "@" + CSpeciesCodeNOR;
            dbParams[index].Value = obj.SpeciesCodeNOR;
            dbParams[index].Type = DbType.String;
            index++;       

            dbParams[index].Name = "@" + CName_PT;
            dbParams[index].Value = obj.Name_PT;
            dbParams[index].Type = DbType.String;
            index++;
            dbParams[index].Name = "@" + CName_EN;
            dbParams[index].Value = obj.Name_EN;
            dbParams[index].Type = DbType.String;
            index++;

            // Slot 4 is the last of the five, and ScientificName goes out as "@ScientificName".
            dbParams[index].Name = "@" + CScientificName;
            dbParams[index].Value = obj.ScientificName;
            dbParams[index].Type = DbType.String;
        }

        public NorwegianStockSpecification Find(int id)
        {
            return (NorwegianStockSpecification)AbstractFind(id);
        }

        public List<NorwegianStockSpecification> LoadAll()
        {
            return AbstractLoadAll().ConvertAll(new Converter<object, NorwegianStockSpecification>(UnboxFromDomainObject));
        }

        private static NorwegianStockSpecification UnboxFromDomainObject(object domainObj)
        {
            return (NorwegianStockSpecification)domainObj;
        }
        #endregion //Methods

    }
}
