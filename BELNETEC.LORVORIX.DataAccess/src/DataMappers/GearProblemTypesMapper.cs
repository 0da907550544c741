/*
 * Maps GearProblemType objects to the GearProblemTypes table through AbstractMapper. It supplies
 * the table name, two description columns, the domain type and the row-to-object and
 * object-to-parameter steps. No Code column is declared here, so rows are read and written by
 * their two descriptions only. Callers use the shared Instance with Find and LoadAll.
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
    /// Summary description for GearProblemTypesMapper.
    /// </summary>
    public class GearProblemTypesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created on first access to Instance.
        /// </summary>
        private static GearProblemTypesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected GearProblemTypesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de GearProblemTypesMapper
        /// </summary>
        public static GearProblemTypesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GearProblemTypesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "GearProblemTypes";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // There are two entries. DoInsertOrUpdate sizes its parameter array from this
                // length and names parameters by position.
                return new string[] { "Description_PT", "Description_EN" };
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
                return typeof(GearProblemType);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var gearType = new GearProblemType();
            
            //Mapeamento dos atributos
            var index = 0;

            // With the pre-increment, Description_PT is read at ordinal 1 and Description_EN at
            // ordinal 2, and ordinal 0 is not read; a NULL leaves the property unset.
            if (!dataReader.IsDBNull(++index))
            {
                gearType.Description_PT = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                gearType.Description_EN = dataReader.GetString(index);
            }
            
            return gearType;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var gearType = (GearProblemType)subject;
            // Two slots, filled at indexes 0 and 1 below.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = gearType.Description_PT;
            dbParams[index].Type = DbType.String;

            // The index moves to 1 before the name is built, so this parameter is
            // "@Description_EN".
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = gearType.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public GearProblemType Find(int id)
        {
            return (GearProblemType)AbstractFind(id);
        }
        public List<GearProblemType> LoadAll()
        {
            // Each object from the base load is cast to GearProblemType by UnboxFromDomainObject
            // to form the typed list.
            return AbstractLoadAll().ConvertAll<GearProblemType>(new Converter<object, GearProblemType>(UnboxFromDomainObject));
        }

        private static GearProblemType UnboxFromDomainObject(object domainObj)
        {
            return (GearProblemType)domainObj;
        }


        #endregion //Methods
    }
}
