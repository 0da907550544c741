/*
 * Maps rows of the FishFreshnessCategories table to FishFreshnessCategory objects and back, on top
 * of AbstractMapper. The overrides give the base class the table name, the column list and the
 * conversions between a reader row, an object and write parameters. The public Find and LoadAll
 * only cast what the base methods return. The order in TableColumnsNames, the reader ordinals in
 * DoLoad and the parameter order must stay aligned.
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
    /// Singleton mapper: callers go through Instance, and the protected constructor keeps outside
    /// code from creating more.
    /// </summary>
    public class FishFreshnessCategoriesMapper : AbstractMapper
    {
        private static FishFreshnessCategoriesMapper instance;
  
        protected FishFreshnessCategoriesMapper() { }

        /// <summary>
        /// Creates the single instance on first access and returns that same object on every later
        /// call.
        /// </summary>
        public static FishFreshnessCategoriesMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new FishFreshnessCategoriesMapper();
                }
                return instance;
            }
        }
 


        protected override string TableName
        {
            get { return "FishFreshnessCategories"; }
        }
 

        /// <summary>
        /// Column order matters: DoInsertOrUpdate names parameter i after entry i, and DoLoad reads
        /// the same fields from ordinals 1 to 3 in this order.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { "Code", "Description_PT", "Description_EN" }; }
        }


        public override bool AutoID
        {
            get { return false; }
        }


        protected override Type DomainObjectType
        {
            get { return typeof(FishFreshnessCategory); }
        }
 

        /// <summary>
        /// Builds one FishFreshnessCategory from the reader's current row. The pre-increment makes
        /// the first read ordinal 1, so ordinal 0 is never read here: Code comes from 1,
        /// Description_PT from 2 and Description_EN from 3. A NULL column leaves that property at
        /// its default instead of reaching GetString.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FishFreshnessCategory toBeReturned = new FishFreshnessCategory();

            int columnPosition = 0;
                        
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Code = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_PT = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_EN = dataReader.GetString(columnPosition); }
        

            return toBeReturned;
          }
 

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FishFreshnessCategory fishFreshnessCategory = (FishFreshnessCategory)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = fishFreshnessCategory.Code;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = fishFreshnessCategory.Description_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = fishFreshnessCategory.Description_EN;
            dbParams[columnPosition].Type = DbType.String;
        
        }
 

        public FishFreshnessCategory Find(long id)
        {
            // A cast of null gives null, so if AbstractFind finds no row and returns null, this
            // returns null too.
            return (FishFreshnessCategory)this.AbstractFind(id);
        }


        public List<FishFreshnessCategory> LoadAll()
        {
            // Converts each DomainObject in the base list to the concrete type through
            // UnboxFromDomainObject; an element of another type would throw InvalidCastException.
            return this.AbstractLoadAll().ConvertAll<FishFreshnessCategory>(UnboxFromDomainObject);
        }


        private static FishFreshnessCategory UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FishFreshnessCategory)domainObj;
        }
    
    }
}
