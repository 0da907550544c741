/*
 * Reads MARStateType reference rows, each with a code, a designation and an active flag, from the
 * MARStateType table; writes are refused. Unlike the other mappers here, AutoID is false and ID is
 * listed among the column names. DoLoadObject reads the three value columns from the reader, and
 * LoadAll casts the base class's results back to MARStateType. No Find by ID is offered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using BELNETEC.DataAccess;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class MARStateTypeMapper : AbstractMapper
    {
        static MARStateTypeMapper instance;

        protected MARStateTypeMapper()
        {
        }

        //
        // Public Properties
        //

        // singleton
        public static MARStateTypeMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MARStateTypeMapper();
                }

                return instance;
            }
        }

        public override bool AutoID
        {
            get
            {
                // Not Auto ID
                return false;
            }
        }

        /// <summary>
        /// Database table name
        /// </summary>
        protected override string TableName
        {
            get { return "MARStateType"; }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // Entry i of this list matches the ordinal DoLoadObject reads it from: Code is 1,
                // Designation is 2 and Active is 3, while ID at 0 is not copied into the object.
                return new string[]
			    {
					"ID",
					"Code",
					"Designation",
					"Active"
			    };
            }
        }

        /// <summary>
        /// Model object type
        /// </summary>
        protected override Type DomainObjectType
        {
            get { return typeof(MARStateType); }
        }




        //
        // Overrides Mapper
        //

        /// <summary>
        /// Writing is not supported: state types are read-only reference data.
        /// </summary>
        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Load domain object from database reader
        /// </summary>
        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            // Pre-increment moves count through 1, 2 and 3. A null Active column leaves Active at
            // whatever a new MARStateType holds.
            int count = 0;

            MARStateType basicFishProcessingType = new MARStateType();

            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Code = dataReader.GetString(count);
            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Designation = dataReader.GetString(count);
            if (!dataReader.IsDBNull(++count)) basicFishProcessingType.Active = dataReader.GetBoolean(count);

            return basicFishProcessingType;
        }


        //
        // CRUD Methods
        //

        public List<MARStateType> LoadAll()
        {
            // Each object from the base load is cast back to MARStateType through
            // UnboxFromDomainObject, keeping the order the base returned.
            return AbstractLoadAll().ConvertAll<MARStateType>(new Converter<object, MARStateType>(UnboxFromDomainObject));
        }

        private static MARStateType UnboxFromDomainObject(object domainObj)
        {
            return (MARStateType)domainObj;
        }
    }
}
