using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELNETEC.Mobile.GIS;
using GALBEVIK.Communication.Logic.Utilities;
using TatukGIS.NDK;
using Xunit;

namespace GIS.Tests
{
    /// <summary>MainForm's Map menus on a shown map: Portugal (centre and zoom), drag-box Zoom, and Centre on the boat.</summary>
    public class MapTests
    {
        [Fact]
        public void MenusCentreZoomAndCentreOnTheBoat()
        {
            using (var form = new Form())
            {
                var gis = new InterfaceGISControl { Dock = DockStyle.Fill };
                form.Controls.Add(gis);
                form.Show();
                TGIS_ViewerWnd viewer = gis.Controls.OfType<TGIS_ViewerWnd>().Single();
                int cx = viewer.ClientSize.Width / 2, cy = viewer.ClientSize.Height / 2;
                double x = 0, y = 0;
                Action centred = () => // within a pixel (1000 m at this zoom) of the map's middle
                {
                    Assert.InRange(gis.Locate(cx, cy).Longitude - x, -1000, 1000);
                    Assert.InRange(gis.Locate(cx, cy).Latitude - y, -1000, 1000);
                };

                gis.CenterMap(39.27, -12); // menuPortugal_Click
                gis.Zoom(0.001);
                new Mercator().ConvertGeodeticToMercator(39.27, -12, ref x, ref y);
                centred();
                Assert.Equal(100000, gis.Locate(cx + 100, cy).Longitude - gis.Locate(cx, cy).Longitude, 0); // 0.001 pixel per metre

                gis.SwitchDragBoxZoom(); // menuZoom_Click
                Assert.Equal(TGIS_ViewerMode.gisZoomRb, viewer.Mode);
                gis.SwitchDragBoxZoom();

                Func<int> dark = () => // dark pixels on screen, where the grid is drawn after the map's paint
                {
                    viewer.Refresh();
                    Application.DoEvents();
                    using (var shot = new Bitmap(viewer.ClientSize.Width, viewer.ClientSize.Height))
                    {
                        using (var g = Graphics.FromImage(shot))
                            g.CopyFromScreen(viewer.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                        return Enumerable.Range(0, shot.Height).Sum(i => Enumerable.Range(0, shot.Width).Count(j => shot.GetPixel(j, i).GetBrightness() < 0.3));
                    }
                };
                gis.HideGrid(); // menuGrelha_Click, off then on
                int without = dark();
                gis.ShowGrid();
                Assert.InRange(dark(), without + 300, int.MaxValue); // dotted lines and their degree labels

                gis.SetMyCurrentPosition(1, 36.5, -8.5, "", "", 0, 0); // a fix, as NavigationManager gives it
                gis.CenterMap(39.27, -12);
                gis.CenterMapOnMyBoat(); // menuCentrar_Click
                new Mercator().ConvertGeodeticToMercator(36.5, -8.5, ref x, ref y);
                centred();
            }
        }

        [Fact]
        public void DragBoxZoomTakesTwoClicksForEachBox()
        {
            using (var form = new Form())
            {
                var gis = new InterfaceGISControl { Dock = DockStyle.Fill };
                form.Controls.Add(gis);
                form.Show();
                TGIS_ViewerWnd viewer = gis.Controls.OfType<TGIS_ViewerWnd>().Single();
                Action<int, int> click = (x, y) =>
                {
                    foreach (string on in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                };
                gis.CenterMap(39.27, -12); // menuPortugal_Click
                gis.Zoom(0.001);

                gis.SwitchDragBoxZoom(); // menuZoom_Click
                click(100, 200); // a box dragged upward zooms out a little
                click(100, 100);
                Assert.InRange(viewer.Zoom, 0.0005, 0.00099);
                click(100, 100); // first corner
                click(200, 200); // second corner: the box is zoomed to
                double boxed = viewer.Zoom;
                Assert.True(boxed > 0.001, boxed.ToString());
                click(300, 300); // first corner of the next box
                Assert.Equal(boxed, viewer.Zoom);
                click(350, 350);
                Assert.True(viewer.Zoom > boxed * 1.5, viewer.Zoom.ToString());
            }
        }
    }
}
