// Stand-in for the Rhino host API (RhinoCommon): views, viewports and display conduits. Nothing is drawn here:
// a viewport keeps the box it was zoomed to, and conduits are only switched on and off.
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
    public enum PointStyle { Simple = 1, RoundSimple = 5 }

    public sealed class RhinoViewport(string name)
    {
        public string Name => name;

        /// <summary>
        /// Fixed at 800 by 600 here; in Rhino this is the size of the viewport's window.
        /// </summary>
        public Rectangle Bounds { get; } = new(0, 0, 800, 600);

        /// <summary>The box the viewport was last zoomed to.</summary>
        public BoundingBox ZoomedTo { get; private set; } = BoundingBox.Empty;

        public bool ZoomBoundingBox(BoundingBox box)
        {
            ZoomedTo = box;
            return true;
        }
    }

    public sealed class RhinoView(string name)
    {
        public RhinoViewport ActiveViewport { get; } = new(name);

        public Rectangle ClientRectangle => ActiveViewport.Bounds;

        /// <summary>Nothing is rendered here, so there is no picture.</summary>
        public Bitmap? CaptureToBitmap(Size size, bool grid, bool worldAxes, bool cplaneAxes) => null;
    }

    public sealed class DisplayMaterial(Color diffuse);

    /// <summary>
    /// Every draw call is ignored here; RhinoCommon draws into the viewport.
    /// </summary>
    public sealed class DisplayPipeline
    {
        public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified, int height) { }
        public void Draw2dRectangle(Rectangle rectangle, Color strokeColor, int thickness, Color fillColor) { }
        public void DrawMeshFalseColors(Mesh mesh) { }
        public void DrawMeshShaded(Mesh mesh, DisplayMaterial material) { }
        public void DrawPolyline(IEnumerable<Point3d> polyline, Color color, int thickness) { }
        public void DrawPoints(IEnumerable<Point3d> points, PointStyle style, int radius, Color color) { }
    }

    public class DrawEventArgs : EventArgs
    {
        public DisplayPipeline Display { get; } = new();
        public RhinoViewport Viewport { get; } = new("");
    }

    public sealed class CalculateBoundingBoxEventArgs : DrawEventArgs
    {
        public BoundingBox BoundingBox { get; private set; } = BoundingBox.Empty;

        public void IncludeBoundingBox(BoundingBox box)
        {
            var union = BoundingBox;
            union.Union(box);
            BoundingBox = union;
        }
    }

    public abstract class DisplayConduit
    {
        public bool Enabled { get; set; }

        protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }
        protected virtual void PostDrawObjects(DrawEventArgs e) { }
        protected virtual void DrawForeground(DrawEventArgs e) { }
    }
}

namespace Rhino.Render
{
    public sealed class Sun
    {
        public bool Enabled { get; set; }
        public bool ManualControlOn { get; set; }
        public double Azimuth { get; set; }
        public double Altitude { get; set; }
    }
}
