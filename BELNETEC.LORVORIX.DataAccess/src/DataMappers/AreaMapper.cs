/*
 * Base for the area mappers. It maps the shared area columns and fetches each area's delimitation,
 * outline points, color and report destination entity through other mappers. DoAreaLoad only
 * records each row's ParentID in areasParent; Find and LoadAllAreas later turn those IDs into
 * Parent and Children links. LoadAllAreas also reads the subclass's restrictions table to decide
 * which report destination entity groups are valid for each area. Each subclass uses a single
 * shared instance, so both Hashtables persist across calls on that mapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.DataAccess.DataMappers
{
    public abstract class AreaMapper : AbstractMapper
    {
        /// <summary>
        /// Maps a loaded Area object to its non-zero ParentID. DoAreaLoad writes it; LoadParent and
        /// LoadParents read it. Lookups use Area's Equals and GetHashCode.
        /// </summary>
        private Hashtable areasParent = new Hashtable();
        /// <summary>
        /// Maps each restricted ReportDestinationEntityGroup to the list of area IDs it is allowed
        /// for. LoadValidRepDestEntities clears and rebuilds it on each call.
        /// </summary>
        private Hashtable areasRestrictions = new Hashtable();

        /// <summary>
        /// DoAreaLoad (reader indexes 1 to 10) and DoInsertOrUpdate (parameter indexes 0 to 9) both
        /// follow this column order, so adding or moving a column means changing both.
        /// </summary>
        protected override string[] TableColumnsNames
        {
            get { return new string[] { "ParentID", "Code", "NeedsReport", "NativeName", "Name_PT", "Name_EN",
                "DelimitationID", "DrawOnGIS", "AreaColorID", "ReportDestinationEntityID"}; }
        }

        protected abstract string RestrictionsTableName { get; }
        protected string[] RestrictionsTableColumnsNames
        {
            get { return new string[] { "ReportDestinationEntityGroupID", "AreaID" }; }
        }

        protected DomainObject DoAreaLoad(Area obj, DbDataReader dataReader)
        {
            // Index 0 is skipped because the subclass has already set the id on obj.
            int pos = 1;

            if (!dataReader.IsDBNull(pos))
            {
                int parentID = dataReader.GetInt32(pos);
                // A ParentID of 0 means no parent, which is what DoInsertOrUpdate writes when
                // Parent is null. Only the ID is remembered here; the parent is linked later.
                if (parentID != 0)
                {
                    if (areasParent.ContainsKey(obj))
                    {
                        areasParent[obj] = parentID;
                    } else
                    {
                        areasParent.Add(obj, parentID);
                    }
                }
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.Code = dataReader.GetString(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.NeedsReport = dataReader.GetBoolean(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.NativeName = dataReader.GetString(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.Name_PT = dataReader.GetString(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.Name_EN = dataReader.GetString(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                int delimitationID = dataReader.GetInt32(pos);
                // The same DelimitationID keys both the bounding rectangle and the outline points.
                obj.BoundaryRect = (AreaDelimitationMapper.Instance).Find(delimitationID);

                List<AreaPoint> points = (AreaPointsMapper.Instance).Find(delimitationID);
                // Points are cleared first so that reloading an area does not append its points
                // twice.
                obj.ClearAreaPoints();
                foreach (AreaPoint p in points)
                {
                    obj.AddAreaPoint(p);
                }
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                obj.DrawOnGIS = dataReader.GetBoolean(pos);
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                int colorID = dataReader.GetInt32(pos);
                // Only positive IDs are looked up; 0 or a negative ID leaves Color untouched. The
                // entity column below follows the same rule.
                if (colorID > 0)
                {
                    obj.Color = (AreaColorMapper.Instance).Find(colorID);
                }
            }

            pos++;
            if (!dataReader.IsDBNull(pos))
            {
                // Entity
                int entityId = dataReader.GetInt32(pos);
                if (entityId > 0)
                {
                    obj.ReportDestinationEntityForCatchOnEntryExit = (ReportDestinationEntityMapper.Instance).Find(entityId);
                }
            }

            return obj;
        }

        protected override void DoInsertOrUpdate(object subject, out DBParameter[] dbParams, ConnTransaction connTransaction)
        {
            Area obj = (Area)subject;

            // There are ten parameters, one per TableColumnsNames entry, each named "@" plus its
            // column.
            dbParams = new DBParameter[TableColumnsNames.Length];
            int pos = 0;

            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            if (obj.Parent != null)
            {
                dbParams[pos].Value = obj.Parent.ID;
            }
            else
            {
                // A missing parent is stored as 0, not NULL, to match the zero check in
                // DoAreaLoad.
                dbParams[pos].Value = 0;
            }
            dbParams[pos].Type = DbType.Int32;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Code;
            dbParams[pos].Type = DbType.String;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.NeedsReport;
            dbParams[pos].Type = DbType.Boolean;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.NativeName;
            dbParams[pos].Type = DbType.String;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Name_PT;
            dbParams[pos].Type = DbType.String;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.Name_EN;
            dbParams[pos].Type = DbType.String;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            if (obj.BoundaryRect != null)
            {
                dbParams[pos].Value = obj.BoundaryRect.ID;
            }
            else
            {
                // Missing delimitation, color and entity references are stored as NULL, unlike the
                // parent.
                dbParams[pos].Value = System.DBNull.Value;
            }
            dbParams[pos].Type = DbType.Int32;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            dbParams[pos].Value = obj.DrawOnGIS;
            dbParams[pos].Type = DbType.Boolean;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            if (obj.Color != null)
            {
                dbParams[pos].Value = obj.Color.ID;
            }
            else
            {
                dbParams[pos].Value = System.DBNull.Value;
            }
            dbParams[pos].Type = DbType.Int32;

            pos++;
            dbParams[pos].Name = "@" + TableColumnsNames[pos];
            if (obj.ReportDestinationEntityForCatchOnEntryExit != null)
            {
                dbParams[pos].Value = obj.ReportDestinationEntityForCatchOnEntryExit.ID;
            }
            else
            {
                dbParams[pos].Value = System.DBNull.Value;
            }
            dbParams[pos].Type = DbType.Int32;
        }



        public Area Find(int id, ConnTransaction conn = null)
        {
            // A null result skips parent loading. Otherwise LoadParent calls Find for the parent,
            // which loads that parent's parent in turn, so the whole ancestor chain is fetched one
            // lookup per level.
            Area obj = (Area)AbstractFind(id, conn);
            LoadParent(obj);

            return obj;
        }

        protected List<Area> LoadAllAreas()
        {
            // The steps run in this order: cast, link parents, then compute valid report groups.
            // Parents fetched from the database rather than found in this list get no group data.
            List<object> objs = AbstractLoadAll();
            List<Area> areas = objs.ConvertAll(new Converter<object, Area>(DomainObjectToArea));
            LoadParents(areas);
            LoadValidRepDestEntities(areas);
            return areas;
        }

        protected List<Area> LoadAllTopAreas()
        {
            // Every area is loaded and linked before filtering on IsTopNode. The dropped areas are
            // still reachable through their parents' Children.
            List<Area> areas = LoadAllAreas();
            List<Area> topAreas = new List<Area>();
            foreach (Area a in areas)
            {
                if (a.IsTopNode) topAreas.Add(a);
            }
            return topAreas;
        }

        protected void LoadParent(Area area)
        {
            if (area != null && areasParent.ContainsKey(area))
            {
                area.Parent = Find((int)areasParent[area]);
            }
        }

        protected void LoadParents(List<Area> areas)
        {
            if (areas == null) return;

            foreach (Area area in areas)
            {
               
                if (areasParent.ContainsKey(area))
                {
                    int parentID = (int)areasParent[area];
                    // The parent is searched for in the same list first, so child and parent share
                    // one object. For example, area 7 with ParentID 3 gets list element 3 as its
                    // Parent and is appended to that element's Children.
                    area.Parent = areas.Find(
                        delegate (Area a)
                        {
                            return a.ID == parentID;
                        }
                    );
                    if (area.Parent == null)
                    {
                        // If the parent is not in the list, it is fetched from the database; that
                        // object is separate from every list element.
                        area.Parent = Find(parentID);
                       
                    }
                    if (area.Parent != null)
                    {
                        area.Parent.Children.Add(area);
                    }
                }
            }
        }

        private void LoadValidRepDestEntities(List<Area> areas)
        {
            if (areas == null) return;

            areasRestrictions.Clear();

            // Reads every row of the subclass's restrictions table. The name is bracketed because
            // it contains spaces and parentheses.
            string sqlStatement = "SELECT * FROM [" + RestrictionsTableName + "]";

            DataTable dataTable = SQLExecuteQueryDT(sqlStatement, null);

            foreach (DataRow dataRow in dataTable.Rows)
            {
                int areaID = (int)dataRow[RestrictionsTableColumnsNames[1]];
                int entityGroupID = (int)dataRow[RestrictionsTableColumnsNames[0]];
                // The group is fetched once per row. Rows for the same group merge only if Find
                // returns objects that are equal as Hashtable keys.
                ReportDestinationEntityGroup entityGroup = (ReportDestinationEntityGroupsMapper.Instance).Find(entityGroupID);
                if (!areasRestrictions.ContainsKey(entityGroup))
                {
                    areasRestrictions.Add(entityGroup, new List<int>());
                }
                ((List<int>)areasRestrictions[entityGroup]).Add(areaID);
            }

            // A group with no row in the restrictions table is unrestricted and valid for every
            // area.
            List<ReportDestinationEntityGroup> allGroups = ReportDestinationEntityGroupsMapper.Instance.LoadAll();
            List<ReportDestinationEntityGroup> groupsWithNoRestriction = new List<ReportDestinationEntityGroup>();
            foreach (ReportDestinationEntityGroup entityGroup in allGroups)
            {
                if (!areasRestrictions.ContainsKey(entityGroup))
                {
                    groupsWithNoRestriction.Add(entityGroup);
                }
            }

            // Example: group G1 has rows for areas 2 and 5, and group G2 has none. Area 5 gets
            // [G2, G1] and area 4 gets [G2]. Restricted groups follow in Hashtable key order,
            // which is not defined.
            foreach (Area a in areas)
            {
                List<ReportDestinationEntityGroup> validGroups = new List<ReportDestinationEntityGroup>();
                validGroups.AddRange(groupsWithNoRestriction);
                foreach (ReportDestinationEntityGroup entityGroup in areasRestrictions.Keys)
                {
                    List<int> areasIDs = (List<int>)areasRestrictions[entityGroup];
                    if (areasIDs.Contains(a.ID))
                    {
                        validGroups.Add(entityGroup);
                    }
                }
                a.ValidReportDestinationEntityGroups = validGroups.AsReadOnly();
            }
        }

        protected static Area DomainObjectToArea(object obj)
        {
            return (Area)obj;
        }

    }

}
