/*
 * Reads and writes control points, each made of a code and a name, in the ControlPoints table.
 * Loading takes the code from reader column 1 and the name from column 2. Saving binds @Code and
 * @Name in that order. Find and LoadAll cast the base results to ControlPoint.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using BELNETEC.Utilities;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public class ControlPointsMapper : AbstractMapper
    {
        private static ControlPointsMapper instance;

        protected ControlPointsMapper() { }

        public static ControlPointsMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ControlPointsMapper();
                }
                return instance;
            }
        }

        protected override string TableName
        {
            get { return "ControlPoints"; }
        }

        protected override string[] TableColumnsNames => new string[] 
        {
            "Code",
            "Name"
        };

        public override bool AutoID => false;

        protected override Type DomainObjectType => typeof(ControlPoint);

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            ControlPoint obj = new ControlPoint();
            // Any failure while reading the row is logged through Logger.WriteError, and the row's
            // result becomes null instead of an exception reaching the caller.
            try
            {
                int index = 0;

                // Pre-incrementing sets index to 1 for Code and then to 2 for Name, leaving column
                // 0, the id, unread.
                if (!dataReader.IsDBNull(++index))
                {
                    obj.Code = dataReader.GetString(index);
                }

                if (!dataReader.IsDBNull(++index))
                {
                    obj.Name = dataReader.GetString(index);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                obj = null;
            }
            return obj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            ControlPoint obj = (ControlPoint)subject;

            // The two columns give two parameters, each named "@" plus its column name and typed
            // as a string.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int index = 0;

            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = obj.Code;
            dbParams[index].Type = System.Data.DbType.String;
            index++;
            dbParams[index].Name = "@" + TableColumnsNames[index];
            dbParams[index].Value = obj.Name;
            dbParams[index].Type = System.Data.DbType.String;
        }

        /// <summary>
        /// Looks up a control point by its row id through the base lookup and casts the result to
        /// ControlPoint.
        /// </summary>
        public ControlPoint Find(int id)
        {
            return (ControlPoint)base.AbstractFind(id);
        }

        public List<ControlPoint> LoadAll()
        {
            // Loads every row with the base loader and casts each one to ControlPoint.
            return base.AbstractLoadAll().ConvertAll(UnboxFromDomainObject);
        }

        /// <summary>
        /// Método que faz o unbox de um obj para um ControlPoint
        /// </summary>
        private static ControlPoint UnboxFromDomainObject(object domainObj)
        {
            return (ControlPoint)domainObj;
        }
    }
}
