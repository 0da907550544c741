// Stand-in for TatukGIS.NDK's map viewer control (TGIS_Viewer, TGIS_ViewerWnd), with only the members that BELNETEC.Mobile.GIS's
// InterfaceGISControl calls. It keeps the layers in order, maps screen to map units with a centre and a zoom (pixels per
// map unit), draws the shapes plainly with System.Drawing, pans and zooms with the mouse, and reads the view extent from
// the map project file (a plain "Extent=xmin,ymin,xmax,ymax" line in map units).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TatukGIS.NDK
{
    public class TGIS_Viewer : UserControl
    {
        private readonly List<TGIS_LayerVector> layers = new List<TGIS_LayerVector>();
        private TGIS_Extent projectExtent = new TGIS_Extent { XMin = -1, YMin = -1, XMax = 1, YMax = 1 };
        private TGIS_Point center = new TGIS_Point();
        private double zoom = 1;
        private int lockCount;
        private Point dragFrom;
        private MouseButtons dragButton;

        public event PaintEventHandler AfterPaint;

        #region Settings that only the designer code sets
        /// <summary>
        /// These settings are only stored; nothing in this stub reads them, while the TatukGIS
        /// viewer uses them, for example RotationAngle to rotate the map.
        /// </summary>
        public int BigExtentMargin { get; set; }
        public int CodePage { get; set; }
        public int OutCodePage { get; set; }
        public string Copyright { get; set; }
        public TGIS_CSUnknownCoordinateSystem CS { get; set; }
        public Cursor CursorForDrag { get; set; }
        public Cursor CursorForEdit { get; set; }
        public Cursor CursorForSelect { get; set; }
        public Cursor CursorForUserDefined { get; set; }
        public Cursor CursorForZoom { get; set; }
        public Cursor CursorForZoomEx { get; set; }
        public TGIS_Device Device { get; set; }
        public bool FullPaint { get; set; }
        public TGIS_GdiType GDIType { get; set; }
        public int MinZoomSize { get; set; }
        public TGIS_MultiUser MultiUserMode { get; set; }
        public bool PrinterModeForceBitmap { get; set; }
        public int PrinterTileSize { get; set; }
        public string PrintTitle { get; set; }
        public string PrintSubtitle { get; set; }
        public string PrintFooter { get; set; }
        public Font PrintTitleFont { get; set; }
        public Font PrintSubtitleFont { get; set; }
        public Font PrintFooterFont { get; set; }
        public Color PrintTitleFontColor { get; set; }
        public Color PrintSubtitleFontColor { get; set; }
        public Color PrintFooterFontColor { get; set; }
        public double RotationAngle { get; set; }
        public double ScaleAsFloat { get; set; }
        public string ScaleAsText { get; set; }
        public Color SelectionColor { get; set; } = Color.Yellow;
        public Bitmap SelectionPattern { get; set; }
        public int SelectionTransparency { get; set; }
        public int SelectionWidth { get; set; }
        public double TemporaryScaleInternal { get; set; }
        public Point ViewportOffset { get; set; }
        public double ZoomEx { get; set; }
        #endregion

        public TGIS_ViewerMode Mode { get; set; }
        public MouseButtons ModeMouseButton { get; set; } = MouseButtons.Left;
        public bool IsEmpty { get { return layers.Count == 0; } }

        /// <summary>Pixels per map unit; values that are not positive are ignored.</summary>
        public double Zoom
        {
            get { return zoom; }
            set { if (value > 0 && !double.IsInfinity(value)) { zoom = value; Update(); } }
        }

        /// <summary>
        /// Reads only the Extent line of the project file and opens none of the layers it lists;
        /// layers added earlier are cleared. TatukGIS loads the project's layers on Open.
        /// </summary>
        public void Open(string path, bool strict)
        {
            path = TGIS_Utils.LocalPath(path);
            if (!File.Exists(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            foreach (string line in File.ReadAllLines(path))
            {
                if (!line.StartsWith("Extent=")) continue;
                string[] v = line.Substring(7).Split(',');
                Func<int, double> at = i => double.Parse(v[i], CultureInfo.InvariantCulture);
                projectExtent = new TGIS_Extent { XMin = at(0), YMin = at(1), XMax = at(2), YMax = at(3) };
            }
            layers.Clear();
            VisibleExtent = projectExtent;
        }

        public void Add(TGIS_LayerVector layer) { layer.Viewer = this; layers.Add(layer); Update(); }
        public TGIS_LayerVector Get(string name) { return layers.Find(l => l.Name == name); }
        public void Delete(string name) { layers.RemoveAll(l => l.Name == name); Update(); }

        public void Lock() { lockCount++; }
        public void Unlock() { if (lockCount > 0) lockCount--; Update(); }

        /// <summary>Drops the deleted shapes of unlocked layers and repaints, unless the viewer is locked.</summary>
        public new void Update()
        {
            foreach (TGIS_LayerVector layer in layers) layer.Purge();
            if (lockCount == 0) Invalidate();
        }

        public TGIS_Point ScreenToMap(Point p)
        {
            return new TGIS_Point(center.X + (p.X - ClientSize.Width / 2.0) / zoom, center.Y - (p.Y - ClientSize.Height / 2.0) / zoom);
        }

        public Point MapToScreen(TGIS_Point p)
        {
            PointF s = ToScreen(p);
            return new Point((int)Math.Round(s.X), (int)Math.Round(s.Y));
        }

        public void CenterViewport(TGIS_Point point) { center = new TGIS_Point(point.X, point.Y); Update(); }

        /// <summary>Zooms by the factor, keeping the map point under the screen point (x, y) in its place.</summary>
        public void ZoomBy(double factor, int x, int y)
        {
            TGIS_Point before = ScreenToMap(new Point(x, y));
            Zoom = zoom * factor;
            TGIS_Point after = ScreenToMap(new Point(x, y));
            CenterViewport(new TGIS_Point(center.X + before.X - after.X, center.Y + before.Y - after.Y));
        }

        public TGIS_Extent VisibleExtent
        {
            get
            {
                TGIS_Point min = ScreenToMap(new Point(0, ClientSize.Height)), max = ScreenToMap(new Point(ClientSize.Width, 0));
                return new TGIS_Extent { XMin = min.X, YMin = min.Y, XMax = max.X, YMax = max.Y };
            }
            set
            {
                center = new TGIS_Point((value.XMin + value.XMax) / 2, (value.YMin + value.YMax) / 2);
                Zoom = Math.Min(ClientSize.Width / (value.XMax - value.XMin), ClientSize.Height / (value.YMax - value.YMin));
                Update();
            }
        }

        /// <summary>Shows every shape of every layer and the project's extent.</summary>
        public void FullExtent()
        {
            TGIS_Extent all = new TGIS_Extent { XMin = projectExtent.XMin, YMin = projectExtent.YMin, XMax = projectExtent.XMax, YMax = projectExtent.YMax };
            foreach (TGIS_LayerVector layer in layers)
                foreach (TGIS_Shape shape in layer.Items)
                {
                    if (shape.IsDeleted || shape.GetFirstPoint() == null) continue;
                    TGIS_Extent e = shape.Extent;
                    all.XMin = Math.Min(all.XMin, e.XMin); all.YMin = Math.Min(all.YMin, e.YMin);
                    all.XMax = Math.Max(all.XMax, e.XMax); all.YMax = Math.Max(all.YMax, e.YMax);
                }
            VisibleExtent = all;
        }

        private PointF ToScreen(TGIS_Point p)
        {
            // Kept within a range that the graphics library can draw; only points far off screen are moved.
            Func<double, float> clamp = v => (float)Math.Max(-1e6, Math.Min(1e6, v));
            return new PointF(clamp(ClientSize.Width / 2.0 + (p.X - center.X) * zoom), clamp(ClientSize.Height / 2.0 - (p.Y - center.Y) * zoom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TGIS_Extent view = VisibleExtent;
            foreach (TGIS_LayerVector layer in layers.ToArray())
            {
                if (layer.Transparency <= 0) continue;
                int alpha = Math.Min(255, layer.Transparency * 255 / 100);
                foreach (TGIS_Shape shape in layer.Items.ToArray())
                {
                    TGIS_Extent x = shape.Extent;
                    if (!shape.IsDeleted && x.XMax >= view.XMin && x.XMin <= view.XMax && x.YMax >= view.YMin && x.YMin <= view.YMax)
                        Draw(e.Graphics, shape, alpha);
                }
            }
            if (AfterPaint != null) AfterPaint(this, e);
        }

        private void Draw(Graphics g, TGIS_Shape shape, int alpha)
        {
            TGIS_ParamsSectionVector p = shape.DrawParams;
            Func<Color, Color> fade = c => Color.FromArgb(alpha * c.A / 255, c);
            if (shape.ShapeType == TGIS_ShapeType.gisShapeTypePoint)
            {
                PointF s = ToScreen(shape.GetFirstPoint());
                float size = Math.Max(4, p.Marker.Size / 15f);
                RectangleF box = new RectangleF(s.X - size / 2, s.Y - size / 2, size, size);
                Image image = p.Marker.Symbol == null ? null : p.Marker.Symbol.Image;
                if (image != null) g.DrawImage(image, box);
                else using (Brush brush = new SolidBrush(fade(p.Marker.Color))) g.FillRectangle(brush, box);
                if (shape.IsSelected) using (Pen pen = new Pen(SelectionColor, 2)) g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                return;
            }
            using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
            {
                foreach (List<TGIS_Point> part in shape.Parts)
                {
                    if (part.Count < 2) continue;
                    path.StartFigure();
                    path.AddLines(part.ConvertAll(ToScreen).ToArray());
                    if (shape.ShapeType == TGIS_ShapeType.gisShapeTypePolygon) path.CloseFigure();
                }
                if (path.PointCount == 0) return;
                bool polygon = shape.ShapeType == TGIS_ShapeType.gisShapeTypePolygon;
                Color line = shape.IsSelected ? SelectionColor : fade(polygon ? p.Area.OutlineColor : p.Line.Color);
                float width = shape.IsSelected ? 3 : Math.Max(1, (polygon ? p.Area.OutlineWidth : 15) / 15f);
                using (Pen pen = new Pen(line, width))
                {
                    if (polygon) using (Brush brush = new SolidBrush(fade(p.Area.Color))) g.FillPath(brush, path);
                    if (!polygon && p.Line.Style == TGIS_PenStyle.gisPenDot) pen.DashStyle = DashStyle.Dot;
                    g.DrawPath(pen, path);
                }
            }
            object label = p.Labels.Field == null ? null : shape.GetField(p.Labels.Field);
            if (label != null)
            {
                TGIS_Extent x = shape.Extent;
                PointF s = ToScreen(new TGIS_Point((x.XMin + x.XMax) / 2, (x.YMin + x.YMax) / 2));
                using (Brush brush = new SolidBrush(p.Labels.FontColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(label.ToString(), Font, brush, s, format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragFrom = e.Location;
            dragButton = e.Button;
            base.OnMouseDown(e);
        }

        /// <summary>Dragging with the mode's button pans (gisPan) or zooms, upward in, downward out (gisZoomEx).</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragButton != MouseButtons.None && dragButton == ModeMouseButton)
            {
                if (Mode == TGIS_ViewerMode.gisPan)
                    CenterViewport(new TGIS_Point(center.X - (e.X - dragFrom.X) / zoom, center.Y + (e.Y - dragFrom.Y) / zoom));
                if (Mode == TGIS_ViewerMode.gisZoomEx)
                    Zoom = zoom * Math.Pow(1.01, dragFrom.Y - e.Y);
                if (Mode == TGIS_ViewerMode.gisPan || Mode == TGIS_ViewerMode.gisZoomEx) dragFrom = e.Location;
            }
            base.OnMouseMove(e);
        }

        /// <summary>In gisZoom mode a left click zooms in twice at the point, another button out.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Mode == TGIS_ViewerMode.gisZoom && e.Location == dragFrom)
                ZoomBy(e.Button == MouseButtons.Left ? 2 : 0.5, e.X, e.Y);
            dragButton = MouseButtons.None;
            base.OnMouseUp(e);
        }
    }

    public class TGIS_ViewerWnd : TGIS_Viewer { }
}
