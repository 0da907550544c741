/*
 * Maps the FAOSpecies table to FAOSpecie objects and adds lookups by alpha code on top of the
 * AbstractMapper plumbing. The single mapper from Instance serves both the instance methods and
 * the static helpers, which route through FindByAlphaCode or Find. FindByAlphaCode checks the
 * objects already held in loadedMap before it issues a parameterised query, while
 * FindByAlphaCodeArray always queries, with one named parameter per code. DoLoad and
 * DoInsertOrUpdate both follow the nine-column order of TableColumnsNames.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.DataAccess.DataMappers
{
    public class FAOSpeciesMapper : AbstractMapper
    {
        private static FAOSpeciesMapper instance;

        protected FAOSpeciesMapper() { }

        public static FAOSpeciesMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new FAOSpeciesMapper();
                return instance;
            }
        }

        protected override string TableName
        {
            get
            {
                return "FAOSpecies";
            }
        }

        protected override string[] TableColumnsNames
        {
            get
            {
                // Entry 0 is read from reader ordinal 1 in DoLoad and becomes parameter 0 in
                // DoInsertOrUpdate, so these nine entries fix both orders.
                return new string[9] { "AlphaCode", "ISSCAAPGroupID", "TaxonomicCode", "Name_PT", "Name_EN", "ScientificName", "ASFISAuthorID", "ASFISFamilyID", "ASFISOrderID" };
            }
        }

        public override bool AutoID
        {
            get { return false; }
        }

        protected override Type DomainObjectType
        {
            get
            {
                return typeof(FAOSpecie);
            }
        }

        protected override DomainObject DoLoad(long id, DbDataReader dataReader)
        {
            FAOSpecie temp = new FAOSpecie();
            try
            {
                int i = 0;
                // Reading starts at ordinal 1 because of the pre-increment. Integer columns use
                // GetInt32 and string columns use GetString, and a NULL leaves the property at its
                // default.
                if (!dataReader.IsDBNull(++i))
                    temp.AlphaCode = dataReader.GetString(i);
                if (!dataReader.IsDBNull(++i))
                    temp.ISSCAAPGroupID = dataReader.GetInt32(i);

                if (!dataReader.IsDBNull(++i))
                    temp.TaxonomicCode = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Name_PT = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.Name_EN = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.ScientificName = dataReader.GetString(i);

                if (!dataReader.IsDBNull(++i))
                    temp.ASFISAuthorID = dataReader.GetInt32(i);

                if (!dataReader.IsDBNull(++i))
                    temp.ASFISFamilyID = dataReader.GetInt32(i);

                if (!dataReader.IsDBNull(++i))
                    temp.ASFISOrderID = dataReader.GetInt32(i);
            }
            catch (Exception e)
            {
                // On any failure the error is logged and null is returned, so callers get either a
                // fully read object or none.
                Logger.WriteError(e);
                temp = null;
            }
            return temp;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            FAOSpecie specie = (FAOSpecie)subject;
            // The array is sized from TableColumnsNames, so index 8 is the last slot and holds
            // "@ASFISOrderID".
            dbParams = new DBParameter[TableColumnsNames.Length];

            int i = 0;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.AlphaCode;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.ISSCAAPGroupID;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.TaxonomicCode;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.Name_PT;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.Name_EN;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.ScientificName;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.ASFISAuthorID;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.ASFISFamilyID;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = specie.ASFISOrderID;
            dbParams[i].Type = DbType.Int32;
        }

        public FAOSpecie Find(long id)
        {
            return (FAOSpecie)AbstractFind(id);
        }

        public FAOSpecie FindByAlphaCode(string alphaCode)
        {
            FAOSpecie result = null;

            //Find in loaded Species
            foreach (FAOSpecie fs in loadedMap.Values)
            {
                // The foreach casts each value of loadedMap to FAOSpecie, and the first one with
                // an equal AlphaCode is returned without running a query.
                if (fs.AlphaCode == alphaCode)
                {
                    return fs;
                }
            }

            // Reached only when no loaded object matches. The code is passed as a parameter, only
            // the first of several matching rows is returned, and null is returned when no row
            // matches.
            string query = "SELECT * FROM " + TableName + " WHERE AlphaCode = @AlphaCode";
            DBParameter[] dbParams = new DBParameter[1];

            dbParams[0].Name = "@AlphaCode";
            dbParams[0].Value = alphaCode;
            dbParams[0].Type = DbType.String;

            List<DomainObject> t = SQLExecuteQuery(query, dbParams);
            if (t.Count > 0)
                result = (FAOSpecie)t[0];
            return result;
        }

        public List<FAOSpecie> FindByAlphaCodeArray(string[] alphaCodes)
        {
            // The connection check comes before the argument checks, so a missing connection
            // throws even for a null or empty array.
            if (DBConnection == null)
                throw new ConnectionSettingsNotSetException();
            if (alphaCodes == null)
                throw new ArgumentNullException();
            // An empty array returns an empty list without touching the database.
            if (alphaCodes.Length == 0)
                return new List<FAOSpecie>();

            List<DBParameter> dbParams = new List<DBParameter>();
            string alphaCodesCSV = "";
            foreach (string s in alphaCodes)
            {
                // Only the first code is added without a leading comma, because every parameter
                // name is non-empty.
                if (alphaCodesCSV != "")
                {
                    alphaCodesCSV += ",";
                }
                DBParameter param = new DBParameter();
                // Names count up from the list size: codes {"A","B"} give @AlphaCode0 and
                // @AlphaCode1, and the query ends with IN (@AlphaCode0,@AlphaCode1).
                param.Name = "@AlphaCode" + dbParams.Count;
                // A null code is sent as an empty string rather than as a database null.
                param.Value = s ?? "";
                param.Type = DbType.String;
                alphaCodesCSV += param.Name;
                dbParams.Add(param);
            }
            string query = "SELECT * FROM " + TableName + " WHERE AlphaCode IN (" + alphaCodesCSV + ")";
            // Unlike FindByAlphaCode, this path does not consult loadedMap. Duplicate codes add
            // extra parameters, but the IN test still matches each row once.
            List<DomainObject> t = SQLExecuteQuery(query, dbParams.ToArray());
            return t.ConvertAll(UnboxFromDomainObject);
        }

        public List<FAOSpecie> LoadAll()
        {
            return AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        private static FAOSpecie UnboxFromDomainObject(DomainObject domainObj)
        {
            return (FAOSpecie)domainObj;
        }
        
        public string[] GetAlphaCodesArray()
        {
            // Loads every species through LoadAll and copies their AlphaCode values in list order.
            List<FAOSpecie> species = LoadAll();
            // An empty table gives null rather than an empty array, so callers must check for
            // null.
            if (species.Count == 0)
                return null;

            string[] codes = new string[species.Count];
            int i = 0;
            foreach (FAOSpecie specie in species)
            {
                codes[i++] = specie.AlphaCode;
            }
            return codes;
        }

        public static int GetSpecieIDFromAlphaCode(string alphaCode)
        {
            // Returns -1 when no species has the code.
            FAOSpecie tempSpecie = Instance.FindByAlphaCode(alphaCode);
            if(tempSpecie != null)
                return tempSpecie.ID;
            return -1;
        }

        public static string GetSpecieName(int id)
        {
            // The int id widens to the long that Find takes, and an unknown id yields an empty
            // string.
            FAOSpecie tempSpecie = Instance.Find(id);
            if (tempSpecie != null)
                return tempSpecie.Name;
            return "";
        }

        public static string GetSpecieName(string alphaCode)
        {
            // Uses the same loadedMap-then-query lookup as FindByAlphaCode and returns "" when
            // nothing matches.
            FAOSpecie s = Instance.FindByAlphaCode(alphaCode);
            if (s != null)
                return s.Name;
            else
                return "";
        }
    }
}
