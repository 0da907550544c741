/*
 * Shows a vessel's track, current position, ports, configured areas and stock-operation marks on a
 * TatukGIS map in Mercator coordinates, and derives navigation alerts from the areas. On load it
 * opens the base map project, creates and styles the fixed vector layers and hooks the mouse and
 * paint handlers. ConstructFishingAreasLayers and ConstructPortsLayers must run next, because
 * Select and every area query read the per-area layers and ports layer they fill. Latitude and
 * longitude are projected to Mercator before anything is drawn or located, and converted back for
 * display. Position updates extend a shared track arc and points layer and replace the single boat
 * marker tracked by last_pos_uid. CalculateAllNavigationEvents compares predicted circles,
 * predicted points and the previous fix's areas to build entry, exit and proximity events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.Utilities;
using TatukGIS.NDK;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using GALBEVIK.Communication.Logic.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;
using Point = System.Drawing.Point;

namespace BELNETEC.Mobile.GIS
{

    /// <summary>
    /// Callers get results from public methods or through eventSelectedObject, which mouse-up
    /// handling raises with the selection, or with null on a right click.
    /// </summary>
    public class InterfaceGISControl : UserControl
    {
        #region Delegates
        /// <summary>
        /// Receives the object found by Select, or null when a right click clears the selection or
        /// nothing lies under the click.
        /// </summary>
        public delegate void eventSelectedObjectDelegate(GISSelectedObject selectedObject);
        /// <summary>
        /// Signature of DragZoomEndedHandler, which passes no arguments.
        /// </summary>
        public delegate void DragZoomEnded();
        #endregion


        #region InstantiationCode
        /// <summary>
        /// Raised only from the right-button branch of gisMap_MouseUp, when a box zoom is cancelled
        /// after its first corner was placed.
        /// </summary>
        public event DragZoomEnded DragZoomEndedHandler;

        /// <summary>
        /// A public field rather than an event, so assigning it, directly or through
        /// SetSelectedObjectEvent, replaces any earlier handler; callers check it for null before
        /// invoking.
        /// </summary>
        public eventSelectedObjectDelegate eventSelectedObject;

        /// <summary>
        /// Replaces the current selection handler instead of adding to it; passing null stops
        /// notifications.
        /// </summary>
        public void SetSelectedObjectEvent(eventSelectedObjectDelegate func)
        {
            this.eventSelectedObject = func;
        }

        /// <summary>
        /// Win32 Beep, with frequency in hertz and duration in milliseconds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern bool Beep(uint frequency, uint duration);

        #endregion


        #region Constants
        /// <summary>
        /// Marks that no first corner of a box zoom has been clicked yet; int.MinValue on both axes
        /// is never a real click position. IsNullPoint compares against it.
        /// </summary>
        private static Point NullPoint = new Point(int.MinValue, int.MinValue);
        /// <summary>
        /// Prefix for marker icon paths, joined with a backslash and the icon file name, so icons
        /// resolve relative to the working directory.
        /// </summary>
        private const string ImagesPath = "Resources";
        /// <summary>
        /// In this class its value of 500 is used only as the boat marker's Size.
        /// </summary>
        private const int MaxRoutePointsInMap = 500;
        #endregion // Constants

        #region Fields
        private ArrayList selectedCatches;
        private bool showGrid = true;
        private Graphics grid;
        private ArrayList other_boats_array_list;
        /// <summary>
        /// Uid of the current boat marker in my_boat_layer; -1 means none exists yet, and each new
        /// position deletes the shape with this Uid before storing the new one.
        /// </summary>
        private System.Int32 last_pos_uid = -1;
        private TatukGIS.NDK.TGIS_LayerVector my_boat_layer;
        private TatukGIS.NDK.TGIS_LayerVector points_layer;
        private TatukGIS.NDK.TGIS_LayerVector my_path_layer;
        private TatukGIS.NDK.TGIS_LayerVector radius_layer;
        private TatukGIS.NDK.TGIS_LayerVector areasLayer;
        private TatukGIS.NDK.TGIS_LayerVector reportAreasLayer;
        private TatukGIS.NDK.TGIS_LayerVector marksLayer;
        private TatukGIS.NDK.TGIS_LayerVector portsLayer;
        private TatukGIS.NDK.TGIS_LayerVector dragZoomLayer;
        /// <summary>
        /// Shape currently drawn as selected. Select clears its flag before searching, and
        /// CreateMarksLayer and a right click set it back to null.
        /// </summary>
        private TatukGIS.NDK.TGIS_Shape selected_shape;
        private TatukGIS.NDK.TGIS_Shape myBoatShape;
        private TatukGIS.NDK.TGIS_Utils GisUtils;
        private TatukGIS.NDK.TGIS_Viewer GisMapViewer;
        /// <summary>
        /// Uids of the route point shapes added to points_layer, appended in order by
        /// SetMyCurrentRoute and SetMyCurrentPosition.
        /// </summary>
        private ArrayList my_route_points_uids;
        private ArrayList other_boats_paths_list;
        /// <summary>
        /// The single arc holding the visible track. It stays null until the first position
        /// arrives, and ShowTrip and EndCurrentTrip reset it to null so the next position starts a
        /// new arc.
        /// </summary>
        private TatukGIS.NDK.TGIS_ShapeArc my_path;
        /// <summary>
        /// First corner of a box zoom in screen pixels, or NullPoint while waiting for the first
        /// click.
        /// </summary>
        private Point dragBoxZoomPoint = InterfaceGISControl.NullPoint;
        private ArrayList zeesList;
        /// <summary>
        /// Areas that contained the previous GPS fix, kept between CalculateAllNavigationEvents
        /// calls so entries and exits can be found by comparing two lists.
        /// </summary>
        private List<AreaInfo> areasOnLastPosition;

        /// <summary>
        /// One layer per major area, in the order given to ConstructFishingAreasLayers. It stays
        /// null until that method runs, so Select and the area queries need it called first.
        /// </summary>
        private List<TatukGIS.NDK.TGIS_LayerVector> areasLayers;

        /// <summary>
        /// Uid of the last speed circle from SetMyCurrentPosition, or -1. It is deleted from
        /// areasLayer before the next circle is built.
        /// </summary>
        private System.Int32 lastConicalID = -1;

        private GISSelectedObject currentSelectedObject;
        /// <summary>
        /// Index in areasLayers of the last area that Select hit, or -1. It lets repeated clicks on
        /// overlapping areas step through the layers.
        /// </summary>
        private System.Int32 selectedAreaIndex = -1;
        /// <summary>
        /// Uid of the rubber-band rectangle in dragZoomLayer, or -1 when none is drawn.
        /// </summary>
        private System.Int32 dragZoomShapeUid = -1;
        
        /// <summary>
        /// Degrees-to-radians factor; for example, 60 * DEG2RAD is about 1.047.
        /// </summary>
        private double DEG2RAD = Math.PI / 180;

        /// <summary>
        /// True while a mouse button is held over the map, during which gisMap_AfterPaint skips the
        /// grid and scale bar.
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// True while the two-click box zoom is active. It also stops gisMap_MouseMove from
        /// switching between pan and select.
        /// </summary>
        private bool dragBoxZoom;
        #endregion // Fields

        #region Control Events
        public InterfaceGISControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In the designer it returns before touching the viewer or the map file. Otherwise it
        /// wires the handlers, opens the base project, styles each fixed layer and adds them
        /// between one Lock and Unlock, so the layers appear together.
        /// </summary>
        void InterfaceGISControl_Load(object sender, EventArgs e)
        {
            if (FormsUtils.IsInDesingMode(this))
                return;
            // GisUtils and GisMapViewer are set only here, so any method that uses the viewer must
            // run after the control has loaded.
            GisUtils = new TatukGIS.NDK.TGIS_Utils();
            GisMapViewer = gisMap;
            gisMap.MouseUp += new MouseEventHandler(gisMap_MouseUp);
            gisMap.MouseDown += new MouseEventHandler(gisMap_MouseDown);
            gisMap.AfterPaint += new PaintEventHandler(gisMap_AfterPaint);
            gisMap.MouseMove += new MouseEventHandler(gisMap_MouseMove);

            // The wheel handler is attached to the parent form, so gisMap_MouseWheel receives
            // form-relative coordinates. ParentForm must be non-null when Load fires.
            ParentForm.MouseWheel += new MouseEventHandler(gisMap_MouseWheel);

            selectedCatches = new ArrayList();

            mouseDown = false;
            my_route_points_uids = new ArrayList();
            // The project is opened first, so the layers created below are added after its own
            // layers.
            GisMapViewer.Open(@".\GIS_MAPS\Portugal_ZEE_World.ttkgp", false);

            my_boat_layer = new TatukGIS.NDK.TGIS_LayerVector();
            my_path_layer = new TatukGIS.NDK.TGIS_LayerVector();
            areasLayer = new TatukGIS.NDK.TGIS_LayerVector();
            points_layer = new TatukGIS.NDK.TGIS_LayerVector();
            dragZoomLayer = new TatukGIS.NDK.TGIS_LayerVector();
            portsLayer = new TatukGIS.NDK.TGIS_LayerVector();
            reportAreasLayer = new TatukGIS.NDK.TGIS_LayerVector();

            areasLayer.Name = "Areas Layer";
            portsLayer.Name = "Ports Layer";

            radius_layer = new TatukGIS.NDK.TGIS_LayerVector();

            my_boat_layer.Name = "My Boat Layer";
            radius_layer.Name = "MY Visiblity Radius Layer";
            my_path_layer.Name = "My Path Layer";

            other_boats_array_list = new ArrayList();
            other_boats_paths_list = new ArrayList();

            #region my_boat_layer definitions

            // layerParams refers to the layer's Params section, so setting its members styles that
            // layer. The variable is reassigned for each layer below.
            TatukGIS.NDK.TGIS_ParamsSectionVector layerParams = my_boat_layer.Params;
            TatukGIS.NDK.TGIS_SymbolList symbol_list = new TGIS_SymbolList();
            layerParams.Marker.Color = Color.DarkBlue;
            layerParams.Marker.Size = 100;
            my_boat_layer.AddField("NAME", TGIS_FieldType.gisFieldTypeString, 0, 0);

            #endregion

            #region areasLayer definitions
            layerParams = areasLayer.Params;
            layerParams.Area.OutlineColor = Color.OrangeRed;
            layerParams.Area.Color = Color.Yellow;
            areasLayer.Transparency = 0;
            areasLayer.IncrementalPaint = false;
            areasLayer.AddField("Name", TGIS_FieldType.gisFieldTypeString, 0, 0);
            layerParams.Labels.Width = -10000;
            layerParams.Labels.Height = -10000;
            layerParams.Labels.Alignment = TGIS_LabelAlignment.gisAlignmentCenter;
            layerParams.Labels.Color = Color.Black;
            layerParams.Labels.FontColor = Color.White;
            layerParams.Labels.Position = TGIS_LabelPositions.gisInCenterGlyphs;
            layerParams.Labels.Pattern = TGIS_BrushStyle.gisBsClear;
            layerParams.Labels.OutlineWidth = 0;
            layerParams.Render.StartSize = 350;
            layerParams.Render.EndSize = 1000;
            areasLayer.Params.Labels.Field = "Name";
            #endregion // areasLayer

            #region reportAreasLayer definitions
            layerParams = reportAreasLayer.Params;
            layerParams.Area.OutlineColor = Color.DarkRed;
            layerParams.Area.Color = Color.Red;
            reportAreasLayer.Transparency = 15;
            reportAreasLayer.AddField("Name", TGIS_FieldType.gisFieldTypeString, 0, 0);
            layerParams.Labels.Width = -10000;
            layerParams.Labels.Height = -10000;
            layerParams.Labels.Alignment = TGIS_LabelAlignment.gisAlignmentCenter;
            layerParams.Labels.Color = Color.Black;
            layerParams.Labels.FontColor = Color.White;
            layerParams.Labels.Position = TGIS_LabelPositions.gisInCenterGlyphs;
            layerParams.Labels.Pattern = TGIS_BrushStyle.gisBsClear;
            layerParams.Labels.OutlineWidth = 0;
            layerParams.Render.StartSize = 350;
            layerParams.Render.EndSize = 1000;
            #endregion // reportAreasLayer

            #region my_path_layer definitions
            my_path_layer.Name = "MyPathLayer";
            layerParams = my_path_layer.Params;
            layerParams.Marker.Color = Color.DarkBlue;
            layerParams.Line.Color = Color.Blue;
            layerParams.Line.Style = TGIS_PenStyle.gisPenDot;
            #endregion // my_path_layer

            #region radius_layer
            layerParams = radius_layer.Params;
            radius_layer.Transparency = 15;
            layerParams.Area.Color = Color.Green;
            #endregion

            #region Points layer

            points_layer.Name = "Points Layer";
            layerParams = points_layer.Params;
            layerParams.Marker.Color = Color.Blue;
            layerParams.Marker.Size = 100;

            //
            // Defenicoes da informação do ponto
            //
            points_layer.AddField("PointID", TGIS_FieldType.gisFieldTypeString, 0, 0);
            // Each route point shape carries these attribute fields. The position methods fill
            // PointOrder, Longitude, Date and Time, and Select reads PointOrder back as the
            // point's ID.
            points_layer.AddField("PointOrder", TGIS_FieldType.gisFieldTypeString, 0, 0);
            points_layer.AddField("Latitude", TGIS_FieldType.gisFieldTypeString, 0, 0);
            points_layer.AddField("Longitude", TGIS_FieldType.gisFieldTypeString, 0, 0);
            points_layer.AddField("Date", TGIS_FieldType.gisFieldTypeString, 0, 0);
            points_layer.AddField("Time", TGIS_FieldType.gisFieldTypeString, 0, 0);

            #endregion
            #region PortsLayer definitions

            layerParams = portsLayer.Params;
            layerParams.Marker.Color = Color.Tomato;
            layerParams.Marker.Size = 150;
            portsLayer.Transparency = 30;
            portsLayer.AddField("PortID", TGIS_FieldType.gisFieldTypeString, 0, 0);
            #endregion

            // Lock holds back redraws until Unlock below, so the whole set appears at once.
            // CreateMarksLayer adds the marks layer after portsLayer.
            GisMapViewer.Lock();

            GisMapViewer.Add(dragZoomLayer);
            GisMapViewer.Add(radius_layer);
            GisMapViewer.Add(areasLayer);
            GisMapViewer.Add(my_boat_layer);
            GisMapViewer.Add(my_path_layer);
            GisMapViewer.Add(points_layer);
            GisMapViewer.Add(portsLayer);
            dragZoomLayer.Transparency = 30;
            CreateMarksLayer();
            
            // FullExtent fits the view to everything loaded, which gives the starting view that
            // ZoomReset returns to.
            GisMapViewer.FullExtent();
            GisMapViewer.Unlock();

            this.my_path = null;

            zeesList = new ArrayList();
        }



        /// <summary>
        /// Adds one polygon per bottom-level area of each port to portsLayer, tagged with PortID so
        /// PortOnLocation can map a position back to a port. Vertices are projected as they are
        /// read. Unlike AddArea, latitudes are not clamped and the first vertex is not appended
        /// again.
        /// </summary>
        public void ConstructPortsLayers(IList<BELNETEC.LORVORIX.Model.GIS.Area> majorPorts)
        {
            this.portsLayer.Lock();
            foreach (BELNETEC.LORVORIX.Model.GIS.Area ar in majorPorts)
            {
                List<BELNETEC.LORVORIX.Model.GIS.Area> allBottomAreas = ar.GetAllBottomAreas();
                foreach (BELNETEC.LORVORIX.Model.GIS.Area subAr in allBottomAreas)
                {
                    // A new point and Mercator converter are made for each sub-area; point is
                    // refilled and passed to AddPoint for each vertex in turn.
                    TatukGIS.NDK.TGIS_Point point = new TGIS_Point();
                    double x = 0;
                    double y = 0;
                    Mercator mercator = new Mercator();
                    TatukGIS.NDK.TGIS_Shape shp;
                    shp = portsLayer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePolygon);
                    shp.AddPart();

                    foreach (BELNETEC.LORVORIX.Model.GIS.AreaPoint geoPoint in subAr.GeoPoints)
                    {
                        mercator.ConvertGeodeticToMercator(geoPoint.Latitude, geoPoint.Longitude, ref x, ref y);

                        point.X = x;
                        point.Y = y;

                        shp.AddPoint(point);
                    }

                    shp.SetField("PortID", subAr.ID);
                }
            }

            this.portsLayer.Unlock();

        }

        /// <summary>
        /// Builds a new areasLayers list with one styled vector layer per major area and fills each
        /// through AddArea. Every shape carries AreaID, AreaType and the four alert periods that
        /// the navigation queries read. All layers are added inside one viewer lock.
        /// </summary>
        public void ConstructFishingAreasLayers(IList<BELNETEC.LORVORIX.Model.GIS.Area> majorAreas)
        {


            areasLayers = new List<TGIS_LayerVector>();
            TGIS_ParamsSectionVector layerParams;

            TGIS_Shape shp = null;

            this.GisMapViewer.Lock();

            foreach (BELNETEC.LORVORIX.Model.GIS.Area ar in majorAreas)
            {
                //Para cada Area

                TatukGIS.NDK.TGIS_LayerVector areaLayer = new TGIS_LayerVector();
                areaLayer.Name = ar.Name;
                areaLayer.AddField("AreaID", TGIS_FieldType.gisFieldTypeString, 0, 0);
                areaLayer.AddField("AreaType", TGIS_FieldType.gisFieldTypeNumber, 0, 0);
                areaLayer.AddField("CatchOnEntryMaximumPeriode", TGIS_FieldType.gisFieldTypeFloat, 0, 0);
                areaLayer.AddField("CatchOnExitMaximumPeriode", TGIS_FieldType.gisFieldTypeFloat, 0, 0);
                areaLayer.AddField("CatchOnEntryMinimumPeriode", TGIS_FieldType.gisFieldTypeFloat, 0, 0);
                areaLayer.AddField("CatchOnExitMinimumPeriode", TGIS_FieldType.gisFieldTypeFloat, 0, 0);
                areaLayer.AddField("AreaName", TGIS_FieldType.gisFieldTypeString, 0, 0);
                layerParams = areaLayer.Params;
                layerParams.Area.OutlineColor = Color.Black;

                // Without a colour the area is black at transparency 50. With one, the colour's
                // alpha (0 to 255) is rescaled to 0 to 100; for example, A = 128 gives
                // (128/255)*100 = 50.2, truncated to 50.
                Color tmpColor = Color.Black;
                int transparency = 50;
                if (ar.Color != null)
                {
                    tmpColor = ar.Color.Color;
                    transparency = (int)(((double)ar.Color.Color.A / 255D) * 100D);

                }

                layerParams.Area.Color = tmpColor;
                areaLayer.Transparency = transparency;

                layerParams.Labels.Field = "AreaName";
                layerParams.Labels.Width = -10000;
                layerParams.Labels.Height = -10000;
                layerParams.Labels.Alignment = TGIS_LabelAlignment.gisAlignmentCenter;
                layerParams.Labels.Color = Color.Black;
                layerParams.Labels.FontColor = Color.White;
                layerParams.Labels.Position = TGIS_LabelPositions.gisInCenterGlyphs;
                layerParams.Labels.Pattern = TGIS_BrushStyle.gisBsClear;
                layerParams.Labels.OutlineWidth = 0;


                // The layer is added to the viewer before its shapes are created, inside the outer
                // Lock.
                GisMapViewer.Add(areaLayer);


                // Shapes come from the bottom-level areas. The major area is inserted at position
                // 0 when DrawOnGIS is set and the list does not already contain it.
                List<BELNETEC.LORVORIX.Model.GIS.Area> allSubareas = ar.GetAllBottomAreas();
                if (!allSubareas.Contains(ar) && ar.DrawOnGIS)
                {
                    allSubareas.Insert(0, ar);
                }

                foreach (BELNETEC.LORVORIX.Model.GIS.Area subAr in allSubareas)
                {
                    // Areas with DrawOnGIS false get no shape, so Select and the area queries can
                    // never find them.
                    if (subAr.DrawOnGIS)
                    {
                        shp = AddArea(subAr, areaLayer);
                    }
                }

                areasLayers.Add(areaLayer);

                // The layer is renamed after its shapes are added, as the type text, then " > ",
                // then the area name.
                areaLayer.Name = ar.AreaTypeAsString + " > " + ar.Name;
            }

            this.GisMapViewer.Unlock();
        }
        #endregion

        #region PublicMethods

        /// <summary>
        /// Sets the shared areasLayer to transparency 50 and redraws. HideAreas sets it to 0
        /// instead.
        /// </summary>
        public void ShowAreas()
        {
            areasLayer.Transparency = 50;
            GisMapViewer.Update();
        }

        public void HideAreas()
        {
            areasLayer.Transparency = 0;
            GisMapViewer.Update();
        }

        /// <summary>
        /// Converts a screen pixel to map coordinates without geodetic conversion. The returned
        /// Point gets map Y as its first constructor argument and map X as its second;
        /// gisMap_MouseMove reads these back as Latitude and Longitude and converts them from
        /// Mercator.
        /// </summary>
        public BELNETEC.LORVORIX.Model.GIS.Point Locate(Int32 x, Int32 y)
        {
            Point p = new Point(x, y);
            TatukGIS.NDK.TGIS_Point pMap = GisMapViewer.ScreenToMap(p);
            BELNETEC.LORVORIX.Model.GIS.Point point = new BELNETEC.LORVORIX.Model.GIS.Point(pMap.Y, pMap.X);
            return point;

        }

        /// <summary>
        /// Hover test: true when a route point lies within a 5-pixel tolerance or a mark within a
        /// 20-pixel one. Dividing by Zoom turns the pixel tolerance into map units; for example,
        /// Zoom 0.01 makes the 5-pixel tolerance 500.
        /// </summary>
        public bool CheckShapeIntersection(Int32 x, Int32 y)
        {
            TGIS_Point pMap = GisMapViewer.ScreenToMap(new Point(x, y));

            if (points_layer.Locate(pMap, 5.0 / this.GisMapViewer.Zoom, true) != null)
            {
                return true;
            }
            if (marksLayer.Locate(pMap, 20.0 / this.GisMapViewer.Zoom, true) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches route points, then stock marks, then area layers; the first hit is marked
        /// selected and returned. The area search starts after selectedAreaIndex. With three layers
        /// and a click inside layers 0 and 2, the first click hits 0, the second checks 1 and then
        /// hits 2, and the third wraps and hits 0. If no later layer matches, the index resets and
        /// null is returned, so the next click starts again at layer 0.
        /// </summary>
        public GISSelectedObject Select(Int32 x, Int32 y)
        {
            // The previous selection is cleared first, so a click on empty map leaves nothing
            // selected.
            if (this.selected_shape != null)
            {
                this.selected_shape.IsSelected = false;
            }
            TGIS_Point pMap;
            TGIS_Shape tempShape = null;

            pMap = GisMapViewer.ScreenToMap(new Point(x, y));

            tempShape = points_layer.Locate(pMap, 5.0 / this.GisMapViewer.Zoom, true);
            if (tempShape != null)
            {
                this.selected_shape = tempShape;
                this.selected_shape.IsSelected = true;
                this.selected_shape.Invalidate(true);
                // The route point's PointOrder value becomes the selected ID, not its Uid.
                int pointID = (System.Int32)tempShape.GetField("PointOrder");
                return new GISSelectedObject(GISSelectedObject.selectedObjectType.Point, pointID);
            }

            tempShape = marksLayer.Locate(pMap, 20.0 / this.GisMapViewer.Zoom, true);
            if (tempShape != null)
            {
                this.selected_shape = tempShape;
                this.selected_shape.IsSelected = true;
                this.selected_shape.Invalidate(true);

                // A mark returns the StockOperationID that DisplayStock stored on it.
                return new GISSelectedObject(GISSelectedObject.selectedObjectType.StockOperation, (int)tempShape.GetField("StockOperationID"));
            }

            // No more points, the object should be searched in areas.
            if (this.selectedAreaIndex + 1 == areasLayers.Count)
            { this.selectedAreaIndex = -1; }
            for (int i = this.selectedAreaIndex + 1; i < areasLayers.Count; i++)
            {
                this.selectedAreaIndex = i;
                tempShape = areasLayers[i].Locate(pMap, 5.0 / this.GisMapViewer.Zoom, true);
                if (tempShape != null)
                {
                    break;
                }
            }

            if (tempShape == null)
            {
                this.selectedAreaIndex = -1;
                GisMapViewer.Update();

                return null;
            }

            this.selected_shape = tempShape;
            this.selected_shape.IsSelected = true;
            this.selected_shape.Invalidate(true);

            return new GISSelectedObject(GISSelectedObject.selectedObjectType.Area, (int)tempShape.GetField("AreaID"));
        }

        /// <summary>
        /// Centres the view on the current boat marker. Any exception while reading the marker is
        /// swallowed and the view stays where it is.
        /// </summary>
        public void CenterMapOnMyBoat()
        {
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();

            try
            {
                point.X = my_boat_layer.GetShape(this.last_pos_uid).GetFirstPoint().X;
                point.Y = my_boat_layer.GetShape(this.last_pos_uid).GetFirstPoint().Y;

                GisMapViewer.CenterViewport(point);
            }
            catch
            { }
        }

        /// <summary>
        /// Projects the coordinates to Mercator and centres the viewport there; any exception is
        /// ignored.
        /// </summary>
        public void CenterMap(double latitude, double longitude)
        {
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();

            try
            {

                double X = 0;
                double Y = 0;
                Mercator mercator = new Mercator();
                mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
                point.X = X;
                point.Y = Y;

                GisMapViewer.CenterViewport(point);
            }
            catch
            { }
        }

        /// <summary>
        /// Switching to pan or select also cancels a pending box zoom and removes its rectangle.
        /// </summary>
        public void SetDragMode()
        {
            this.gisMap.Mode = TGIS_ViewerMode.gisPan;
            ResetDragZoom();
        }

        public void SetSelectMode()
        {
            this.gisMap.Mode = TGIS_ViewerMode.gisSelect;
            ResetDragZoom();
        }

        /// <summary>
        /// Unlike SetDragMode and SetSelectMode, the zoom mode setters leave box-zoom state
        /// untouched. SetZoomMode and SetManualZoomMode set the same viewer mode.
        /// </summary>
        public void SetZoomMode()
        {
            this.gisMap.Mode = TGIS_ViewerMode.gisZoom;
        }

        public void SetManualZoomMode()
        {
            this.gisMap.Mode = TGIS_ViewerMode.gisZoom;
        }

        public void SetExtendedZoomMode()
        {
            this.gisMap.Mode = TGIS_ViewerMode.gisZoomEx;
        }

        /// <summary>
        /// Multiplies the current Zoom; for example, Zoom 0.002 with scale 1.5 becomes 0.003, and a
        /// scale below 1 zooms out.
        /// </summary>
        public void ZoomMore(double scale)
        {
            GisMapViewer.Zoom = GisMapViewer.Zoom * scale;
        }

        public void ZoomLess(double scale)
        {
            // A zero scale is ignored so there is no division by zero; ZoomLess(2) halves Zoom.
            if (scale == 0)
                return;

            GisMapViewer.Zoom = GisMapViewer.Zoom / scale;
        }

        public void ZoomReset()
        {
            GisMapViewer.FullExtent();
        }

        /// <summary>
        /// Sets Zoom to an absolute value instead of scaling it.
        /// </summary>
        public void Zoom(double quant)
        {
            GisMapViewer.Zoom = quant;
        }

        /// <summary>
        /// Places the boat marker outside a trip. The point is not added to the track or the points
        /// layer, and no speed circle is drawn.
        /// </summary>
        public void SetNoTripBoatPosition(double latitude, double longitude)
        {
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
            point.X = X;
            point.Y = Y;

            TatukGIS.NDK.TGIS_Shape shp;
            my_boat_layer.Lock();

            shp = my_boat_layer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePoint);
            // The first call only records the new Uid. Later calls delete the previous marker, so
            // one boat marker remains.
            if (last_pos_uid == -1)
                last_pos_uid = shp.Uid;
            else
            {
                TatukGIS.NDK.TGIS_Shape tempO = my_boat_layer.GetShape(last_pos_uid);
                my_boat_layer.Delete(last_pos_uid);
                last_pos_uid = shp.Uid;
            }

            // A new symbol list prepares the ship icon for each marker.
            TatukGIS.NDK.TGIS_SymbolList symbol = new TGIS_SymbolList();
            shp.Params.Marker.Symbol = symbol.Prepare(ImagesPath + "\\ship3.ico");
            shp.Params.Marker.Size = MaxRoutePointsInMap;
            shp.AddPart();

            shp.AddPoint(point);

            myBoatShape = shp;

            GisMapViewer.Update();

            my_boat_layer.Unlock();
        }

        /// <summary>
        /// Loads a whole route. Every point except the last is appended to the track and the points
        /// layer here, and the last goes through SetMyCurrentPosition so it also moves the boat
        /// marker. With three points, indexes 0 and 1 are added in the loop and index 2 becomes the
        /// current position; with one point the loop is skipped and i stays 0. A null or empty list
        /// changes nothing.
        /// </summary>
        public void SetMyCurrentRoute(List<BELNETEC.LORVORIX.Model.GIS.RoutePoint> routePoints)
        {
            if (routePoints == null || routePoints.Count == 0)
                return;

            points_layer.Lock();
            my_path_layer.Lock();

            int i = 0;
            // finally unlocks both layers even if a conversion or field write throws. The
            // exception then propagates and the last point is not shown.
            try
            {
                for (; i < routePoints.Count - 1; i++)
                {
                    BELNETEC.LORVORIX.Model.GIS.Point point = routePoints[i];
                    TatukGIS.NDK.TGIS_Point point2 = new TGIS_Point();

                    double latitude = point.Latitude;
                    double longitude = point.Longitude;

                    double X = 0;
                    double Y = 0;
                    Mercator mercator = new Mercator();
                    mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
                    point2.X = X;
                    point2.Y = Y;

                    // The arc is created only when missing, so a route extends the existing track
                    // until ShowTrip or EndCurrentTrip sets my_path to null.
                    if (this.my_path == null)
                    {
                        this.my_path = (TGIS_ShapeArc)my_path_layer.CreateShape(TGIS_ShapeType.gisShapeTypeArc);
                        this.my_path.AddPart();
                    }

                    my_path.AddPoint(point2);

                    TatukGIS.NDK.TGIS_Shape shp;

                    shp = points_layer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePoint);
                    shp.AddPart();
                    shp.AddPoint(point2);
                    shp.SetField("PointOrder", point.PointOrder);
                    shp.SetField("Longitude", longitude.ToString());
                    shp.SetField("latitude", latitude.ToString());
                    shp.SetField("Date", point.Date);
                    shp.SetField("Time", point.Hour);

                    my_route_points_uids.Add(shp.Uid);
                }
            }
            finally
            {
                my_path_layer.Unlock();
                points_layer.Unlock();
            }

            // i equals Count - 1 here because the loop stopped there. Bearing and speed are 0, so
            // the speed circle collapses onto the point.
            this.SetMyCurrentPosition(routePoints[i].PointOrder,
                                routePoints[i].Latitude,
                                routePoints[i].Longitude,
                                routePoints[i].Date,
                                routePoints[i].Hour,
                                0,
                                0);
        }

        /// <summary>
        /// Adds one fix: it appends the point to the track arc, adds an attributed point shape,
        /// replaces the boat marker, then replaces the speed circle. All three layers stay locked
        /// during the shape changes and are unlocked before the first viewer update; the circle is
        /// rebuilt after that update.
        /// </summary>
        public void SetMyCurrentPosition(int PointOrder,
                                        double latitude, double longitude,
                                        string date, string time,
                                        double bearing, double speed)
        {
            my_boat_layer.Lock();
            points_layer.Lock();
            my_path_layer.Lock();

            // My current location
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
            point.X = X;
            point.Y = Y;

            if (this.my_path == null)
            {
                this.my_path = (TGIS_ShapeArc)my_path_layer.CreateShape(TGIS_ShapeType.gisShapeTypeArc);
                this.my_path.AddPart();
            }


            my_path.AddPoint(point);

            TatukGIS.NDK.TGIS_Shape shp;

            shp = points_layer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePoint);
            shp.AddPart();
            shp.AddPoint(point);
            shp.SetField("PointOrder", PointOrder);
            shp.SetField("Longitude", longitude.ToString());
            shp.SetField("latitude", latitude.ToString());
            shp.SetField("Date", date);
            shp.SetField("Time", time);

            my_route_points_uids.Add(shp.Uid);




            shp = my_boat_layer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePoint);

            // On later calls the previous marker's symbol and shape are destroyed and the shape is
            // deleted from the layer before the new Uid is stored.
            if (last_pos_uid == -1)
                last_pos_uid = shp.Uid;
            else
            {
                TatukGIS.NDK.TGIS_Shape tempO = my_boat_layer.GetShape(last_pos_uid);
                tempO.Params.Marker.Symbol.Destroy();
                tempO.Destroy();
                my_boat_layer.Delete(last_pos_uid);
                last_pos_uid = shp.Uid;
            }

            TatukGIS.NDK.TGIS_SymbolList symbol = new TGIS_SymbolList();
            shp.Params.Marker.Symbol = symbol.Prepare(ImagesPath + "\\ship3.ico");
            shp.Params.Marker.Size = MaxRoutePointsInMap;
            shp.AddPart();

            shp.AddPoint(point);




            myBoatShape = shp;

            my_boat_layer.Unlock();
            points_layer.Unlock();
            my_path_layer.Unlock();


            GisMapViewer.Update();

            // The previous circle is deleted by Uid before the next one is made, so lastConicalID
            // always names the latest circle.
            if (this.lastConicalID != -1)
            {
                this.areasLayer.Delete(this.lastConicalID);
            }

            // The last argument is the number of hours, so the radius is speed × 6 nautical miles;
            // for example, 10 knots gives 60 nm, about one degree of latitude.
            TatukGIS.NDK.TGIS_ShapePolygon largeShape = this.CreateBoatBearingShape(point, bearing, speed, 6);
            this.lastConicalID = largeShape.Uid;

            GisMapViewer.Update();
        }

        /// <summary>
        /// Hides the track by setting the path layer's Transparency to 0; ShowMyRoute sets it back
        /// to 100.
        /// </summary>
        public void HideMyRoute()
        {
            my_path_layer.Transparency = 0;
            GisMapViewer.Update();
        }
        public void ShowMyRoute()
        {
            my_path_layer.Transparency = 100;
            GisMapViewer.Update();
        }

        public void DeleteCurrentRoute()
        {
        }

        /// <summary>
        /// Rebuilds the marks layer from scratch and adds one icon per stock operation, with icon
        /// and label chosen by operation type; transhipments in either direction share one icon.
        /// Types outside the three branches still get a point of size 200 but no icon or label.
        /// Each mark stores StockOperationID for Select.
        /// </summary>
        public void DisplayStock(BELNETEC.Mobile.Stock stock)
        {
            GisMapViewer.Lock();

            this.CreateMarksLayer();

            TGIS_Point point;

            foreach (BELNETEC.Mobile.StockOperation_OLD stockOperation in stock.stockOperations)
            {
                point = InterfaceGISControl.CreateMercatorPoint(stockOperation.latitude, stockOperation.longitude);

                TGIS_Shape shp = marksLayer.CreateShape(TatukGIS.NDK.TGIS_ShapeType.gisShapeTypePoint);
                TatukGIS.NDK.TGIS_SymbolList symbol = new TGIS_SymbolList();
                if (stockOperation.operationType == BELNETEC.Mobile.StockOperationType_OLD.Catch)
                {
                    shp.Params.Marker.Symbol = symbol.Prepare(ImagesPath + "\\catch.ico");

                    shp.SetField("MarkLabel", "Captura");
                }
                else if (stockOperation.operationType == BELNETEC.Mobile.StockOperationType_OLD.TranshipTo
                   || stockOperation.operationType == BELNETEC.Mobile.StockOperationType_OLD.TranshipFrom)
                {
                    shp.Params.Marker.Symbol = symbol.Prepare(ImagesPath + "\\trans.ico");

                    shp.SetField("MarkLabel", "Transbordo");
                }
                else if (stockOperation.operationType == BELNETEC.Mobile.StockOperationType_OLD.Land)
                {
                    shp.Params.Marker.Symbol = symbol.Prepare(ImagesPath + "\\cubes.ico");

                    shp.SetField("MarkLabel", "Descarga");
                }

                shp.Params.Marker.Size = 200;
                shp.AddPart();
                shp.AddPoint(point);

                shp.SetField("StockOperationID", stockOperation.stockID);
            }

            GisMapViewer.Unlock();

            // Refresh repaints the map, which also redraws the grid and scale bar in
            // gisMap_AfterPaint.
            this.gisMap.Refresh();
        }

        /// <summary>
        /// Deletes each mark by Uid while both the viewer and the marks layer are locked.
        /// DisplayStock replaces the whole layer instead.
        /// </summary>
        public void ClearAllCatchMarks()
        {
            this.GisMapViewer.Lock();
            this.marksLayer.Lock();
            for (int i = 0; i < marksLayer.Items.Count; i++)
            {
                marksLayer.Delete(((TGIS_Shape)marksLayer.Items[i]).Uid);
            }
            this.marksLayer.Unlock();
            this.GisMapViewer.Unlock();
        }

        /// <summary>
        /// Replaces the shown track with a stored trip. It removes the boat marker, the track arc
        /// and the route points, replays each route point through SetMyCurrentPosition, and fits
        /// the view to the new arc. Dividing Zoom by 1.2 afterwards zooms out slightly, for example
        /// from 0.012 to 0.010, leaving a margin around the track.
        /// </summary>
        public void ShowTrip(Trip trip)
        {
            if (this.myBoatShape != null)
                this.myBoatShape.Delete();

            this.GisMapViewer.Lock();

            if (this.my_path != null)
            {
                this.my_path.Delete();
                this.my_path = null;
            }

            points_layer.Lock();
            for (int i = 0; i < points_layer.Items.Count; i++)
            {
                TGIS_Shape shp = (TGIS_Shape)points_layer.Items[i];
                shp.Delete();
            }

            // Each replayed point also replaces the boat marker and speed circle, so the last
            // route point ends up as the current position.
            foreach (BELNETEC.LORVORIX.Model.GIS.Point my_location in trip.GetRoutePoints())
            {
                SetMyCurrentPosition(  my_location.PointOrder, my_location.Latitude, my_location.Longitude,
                                        my_location.Date, my_location.Hour, 0, 0);
            }

            if (my_path != null)
            {
                gisMap.VisibleExtent = my_path.Extent;
                GisMapViewer.Zoom = GisMapViewer.Zoom / 1.2;
            }

            points_layer.Unlock();
            GisMapViewer.Unlock();
            GisMapViewer.Update();
        }

        /// <summary>
        /// Clears the track arc, every route point shape and all catch marks, but leaves the boat
        /// marker in place.
        /// </summary>
        public void EndCurrentTrip()
        {
            if (my_path != null)
            {
                my_path.Delete();
                my_path = null;
            }

            /*Delete How-to-find-me points */
            points_layer.Lock();
            for (int i = 0; i < points_layer.Items.Count; i++)
            {
                TGIS_Shape shp = (TGIS_Shape)points_layer.Items[i];
                shp.Delete();
            }
            points_layer.Unlock();

            ClearAllCatchMarks();
            GisMapViewer.Update();

        }

        /// <summary>
        /// Distance from a position to the segment between two points. All three points are
        /// projected to Mercator, the distance is measured in map units by GisLine2Point, and then
        /// scaled.
        /// </summary>
        public double GetDistancePointToLine(double latitude,
        double longitude,
        BELNETEC.LORVORIX.Model.GIS.Point linePointOne,
        BELNETEC.LORVORIX.Model.GIS.Point linePointTwo)
        {

            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();

            TGIS_Point p1 = new TGIS_Point();
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
            p1.X = X;
            p1.Y = Y;

            TGIS_Point p2 = new TGIS_Point();
            mercator.ConvertGeodeticToMercator(linePointOne.Latitude, linePointOne.Longitude, ref X, ref Y);
            p2.X = X;
            p2.Y = Y;

            TGIS_Point p3 = new TGIS_Point();
            mercator.ConvertGeodeticToMercator(linePointTwo.Latitude, linePointTwo.Longitude, ref X, ref Y);
            p3.X = X;
            p3.Y = Y;

            // GisLine2Point takes the segment's two ends first and the tested point last.
            double distance = TGIS_Utils.GisLine2Point(p2, p3, p1) * 0.539956803D; //converting meters to thousandths of a nm

            return distance;
        }

        /// <summary>
        /// Great-circle distance in nautical miles. Because twoPi holds 2π, factor is π/180, the
        /// degrees-to-radians ratio. atan(d/sqrt(1-d²)) equals asin(d), giving the central angle;
        /// kmPerDegree is the kilometres per degree on a 6371 km sphere, about 111.19.
        /// </summary>
        public double GetDistanceBetweenPoints(double lat1, double lon1, double lat2, double lon2)
        {
            // Trace for two points one degree of latitude apart on the same meridian: tmpB = 0,
            // tmpD = sin(0.5°) ≈ 0.008727, tmpR is 0.5° in radians, tmpS = 1 degree, distanceKM ≈
            // 111.19, and distanceNM ≈ 111.19 / 1.8522 ≈ 60.03. For antipodal points tmpE is 0,
            // and Atan of +∞ still returns π/2.
            double twoPi = Math.PI * 2.0;
            double earthRadius = 6371;
            double kmPerDegree = 2 * Math.PI * earthRadius / 360;
            double factor = twoPi / 360;
            double lon1factor = lon1 * factor;
            double lat1factor = lat1 * factor;
            double lon2factor = lon2 * factor;
            double lat2factor = lat2 * factor;

            double tmpA = Math.Cos(lat1factor) * Math.Cos(lat2factor);
            double tmpB = Math.Pow(Math.Sin((lon1factor - lon2factor) / 2), 2);
            double tmpC = Math.Pow(Math.Sin((lat1factor - lat2factor) / 2), 2);
            double tmpD = Math.Sqrt(tmpA * tmpB + tmpC);
            double tmpE = Math.Sqrt(1 - Math.Pow(tmpD, 2));

            double tmpR = Math.Atan(tmpD / tmpE);
            double tmpT = 2 * tmpR;
            double tmpS = tmpT * 360 / (Math.PI * 2);
            double distanceKM = tmpS * kmPerDegree;
            double distanceNM = distanceKM / 1.8522;

            return distanceNM;
        }

        /// <summary>
        /// Shortest distance from a position to a closed outline given as model Points. Each vertex
        /// is paired with the next and the last with the first; for example, four points give edges
        /// 0-1, 1-2, 2-3 and 3-0. Fewer than two points return -1, and every item must be a model
        /// Point or the cast throws.
        /// </summary>
        public double GetDistanceToAreaPoints(double latitude,
            double longitude,
            ArrayList areaPoints)
        {
            if (areaPoints.Count <= 1)
            {
                return -1.0;
            }

            double distance = double.MaxValue;

            GisMapViewer.Lock();
            // iteraração do utilizador ao longo da área
            for (int i = 0; i < areaPoints.Count; i++)
            {
                int j;
                if (i == areaPoints.Count - 1)
                {
                    j = 0;
                }
                else
                {
                    j = i + 1;
                }

                double tmp = GetDistancePointToLine(latitude, longitude, (BELNETEC.LORVORIX.Model.GIS.Point)areaPoints[i], (BELNETEC.LORVORIX.Model.GIS.Point)areaPoints[j]);
                if (tmp < distance)
                {
                    distance = tmp;
                }
            }

            GisMapViewer.Unlock();

            return distance;
        }

        /// <summary>
        /// Walks the area's GeoPoints edge by edge, as GetDistanceToAreaPoints does. Only an empty
        /// outline returns -1; a single point is paired with itself because j wraps to 0. A null
        /// area throws ArgumentNullException.
        /// </summary>
        public double GetDistanceToArea(double latitude, double longitude, BELNETEC.LORVORIX.Model.GIS.Area area)
        {
            #region Preconditions

            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            #endregion // Preconditions

            if (area.GeoPoints.Count < 1)
            {
                return -1.0;
            }
            IList<BELNETEC.LORVORIX.Model.GIS.AreaPoint> areaPoints = area.GeoPoints;
            double distance = double.MaxValue;

            this.GisMapViewer.Lock();

            // iteraração do utilizador ao longo da área
            for (int i = 0; i < areaPoints.Count; i++)
            {
                int j;
                if (i == areaPoints.Count - 1)
                {
                    j = 0;
                }
                else
                {
                    j = i + 1;
                }

                double tmp = GetDistancePointToLine(latitude, longitude, areaPoints[i], areaPoints[j]);
                if (tmp < distance)
                {
                    distance = tmp;
                }
            }

            this.GisMapViewer.Unlock();

            return distance;
        }

        /// <summary>
        /// Returns the PortID of the port polygon found at the position with zero tolerance, or -1
        /// when there is none. Only portsLayer shapes are tested.
        /// </summary>
        public int PortOnLocation(double latitude, double longitude)
        {
            TGIS_Point point = new TGIS_Point();
            Mercator mercator = new Mercator();
            double x = 0;
            double y = 0;
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref x, ref y);
            point.X = x;
            point.Y = y;

            TGIS_Shape shp = this.portsLayer.Locate(point, 0, true);
            if (shp != null)
            {
                return (int)shp.GetField("PortID");
            }
            else
            { return -1; }

        }


        /// <summary>
        /// Builds the navigation events for one GPS report in this order: too close to enter, too
        /// close to exit, possible entry, possible exit, then actual entries and exits. Possible
        /// entries and exits skip areas already reported as too close. AreaInfo is a struct, so
        /// Contains compares id and type field by field.
        /// </summary>
        public ArrayList CalculateAllNavigationEvents(Interface.GPS_Report gpsReport)
        {
            ArrayList events = new ArrayList();

            // Converts degrees to radians measured clockwise from north, as GetPredictionPoint
            // expects. For example, 90° becomes π/2 and moves predicted points east, while 180°
            // becomes π and moves them south.
            double currentBearing = Math.PI * gpsReport.bearing / 180;
            List<AreaInfo> tooCloseMax = this.PossibleEntryAreasMinPeriode(gpsReport.latitude, gpsReport.longitude,
                                                        gpsReport.speed, currentBearing); //Alerta de muito próximo
            foreach (AreaInfo area in tooCloseMax)
            {
                BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                navEvent.TooCloseEntryAreaEvent(area.id, (int)area.type);
                events.Add(navEvent);
            }


            List<AreaInfo> tooCloseToExit = this.PossibleExitAreasMinPeriode(gpsReport.latitude, gpsReport.longitude,
                                                           gpsReport.speed, currentBearing); //Alerta de muito próximo


            foreach (AreaInfo area in tooCloseToExit)
            {
                BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                navEvent.TooCloseExitAreaEvent(area.id, (int)area.type);
                events.Add(navEvent);
            }


            List<AreaInfo> newEntryMax = this.PossibleEntryAreasMaxPeriode(gpsReport.latitude, gpsReport.longitude,
                                                            gpsReport.speed, currentBearing);
            foreach (AreaInfo area in newEntryMax)
            {
                // An area in both lists produces only the too-close event.
                if (!tooCloseMax.Contains(area))
                {
                    BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                    navEvent.PossibleEntryAreaEvent(area.id, (int)area.type);
                    events.Add(navEvent);
                }
            }

            List<AreaInfo> newExitMax = this.PossibleExitAreasMaxPeriode(gpsReport.latitude, gpsReport.longitude,
                                                        gpsReport.speed, currentBearing);
            foreach (AreaInfo area in newExitMax)
            {
                if (!tooCloseToExit.Contains(area))
                {
                    BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                    navEvent.PossibleExitAreaEvent(area.id, (int)area.type);
                    events.Add(navEvent);
                }
            }

            /*  Entradas e saidas areas */

            List<AreaInfo> areasOnLocation = AreasOnCoordinates(gpsReport.latitude, gpsReport.longitude);

            // On the first report every area at the position counts as newly entered, because the
            // previous list starts empty.
            if (areasOnLastPosition == null)
            {
                areasOnLastPosition = new List<AreaInfo>();
            }

            List<AreaInfo> areasToEnter = new List<AreaInfo>();
            List<AreaInfo> areasToLeave = new List<AreaInfo>();

            // Entries are areas present now but absent last time, and exits are the reverse. For
            // example, a previous fix in {A} and a current one in {A, B} gives entry B and no
            // exit; a next fix in {B} then gives exit A.
            for (int i = 0; i < areasOnLocation.Count; ++i)
            {
                if (areasOnLastPosition.IndexOf(areasOnLocation[i]) == -1)
                    areasToEnter.Add(areasOnLocation[i]);
            }

            for (int i = 0; i < areasOnLastPosition.Count; ++i)
            {
                if (areasOnLocation.IndexOf(areasOnLastPosition[i]) == -1)
                    areasToLeave.Add(areasOnLastPosition[i]);
            }

            foreach (AreaInfo area in areasToEnter)
            {
                BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                navEvent.EntryAreaEvent(area.id, (int)area.type);
                events.Add(navEvent);
            }

            foreach (AreaInfo area in areasToLeave)
            {
                BELNETEC.Mobile.NavigationEvent navEvent = new BELNETEC.Mobile.NavigationEvent(gpsReport);
                navEvent.ExitAreaEvent(area.id, (int)area.type);
                events.Add(navEvent);
            }

            // The current list becomes the baseline for the next report.
            areasOnLastPosition = areasOnLocation;

            return events;

        }

        /// <summary>
        /// Returns AreaInfo for each area shape found at the position, checking every area layer
        /// with zero tolerance. After a first hit in a layer, LocateEx is called with that shape's
        /// Uid, and any shape it returns is added too. One layer can therefore add two entries, and
        /// the list may hold duplicates.
        /// </summary>
        public List<AreaInfo> AreasOnCoordinates(double latitude, double longitude)
        {
            TGIS_Point point = new TGIS_Point();
            Mercator mercator = new Mercator();
            double x = 0;
            double y = 0;
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref x, ref y);
            point.X = x;
            point.Y = y;

            TGIS_Shape shpZee;
            List<AreaInfo> result = new List<AreaInfo>();

            for (int i = 0; i < areasLayers.Count; ++i)
            {
                shpZee = areasLayers[i].Locate(point, 0, false);
                if (shpZee != null)
                {
                    int id = (int)shpZee.GetField("AreaID");
                    // The stored AreaType field is cast back to the model's AreaType enumeration.
                    BELNETEC.LORVORIX.Model.GIS.AreaType type = (BELNETEC.LORVORIX.Model.GIS.AreaType)shpZee.GetField("AreaType");
                    AreaInfo areaInfo;
                    areaInfo.id = id;
                    areaInfo.type = type;
                    result.Add(areaInfo);

                    // A primeira consulta é feita por causa de as linhas continuarem a estar nas áreas.

                    double distanceToBoundary = 0;
                    int boundaryType = 0;
                    TGIS_Point boundaryPoint = new TGIS_Point();

                    shpZee = areasLayers[i].LocateEx(point, 0, shpZee.Uid, ref distanceToBoundary, ref boundaryType, ref boundaryPoint, false);

                    if (shpZee != null)
                    {
                        areaInfo = new AreaInfo();
                        areaInfo.id = (int)shpZee.GetField("AreaID");
                        areaInfo.type = (BELNETEC.LORVORIX.Model.GIS.AreaType)shpZee.GetField("AreaType");
                        result.Add(areaInfo);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// These four wrappers differ only in the period field read from each area shape. Entry
        /// checks go through NewAreasOnRadius and exit checks through PossibleExitAreas. AddArea
        /// sets the periods to 12, 8, 6 and 6 hours for areas that need a report.
        /// </summary>
        public List<AreaInfo> PossibleEntryAreasMaxPeriode(double latitude,
                    double longitude,
                    double speed,
                    double bearing)
        {
            return this.NewAreasOnRadius(latitude, longitude, speed, bearing, "CatchOnEntryMaximumPeriode");
        }

        public List<AreaInfo> PossibleEntryAreasMinPeriode(double latitude,
                                                                        double longitude,
                                                                        double speed,
                                                                        double bearing)
        {
            return this.NewAreasOnRadius(latitude, longitude, speed, bearing, "CatchOnEntryMinimumPeriode");
        }

        public List<AreaInfo> PossibleExitAreasMaxPeriode(double latitude,
                                                                       double longitude,
                                                                       double speed,
                                                                       double bearing)
        {
            return this.PossibleExitAreas(latitude, longitude, speed, bearing, "CatchOnExitMaximumPeriode");
        }

        public List<AreaInfo> PossibleExitAreasMinPeriode(double latitude,
                                                                       double longitude,
                                                                       double speed,
                                                                       double bearing)
        {
            return this.PossibleExitAreas(latitude, longitude, speed, bearing, "CatchOnExitMinimumPeriode");
        }


        /// <summary>
        /// Turning box zoom on switches the viewer to rubber-band zoom mode. Turning it off clears
        /// the corner and rectangle through ResetDragZoom.
        /// </summary>
        public void SwitchDragBoxZoom()
        {
            if (!this.dragBoxZoom)
            {
                this.dragBoxZoom = true;
                this.gisMap.Mode = TGIS_ViewerMode.gisZoomRb;
            }
            else
            {
                this.ResetDragZoom();
            }
        }


        #region ControlMethods
        public void HideMousePosition()
        {
            this.panelLocateMouse.Visible = false;
        }

        public void ShowMousePosition()
        {
            this.panelLocateMouse.Visible = true;
        }

        
        /// <summary>
        /// Same conversion as Locate: map Y goes into the Point's first argument and map X into the
        /// second, with no geodetic conversion.
        /// </summary>
        public BELNETEC.LORVORIX.Model.GIS.Point PointToMap(int x, int y)
        {
            Point p = new Point();
            p.X = x;
            p.Y = y;
            TGIS_Point map = this.GisMapViewer.ScreenToMap(p);

            return new BELNETEC.LORVORIX.Model.GIS.Point(map.Y, map.X);
        }

        /// <summary>
        /// Lets callers batch several updates; each LockGis should be paired with an UnlockGis.
        /// </summary>
        public void LockGis()
        {
            GisMapViewer.Lock();
        }
        public void UnlockGis()
        {
            GisMapViewer.Unlock();
        }

        /// <summary>
        /// Returns the result of the last select-mode click, set in gisMap_MouseUp. A right click
        /// does not clear it.
        /// </summary>
        public GISSelectedObject GetCurrentSelectedObject()
        {
            return this.currentSelectedObject;
        }

        /// <summary>
        /// Draws a black marker of size 300 in the path layer. Its Uid is not stored, so no method
        /// here removes it individually.
        /// </summary>
        public void ShowPoint(BELNETEC.LORVORIX.Model.GIS.Point pt)
        {
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(pt.Latitude, pt.Longitude, ref X, ref Y);
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();
            point.X = X;
            point.Y = Y;

            TGIS_Shape shp = this.my_path_layer.CreateShape(TGIS_ShapeType.gisShapeTypePoint);
            shp.Params.Marker.Color = Color.Black;
            shp.Params.Marker.Size = 300;
            shp.AddPart();

            shp.AddPoint(point);
            this.GisMapViewer.Update();
        }

        /// <summary>
        /// Sets the flag read by gisMap_AfterPaint and repaints, so the grid appears or disappears
        /// at once.
        /// </summary>
        public void ShowGrid()
        {
            this.showGrid = true;
            this.gisMap.Refresh();
        }

        public void HideGrid()
        {
            this.showGrid = false;
            this.gisMap.Refresh();
        }

        #endregion
        #endregion // PublicMethods

        #region PrivateMethods
        /// <summary>
        /// True only when both coordinates equal NullPoint's int.MinValue.
        /// </summary>
        private static bool IsNullPoint(Point point)
        {
            return point.X == NullPoint.X && point.Y == NullPoint.Y;
        }

        private void wmsLayer_OnImageDownloaded()
        {
            this.gisMap.Update();
        }

        /// <summary>
        /// Replaces the marks layer. The old layer is looked up by name and deleted, with any error
        /// ignored; a new layer with CatchID, StockOperationID and MarkLabel fields is styled and
        /// added. selected_shape is reset because it may belong to the deleted layer.
        /// </summary>
        private void CreateMarksLayer()
        {
            try
            {
                if (GisMapViewer.Get("Marks Layer") != null)
                {
                    GisMapViewer.Delete("Marks Layer");
                }
            }
            catch (Exception)
            {
            }

            marksLayer = new TGIS_LayerVector();
            TGIS_ParamsSectionVector layerParams = marksLayer.Params;

            layerParams.Marker.Color = Color.Blue;
            layerParams.Marker.Size = 100;
            marksLayer.AddField("CatchID", TGIS_FieldType.gisFieldTypeString, 0, 0);
            marksLayer.AddField("StockOperationID", TGIS_FieldType.gisFieldTypeNumber, 0, 0);
            marksLayer.AddField("MarkLabel", TGIS_FieldType.gisFieldTypeString, 0, 0);

            marksLayer.Name = "Marks Layer";

            layerParams.Labels.Width = -10000;
            layerParams.Labels.Height = -10000;
            layerParams.Labels.Alignment = TGIS_LabelAlignment.gisAlignmentCenter;
            layerParams.Labels.Color = Color.Black;

            layerParams.Labels.FontColor = Color.LightGreen;
            layerParams.Labels.Position = TGIS_LabelPositions.gisInUpLeft;


            layerParams.Labels.Pattern = TGIS_BrushStyle.gisBsClear;

            layerParams.Labels.OutlineWidth = 0;

            layerParams.Render.StartSize = 350;
            layerParams.Render.EndSize = 1000;

            marksLayer.Params.Labels.Field = "MarkLabel";

            this.selected_shape = null;
            try
            {
                GisMapViewer.Add(marksLayer);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Adds one polygon for an area to the given layer, or returns null without touching the
        /// layer when the area has no points. Latitudes are clamped to ±85° because Mercator Y
        /// grows without bound toward the poles; for example, 89.5° is drawn at 85°. The first
        /// vertex is appended again to close the ring, so four points become five vertices.
        /// </summary>
        private TatukGIS.NDK.TGIS_Shape AddArea(BELNETEC.LORVORIX.Model.GIS.Area ar, TGIS_LayerVector layer)
        {
            if (ar.GeoPoints == null || ar.GeoPoints.Count < 1)
            {
                return null;
            }

            layer.Lock();

            TGIS_Shape shp;
            shp = layer.CreateShape(TGIS_ShapeType.gisShapeTypePolygon);
            shp.Params.Area.OutlineWidth = 15;
            shp.Params.Area.OutlineColor = Color.Black;
            shp.AddPart();
            TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            double lat = 0;
            Mercator mercator = new Mercator();

            foreach (BELNETEC.LORVORIX.Model.GIS.AreaPoint geoPoint in ar.GeoPoints)
            {
                lat = geoPoint.Latitude;

                if (lat > 85d) { lat = 85d; }
                else if (lat < -85d)
                { lat = -85d; }
                mercator.ConvertGeodeticToMercator(lat, geoPoint.Longitude, ref X, ref Y);
                point.X = X;
                point.Y = Y;

                shp.AddPoint(point);
            }
            // Fechar e abrir a geometria da área:
            if (ar.GeoPoints.Count > 0)
            {
                BELNETEC.LORVORIX.Model.GIS.AreaPoint p = ar.GeoPoints[0];
                lat = p.Latitude;

                if (lat > 85d) { lat = 85d; }
                else if (lat < -85d)
                { lat = -85d; }
                mercator.ConvertGeodeticToMercator(lat, p.Longitude, ref X, ref Y);
                point.X = X;
                point.Y = Y;

                shp.AddPoint(point);
            }

            shp.SetField("AreaID", ar.ID);
            shp.SetField("AreaType", ar.AreaType);
            // Only areas that need a report get alert periods, in hours: 12 for the maximum entry
            // period, 8 for the maximum exit period and 6 for both minimum periods. Other areas
            // leave these fields unset.
            if (ar.NeedsReport == true)
            {
                shp.SetField("CatchOnEntryMaximumPeriode", 12);
                shp.SetField("CatchOnExitMaximumPeriode", 8);
                shp.SetField("CatchOnEntryMinimumPeriode", 6);
                shp.SetField("CatchOnExitMinimumPeriode", 6);
            }
            shp.SetField("AreaName", ar.Name);

            layer.Unlock();

            return shp;
        }
        #region GetPointDescription
        /** Pega nos dados de um ponto e cria uma descrição desse ponto
         * 
         * */
        private string GetPointDescription(TGIS_Shape shp)
        {
            // Builds multi-line text from a point shape's fields. Latitude and longitude text is
            // cut to 8 characters; for example, "38.7223416" becomes "38.72234".
            string BoatName = Convert.ToString(shp.GetField("BoatName"));
            string IR = Convert.ToString(shp.GetField("IR"));
            string PointOrder = Convert.ToString(shp.GetField("PointOrder"));
            string Latitude = Convert.ToString(shp.GetField("Latitude"));
            if (Latitude.Length > 8)
                Latitude = Latitude.Substring(0, 8);
            string Longitude = Convert.ToString(shp.GetField("Longitude"));
            if (Longitude.Length > 8)
                Longitude = Longitude.Substring(0, 8);
            string Date = Convert.ToString(shp.GetField("Date"));
            string Time = Convert.ToString(shp.GetField("Time"));

            string result = "Nome: " + BoatName
                            + "\nIR: " + IR
                            + "\nOrdem: " + PointOrder
                            + "\nLatitude: " + Latitude
                            + "\nLongitude: " + Longitude
                            + "\nData: " + Date
                            + "\nHora: " + Time;
            return result;
        }
        #endregion


        /// <summary>
        /// Helper for a single conversion from latitude and longitude to a Mercator point;
        /// DisplayStock uses it.
        /// </summary>
        private static TGIS_Point CreateMercatorPoint(double latitude, double longitude)
        {
            TatukGIS.NDK.TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
            point.X = X;
            point.Y = Y;
            return point;
        }

        /// <summary>
        /// Converts each vertex of every part back to latitude and longitude and writes it as
        /// "longitude;latitude" on its own line. Parts follow one another with no separator, and an
        /// existing file at path is overwritten.
        /// </summary>
        private void ExportShpToFile(System.String path, TGIS_Shape shp)
        {
            StreamWriter sw = new StreamWriter(path);
            Mercator mer = new Mercator();
            double lon = 0;
            double lat = 0;
            double x;
            double y;

            string point;
            for (int prt = 0; prt < shp.GetNumParts(); prt++)
            {
                for (int ptr = 0; ptr < shp.GetPartSize(prt); ptr++)
                {
                    x = shp.GetPoint(prt, ptr).X;
                    y = shp.GetPoint(prt, ptr).Y;

                    mer.ConvertMercatorToGeodetic(x, y, ref lat, ref lon);

                    point = lon + ";" + lat + "\n";

                    sw.Write(point);
                }
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Builds a circle around the point with radius speed × hours in nautical miles; bearing is
        /// not used. Because twoPi holds 2π, i*twoPi/360 is i degrees in radians, so i from 0 to 342 in
        /// steps of 18 gives 20 vertices.
        /// </summary>
        TGIS_ShapePolygon CreateBoatBearingShape(TGIS_Point point, double bearing, double speed, double hours)
        {
            // Example: 10 knots over 6 hours gives dist 60 nm. One degree of latitude is 60 nm, so
            // the northern vertex lies 1° north, and at latitude 60° (cos 0.5) the eastern vertex
            // lies 2° east.
            double dist = speed * hours;

            TGIS_ShapePolygon largeShape = (TGIS_ShapePolygon)areasLayer.CreateShape(TGIS_ShapeType.gisShapeTypePolygon);
            TGIS_Point tempPoint = new TGIS_Point();
            largeShape.AddPart();

            double twoPi = Math.PI * 2.0;
            Mercator mer = new Mercator();
            for (int i = 0; i < 360; i += 18)
            {
                // The Boat centered referential:
                double lon = 0, lat = 0;
                // The centre is converted back to degrees on each pass, because the offsets below
                // are in degrees; the vertex is then projected to Mercator again.
                mer.ConvertMercatorToGeodetic(point.X, point.Y, ref lat, ref lon);

                tempPoint.X = lon + (dist) * Math.Cos(i * twoPi / 360) * (1 / 60.0) * (1 / (Math.Cos(lat * DEG2RAD)));
                tempPoint.Y = lat + (dist) * Math.Sin(i * twoPi / 360) * (1 / 60.0);

                double X = 0;
                double Y = 0;
                mer.ConvertGeodeticToMercator(tempPoint.Y, tempPoint.X, ref X, ref Y);
                tempPoint.X = X;
                tempPoint.Y = Y;

                largeShape.AddPoint(tempPoint);
            }

            // The polygon is deleted from areasLayer by Uid right after it is built, before it is
            // returned to the caller.
            areasLayer.Delete(largeShape.Uid);

            return largeShape;
        }

        /// <summary>
        /// Moves a Mercator point speed × hours nautical miles along bearing, in radians with 0 as
        /// north and π/2 as east. Despite the names, Y receives latitude and X longitude from the
        /// inverse projection. One nautical mile is 1/60 degree of latitude, and the longitude step
        /// is divided by cos(latitude); for example, 30 nm east at 60° N is 0.5 / 0.5 = 1 degree.
        /// </summary>
        private TGIS_Point GetPredictionPoint(TGIS_Point currentLocation, double speed, double bearing, double hours)
        {
            TGIS_Point tmpPoint = new TGIS_Point();
            double distance = speed; //knots / hour
            double dist = hours * distance;
            double X = 0;
            double Y = 0;

            Mercator mercator = new Mercator();
            mercator.ConvertMercatorToGeodetic(currentLocation.X, currentLocation.Y, ref Y, ref X);
            tmpPoint.X = X + (dist) * Math.Sin(bearing) * (1 / 60.0) * (1 / (Math.Cos(Y * DEG2RAD)));
            tmpPoint.Y = Y + (dist) * Math.Cos(bearing) * (1 / 60.0);

            X = 0;
            Y = 0;
            mercator.ConvertGeodeticToMercator(tmpPoint.Y, tmpPoint.X, ref X, ref Y);
            tmpPoint.X = X;
            tmpPoint.Y = Y;

            return tmpPoint;
        }


        /// <summary>
        /// Zooms into the box only when the second corner is below the first on screen. Otherwise
        /// it zooms out by the mouse wheel's factor of 0.8, matching the red rectangle drawn
        /// during the drag.
        /// </summary>
        private void SetDragZoom(TGIS_Point pt)
        {
            // The extent takes the lower of the two X values as XMin and the higher as XMax. For Y
            // it takes the first corner as YMax and the second as YMin, which matches a second
            // corner lower on screen mapping to a smaller map Y.
            if (this.dragBoxZoomPoint.Y < pt.Y)
            {
                TGIS_Extent ext = new TGIS_Extent();

                TGIS_Point first = this.GisMapViewer.ScreenToMap(new Point(this.dragBoxZoomPoint.X, this.dragBoxZoomPoint.Y));
                // pt carries screen pixels inside a TGIS_Point, so its values are cast back to int
                // before conversion.
                TGIS_Point second = this.GisMapViewer.ScreenToMap(new Point((int)pt.X, (int)pt.Y));

                ext.XMax = Math.Max(first.X, second.X);
                ext.XMin = Math.Min(first.X, second.X);
                ext.YMax = first.Y;
                ext.YMin = second.Y;

                this.gisMap.VisibleExtent = ext;
            }
            else
            {
                this.GisMapViewer.Zoom *= 0.8;
            }
        }

        /// <summary>
        /// dragBoxZoom and the box's first corner are cleared here; callers that want to stay in
        /// drag-box mode set dragBoxZoom again afterwards, and the next click is a new first corner.
        /// </summary>
        private void ResetDragZoom()
        {
            this.dragBoxZoom = false;
            this.dragBoxZoomPoint = NullPoint;
            this.dragZoomLayer.Lock();

            if (this.dragZoomShapeUid != -1)
                this.dragZoomLayer.Delete(this.dragZoomShapeUid);

            this.dragZoomLayer.Unlock();
            this.gisMap.Update();
            this.dragZoomShapeUid = -1;

        }

        /// <summary>
        /// Euclidean length with arguments in the order x1, x2, y1, y2; for example, (0, 3, 0, 4)
        /// returns 5.
        /// </summary>
        private double Magnitude(double x1, double x2, double y1, double y2)
        {
            double tmp = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);

            return (Math.Sqrt(tmp));
        }

        /// <summary>
        /// For each area layer whose shape contains the position and has a positive period in the
        /// named field, it predicts where the boat will be after that many hours and reports the
        /// area if that point lies outside it. For example, inside an area with period 8, heading
        /// north at 5 knots, the tested point is 40 nm (2/3 of a degree) further north.
        /// </summary>
        private List<AreaInfo> PossibleExitAreas(double latitude,
                    double longitude,
                    double speed,
                    double bearing,
                    string field)
        {
            double catchOnPeriode = -1;
            TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(latitude, longitude, ref X, ref Y);
            point.X = X;
            point.Y = Y;
            TGIS_Shape shpZee;
            int id; BELNETEC.LORVORIX.Model.GIS.AreaType type;
            List<AreaInfo> result = new List<AreaInfo>();

            for (int i = 0; i < areasLayers.Count; ++i)
            {
                // Only one shape per layer is checked here.
                shpZee = areasLayers[i].Locate(point, 0, true);
                if (shpZee != null)
                {
                    id = (int)shpZee.GetField("AreaID");
                    type = (BELNETEC.LORVORIX.Model.GIS.AreaType)shpZee.GetField("AreaType");
                    AreaInfo areaInfo;
                    areaInfo.id = id;
                    areaInfo.type = type;
                    catchOnPeriode = (double)shpZee.GetField(field);
                    if (catchOnPeriode > 0)
                    {
                        TGIS_Point predictedPoint = GetPredictionPoint(point, speed, bearing, catchOnPeriode);

                        double predictedLatitude = 0;
                        double predictedLongitude = 0;
                        mercator.ConvertMercatorToGeodetic(predictedPoint.X, predictedPoint.Y, ref predictedLatitude, ref predictedLongitude);
                        List<AreaInfo> areasOnPrediction = this.AreasOnCoordinates(predictedLatitude, predictedLongitude);
                        // AreaInfo equality is field by field, so the area still counts as entered
                        // if any area at the predicted point has the same id and type.
                        if (!areasOnPrediction.Contains(areaInfo))
                        {
                            result.Add(areaInfo);
                        }
                    }

                }
                shpZee = null;
            }
            return result;
        }

        /// <summary>
        /// For each area shape with a positive period in the named field, it builds a circle of
        /// radius speed × period nautical miles around the boat and tests it for intersection with
        /// the shape; for example, a 12-hour period at 8 knots gives a 96 nm circle. Every
        /// qualifying shape builds its own circle. Hits are then reduced to areas that do not
        /// already contain the boat.
        /// </summary>
        private List<AreaInfo> NewAreasOnRadius(double centerLatitude,
                                double centerLongitude,
                                double speed,
                                double bearing,
                                string field)
        {
            string tmpLayerName;
            double id = -1;

            List<AreaInfo> result = new List<AreaInfo>();

            TGIS_Point point = new TGIS_Point();
            double X = 0;
            double Y = 0;
            Mercator mercator = new Mercator();
            mercator.ConvertGeodeticToMercator(centerLatitude, centerLongitude, ref X, ref Y);
            point.X = X;
            point.Y = Y;

            for (int i = 0; i < areasLayers.Count; i++)
            {
                for (int j = 0; j < areasLayers[i].Items.Count; j++)
                {
                    tmpLayerName = areasLayers[i].Name;

                    TGIS_Shape shape = (TGIS_Shape)areasLayers[i].Items[j];

                    // Despite its name, id holds the period in hours read from the field, and it
                    // is reset to -1 after each shape.
                    id = (double)shape.GetField(field);

                    if (id > 0)
                    {

                        TGIS_ShapePolygon predictShapePolygon = this.CreateBoatBearingShape(point,
                                                                                            bearing,
                                                                                            speed,
                                                                                            id);

                        // Both minimum-period field names contain "Minimum" after position 0, so
                        // the circles for those checks are coloured Sienna.
                        if (field.IndexOf("Minimum") > 0)
                        {
                            predictShapePolygon.Params.Area.Color = Color.Sienna;
                        }


                        if (predictShapePolygon.CreateCopy().Intersect(shape))
                        {
                            AreaInfo areaInfo;
                            areaInfo.id = (int)((TGIS_Shape)areasLayers[i].Items[j]).GetField("AreaID");
                            areaInfo.type = (BELNETEC.LORVORIX.Model.GIS.AreaType)((TGIS_Shape)areasLayers[i].Items[j]).GetField("AreaType");
                            result.Add(areaInfo);
                        }
                    }
                    id = -1;
                }
            }

            List<AreaInfo> areasJustForMessage = new List<AreaInfo>();
            List<AreaInfo> areasOnCenter = this.AreasOnCoordinates(centerLatitude, centerLongitude);

            for (int i = 0; i < result.Count; i++)
            {
                // Areas that already contain the boat are dropped, so entry alerts name only areas
                // not yet entered.
                if (!areasOnCenter.Contains(result[i]))
                {
                    areasJustForMessage.Add(result[i]);
                }
            }
            return areasJustForMessage;
        }


        #endregion // PrivateMethods

        #region Events
        /// <summary>
        /// With the left button in box-zoom mode, the first release stores a corner and the second
        /// zooms to the box. With the right button, it leaves the temporary extended zoom set in
        /// gisMap_MouseDown, clears the selection and passes null to the selection handler. In
        /// box-zoom mode a right click then either drops an unstarted box, or cancels the mode and
        /// raises DragZoomEndedHandler.
        /// </summary>
        private void gisMap_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
            if (e.Button == MouseButtons.Left && dragBoxZoom)
            {
                if (IsNullPoint(dragBoxZoomPoint))
                {
                    dragBoxZoomPoint = new Point(e.X, e.Y);
                }
                else
                {
                    TGIS_Point pt = new TGIS_Point(e.X, e.Y);

                    this.SetDragZoom(pt);
                    this.ResetDragZoom();
                    // ResetDragZoom turned the mode off; setting it back keeps the user in box
                    // zoom, and the next click starts a new box.
                    this.dragBoxZoom = true;
                }
            }

            // If the secondary button was released:
            if (e.Button == MouseButtons.Right)
            {
                // gisMap_MouseDown switched to gisZoomEx on the right button. Here the left button
                // takes over again, and the mode returns to rubber-band zoom or pan.
                if (this.gisMap.Mode == TGIS_ViewerMode.gisZoomEx)
                {
                    this.gisMap.ModeMouseButton = MouseButtons.Left;
                    if (this.dragBoxZoom)
                    {
                        this.gisMap.Mode = TGIS_ViewerMode.gisZoomRb;
                    }
                    else
                    {
                        this.gisMap.Mode = TGIS_ViewerMode.gisPan;
                    }
                }

                if (this.selected_shape != null)
                {
                    this.GisMapViewer.Lock();
                    this.selected_shape.IsSelected = false;
                    this.selected_shape.Invalidate(true);
                    this.selected_shape = null;
                    this.GisMapViewer.Unlock();
                }
                if (this.eventSelectedObject != null)
                    this.eventSelectedObject(null);

                if (this.dragBoxZoom)
                {
                    // With no first corner yet, only a leftover rectangle is removed and the
                    // method returns, staying in box-zoom mode without raising
                    // DragZoomEndedHandler.
                    if (IsNullPoint(this.dragBoxZoomPoint))
                    {
                        if (this.dragZoomShapeUid != -1)
                        {
                            this.dragZoomLayer.Lock();
                            this.dragZoomLayer.Delete(this.dragZoomShapeUid);
                            this.dragZoomLayer.Unlock();
                            this.GisMapViewer.Update();
                            this.dragZoomShapeUid = -1;
                        }
                        this.dragBoxZoomPoint = NullPoint;
                        return;
                    }

                    this.ResetDragZoom();

                    if (this.DragZoomEndedHandler != null)
                        this.DragZoomEndedHandler();

                    this.gisMap.Mode = TGIS_ViewerMode.gisPan;
                }
            }
            // ...otherwise, in select mode, the object under the mouse is selected.
            else if (this.gisMap.Mode == TGIS_ViewerMode.gisSelect)
            {
                // Reached only for non-right buttons in select mode. The result, null included, is
                // kept for GetCurrentSelectedObject and passed to the handler.
                this.currentSelectedObject = this.Select(e.X, e.Y);

                if (this.eventSelectedObject != null)
                {
                    this.eventSelectedObject(this.currentSelectedObject);
                }
            }
        }

        /// <summary>
        /// A right press switches to extended zoom bound to the right button until gisMap_MouseUp
        /// restores the mode.
        /// </summary>
        private void gisMap_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();
            this.mouseDown = true;
            if (e.Button == MouseButtons.Right)
            {
                this.gisMap.Mode = TGIS_ViewerMode.gisZoomEx;
                this.gisMap.ModeMouseButton = MouseButtons.Right;
            }
        }

        /// <summary>
        /// Updates the coordinate labels from the Mercator position under the cursor; in extended
        /// zoom it does nothing more. Otherwise it draws the rubber-band box once box zoom has a
        /// first corner. Outside box zoom it switches to select mode over a point or mark and to
        /// pan mode elsewhere, so a click either selects or pans.
        /// </summary>
        private void gisMap_MouseMove(object sender, MouseEventArgs e)
        {
            BELNETEC.LORVORIX.Model.GIS.Point p = this.Locate(e.X, e.Y);
            double lon = 0;
            double lat = 0;
            Mercator m = new Mercator();
            m.ConvertMercatorToGeodetic(p.Longitude, p.Latitude, ref lat, ref lon);

            this.labelLatitude.Text = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(lat, true);
            this.labelLongitude.Text = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(lon, false);

            if (this.gisMap.Mode == TGIS_ViewerMode.gisZoomEx)
            {
                return;
            }

            // The rectangle is rebuilt on every move: the old one is deleted by Uid and a new
            // four-corner polygon is drawn from the stored corner to the cursor. Green means the
            // cursor is below the first corner, which SetDragZoom turns into a box zoom; red means
            // a zoom-out.
            if (this.dragBoxZoom && !IsNullPoint(this.dragBoxZoomPoint))
            {
                this.dragZoomLayer.Lock();
                if (this.dragZoomShapeUid != -1)
                    this.dragZoomLayer.Delete(this.dragZoomShapeUid);

                TGIS_Shape shpZee = this.dragZoomLayer.CreateShape(TGIS_ShapeType.gisShapeTypePolygon);

                shpZee.AddPart();
                shpZee.AddPoint(this.GisMapViewer.ScreenToMap(new Point(this.dragBoxZoomPoint.X, this.dragBoxZoomPoint.Y)));
                shpZee.AddPoint(this.GisMapViewer.ScreenToMap(new Point(e.X, this.dragBoxZoomPoint.Y)));
                shpZee.Invalidate(true);
                shpZee.AddPoint(this.GisMapViewer.ScreenToMap(new Point(e.X, e.Y)));
                shpZee.Invalidate(true);
                shpZee.AddPoint(this.GisMapViewer.ScreenToMap(new Point(this.dragBoxZoomPoint.X, e.Y)));
                shpZee.Invalidate(true);
                if (this.dragBoxZoomPoint.Y < e.Y)
                {
                    shpZee.Params.Area.Color = Color.Green;
                }
                else
                {
                    shpZee.Params.Area.Color = Color.Red;
                }
                this.dragZoomLayer.Unlock();
                this.dragZoomShapeUid = shpZee.Uid;
            }

            if (!this.dragBoxZoom)
            {
                if (this.CheckShapeIntersection(e.X, e.Y))
                {
                    this.gisMap.Mode = TGIS_ViewerMode.gisSelect;
                }
                else
                {
                    this.gisMap.Mode = TGIS_ViewerMode.gisPan;
                }
            }
        }

        /// <summary>
        /// Ignored when the map is empty. Wheel down zooms by 0.8 and wheel up by 1.25, which
        /// cancel out (0.8 × 1.25 = 1). gisMap.Top is subtracted from Y because the handler is
        /// registered on the parent form.
        /// </summary>
        private void gisMap_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.gisMap.IsEmpty) return;
            if (e.Delta < 0)
            {
                this.gisMap.ZoomBy(0.8, e.X, e.Y - this.gisMap.Top);
            }
            else
            {
                this.gisMap.ZoomBy(1.25, e.X, e.Y - this.gisMap.Top);
            }
        }

        /// <summary>
        /// Paints over the finished map: a dotted grid labelled in degrees when showGrid is set,
        /// and a scale bar once Zoom is above 0.0001. Nothing is drawn while a mouse button is
        /// down.
        /// </summary>
        private void gisMap_AfterPaint(object sender, PaintEventArgs e)
        {
            if (this.mouseDown == true)
            {
                return;
            }

            Pen pen = new Pen(Color.Black);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush bgBrush = new System.Drawing.SolidBrush(Color.White);
            Font drawFont2 = new System.Drawing.Font("Tahoma", 10.0f, FontStyle.Bold);
            System.Drawing.Font drawFont = new System.Drawing.Font("Tahoma", 8.0f);

            grid = this.gisMap.CreateGraphics();

            double zoom = GisMapViewer.Zoom;
            int quad = 5;

            // Smaller Zoom values get more grid cells: 10 below 0.00009, 6 below 0.0006, 4 below
            // 0.006 and 2 otherwise. For example, Zoom 0.0003 on a 712-pixel-wide map gives quad
            // 6, with vertical lines every 118 pixels from 118 to 590.
            if (zoom < 0.00009)
            {
                quad = 10;
            }
            else if (zoom >= 0.00009 && zoom < 0.0006)
            {
                quad = 6;
            }
            else if (zoom >= 0.0006 && zoom < 0.006)
            {
                quad = 4;
            }
            else
            {
                quad = 2;
            }

            int left = this.gisMap.Location.X;
            int top = this.gisMap.Location.Y;
            int width = this.gisMap.Width;
            int height = this.gisMap.Height;
            int l = width / quad;
            int c = height / quad;

            TGIS_Point locp = new TGIS_Point();
            Point p = new Point();

            Mercator m = new Mercator();

            double lon = 0;
            double lat = 0;

            if (showGrid)
            {
                StringFormatFlags flags = StringFormatFlags.DirectionVertical;
                StringFormat format = new StringFormat(flags);

                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pen.DashPattern = new float[] { 1.0F, 4.0F };
                // For each inner line i, the screen point where vertical line i meets horizontal
                // line i is converted to degrees. The latitude labels horizontal line i at the
                // left edge, and the longitude labels vertical line i in vertical text at the top;
                // the middle line's label sits 30 pixels down instead of 5.
                for (int i = 1; i < quad; i++)
                {

                    grid.DrawLine(pen, left + i * l, top, left + i * l, top + height);
                    grid.DrawLine(pen, left, top + i * c, left + width, top + i * c);

                    p.X = left + i * l;
                    p.Y = top + i * c;

                    locp = GisMapViewer.ScreenToMap(p);
                    m.ConvertMercatorToGeodetic(locp.X, locp.Y, ref lat, ref lon);

                    grid.DrawString(GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(lat, true), drawFont, drawBrush, left + 10, top - 14 + (i * c));
                    if (i == (quad / 2))
                    {
                        grid.DrawString(GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(lon, false), drawFont, drawBrush, left + 1 + (i * l), top + 30, format);
                    }
                    else
                    {
                        grid.DrawString(GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(lon, false), drawFont, drawBrush, left + 1 + (i * l), top + 5, format);
                    }
                }
            }




            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            if (this.gisMap.Zoom > 0.0001)
            {
                grid.PageUnit = GraphicsUnit.Display;

                // The names are swapped: x holds the vertical position and y the horizontal one.
                // The bar length is the screen distance to a point moved milhas nautical miles
                // east of (left + 10, top + 15).
                int x = top + 15;
                int y = left + 10;
                p.X = y;
                p.Y = x;
                locp = GisMapViewer.ScreenToMap(p);

                // Tries 0.1, 1, 10, 50, 100 and 500 nm in turn until the bar is at least 30 pixels
                // long, and stops at 500 whatever the length. For example, if 0.1 nm spans 12
                // pixels, 1 nm spans about 120 and is used.
                double milhas = .1;

                TGIS_Point predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                Point locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));

                if ((locY1.X - y) < 30)
                {
                    milhas = 1;
                    predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                    locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));

                    if ((locY1.X - y) < 30)
                    {
                        milhas = 10;
                        predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                        locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));

                        if ((locY1.X - y) < 30)
                        {
                            milhas = 50;
                            predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                            locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));
                            if ((locY1.X - y) < 30)
                            {
                                milhas = 100;
                                predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                                locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));
                                if ((locY1.X - y) < 30)
                                {
                                    milhas = 500;
                                    predictedY1Point = this.GetPredictionPoint(locp, milhas, Math.PI / 2, 1);
                                    locY1 = (this.GisMapViewer.MapToScreen(predictedY1Point));
                                }
                            }
                        }
                    }
                }

                // The bar is centred on the visible width; a width of 712 and a 120-pixel bar give
                // begin 296 and finish 416. The black and white backgrounds run about 100 pixels
                // past finish to hold the label drawn at finish + 10.
                int begin = (int)(this.grid.VisibleClipBounds.Width * 0.5) - ((locY1.X - y) / 2);
                int finish = (int)(this.grid.VisibleClipBounds.Width * 0.5) + ((locY1.X - y) / 2);
                pen.Width = 22;
                pen.Color = Color.Black;
                grid.DrawLine(pen, begin - 6, x, finish + 101, x);

                pen.Width = 20;
                pen.Color = Color.White;
                grid.DrawLine(pen, begin - 5, x, finish + 100, x);

                pen.Width = 7;
                pen.Color = Color.Black;
                grid.DrawLine(pen, begin, x, finish, x);

                pen.Width = 3;
                pen.Color = Color.DodgerBlue;
                grid.DrawLine(pen, begin + 2, x, finish - 2, x);

                // The label reads, for example, "1 milha(s)" for the 1 nm case, and sits 9 pixels
                // above the Y of the converted point.
                grid.DrawString(milhas + " milha(s)", drawFont2, drawBrush, finish + 10, (locY1.Y - 9));
            }
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when disposing is true and it exists; the
            // base control then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Designer

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TatukGIS.NDK.TGIS_CSUnknownCoordinateSystem tgiS_CSUnknownCoordinateSystem1 = new TatukGIS.NDK.TGIS_CSUnknownCoordinateSystem();
            this.panelLocateMouse = new System.Windows.Forms.Panel();
            this.labelLongitude = new System.Windows.Forms.Label();
            this.labelLatitude = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxMouse = new System.Windows.Forms.PictureBox();
            this.gisMap = new TatukGIS.NDK.TGIS_ViewerWnd();
            this.panelLocateMouse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMouse)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLocateMouse
            // 
            this.panelLocateMouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLocateMouse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.panelLocateMouse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLocateMouse.Controls.Add(this.labelLongitude);
            this.panelLocateMouse.Controls.Add(this.labelLatitude);
            this.panelLocateMouse.Controls.Add(this.label1);
            this.panelLocateMouse.Controls.Add(this.label2);
            this.panelLocateMouse.Controls.Add(this.pictureBoxMouse);
            this.panelLocateMouse.Location = new System.Drawing.Point(536, 482);
            this.panelLocateMouse.Name = "panelLocateMouse";
            this.panelLocateMouse.Size = new System.Drawing.Size(162, 42);
            this.panelLocateMouse.TabIndex = 1;
            // 
            // labelLongitude
            // 
            this.labelLongitude.CausesValidation = false;
            this.labelLongitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLongitude.Location = new System.Drawing.Point(76, 22);
            this.labelLongitude.Name = "labelLongitude";
            this.labelLongitude.Size = new System.Drawing.Size(81, 15);
            this.labelLongitude.TabIndex = 6;
            this.labelLongitude.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelLatitude
            // 
            this.labelLatitude.CausesValidation = false;
            this.labelLatitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLatitude.Location = new System.Drawing.Point(76, 6);
            this.labelLatitude.Name = "labelLatitude";
            this.labelLatitude.Size = new System.Drawing.Size(81, 16);
            this.labelLatitude.TabIndex = 5;
            this.labelLatitude.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.CausesValidation = false;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(40, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lat.:";
            // 
            // label2
            // 
            this.label2.CausesValidation = false;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(40, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Lon.:";
            // 
            // pictureBoxMouse
            // 
            this.pictureBoxMouse.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxMouse.Name = "pictureBoxMouse";
            this.pictureBoxMouse.Size = new System.Drawing.Size(37, 34);
            this.pictureBoxMouse.TabIndex = 4;
            this.pictureBoxMouse.TabStop = false;
            // 
            // gisMap
            // 
            this.gisMap.BackColor = System.Drawing.SystemColors.Control;
            this.gisMap.BigExtentMargin = -10;
            this.gisMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gisMap.CodePage = 0;
            this.gisMap.Copyright = "TatukGIS Developer Kernel. $Rev: 8295 $ $Copyright (c)1997-2000 TATUK, (c)2000-2009" +
    " TatukGIS. ALL RIGHTS RESERVED. $";
            tgiS_CSUnknownCoordinateSystem1.DescriptionEx = null;
            tgiS_CSUnknownCoordinateSystem1.ReversedCoordinates = false;
            this.gisMap.CS = tgiS_CSUnknownCoordinateSystem1;
            this.gisMap.Cursor = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForDrag = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForEdit = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForSelect = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForUserDefined = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForZoom = System.Windows.Forms.Cursors.Default;
            this.gisMap.CursorForZoomEx = System.Windows.Forms.Cursors.Default;
            this.gisMap.Device = TatukGIS.NDK.TGIS_Device.GDI;
            this.gisMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gisMap.FullPaint = true;
            this.gisMap.GDIType = TatukGIS.NDK.TGIS_GdiType.Landscape;
            this.gisMap.Location = new System.Drawing.Point(0, 0);
            this.gisMap.MinZoomSize = -5;
            this.gisMap.Mode = TatukGIS.NDK.TGIS_ViewerMode.gisPan;
            this.gisMap.MultiUserMode = TatukGIS.NDK.TGIS_MultiUser.Server;
            this.gisMap.Name = "gisMap";
            this.gisMap.OutCodePage = 0;
            this.gisMap.PrinterModeForceBitmap = false;
            this.gisMap.PrinterTileSize = 512;
            this.gisMap.PrintFooter = ((string)(null));
            this.gisMap.PrintFooterFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gisMap.PrintFooterFontColor = System.Drawing.SystemColors.WindowText;
            this.gisMap.PrintSubtitle = ((string)(null));
            this.gisMap.PrintSubtitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gisMap.PrintSubtitleFontColor = System.Drawing.SystemColors.WindowText;
            this.gisMap.PrintTitle = ((string)(null));
            this.gisMap.PrintTitleFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gisMap.PrintTitleFontColor = System.Drawing.SystemColors.WindowText;
            this.gisMap.RotationAngle = 0;
            this.gisMap.ScaleAsFloat = 1;
            this.gisMap.ScaleAsText = "1:1";
            this.gisMap.SelectionColor = System.Drawing.Color.White;
            this.gisMap.SelectionPattern = ((System.Drawing.Bitmap)(null));
            this.gisMap.SelectionTransparency = 100;
            this.gisMap.SelectionWidth = 100;
            this.gisMap.Size = new System.Drawing.Size(712, 537);
            this.gisMap.TabIndex = 2;
            this.gisMap.TabStop = true;
            this.gisMap.TemporaryScaleInternal = 0;
            this.gisMap.ViewportOffset = new System.Drawing.Point(0, 0);
            this.gisMap.Zoom = 0;
            this.gisMap.ZoomEx = 0;
            // 
            // InterfaceGISControl
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.panelLocateMouse);
            this.Controls.Add(this.gisMap);
            this.Name = "InterfaceGISControl";
            this.Size = new System.Drawing.Size(712, 537);
            this.Load += new System.EventHandler(this.InterfaceGISControl_Load);
            this.panelLocateMouse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMouse)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel holding the cursor coordinate labels; ShowMousePosition and HideMousePosition
        /// toggle its visibility.
        /// </summary>
        private System.Windows.Forms.Panel panelLocateMouse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelLongitude;
        private System.Windows.Forms.Label labelLatitude;
        private System.Windows.Forms.PictureBox pictureBoxMouse;
        /// <summary>
        /// The viewer window; Load stores it in GisMapViewer, so both names refer to the same
        /// viewer.
        /// </summary>
        private TatukGIS.NDK.TGIS_ViewerWnd gisMap;
        #endregion
    }

}
