/*
 * Maps TargetSpecieType objects to the TargetSpecieTypes table through AbstractMapper. It supplies
 * the table name, the Code and two description columns, the domain type, a positional row reader
 * and a positional parameter builder. The reader and the builder both follow the order of
 * TableColumnsNames, with the reader's ordinals shifted up by one. Callers reach one shared mapper
 * through Instance and call Find or LoadAll.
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
    /// Summary description for TargetSpecieTypesMapper.
    /// </summary>
    public class TargetSpecieTypesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created lazily by Instance.
        /// </summary>
        private static TargetSpecieTypesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected TargetSpecieTypesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de TargetSpecieTypesMapper
        /// </summary>
        public static TargetSpecieTypesMapper Instance
        {
            get
            {
                // The mapper is created only while the field is null, and later accesses reuse the
                // same object.
                if (instance == null)
                {
                    instance = new TargetSpecieTypesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "TargetSpecieTypes";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // This order is tied to the parameter names in DoInsertOrUpdate and to the reads
                // in DoLoadObject.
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
                return typeof(TargetSpecieType);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var type = new TargetSpecieType();
            
            //Mapeamento dos atributos
            var index = 0;

            // The index is raised before each read, so Code is ordinal 1, Description_PT 2 and
            // Description_EN 3; NULL columns leave properties unset.
            if (!dataReader.IsDBNull(++index))
            {
                type.Code = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                type.Description_PT = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                type.Description_EN = dataReader.GetString(index);
            }
            
            return type;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var type = (TargetSpecieType)subject;
            // Three slots, one per column name.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            // Slot 0 gets the name "@Code" from TableColumnsNames[0].
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = type.Code;
            dbParams[index].Type = DbType.String;
            
            // The index becomes 1 before the name is built, giving "@Description_PT".
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = type.Description_PT;
            dbParams[index].Type = DbType.String;

            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = type.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public TargetSpecieType Find(int id)
        {
            return (TargetSpecieType)AbstractFind(id);
        }
        public List<TargetSpecieType> LoadAll()
        {
            // ConvertAll casts every object from the base load through UnboxFromDomainObject into
            // a typed list.
            return AbstractLoadAll().ConvertAll<TargetSpecieType>(new Converter<object, TargetSpecieType>(UnboxFromDomainObject));
        }

        private static TargetSpecieType UnboxFromDomainObject(object domainObj)
        {
            return (TargetSpecieType)domainObj;
        }


        #endregion //Methods
    }
}
