/*
 * Maps FishPreservationState objects to the FishPreservationStates table through the
 * AbstractMapper hooks: table name, three columns, domain type, a row reader and a parameter
 * builder. Instance hands out one shared mapper. Besides the lookup by id and the full load,
 * FindByCode finds an object by its Code value. It looks first among the objects in LoadedMap and
 * only then runs a direct SQL query.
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
    /// Summary description for FishPreservationStatesMapper.
    /// </summary>
    public class FishPreservationStatesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created lazily by Instance.
        /// </summary>
        private static FishPreservationStatesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected FishPreservationStatesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de FishPreservationStatesMapper
        /// </summary>
        public static FishPreservationStatesMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FishPreservationStatesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "FishPreservationStates";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // This order must match DoInsertOrUpdate, which takes parameter names from these
                // positions, and DoLoadObject, which reads the fields at ordinals 1 to 3.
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
                return typeof(FishPreservationState);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var preservationState = new FishPreservationState();
            
            //Mapeamento dos atributos
            var index = 0;

            // Reading starts at ordinal 1 because index is incremented before each read; a NULL
            // column leaves the property unset.
            if (!dataReader.IsDBNull(++index))
            {
                preservationState.Code = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                preservationState.Description_PT = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                preservationState.Description_EN = dataReader.GetString(index);
            }
            
            return preservationState;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var preservationState = (FishPreservationState)subject;
            // The array is sized from TableColumnsNames, giving three slots for the three blocks
            // below.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = preservationState.Code;
            dbParams[index].Type = DbType.String;
            
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = preservationState.Description_PT;
            dbParams[index].Type = DbType.String;

            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = preservationState.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public FishPreservationState Find(int id)
        {
            return (FishPreservationState)AbstractFind(id);
        }
        public FishPreservationState FindByCode(string code)
        {
            // This stays null when neither the loaded objects nor the query yield a match.
            FishPreservationState subject = null;

            // Objects already held in LoadedMap are checked first. The first one whose Code equals
            // the argument by ordinary string equality is returned, so a hit costs no query.
            foreach (FishPreservationState l in LoadedMap)
            {
                if (l.Code == code)
                {
                    return l;
                }
            }

            // The code value goes in as the @code parameter rather than being spliced into the
            // text; only TableName is concatenated.
            string sql_select_name = "SELECT * FROM " + TableName + " WHERE Code = @code";

            var parameters = new DBParameter[] { new DBParameter("@code", code, DbType.String) };

            var list = SQLExecuteQuery(sql_select_name, parameters);
            // If several rows share the code, only the first is used; an empty result keeps the
            // null.
            if (list.Count > 0)
            {
                subject = (FishPreservationState)list[0];
            }

            return subject;
        }
        public List<FishPreservationState> LoadAll()
        {
            // ConvertAll casts each loaded object to FishPreservationState through
            // UnboxFromDomainObject.
            return AbstractLoadAll().ConvertAll<FishPreservationState>(new Converter<object, FishPreservationState>(UnboxFromDomainObject));
        }

        private static FishPreservationState UnboxFromDomainObject(object domainObj)
        {
            return (FishPreservationState)domainObj;
        }


        #endregion //Methods
    }
}
