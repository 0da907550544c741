/*
 * Maps VesselActivity objects to the VesselActivities table through AbstractMapper. Each activity
 * carries four alpha codes and two descriptions. Both the row reader and the parameter builder
 * walk these six fields in the order of TableColumnsNames. Callers use the shared Instance with
 * Find and LoadAll.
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
    /// Summary description for VesselActivitiesMapper.
    /// </summary>
    public class VesselActivitiesMapper : AbstractMapper
    {
        #region Attributes

        /// <summary>
        /// The single shared mapper, created on first access to Instance.
        /// </summary>
        private static VesselActivitiesMapper instance;

        #endregion //Attributes
		
        #region Constructors

        /// <summary> 
        /// Construtor.
        /// </summary>
        protected VesselActivitiesMapper()
            : base()
        {
        }

        /// <summary>
        /// Obtem a instância de VesselActivitiesMapper
        /// </summary>
        public static VesselActivitiesMapper Instance
        {
            get
            {
                // The mapper is created only while the field is still null; later accesses return
                // the same mapper.
                if (instance == null)
                {
                    instance = new VesselActivitiesMapper();
                }
                return instance;
            }
        }

        #endregion //Constructors
        protected override string TableName
        {
            get
            {
                return "VesselActivities";
            }
        }
        protected override string[] TableColumnsNames
        {
            get
            {
                // There are six names. DoInsertOrUpdate sizes its array from this list and names
                // its parameters by these positions, so adding or reordering names must be matched
                // there and in DoLoadObject.
                return new string[] { "EUAlphaCode", "NORAlphaCode", "NAFOAlphaCode", "NEAFCAlphaCode", "Description_PT", "Description_EN"};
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
                return typeof(VesselActivity);
            }
        }
        #region Methods

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            var activity = new VesselActivity();
            
            //Mapeamento dos atributos
            var index = 0;

            // The pre-increment makes the first read ordinal 1, so the six fields come from
            // ordinals 1 to 6, one above their positions in TableColumnsNames. A NULL leaves the
            // property unset.
            if (!dataReader.IsDBNull(++index))
            {
                activity.EUAlphaCode = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                activity.NORAlphaCode = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                activity.NAFOAlphaCode = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                activity.NEAFCAlphaCode = dataReader.GetString(index);
            }
            // This reads ordinal 5, which matches Description_PT at position 4 of
            // TableColumnsNames.
            if (!dataReader.IsDBNull(++index))
            {
                activity.Description_PT = dataReader.GetString(index);
            }
            if (!dataReader.IsDBNull(++index))
            {
                activity.Description_EN = dataReader.GetString(index);
            }
            
            return activity;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            var activity = (VesselActivity)subject;
            // Six slots, indexes 0 to 5.
            dbParams = new DBParameter[TableColumnsNames.Length];

            var index = 0;
            // Slot 0 becomes "@EUAlphaCode".
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.EUAlphaCode;
            dbParams[index].Type = DbType.String;
            
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.NORAlphaCode;
            dbParams[index].Type = DbType.String;

            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.NAFOAlphaCode;
            dbParams[index].Type = DbType.String;
            
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.NEAFCAlphaCode;
            dbParams[index].Type = DbType.String;

            // The index is 4 after this increment, giving "@Description_PT".
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.Description_PT;
            dbParams[index].Type = DbType.String;

            // This is the last slot, index 5; one more block would run past the end of the
            // six-slot array.
            dbParams[++index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = activity.Description_EN;
            dbParams[index].Type = DbType.String;
        }
        public VesselActivity Find(int id)
        {
            // Passes the id to the base lookup and casts its result to VesselActivity.
            return (VesselActivity)AbstractFind(id);
        }
        public List<VesselActivity> LoadAll()
        {
            // The typed list is built by casting each loaded object through UnboxFromDomainObject.
            return AbstractLoadAll().ConvertAll<VesselActivity>(new Converter<object, VesselActivity>(UnboxFromDomainObject));
        }

        private static VesselActivity UnboxFromDomainObject(object domainObj)
        {
            return (VesselActivity)domainObj;
        }


        #endregion //Methods
    }
}
