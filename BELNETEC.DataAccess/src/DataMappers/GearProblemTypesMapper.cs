/*
 * Maps the GearProblemTypes table, which holds only a Portuguese and an English description, to
 * GearProblemType objects and back through AbstractMapper. The overrides give the base class the
 * table name, the two column names and the row and parameter conversions. Find and LoadAll cast
 * the base results to GearProblemType. TableColumnsNames, the reader ordinals in DoLoad and the
 * parameter order must follow the same column order.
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
    /// Singleton: reach it through Instance; the constructor is protected.
    /// </summary>
    public class GearProblemTypesMapper : AbstractMapper
    {
        private static GearProblemTypesMapper instance;
  
        protected GearProblemTypesMapper() { }

        /// <summary>
        /// Built on first access and reused afterwards.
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
 


        protected override string TableName
        {
            get { return "GearProblemTypes"; }
        }
 

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "Description_PT", "Description_EN" }; }
        }


        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(GearProblemType); }
        }
 

        /// <summary>
        /// Reads Description_PT from ordinal 1 and Description_EN from ordinal 2; the pre-increment
        /// skips ordinal 0. A NULL column leaves its property unset.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            GearProblemType toBeReturned = new GearProblemType();

            int columnPosition = 0;
                        
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_PT = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_EN = dataReader.GetString(columnPosition); }
        

            return toBeReturned;
          }
 

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            GearProblemType gearProblemType = (GearProblemType)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = gearProblemType.Description_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = gearProblemType.Description_EN;
            dbParams[columnPosition].Type = DbType.String;
        
        }
 

        public GearProblemType Find(long id)
        {
            return (GearProblemType)this.AbstractFind(id);
        }


        /// <summary>
        /// Casts each loaded DomainObject to GearProblemType through UnboxFromDomainObject.
        /// </summary>
        public List<GearProblemType> LoadAll()
        {
            return this.AbstractLoadAll().ConvertAll<GearProblemType>(UnboxFromDomainObject);
        }


        private static GearProblemType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (GearProblemType)domainObj;
        }
    
    }
}
