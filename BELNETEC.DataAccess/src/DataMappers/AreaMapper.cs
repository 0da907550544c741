/*
 * Shared loading and saving for the area tables, where each subclass supplies only its table names
 * and concrete type. Reading a row stores a non-zero ParentID in areasParent instead of resolving
 * it. Find then resolves it for one area, while LoadAllAreas links all parents in one pass before
 * attaching the report destination groups each area may use. Those groups come from a restrictions
 * table whose rows tie a group to the areas it is limited to, and groups with no rows there are
 * valid everywhere. Colour, bounding box, outline points and report destination entity are loaded
 * from their own mappers while a row is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
    public abstract class AreaMapper : AbstractMapper
    {
        /// <summary>
        /// Maps each Area instance to its ParentID. DoAreaLoad fills it and LoadParent and
        /// LoadParents read it, so rows must be loaded before parents are linked.
        /// </summary>
        private Hashtable areasParent = new Hashtable();
        /// <summary>
        /// Maps each report destination group to the list of area IDs it is restricted to. It is
        /// cleared and rebuilt on every LoadValidRepDestEntities call.
        /// </summary>
        private Hashtable areasRestrictions = new Hashtable();

        protected AreaMapper()
        {
        }

        #region Properties

        protected abstract string RestrictionsTableName { get; }

        protected override string[] TableColumnsNames
        {
            // Reader positions 1 to 10 in DoAreaLoad and parameter indexes 0 to 9 in
            // DoInsertOrUpdate both follow this order.
            get { return new string[] { "ParentID", "Code", "NeedsReport", "NativeName", "Name_PT", "Name_EN", "DelimitationID", "DrawOnGIS", "AreaColorID", "ReportDestinationEntityID" }; }
        }
        protected string[] RestrictionsTableColumnsNames
        {
            // Index 0 is the group ID column and index 1 the area ID column of each restrictions
            // row.
            get { return new string[] { "ReportDestinationEntityGroupID", "AreaID" }; }
        }

        #endregion

        #region Overrides

        protected DomainObject DoAreaLoad(Area obj, System.Data.Common.DbDataReader dataReader)
        {
            int i = 1;

            if(!dataReader.IsDBNull(i))
            {
                int parentID = dataReader.GetInt32(i);
                // Zero, like null, means no parent. DoInsertOrUpdate writes 0 for a missing
                // parent, so load and save agree.
                if(parentID != 0)
                {
                    if(areasParent.ContainsKey(obj))
                        areasParent[obj] = parentID;
                    else
                        areasParent.Add(obj, parentID);
                }
            }

            i++;
            if(!dataReader.IsDBNull(i))
                obj.Code = dataReader.GetString(i);

            i++;
            if(!dataReader.IsDBNull(i))
                obj.NeedsReport = dataReader.GetBoolean(i);

            i++;
            if(!dataReader.IsDBNull(i))
                obj.NativeName = dataReader.GetString(i);

            i++;
            if(!dataReader.IsDBNull(i))
                obj.Name_PT = dataReader.GetString(i);

            i++;
            if(!dataReader.IsDBNull(i))
                obj.Name_EN = dataReader.GetString(i);

            i++;
            if(!dataReader.IsDBNull(i))
            {
                int delimitationID = dataReader.GetInt32(i);
                // The same DelimitationID keys both the bounding box and the outline points.
                obj.BoundaryRect = AreaDelimitationMapper.Instance.Find(delimitationID);
                List<AreaPoint> points = AreaPointsMapper.Instance.Find(delimitationID);
                // Cleared first so that loading into an object that already has points does not
                // add them twice.
                obj.ClearAreaPoints();
                foreach(AreaPoint point in points)
                    obj.AddAreaPoint(point);
            }

            i++;
            if(!dataReader.IsDBNull(i))
                obj.DrawOnGIS = dataReader.GetBoolean(i);

            i++;
            if(!dataReader.IsDBNull(i))
            {
                int id = dataReader.GetInt32(i);
                // Only positive IDs are looked up, so 0 or below leaves Color as it was.
                if(id > 0)
                    obj.Color = AreaColorMapper.Instance.Find(id);
            }

            i++;
            if(!dataReader.IsDBNull(i))
            {
                int id = dataReader.GetInt32(i);
                if(id > 0)
                    obj.ReportDestinationEntityForCatchOnEntryExit = ReportDestinationEntityMapper.Instance.Find(id);
            }
            return obj;
        }


        protected override void DoInsertOrUpdate(DomainObject subject, out DBParameter[] dbParams)
        {
            Area obj = (Area)subject;
            dbParams = new DBParameter[TableColumnsNames.Length];
            int i = 0;

            dbParams[i].Name = "@" + TableColumnsNames[i];
            // A missing parent is stored as 0, not DBNull, matching the load rule for ParentID.
            if(obj.Parent != null)
                dbParams[i].Value = obj.Parent.ID;
            else 
                dbParams[i].Value = 0;
          
            dbParams[i].Type = DbType.Int32;


            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.Code;
            dbParams[i].Type = DbType.String;


            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.NeedsReport;
            dbParams[i].Type = DbType.Boolean;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.NativeName;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.Name_PT;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.Name_EN;
            dbParams[i].Type = DbType.String;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            // Bounding box, colour and report destination entity are stored as DBNull when absent,
            // and DoAreaLoad reads that back as no lookup.
            if(obj.BoundaryRect != null)
                dbParams[i].Value = obj.BoundaryRect.ID;
            else
                dbParams[i].Value = DBNull.Value;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            dbParams[i].Value = obj.DrawOnGIS;
            dbParams[i].Type = DbType.Boolean;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            if(obj.Color != null)
                dbParams[i].Value = obj.Color.ID;
            else
                dbParams[i].Value = DBNull.Value;
            dbParams[i].Type = DbType.Int32;

            i++;
            dbParams[i].Name = "@" + TableColumnsNames[i];
            if(obj.ReportDestinationEntityForCatchOnEntryExit != null)
                dbParams[i].Value = obj.ReportDestinationEntityForCatchOnEntryExit.ID;
            else 
                dbParams[i].Value = DBNull.Value;
            dbParams[i].Type = DbType.Int32;
        }


        #endregion

        /// <summary>
        /// LoadParent calls Find again for the parent, so the whole ancestor chain loads. For
        /// example, area 7 with parent 3, whose parent is 1, runs Find(7), Find(3) and Find(1).
        /// Parent IDs must not form a cycle, since each level recurses once more. A null from
        /// AbstractFind is returned without a parent lookup.
        /// </summary>
        public Area Find(int id)
        {
            Area obj = (Area)AbstractFind(id);
            LoadParent(obj);
            return obj;
        }

        protected List<Area> LoadAllAreas()
        {
            List<DomainObject> all = AbstractLoadAll();
            List<Area> allAreas = all.ConvertAll<Area>(DomainObjectToArea);
            // Parents are linked only after the whole list is cast, so LoadParents can find them
            // among the loaded areas.
            LoadParents(allAreas);
            LoadValidRepDestEntities(allAreas);
            return allAreas;
        }

        protected List<Area> LoadAllTopAreas()
        {
            // Built on LoadAllAreas, so every area has its parent set before IsTopNode is checked.
            List<Area> all = LoadAllAreas();
            List<Area> result = new List<Area>();
            foreach(Area area in all)
                if(area.IsTopNode)
                    result.Add(area);

            return result;
        }

        protected void LoadParent(Area area)
        {
            if(area != null && areasParent.ContainsKey(area))
                area.Parent = this.Find((int)areasParent[area]); 
        }

        protected void LoadParents(List<Area> areas)
        {
            if(areas == null)
                return;

            foreach(Area area in areas)
            {
                if(areasParent.ContainsKey(area))
                {
                    int parentID = (int)areasParent[area];
                    // Reuses the parent object from the same list when present, so parent and
                    // children share instances. Only a parent outside the list is fetched with
                    // Find.
                    area.Parent = areas.Find(delegate(Area a) { return a.ID == parentID; });
                    if(area.Parent == null)
                        area.Parent = Find(parentID); 

                    // Children is filled only here; Find and LoadParent set Parent without adding
                    // to the parent's Children.
                    if(area.Parent != null)
                        area.Parent.Children.Add(area);
                }
            }
        }

        private void LoadValidRepDestEntities(List<Area> areas)
        {
            if(areas == null)
                return;

            areasRestrictions.Clear();
            // The table name is bracketed because names such as Areas (Ports) - Restrictions
            // contain spaces and punctuation.
            string sqlAreasRestrictions = "SELECT * FROM [" + RestrictionsTableName + "]";

            DataTable dt = SQLExecuteQueryDT(sqlAreasRestrictions, null);

            foreach(DataRow dr in dt.Rows)
            {
                // Unboxing with (int) needs both columns to come back as Int32 values.
                int areaID = (int)dr[RestrictionsTableColumnsNames[1]];
                int repDestEntityGroupID = (int)dr[RestrictionsTableColumnsNames[0]];
                ReportDestinationEntityGroup repDestEntityGroup = ReportDestinationEntityGroupsMapper.Instance.Find(repDestEntityGroupID); 

                // Hashtable lookup uses the group's Equals and GetHashCode, so rows for the same
                // group gather under one key only if Find returns equal objects.
                if(!areasRestrictions.ContainsKey(repDestEntityGroup))
                    areasRestrictions.Add(repDestEntityGroup, new List<int>());

                ((List<int>)areasRestrictions[repDestEntityGroup]).Add(areaID);
            }


            List<ReportDestinationEntityGroup> allReportDestinationEntityGroups = ReportDestinationEntityGroupsMapper.Instance.LoadAll();
            List<ReportDestinationEntityGroup> noRestrictionsReportDestinationEntityGroups = new List<ReportDestinationEntityGroup>();

            // Groups from LoadAll count as unrestricted when no equal key was found in the
            // restrictions table.
            foreach(ReportDestinationEntityGroup temp in allReportDestinationEntityGroups)
                if(!areasRestrictions.ContainsKey(temp))
                    noRestrictionsReportDestinationEntityGroups.Add(temp);

            // Example: take groups G1, G2 and G3 with rows (G1, area 5), (G1, area 6) and (G2,
            // area 6). Area 5 gets G3 then G1, area 6 gets G3 then G1 and G2, and area 7 gets only
            // G3. Restricted groups follow the unrestricted ones in Hashtable order.
            foreach(Area area in areas)
            {
                List<ReportDestinationEntityGroup> validRepDestEntityGroups = new List<ReportDestinationEntityGroup>();
                
                validRepDestEntityGroups.AddRange(noRestrictionsReportDestinationEntityGroups);

                foreach(ReportDestinationEntityGroup repDestEntityGroup in areasRestrictions.Keys)
                {
                    List<int> reportAreas = ((List<int>)areasRestrictions[repDestEntityGroup]);
                    if(reportAreas.Contains(area.ID))
                        validRepDestEntityGroups.Add(repDestEntityGroup);
                }

                // Each area gets its own read-only wrapper over a fresh list.
                area.ValidReportDestinationEntityGroups = validRepDestEntityGroups.AsReadOnly();
            }

        }

        #region Converter Methods

        /// <summary>
        /// Static cast used as the ConvertAll converter.
        /// </summary>
        static protected Area DomainObjectToArea(DomainObject obj)
        {
            return (Area)obj;
        }

        #endregion
    }
}
