/*
 * Maps rows of the AreaColor table to AreaColor objects, each holding a name and a
 * System.Drawing.Color, and maps them back. AbstractMapper drives both directions. DoLoad turns a
 * reader row into an object, and DoInsertOrUpdate turns an object into one parameter per entry of
 * TableColumnsNames, with both walking the columns in that same order. The mapper is a lazily
 * created singleton, and AreaMapper resolves an area's colour through Find.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;

using BELNETEC.DataAccess.UnitOfWork;
using BELNETEC.DataAccess.DataMappers.Helpers;

namespace BELNETEC.DataAccess.DataMappers
{
    public class AreaColorMapper : AbstractMapper
    {
        #region Singleton

        /// <summary>
        /// Shared instance, built on the first read of Instance.
        /// </summary>
        static private AreaColorMapper instance;

        protected AreaColorMapper()
        {
        }

        static public AreaColorMapper Instance
        {
            get
            {
                if (instance == null)
                    instance = new AreaColorMapper();
                return instance;
            }
        }

        #endregion

        #region Properties

        protected override string TableName
        {
            get { return "AreaColor"; }
        }

        protected override string[] TableColumnsNames
        {
            get { return new string[] { "Name", "R", "G", "B", "A" }; }
        }

        protected override Type DomainObjectType
        {
            get { return typeof(AreaColor); }
        }

        public override bool AutoID
        {
            get { return true; }
        }

        #endregion

        #region Override(s)

        /// <summary>
        /// Reader position 0 is not read, and Name, R, G, B and A sit at positions 1 to 5. A null
        /// channel stays 0, so R 255, G 0, B 0 with a null A gives a fully transparent red.
        /// </summary>
        protected override DomainObject DoLoad(long id, System.Data.Common.DbDataReader dataReader)
        {
            AreaColor areaColor = new AreaColor();
            int i = 1;
            if(!dataReader.IsDBNull(i))
                areaColor.Name = dataReader.GetString(i);
            byte r = 0, g = 0, b = 0, a = 0;
            i++;
            if(!dataReader.IsDBNull(i))
                r = dataReader.GetByte(i);

            i++;
            if(!dataReader.IsDBNull(i))
                g = dataReader.GetByte(i);

            i++;
            if(!dataReader.IsDBNull(i))
                b = dataReader.GetByte(i);

            i++;
            if(!dataReader.IsDBNull(i))
                a = dataReader.GetByte(i);
            // FromArgb takes alpha first, unlike the column order.
            areaColor.Color = System.Drawing.Color.FromArgb(a, r, g, b);

            return areaColor;
        }

        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            AreaColor areaColor = (AreaColor)subject;

            // Elements are assigned in place without being constructed, which works only because
            // DBParameter is a value type. The five entries follow TableColumnsNames and get names
            // such as @Name and @R.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaColor.Name;
            dbParams[i].Type = DbType.String;
            
            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaColor.Color.R;
            dbParams[i].Type = DbType.Byte;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaColor.Color.G;
            dbParams[i].Type = DbType.Byte;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaColor.Color.B;
            dbParams[i].Type = DbType.Byte;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = areaColor.Color.A; 
            dbParams[i].Type = DbType.Byte;
        }

        #endregion

        /// <summary>
        /// Casts whatever AbstractFind returns for the id.
        /// </summary>
        public AreaColor Find(int id)
        {
            return (AreaColor)AbstractFind(id);
        }
    }
}
