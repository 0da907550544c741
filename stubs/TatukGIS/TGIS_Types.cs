// Stand-in for the TatukGIS Developer Kernel for .NET (namespace TatukGIS.NDK), a commercial map renderer that no
// registry serves. This file: points, extents, the enums, layer and shape parameters, symbols and TGIS_Utils, with only
// the members that BELNETEC.Mobile.GIS's InterfaceGISControl calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TatukGIS.NDK
{
    public class TGIS_Point
    {
        public double X;
        public double Y;
        public TGIS_Point() { }
        public TGIS_Point(double x, double y) { X = x; Y = y; }
    }

    public class TGIS_Extent
    {
        public double XMin, YMin, XMax, YMax;
    }

    public enum TGIS_FieldType { gisFieldTypeString, gisFieldTypeNumber, gisFieldTypeFloat }
    public enum TGIS_ShapeType { gisShapeTypePoint, gisShapeTypeArc, gisShapeTypePolygon }
    public enum TGIS_ViewerMode { gisSelect, gisPan, gisZoom, gisZoomEx, gisZoomRb }
    public enum TGIS_BrushStyle { gisBsSolid, gisBsClear }
    public enum TGIS_PenStyle { gisPenSolid, gisPenDot }
    public enum TGIS_LabelAlignment { gisAlignmentCenter }
    public enum TGIS_LabelPositions { gisInCenterGlyphs, gisInUpLeft }
    public enum TGIS_Device { GDI }
    public enum TGIS_GdiType { Landscape }
    public enum TGIS_MultiUser { Server }

    public class TGIS_CSUnknownCoordinateSystem
    {
        public string DescriptionEx { get; set; }
        public bool ReversedCoordinates { get; set; }
    }

    /// <summary>Sizes are in twips, as in TatukGIS: 15 twips make one pixel when drawn.</summary>
    public class TGIS_ParamsSection
    {
        internal T Copy<T>() where T : TGIS_ParamsSection { return (T)MemberwiseClone(); }
    }
    public class TGIS_ParamsMarker : TGIS_ParamsSection { public Color Color = Color.Red; public int Size = 100; public TGIS_SymbolAbstract Symbol; }
    public class TGIS_ParamsArea : TGIS_ParamsSection { public Color Color = Color.Gray, OutlineColor = Color.Black; public int OutlineWidth = 15; }
    public class TGIS_ParamsLine : TGIS_ParamsSection { public Color Color = Color.Black; public TGIS_PenStyle Style; }
    public class TGIS_ParamsRender : TGIS_ParamsSection { public int StartSize, EndSize; }
    public class TGIS_ParamsLabel : TGIS_ParamsSection
    {
        public string Field;
        public int Width, Height, OutlineWidth;
        public Color Color = Color.White, FontColor = Color.Black;
        public TGIS_LabelAlignment Alignment;
        public TGIS_LabelPositions Position;
        public TGIS_BrushStyle Pattern;
    }

    public class TGIS_ParamsSectionVector : TGIS_ParamsSection
    {
        public TGIS_ParamsMarker Marker = new TGIS_ParamsMarker();
        public TGIS_ParamsArea Area = new TGIS_ParamsArea();
        public TGIS_ParamsLine Line = new TGIS_ParamsLine();
        public TGIS_ParamsLabel Labels = new TGIS_ParamsLabel();
        public TGIS_ParamsRender Render = new TGIS_ParamsRender();

        /// <summary>A shape's own parameters start as a copy of its layer's.</summary>
        internal TGIS_ParamsSectionVector Clone()
        {
            TGIS_ParamsSectionVector p = Copy<TGIS_ParamsSectionVector>();
            p.Marker = Marker.Copy<TGIS_ParamsMarker>(); p.Area = Area.Copy<TGIS_ParamsArea>(); p.Line = Line.Copy<TGIS_ParamsLine>();
            p.Labels = Labels.Copy<TGIS_ParamsLabel>(); p.Render = Render.Copy<TGIS_ParamsRender>();
            return p;
        }
    }

    /// <summary>A marker picture; the image is read from the file once and shared.</summary>
    public class TGIS_SymbolAbstract
    {
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();
        private readonly string path;
        internal TGIS_SymbolAbstract(string path) { this.path = path; }

        /// <summary>Null when the file cannot be read: the marker is drawn instead.</summary>
        internal Image Image
        {
            get
            {
                lock (images)
                {
                    Image image;
                    if (!images.TryGetValue(path, out image))
                    {
                        try { using (Icon icon = new Icon(path)) image = icon.ToBitmap(); }
                        catch (Exception) { image = null; }
                        images[path] = image;
                    }
                    return image;
                }
            }
        }

        public void Destroy() { }
    }

    public class TGIS_SymbolList
    {
        public TGIS_SymbolAbstract Prepare(string path) { return new TGIS_SymbolAbstract(TGIS_Utils.LocalPath(path)); }
    }

    public class TGIS_Utils
    {
        /// <summary>Distance from point p to the segment a-b, in map units.</summary>
        public static double GisLine2Point(TGIS_Point a, TGIS_Point b, TGIS_Point p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>The code names files with backslashes.</summary>
        internal static string LocalPath(string path) { return path.Replace('\\', System.IO.Path.DirectorySeparatorChar); }
    }
}
