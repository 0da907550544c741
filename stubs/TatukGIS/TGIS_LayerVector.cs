// Stand-in for TatukGIS.NDK's in-memory vector layer and its shapes (points, arcs, polygons), with only the members that
// BELNETEC.Mobile.GIS's InterfaceGISControl calls. Shapes keep their parts and fields; Locate, LocateEx and Intersect are answered from
// that geometry in map units. As in TatukGIS, Delete only marks a shape: marked shapes leave Items when the layer is
// unlocked or the viewer updates.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TatukGIS.NDK
{
    public class TGIS_Shape
    {
        internal readonly List<List<TGIS_Point>> Parts = new List<List<TGIS_Point>>();
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private TGIS_ParamsSectionVector parameters;
        internal TGIS_ShapeType ShapeType;
        internal bool IsDeleted;

        internal TGIS_LayerVector Layer;
        public int Uid { get; internal set; }
        public bool IsSelected { get; set; }
        public TGIS_ParamsSectionVector Params { get { return parameters ?? (parameters = Layer.Params.Clone()); } }
        internal TGIS_ParamsSectionVector DrawParams { get { return parameters ?? Layer.Params; } }

        internal static TGIS_Shape Create(TGIS_ShapeType type)
        {
            TGIS_Shape shape = type == TGIS_ShapeType.gisShapeTypeArc ? new TGIS_ShapeArc()
                : type == TGIS_ShapeType.gisShapeTypePolygon ? new TGIS_ShapePolygon() : new TGIS_Shape();
            shape.ShapeType = type;
            return shape;
        }

        public void AddPart() { Parts.Add(new List<TGIS_Point>()); }

        /// <summary>Takes the point's values: the caller may reuse the instance.</summary>
        public void AddPoint(TGIS_Point point)
        {
            if (Parts.Count == 0) AddPart();
            Parts[Parts.Count - 1].Add(new TGIS_Point(point.X, point.Y));
        }

        public int GetNumParts() { return Parts.Count; }
        public int GetPartSize(int part) { return Parts[part].Count; }
        public TGIS_Point GetPoint(int part, int index) { return Parts[part][index]; }
        public TGIS_Point GetFirstPoint() { return Parts.Count > 0 && Parts[0].Count > 0 ? Parts[0][0] : null; }

        public TGIS_Extent Extent
        {
            get
            {
                TGIS_Extent e = new TGIS_Extent { XMin = double.MaxValue, YMin = double.MaxValue, XMax = double.MinValue, YMax = double.MinValue };
                foreach (List<TGIS_Point> part in Parts)
                    foreach (TGIS_Point p in part)
                    {
                        e.XMin = Math.Min(e.XMin, p.X); e.XMax = Math.Max(e.XMax, p.X);
                        e.YMin = Math.Min(e.YMin, p.Y); e.YMax = Math.Max(e.YMax, p.Y);
                    }
                return e;
            }
        }

        /// <summary>
        /// Float fields hold doubles and number fields ints, whatever was written (BELNETEC.Mobile.GIS writes ints into float fields and
        /// reads doubles back). String fields keep the value as written, since BELNETEC.Mobile.GIS reads back the ints it stored there.
        /// A field never written reads 0 for float and number fields and null otherwise.
        /// </summary>
        public void SetField(string name, object value)
        {
            TGIS_FieldType type;
            Layer.FieldTypes.TryGetValue(name, out type);
            fields[name] = value == null ? null
                : type == TGIS_FieldType.gisFieldTypeFloat ? Convert.ToDouble(value, CultureInfo.InvariantCulture)
                : type == TGIS_FieldType.gisFieldTypeNumber ? (object)Convert.ToInt32(value, CultureInfo.InvariantCulture) : value;
        }

        public object GetField(string name)
        {
            object value;
            TGIS_FieldType type;
            if (fields.TryGetValue(name, out value) || !Layer.FieldTypes.TryGetValue(name, out type)) return value;
            return type == TGIS_FieldType.gisFieldTypeFloat ? 0.0 : type == TGIS_FieldType.gisFieldTypeNumber ? (object)0 : null;
        }

        public void Delete() { Layer.Delete(Uid); }
        public void Destroy() { }
        public void Invalidate(bool all) { if (Layer.Viewer != null) Layer.Viewer.Invalidate(); }

        /// <summary>A copy outside the layer's items.</summary>
        public TGIS_Shape CreateCopy()
        {
            TGIS_Shape copy = Create(ShapeType);
            copy.Layer = Layer;
            copy.Uid = -1;
            copy.parameters = parameters == null ? null : parameters.Clone();
            foreach (List<TGIS_Point> part in Parts)
                copy.Parts.Add(part.ConvertAll(p => new TGIS_Point(p.X, p.Y)));
            foreach (KeyValuePair<string, object> field in fields)
                copy.fields[field.Key] = field.Value;
            return copy;
        }

        /// <summary>True when the two shapes share any point: crossing edges, or one lying inside the other.</summary>
        public bool Intersect(TGIS_Shape shape)
        {
            foreach (Tuple<TGIS_Point, TGIS_Point> a in Edges())
                foreach (Tuple<TGIS_Point, TGIS_Point> b in shape.Edges())
                    if (Meet(a.Item1, a.Item2, b.Item1, b.Item2)) return true;
            TGIS_Point mine = GetFirstPoint(), its = shape.GetFirstPoint();
            return (mine != null && shape.Contains(mine)) || (its != null && Contains(its));
        }

        /// <summary>0 inside a polygon, else the distance to the nearest edge or point.</summary>
        internal double Distance(TGIS_Point point)
        {
            if (Contains(point)) return 0;
            double distance = double.MaxValue;
            foreach (Tuple<TGIS_Point, TGIS_Point> e in Edges())
                distance = Math.Min(distance, TGIS_Utils.GisLine2Point(e.Item1, e.Item2, point));
            return distance;
        }

        /// <summary>Even-odd rule over all parts; only polygons hold points.</summary>
        internal bool Contains(TGIS_Point p)
        {
            bool inside = false;
            if (ShapeType != TGIS_ShapeType.gisShapeTypePolygon) return false;
            foreach (List<TGIS_Point> part in Parts)
                for (int i = 0, j = part.Count - 1; i < part.Count; j = i++)
                    if ((part[i].Y > p.Y) != (part[j].Y > p.Y)
                        && p.X < (part[j].X - part[i].X) * (p.Y - part[i].Y) / (part[j].Y - part[i].Y) + part[i].X)
                        inside = !inside;
            return inside;
        }

        /// <summary>Segments of every part; a polygon's ring is closed, a lone point is a segment of no length.</summary>
        private IEnumerable<Tuple<TGIS_Point, TGIS_Point>> Edges()
        {
            foreach (List<TGIS_Point> part in Parts)
            {
                if (part.Count == 1) yield return Tuple.Create(part[0], part[0]);
                for (int i = 1; i < part.Count; i++) yield return Tuple.Create(part[i - 1], part[i]);
                if (ShapeType == TGIS_ShapeType.gisShapeTypePolygon && part.Count > 2) yield return Tuple.Create(part[part.Count - 1], part[0]);
            }
        }

        private static double Side(TGIS_Point a, TGIS_Point b, TGIS_Point c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        /// <summary>Whether segments a-b and c-d cross or touch.</summary>
        private static bool Meet(TGIS_Point a, TGIS_Point b, TGIS_Point c, TGIS_Point d)
        {
            double d1 = Side(c, d, a), d2 = Side(c, d, b), d3 = Side(a, b, c), d4 = Side(a, b, d);
            return (d1 * d2 < 0 && d3 * d4 < 0) || (d1 == 0 && Within(c, d, a)) || (d2 == 0 && Within(c, d, b))
                || (d3 == 0 && Within(a, b, c)) || (d4 == 0 && Within(a, b, d));
        }

        private static bool Within(TGIS_Point a, TGIS_Point b, TGIS_Point p)
        {
            return p.X >= Math.Min(a.X, b.X) && p.X <= Math.Max(a.X, b.X) && p.Y >= Math.Min(a.Y, b.Y) && p.Y <= Math.Max(a.Y, b.Y);
        }
    }

    public class TGIS_ShapeArc : TGIS_Shape { }
    public class TGIS_ShapePolygon : TGIS_Shape { }

    public class TGIS_LayerVector
    {
        internal readonly Dictionary<string, TGIS_FieldType> FieldTypes = new Dictionary<string, TGIS_FieldType>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TGIS_Shape> items = new List<TGIS_Shape>();
        private int lastUid;
        private int lockCount;
        internal TGIS_Viewer Viewer;

        public string Name { get; set; }
        public TGIS_ParamsSectionVector Params { get; } = new TGIS_ParamsSectionVector();
        /// <summary>Opacity in percent: 0 hides the layer.</summary>
        public int Transparency { get; set; } = 100;
        public bool IncrementalPaint { get; set; }
        public List<TGIS_Shape> Items { get { return items; } }

        public void AddField(string name, TGIS_FieldType type, int width, int decimals) { FieldTypes[name] = type; }

        public TGIS_Shape CreateShape(TGIS_ShapeType type)
        {
            TGIS_Shape shape = TGIS_Shape.Create(type);
            shape.Layer = this;
            shape.Uid = ++lastUid;
            items.Add(shape);
            return shape;
        }

        public TGIS_Shape GetShape(int uid) { return items.Find(s => s.Uid == uid); }

        public void Delete(int uid)
        {
            TGIS_Shape shape = GetShape(uid);
            if (shape != null) shape.IsDeleted = true;
        }

        public void Lock() { lockCount++; }
        public void Unlock() { if (lockCount > 0) lockCount--; Purge(); }
        internal void Purge() { if (lockCount == 0) items.RemoveAll(s => s.IsDeleted); }

        public TGIS_Shape Locate(TGIS_Point point, double precision, bool visibleOnly)
        {
            double distance = 0;
            int part = 0;
            TGIS_Point projection = null;
            return LocateEx(point, precision, -1, ref distance, ref part, ref projection, visibleOnly);
        }

        /// <summary>The nearest shape within precision, other than the one of uid; the first one found wins a tie.</summary>
        public TGIS_Shape LocateEx(TGIS_Point point, double precision, int uid, ref double distance, ref int part, ref TGIS_Point projection, bool visibleOnly)
        {
            TGIS_Shape found = null;
            double best = double.MaxValue;
            foreach (TGIS_Shape shape in items)
            {
                if (shape.IsDeleted || shape.Uid == uid) continue;
                double d = shape.Distance(point);
                if (d <= precision && d < best) { found = shape; best = d; }
            }
            if (found != null) { distance = best; part = 0; projection = new TGIS_Point(point.X, point.Y); }
            return found;
        }
    }
}
