/*
 * Tests InterfaceGISControl hosted in a shown form. The constructor builds a square economic zone
 * with ID 7 and builds the fishing-area layers from it after the form shows. xUnit builds a new
 * instance for each test, so each test gets its own form, control and zone, and Dispose frees the
 * form. The tests cover finding the areas that hold a point, the distance to an area, route points
 * on the map, and navigation events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.Mobile;
using BELNETEC.Mobile.GIS;
using GALBEVIK.Communication.Logic.Utilities;
using TatukGIS.NDK;
using Xunit;

namespace GIS.Tests
{
    /// <summary>
    /// The map as MainForm uses it: a shown form holding the control, with one economic zone from 38N to 40N and 12W to 10W.
    /// </summary>
    public class InterfaceGISControlTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly InterfaceGISControl gis = new InterfaceGISControl();
        private readonly Area zone = new AreaEconomicZone(7, "PRT", "ZEE Portugal", null) { DrawOnGIS = true, NeedsReport = true };

        public InterfaceGISControlTests()
        {
            // The corners run around the square in order: 38N 12W, 40N 12W, 40N 10W, 38N 10W.
            foreach (double[] v in new[] { new[] { 38.0, -12.0 }, new[] { 40.0, -12.0 }, new[] { 40.0, -10.0 }, new[] { 38.0, -10.0 } })
                zone.AddAreaPoint(new AreaPoint { Latitude = v[0], Longitude = v[1] });
            form.Controls.Add(gis);
            form.Show();
            gis.ConstructFishingAreasLayers(new List<Area> { zone });
        }

        public void Dispose() { form.Dispose(); }

        [Fact]
        public void AreasOnCoordinatesFindsTheAreaThatHoldsThePointAndNoneOutside()
        {
            List<AreaInfo> inside = gis.AreasOnCoordinates(39, -11);

            // 39N 11W lies inside the square; 39N 8W lies 2 degrees east of it and matches no
            // area.
            Assert.Equal(new[] { 7 }, inside.Select(a => a.id));
            Assert.Equal(AreaType.EconomicZone, inside[0].type);
            Assert.Empty(gis.AreasOnCoordinates(39, -8));
        }

        [Fact]
        public void GetDistanceToAreaMeasuresToTheNearestEdge()
        {
            // The nearest point of the area to 39.5N 9W is 39.5N 10W on its east edge; the result is in map units times
            // 0.539956803, as GetDistancePointToLine computes it.
            Mercator mercator = new Mercator();
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            // Both points share 39.5N, so their Mercator y values match and only the x difference
            // measures the east-edge distance.
            mercator.ConvertGeodeticToMercator(39.5, -9, ref x1, ref y1);
            mercator.ConvertGeodeticToMercator(39.5, -10, ref x2, ref y2);

            // The last argument compares to 3 decimal places.
            Assert.Equal(Math.Abs(x1 - x2) * 0.539956803, gis.GetDistanceToArea(39.5, -9, zone), 3);
        }

        [Fact]
        public void RoutePointsAreAddedToTheRouteLayer()
        {
            gis.SetMyCurrentRoute(new List<RoutePoint>
            {
                new RoutePoint(39, -8, DateTime.Now, 1) { PointOrder = 1 },
                new RoutePoint(39.2, -8.3, DateTime.Now, 1) { PointOrder = 2 },
            });
            TGIS_ViewerWnd map = gis.Controls.OfType<TGIS_ViewerWnd>().Single();
            // Centres the map on a point, then selects at the viewer's centre pixel, so selection
            // happens at the projected position of that point.
            Func<double, double, GISSelectedObject> selectAt = (lat, lon) =>
            {
                gis.CenterMap(lat, lon);
                return gis.Select(map.ClientSize.Width / 2, map.ClientSize.Height / 2);
            };

            foreach (var point in new[] { new { Order = 1, Lat = 39.0, Lon = -8.0 }, new { Order = 2, Lat = 39.2, Lon = -8.3 } })
            {
                GISSelectedObject selected = selectAt(point.Lat, point.Lon);
                Assert.Equal(GISSelectedObject.selectedObjectType.Point, selected.GetObjectType());
                // The selected object's ID is the route point's PointOrder.
                Assert.Equal(point.Order, selected.GetObjectID());
            }
            // No route point lies at 39.1N 7W, so nothing is selected.
            Assert.Null(selectAt(39.1, -7));
        }

        [Fact]
        public void NavigationEventsWarnOfAnEntryThenReportEntryAndExit()
        {
            Func<double, double, double, NavigationEvent.EventType[]> report = (lat, lon, speed) =>
                gis.CalculateAllNavigationEvents(new Interface.GPS_Report(lat, lon, speed, 270, "", "", "", DateTime.Now, 8, 5))
                    .Cast<NavigationEvent>().Select(e => { Assert.Equal(7, e.GetRelatedAreaID()); return e.GetEventType(); }).ToArray();

            // At 10 knots the 12-hour circle (120 nm) reaches the zone 1.5 degrees west, the 6-hour one (60 nm) does not.
            Assert.Equal(new[] { NavigationEvent.EventType.EntryAreaWarning }, report(39, -8.5, 10));
            // At speed 0 inside the zone, the result is an entry and not a warning.
            Assert.Equal(new[] { NavigationEvent.EventType.EntryArea }, report(39, -11, 0));
            // Moving out to 8W after being inside gives an exit. The first call, at 8.5W, gave no
            // exit, so the control carries state from one report to the next.
            Assert.Equal(new[] { NavigationEvent.EventType.ExitArea }, report(39, -8, 0));
        }
    }
}
