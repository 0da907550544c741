/*
 * Reads discard reasons from the DiscardReasons table as read-only reference data; each reason
 * carries a Code, a Description_PT and a Description_EN. A single mapper instance, created on
 * first use, gives AbstractMapper the table, the columns and the model type. DoLoadObject builds
 * each DiscardReason from the reader, while DoInsertOrUpdate refuses every write. Find and LoadAll
 * cast the base class's object results back to DiscardReason.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class DiscardReasonsMapper : AbstractMapper
    {
        static DiscardReasonsMapper instance;

        protected DiscardReasonsMapper()
        {
        }

        //
        // Public Properties
        //

        // singleton
        public static DiscardReasonsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DiscardReasonsMapper();
                }

                return instance;
            }
        }

        public override bool AutoID
        {
            get
            {
                // Auto ID
                return true;
            }
        }

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "DiscardReasons"; }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                return new string[]
			    {
					"Code",
					"Description_PT",
					"Description_EN"
			    };
            }
        }

        /// <summary>
        /// Model object type
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(DiscardReason); }
        }


        //
        // Overrides Mapper
        //

        /// <summary>
        /// Writing is not supported: discard reasons are read-only reference data.
        /// </summary>
        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            // C# allows the out parameter to stay unassigned here because the method ends in a
            // throw, so any write that reaches this mapper fails.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Load domain object from database reader
        /// </summary>
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            // Pre-increment makes the reads land on ordinals 1, 2 and 3 for Code, Description_PT
            // and Description_EN, and ordinal 0 is never read. A null column leaves that property
            // at the value a new DiscardReason starts with.
            int count = 0;

            DiscardReason basicFishProcessingType = new DiscardReason();

            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Code = dataReader.GetString(count);
            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Description_PT = dataReader.GetString(count);
            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Description_EN = dataReader.GetString(count);

            return basicFishProcessingType;
        }


        //
        // CRUD Methods
        //

        public DiscardReason Find(int id)
        {
            return (DiscardReason)AbstractFind(id);
        }

        public List<DiscardReason> LoadAll()
        {
            // Rows are returned in the order the base load yields them, with no sorting, unlike
            // the chat message mapper.
            return AbstractLoadAll().ConvertAll<DiscardReason>(new Converter<object, DiscardReason>(UnboxFromDomainObject));
        }

        private static DiscardReason UnboxFromDomainObject(object domainObj)
        {
            return (DiscardReason)domainObj;
        }
    }
}
