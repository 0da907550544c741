/*
 * Maps AreaColor objects to and from rows of the AreaColor table. The name is stored in one column
 * and each ARGB channel in its own byte column. Instance hands out one shared mapper. The
 * AbstractMapper base drives loading and saving and calls back into DoLoadObject and
 * DoInsertOrUpdate. Find is the typed lookup that AreaMapper uses when an area row carries a color
 * ID.
 */
using System.Data;
using System;
using System.Text;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using System.Data.Common;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Drawing;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
   public class AreaColorMapper : AbstractMapper
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static AreaColorMapper instance;

        protected AreaColorMapper() : base()
        {
        }
        public static AreaColorMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreaColorMapper();
                }

                return instance;
            }
        }

        protected override string TableName => "AreaColor";

        /// <summary>
        /// Order matters: DoLoadObject reads reader columns 1 to 5 and DoInsertOrUpdate fills
        /// parameters 0 to 4 in this same sequence.
        /// </summary>
        protected override string[] TableColumnsNames => new string[] { "Name", "R", "G", "B", "A" };

        protected override Type DomainObjectType => typeof(AreaColor);

        public override bool AutoID => true;

        protected override object DoLoadObject(object id, DbDataReader dataReader, ConnTransaction connTransaction = null)
        {
            AreaColor obj = new AreaColor();
            // Column 0 is not read here because the id arrives as a parameter, so Name is at index
            // 1.
            int pos = 1;

            if (!dataReader.IsDBNull(pos))
            {
                obj.Name = dataReader.GetString(pos);
            }

            // A channel whose column is NULL stays at 0.
            byte r = 0, g = 0, b = 0, a = 0;

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                r = dataReader.GetByte(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                g = dataReader.GetByte(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                b = dataReader.GetByte(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                a = dataReader.GetByte(pos);
            }

            // FromArgb takes alpha first. With R=255, G=0, B=0 and a NULL A column, the result is
            // ARGB (0,255,0,0), which is a fully transparent red.
            obj.Color = Color.FromArgb(a, r, g, b);
            return obj;
        }

        protected override void DoInsertOrUpdate(IDomainObject subject, out DBParameter[] dbParams)
        {
            AreaColor obj = (AreaColor)subject;

            // There are five parameters, one per column, each named "@" plus the column name, for
            // example "@R".
            dbParams = new DBParameter[TableColumnsNames.Length];

            int pos = 0;

            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Name;
            dbParams[pos].Type = DbType.String;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Color.R;
            dbParams[pos].Type = DbType.Byte;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Color.G;
            dbParams[pos].Type = DbType.Byte;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Color.B;
            dbParams[pos].Type = DbType.Byte;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Color.A;
            dbParams[pos].Type = DbType.Byte;
        }

        public AreaColor Find(int id)
        {
            // The cast throws InvalidCastException if AbstractFind returns another type; a null
            // result is returned as null.
            AreaColor obj = (AreaColor)AbstractFind(id);

            return obj;
        }
    }
}
