/*
 * Maps the VesselActivities table to VesselActivity objects and back through AbstractMapper. Each
 * activity has EU, NOR, NAFO and NEAFC alpha codes plus Portuguese and English descriptions. The
 * overrides provide the table name, the six column names and the row and parameter conversions,
 * and Find and LoadAll cast the base results. DoLoad reads by position and DoInsertOrUpdate names
 * parameters by index, so both depend on the order of TableColumnsNames.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    /// <summary>
    /// Singleton accessed through Instance; the protected constructor prevents creation from
    /// outside.
    /// </summary>
    public class VesselActivitiesMapper : AbstractMapper
    {
        private static VesselActivitiesMapper instance;
  
        protected VesselActivitiesMapper() { }

        /// <summary>
        /// Creates the single instance on first access and returns it on every later call.
        /// </summary>
        public static VesselActivitiesMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new VesselActivitiesMapper();
                }
                return instance;
            }
        }
 


        protected override string TableName
        {
            get { return "VesselActivities"; }
        }
 

        /// <summary>
        /// Order matters: entry i names parameter i, and DoLoad expects the same fields at ordinals
        /// 1 to 6.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { "EUAlphaCode", "NORAlphaCode", "NAFOAlphaCode", "NEAFCAlphaCode", "Description_PT", "Description_EN" }; }
        }


        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(VesselActivity); }
        }
 

        /// <summary>
        /// Reads six string columns by position from ordinal 1 onward: EUAlphaCode at 1,
        /// NORAlphaCode at 2, NAFOAlphaCode at 3, NEAFCAlphaCode at 4, Description_PT at 5 and
        /// Description_EN at 6. The pre-increment skips ordinal 0, and a NULL column leaves its
        /// property at the default.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            VesselActivity toBeReturned = new VesselActivity();

            int columnPosition = 0;
                        
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.EUAlphaCode = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.NORAlphaCode = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.NAFOAlphaCode = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.NEAFCAlphaCode = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_PT = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_EN = dataReader.GetString(columnPosition); }
        

            return toBeReturned;
          }
 

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            VesselActivity vesselActivity = (VesselActivity)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.EUAlphaCode;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.NORAlphaCode;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.NAFOAlphaCode;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.NEAFCAlphaCode;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.Description_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = vesselActivity.Description_EN;
            dbParams[columnPosition].Type = DbType.String;
        
        }
 

        public VesselActivity Find(long id)
        {
            return (VesselActivity)this.AbstractFind(id);
        }


        /// <summary>
        /// Casts each DomainObject from AbstractLoadAll to VesselActivity through
        /// UnboxFromDomainObject.
        /// </summary>
        public List<VesselActivity> LoadAll()
        {
            return this.AbstractLoadAll().ConvertAll<VesselActivity>(UnboxFromDomainObject);
        }


        private static VesselActivity UnboxFromDomainObject(DomainObject domainObj)
        {
            return (VesselActivity)domainObj;
        }
    
    }
}
