/*
 * Maps the TargetSpecieTypes table to TargetSpecieType objects and back through AbstractMapper.
 * The overrides supply the table name and three columns (Code, Description_PT, Description_EN).
 * They also supply the conversions between a reader row, an object and write parameters. Find and
 * LoadAll cast the base results. The column list, the reader ordinals and the parameter order must
 * stay in the same sequence.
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
    /// Singleton: use Instance; the constructor is protected.
    /// </summary>
    public class TargetSpecieTypesMapper : AbstractMapper
    {
        private static TargetSpecieTypesMapper instance;
  
        protected TargetSpecieTypesMapper() { }

        /// <summary>
        /// Creates the instance the first time it is read and returns that same object afterwards.
        /// </summary>
        public static TargetSpecieTypesMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new TargetSpecieTypesMapper();
                }
                return instance;
            }
        }
 


        protected override string TableName
        {
            get { return "TargetSpecieTypes"; }
        }
 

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
            get { return typeof(TargetSpecieType); }
        }
 

        /// <summary>
        /// The pre-increment starts reading at ordinal 1, giving Code at 1, Description_PT at 2 and
        /// Description_EN at 3; ordinal 0 is not read here. A NULL column leaves its property at
        /// the default.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            TargetSpecieType toBeReturned = new TargetSpecieType();

            int columnPosition = 0;
                        
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Code = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_PT = dataReader.GetString(columnPosition); }
            if (!dataReader.IsDBNull(++columnPosition)) { toBeReturned.Description_EN = dataReader.GetString(columnPosition); }
        

            return toBeReturned;
          }
 

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            TargetSpecieType targetSpecieType = (TargetSpecieType)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = targetSpecieType.Code;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = targetSpecieType.Description_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + this.TableColumnsNames[columnPosition];
            dbParams[columnPosition].Value = targetSpecieType.Description_EN;
            dbParams[columnPosition].Type = DbType.String;
        
        }
 

        public TargetSpecieType Find(long id)
        {
            // The cast passes a null result through unchanged.
            return (TargetSpecieType)this.AbstractFind(id);
        }


        public List<TargetSpecieType> LoadAll()
        {
            return this.AbstractLoadAll().ConvertAll<TargetSpecieType>(UnboxFromDomainObject);
        }


        private static TargetSpecieType UnboxFromDomainObject(DomainObject domainObj)
        {
            return (TargetSpecieType)domainObj;
        }
    
    }
}
