using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a geographical area. Base class for all kind of areas.
    /// </summary>
    public abstract class Area : DomainObject, IComparable
    {
        /// <summary>
        /// Defaults to an empty string so HierarchCode and ToDetailedString have a value to join
        /// when no code was set.
        /// </summary>
        string code = "";
        string nativeName;
        string namePT;
        string nameEN;
        string nameFR;
        Area parent;
        /// <summary>
        /// Starts empty, but the full constructor replaces it with the caller's list as given, so
        /// IsBottomNode also allows for null.
        /// </summary>
        List<Area> children = new List<Area>();
        List<AreaPoint> geoPoints = new List<AreaPoint>();
        AreaColor color;
        AreaDelimitation geoRect;
        bool needsReport;
        bool drawOnGIS;
        IList<ReportDestinationEntityGroup> validRepDestEntityGroups = new List<ReportDestinationEntityGroup>();

        /// <summary>
        /// Gets area type
        /// </summary>
        public abstract AreaType AreaType { get; }

        /// <summary>
        /// Gets a string representation of the area type
        /// </summary>
        public string AreaTypeAsString
        {
            get
            {
                switch (AreaType)
                {
                    case AreaType.FRO: return Resources.FROName;
                    case AreaType.EconomicZone: return Resources.EconomicalZoneName;
                    case AreaType.EffortZone: return Resources.EffortZoneName;
                    case AreaType.StatisticalRectangle: return Resources.StatRectangleName;
                    case AreaType.Country: return Resources.CountryName;
                    case AreaType.Port: return Resources.PortName;
                    case AreaType.Other: return Resources.OtherName;
                    default: return "";
                }
            }

        }

        /// <summary>
        /// Gets and sets area code.
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        /// <summary>
        /// Gets and sets name in Locale language, recived from Server
        /// </summary>
        public virtual string Name
        {
            get
            {
                String s;
                // Name is looked up in this order: the name for the current UI culture, then the
                // native name, then a label made from type and ID, for example "Port - 12".
                s = GetStringPropertyForCurrentUICulture("Name");
                if (!String.IsNullOrEmpty(s)) return s;

                s = NativeName;
                if (!String.IsNullOrEmpty(s)) return s;

                // Used only when neither a localised nor a native name is set, so Name is never
                // null or empty for the area types in this file.
                s = AreaTypeAsString + " - " + ID.ToString();
                return s;
            }
        }

        /// <summary>
        /// Gets and sets the native name of the area
        /// </summary>
        public string NativeName
        {
            get
            {
                return nativeName;
            }
            set
            {
                nativeName = value;
            }
        }
        /// <summary>
        /// Gets and sets the name of the area in Portuguese
        /// </summary>
        public string Name_PT { get; set; }
        /// <summary>
        /// Gets and sets the name of the area in English
        /// </summary>
        public string Name_EN { get; set; }

        /// <summary>
        /// Gets and sets the parent area.
        /// </summary>
        public Area Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// Gets and sets the children area.
        /// </summary>
        public List<Area> Children
        {
            get
            {
                // Returns the live list, so callers add and remove children directly. Parent is
                // not updated when they do.
                return children;
            }
        }

        public bool NeedsReport
        {
            get
            {
                return needsReport;
            }
            set
            {
                needsReport = value;
            }
        }

        public ReportDestinationEntity ReportDestinationEntityForCatchOnEntryExit { get; set; }

        [XmlIgnore]
        public IList<ReportDestinationEntityGroup> ValidReportDestinationEntityGroups
        {
            get { return validRepDestEntityGroups; }
            set { validRepDestEntityGroups = value; }
        }

        /// <summary>
        /// Gets whether the node is at the top of the tree
        /// </summary>
        public bool IsTopNode
        {
            get
            {
                return (parent == null);
            }
        }

        /// <summary>
        /// Gets whether the node is at the bottom of the tree
        /// </summary>
        public bool IsBottomNode
        {
            get
            {
                // A null list counts as a leaf, since the full constructor can store a null
                // children list.
                return (children == null) || (children.Count <= 0);
            }
        }

        /// <summary>
        /// Gets the node's position in the tree
        /// </summary>
        public int AreaHierarchLevel
        {
            get
            {
                // The top node is level 1, so an area with two ancestors is level 3.
                int level = 1;
                Area tmpArea = parent;

                while (tmpArea != null)
                {
                    level++;
                    tmpArea = tmpArea.parent;
                }

                return level;
            }
        }

        /// <summary>
        /// Gets the top node of this area
        /// </summary>
        public Area TopNode
        {
            get
            {
                Area a = this;
                // Loops forever if the parent links ever form a cycle. The same holds for the
                // other walks up the tree.
                while (a.parent != null)
                    a = a.Parent;

                return a;
            }
        }

        /// <summary>
        /// The geographical points that define the polygon of this area
        /// </summary>
        [XmlIgnore]
        public ReadOnlyCollection<AreaPoint> GeoPoints
        {
            get
            {
                // The view is read-only but still reflects the live list. Points are changed
                // through AddAreaPoint, RemoveAreaPoint and ClearAreaPoints.
                return geoPoints == null ? null : geoPoints.AsReadOnly();
            }
        }
        public bool DrawOnGIS
        {
            get
            {
                return drawOnGIS;
            }
            set
            {
                drawOnGIS = value;
            }
        }
        /// <summary>
        /// The area's color
        /// </summary>
        public AreaColor Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        /// <summary>
        /// The area's geographical delimitation
        /// </summary>
        public AreaDelimitation BoundaryRect
        {
            get
            {
                return geoRect;
            }
            set
            {
                geoRect = value;
            }
        }

        public string HierarchID
        {
            get
            {
                // The ID path runs from the root down, for example "1.5.23" for area 23 under 5
                // under 1.
                string id = ID.ToString();

                Area tmpArea = parent;
                while (tmpArea != null)
                {
                    id = tmpArea.ID.ToString() + "." + id;
                    tmpArea = tmpArea.parent;
                }

                return id;
            }
        }

        public string HierarchCode
        {
            get
            {
                // A local that shadows the code field. The result reads from the root down, for
                // example "PT > 27E8".
                string code = Code;

                Area tmpArea = parent;
                while (tmpArea != null)
                {
                    code = tmpArea.Code + " > " + code;
                    tmpArea = tmpArea.parent;
                }

                return code;
            }
        }

        public string HierarchName
        {
            get
            {
                // Built from each ancestor's Name, so it follows the same fallback order as Name.
                string hierarchName = this.Name;

                Area tmpArea = parent;
                while (tmpArea != null)
                {
                    hierarchName = tmpArea.Name + " > " + hierarchName;
                    tmpArea = tmpArea.parent;
                }

                return hierarchName;
            }
        }

        public List<Area> HierarchNodes
        {
            get
            {
                List<Area> nodes = new List<Area>();
                Area tmpNode = this;
                while (tmpNode != null)
                {
                    // Inserting at the front leaves the root first and this area last.
                    nodes.Insert(0, tmpNode);
                    tmpNode = tmpNode.parent;
                }
                return nodes;
            }
        }

        /// <summary>
        /// Creates an instance of an Area.
        /// </summary>
        public Area()
        {
        }

        /// <summary>
        /// Creates an instance of an Area.
        /// </summary>
        /// <param name="id">A numeric ID.</param>
        /// <param name="code">A string area code.</param>
        /// <param name="nativeName">A string area's native name.</param>
        /// <param name="namePT">A string area's name in Portuguese</param>
        /// <param name="nameEN">A string area's name in English</param>
        /// <param name="nameFR">A string area's name in French</param>
        /// <param name="parent">The area's parent.</param>
        /// <param name="children">The area's children.</param>
        /// <param name="geoPoints">The area's geographical points.</param>
        /// <param name="validRepDestEntityGroups">The valid report destination entity groups.</param>
        /// <param name="boundaryRect">The area's geographical delimitation.</param>
        /// <param name="color">The area's colour.</param>
        /// <param name="drawOnGIS">Whether the area is drawn on the GIS.</param>
        /// <param name="needsReport">Whether the area needs a report.</param>
        public Area(int id, string code, string nativeName, string namePT, string nameEN, string nameFR, Area parent, List<Area> children, List<AreaPoint> geoPoints, List<ReportDestinationEntityGroup> validRepDestEntityGroups, AreaDelimitation boundaryRect, AreaColor color, bool drawOnGIS, bool needsReport)
        {
            // Every list is stored as passed, without copying. Passing null for geoPoints makes
            // the point methods throw NullReferenceException.
            this.ID = id;
            this.code = code;
            this.nativeName = nativeName;
            this.Name_PT = namePT;
            this.Name_EN = nameEN;
            this.nameFR = nameFR;
            this.parent = parent;
            this.children = children;
            this.geoPoints = geoPoints;
            this.validRepDestEntityGroups = validRepDestEntityGroups;
            this.geoRect = boundaryRect;
            this.color = color;
            this.drawOnGIS = drawOnGIS;
            this.needsReport = needsReport;
        }

        /// <summary>
        /// Creates an instance of an Area
        /// </summary>
        /// <param name="id">A numeric ID.</param>
        /// <param name="code">A string area code.</param>
        /// <param name="nativeName">A string area's native name.</param>
        /// <param name="parent">The area's parent.</param>
        public Area(int id, string code, string nativeName, Area parent)
        {
            this.ID = id;
            this.code = code;
            this.nativeName = nativeName;
            this.parent = parent;
        }

        public override string ToString()
        {
            // Only subclasses that override ShowCodeInName, such as ports, get a " [code]" suffix,
            // and only when the code is not empty.
            return Name + (ShowCodeInName && !string.IsNullOrEmpty(Code) ? " [" + Code + "]" : "");
        }

        public string ToDetailedString()
        {
            string p = Code;
            // This leaves out the name when it is equal to the code, and leaves out the separator
            // when there is no code.
            if (Name != p)
            {
                p += (string.IsNullOrEmpty(p) ? "" : " - ") + Name;
            }
            return p;
        }

        public void AddAreaPoint(AreaPoint point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // Sets the point's owner before adding it. RemoveAreaPoint does not clear the owner
            // again.
            point.OwnerArea = this;
            this.geoPoints.Add(point);
        }

        public void RemoveAreaPoint(AreaPoint point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // Removing a point that is not in the list does nothing.
            this.geoPoints.Remove(point);
        }

        public void ClearAreaPoints()
        {
            this.geoPoints.Clear();
        }

        private List<Area> GetAllBottomAreas(Area area)
        {
            List<Area> areas = new List<Area>();
            // Recursive depth-first walk that returns leaves in child order. An area with no
            // children returns just itself.
            if (area.IsBottomNode)
            {
                areas.Add(area);
            }
            else
            {
                foreach (Area a in area.Children)
                {
                    areas.AddRange(GetAllBottomAreas(a));
                }
            }

            return areas;
        }

        public List<Area> GetAllBottomAreas()
        {
            return GetAllBottomAreas(this);
        }

        public RelevantArea GetRelevantArea()
        {
            RelevantArea area = new RelevantArea();
            // Country fills the economic-zone fields. A parent ID of 0 means the area has no
            // parent.
            switch (this.AreaType)
            {
                case AreaType.Country:
                case AreaType.EconomicZone:
                    area.EconomicalZoneID = ID;
                    area.EconomicalZoneParentID = Parent == null ? 0 : Parent.ID;
                    area.EconomicalZoneName = Name;
                    area.EconomicalZoneCode = Code;
                    return area;

                case AreaType.FRO:
                    area.FROID = ID;
                    area.FROParentID = Parent == null ? 0 : Parent.ID;
                    area.FROName = Name;
                    area.FROCode = Code;
                    return area;

                case AreaType.EffortZone:
                    area.EffortZoneID = ID;
                    area.EffortZoneParentID = Parent == null ? 0 : Parent.ID;
                    area.EffortZoneName = Name;
                    area.EffortZoneCode = Code;
                    return area;

                case AreaType.StatisticalRectangle:
                    area.StatisticalRectangleID = ID;
                    area.StatisticalRectangleParentID = Parent == null ? 0 : Parent.ID;
                    area.StatisticalRectangleName = Name;
                    area.StatisticalRectangleCode = Code;
                    return area;
            }

            // Ports, Other and None have no relevant-area mapping and return null.
            return null;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for non-Area arguments and
            // NullReferenceException for null. Areas are ordered by Name with culture-sensitive
            // comparison.
            Area a = (Area)obj;
            return string.Compare(Name, a.Name);
        }

        #endregion

        protected virtual bool ShowCodeInName { get { return false; } }
    }
}
