// Stand-in for the Rhino host API (RhinoCommon): point objects, point clouds, text dots, hatches and SubDs, kept as
// the values they were made from. What needs the host's kernel (SubD surfaces, hatch fills) is not rebuilt.
using Rhino.DocObjects;

namespace Rhino.Geometry;

public struct Point2d(double x, double y)
{
    public double X { get; set; } = x;
    public double Y { get; set; } = y;
}

public sealed class Point(Point3d location) : GeometryBase
{
    public Point3d Location { get; set; } = location;
    public override ObjectType ObjectType => ObjectType.Point;
    public override BoundingBox GetBoundingBox(bool accurate) => new(Location, Location);
    public override bool Transform(Transform xform) { Location = xform * Location; return true; }
    internal override object MemberwiseCloneDeep() => new Point(Location);
}

public sealed class PointCloud(IEnumerable<Point3d> points) : GeometryBase
{
    private readonly List<Point3d> points = points.ToList();
    public override ObjectType ObjectType => ObjectType.PointSet;
    public override BoundingBox GetBoundingBox(bool accurate) => new(points);
    public override bool Transform(Transform xform) { for (int i = 0; i < points.Count; i++) points[i] = xform * points[i]; return true; }
    internal override object MemberwiseCloneDeep() => new PointCloud(points);
}

public sealed class TextDot(string text, Point3d location) : GeometryBase
{
    public string Text { get; set; } = text;
    public Point3d Point { get; set; } = location;
    public override ObjectType ObjectType => ObjectType.TextDot;
    public override BoundingBox GetBoundingBox(bool accurate) => new(Point, Point);
    public override bool Transform(Transform xform) { Point = xform * Point; return true; }
    internal override object MemberwiseCloneDeep() => new TextDot(Text, Point);
}

public sealed class Hatch : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.Hatch;
    public override BoundingBox GetBoundingBox(bool accurate) => BoundingBox.Empty;
    /// <summary>
    /// Transform always returns false and moves nothing in this stub, unlike RhinoCommon, where a
    /// hatch is transformed and true is returned.
    /// </summary>
    public override bool Transform(Transform xform) => false;
    internal override object MemberwiseCloneDeep() => new Hatch();
}

public sealed class SubD : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.SubD;
    public override BoundingBox GetBoundingBox(bool accurate) => BoundingBox.Empty;
    public override bool Transform(Transform xform) => false;
    internal override object MemberwiseCloneDeep() => new SubD();
}
