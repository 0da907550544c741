/*
 * Maps FishFreshnessCategory objects to and from the FishFreshnessCategories table by filling in
 * the hooks of AbstractMapper. The base class is given the table name, the three column names and
 * the domain type. It calls DoLoadObject to turn a reader row into an object and DoInsertOrUpdate
 * to get one parameter per column for writing. Callers reach one shared mapper through Instance
 * and use Find and LoadAll, which cast the base results to the typed object.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Resources;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    /// <summary>
    /// Summary description for FishFreshnessCategoriesMapper.
    /// </summary>
    public class FishFreshnessCategoriesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// Holds the single mapper handed out by Instance; it stays null until the first access.
        /// </summary>
        private static FishFreshnessCategoriesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected FishFreshnessCategoriesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de FishFreshnessCategoriesMapper
        /// </summary>
        public static FishFreshnessCategoriesMapper Instance
        {
            get
            {
                // The mapper is created only while the field is still null, so every later access
                // returns the same object.
                if (instance == null)
                {
                    instance = new FishFreshnessCategoriesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "FishFreshnessCategories";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // Order matters: DoInsertOrUpdate names its parameters by position in this array,
                // and DoLoadObject reads the same three fields in the same order at reader
                // ordinals one higher.
                return new string[] { "Code", "Description_PT", "Description_EN" };
            }
        }
        public override bool AutoID
        {
            get
            {
                return false;
            }
        }

        protected override Type DomainObjectType
        {
            get
            {
                return typeof(FishFreshnessCategory);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var catogory = new FishFreshnessCategory();
            
            //Mapeamento dos atributos
            var index = 0;

            // The pre-increment makes the first read ordinal 1, not 0, so Code comes from ordinal
            // 1, Description_PT from 2 and Description_EN from 3; a NULL column leaves the
            // property at its default.
            if (!dataReader.IsDBNull(++index))
            {
                catogory.Code = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                catogory.Description_PT = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                catogory.Description_EN = dataReader.GetString(index);
            }
            
            return catogory;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var catogory = (FishFreshnessCategory)subject;
            // One slot per column name gives three entries, indexed 0 to 2 below.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = catogory.Code;
            dbParams[index].Type = DbType.String;
            
            // The index moves to 1 before the name is built, giving "@Description_PT" from
            // TableColumnsNames[1].
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = catogory.Description_PT;
            dbParams[index].Type = DbType.String;

            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = catogory.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public FishFreshnessCategory Find(int id)
        {
            return (FishFreshnessCategory)AbstractFind(id);
        }
        public List<FishFreshnessCategory> LoadAll()
        {
            // ConvertAll builds a new typed list by passing each loaded object through
            // UnboxFromDomainObject.
            return AbstractLoadAll().ConvertAll<FishFreshnessCategory>(new Converter<object, FishFreshnessCategory>(UnboxFromDomainObject));
        }

        private static FishFreshnessCategory UnboxFromDomainObject(object domainObj)
        {
            return (FishFreshnessCategory)domainObj;
        }


        #endregion //Methods
    }
}
