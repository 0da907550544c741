/*
 * Maps the NORStockSpecifications table to NorwegianStockSpecification objects and back through
 * AbstractMapper. Unlike the position-based mappers beside it, it reads each column by name. It
 * builds each parameter name from the same private constants that make up TableColumnsNames, so
 * one constant ties the column list, the reader and the parameters together. Find and LoadAll only
 * cast what the base class returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    public class NORStockSpecificationsMapper : AbstractMapper
    {
        private static NORStockSpecificationsMapper instance;

        /// <summary>
        /// Column names shared by TableColumnsNames, DoLoad and DoInsertOrUpdate; renaming one here
        /// changes it in all three places.
        /// </summary>
        private const string CCode = "Code";
        private const string CSpeciesCodeNOR = "SpeciesCodeNOR";
        private const string CName_PT = "Name_PT";
        private const string CName_EN = "Name_EN";
        private const string CScientificName = "ScientificName";
  
        protected NORStockSpecificationsMapper() { }

        public static NORStockSpecificationsMapper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new NORStockSpecificationsMapper();
                }
                return instance;
            }
        }
 

        protected override string TableName
        {
            get { return "NORStockSpecifications"; }
        }

        /// <summary>
        /// Five columns. DoInsertOrUpdate sizes its parameter array from this list and writes
        /// exactly five entries, so the two must change together.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { CCode, CSpeciesCodeNOR, CName_PT, CName_EN, CScientificName }; }         
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(NorwegianStockSpecification); }
        }
 
        /// <summary>
        /// Looks each column up by name with GetOrdinal, so the order of the reader's columns does
        /// not matter. A column missing from the result set makes GetOrdinal throw
        /// IndexOutOfRangeException. A NULL value leaves the matching property at its default.
        /// </summary>
        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            NorwegianStockSpecification nORStockSpecification = new NorwegianStockSpecification();
       
                           
            if (!dataReader.IsDBNull(dataReader.GetOrdinal (CCode))) { nORStockSpecification.Code = dataReader.GetString(dataReader.GetOrdinal (CCode)); }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal (CSpeciesCodeNOR))) { nORStockSpecification.SpeciesCodeNOR = dataReader.GetString(dataReader.GetOrdinal (CSpeciesCodeNOR)); }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal (CName_PT))) { nORStockSpecification.Name_PT = dataReader.GetString(dataReader.GetOrdinal (CName_PT)); }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal (CName_EN))) { nORStockSpecification.Name_EN = dataReader.GetString(dataReader.GetOrdinal (CName_EN)); }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal (CScientificName))) { nORStockSpecification.ScientificName = dataReader.GetString(dataReader.GetOrdinal(CScientificName)); } 
        

            return nORStockSpecification;          
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            NorwegianStockSpecification nORStockSpecification = (NorwegianStockSpecification)subject;

            dbParams = new DBParameter[this.TableColumnsNames.Length];

            int columnPosition = 0;

            dbParams[columnPosition].Name = "@" + CCode;
            dbParams[columnPosition].Value = nORStockSpecification.Code;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + CSpeciesCodeNOR;
            dbParams[columnPosition].Value = nORStockSpecification.SpeciesCodeNOR;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + CName_PT;
            dbParams[columnPosition].Value = nORStockSpecification.Name_PT;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + CName_EN;
            dbParams[columnPosition].Value = nORStockSpecification.Name_EN;
            dbParams[columnPosition].Type = DbType.String;
            ++columnPosition;

            dbParams[columnPosition].Name = "@" + CScientificName;
            dbParams[columnPosition].Value = nORStockSpecification.ScientificName;
            dbParams[columnPosition].Type = DbType.String;
        
        }
 

        public NorwegianStockSpecification Find(long id)
        {
            return (NorwegianStockSpecification)this.AbstractFind(id);
        }


        /// <summary>
        /// Casts each DomainObject from AbstractLoadAll to NorwegianStockSpecification.
        /// </summary>
        public List<NorwegianStockSpecification> LoadAll()
        {
            return this.AbstractLoadAll().ConvertAll<NorwegianStockSpecification>(UnboxFromDomainObject);
        }


        private static NorwegianStockSpecification UnboxFromDomainObject(DomainObject domainObj)
        {
            return (NorwegianStockSpecification)domainObj;
        }
    
    }
}
