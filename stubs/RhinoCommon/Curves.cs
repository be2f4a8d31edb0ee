// Stand-in for the Rhino host API (RhinoCommon): geometry base and curves made from lines, polylines, rectangles
// and circles, with real lengths, points, tangents, planarity and division. Offsets need a NURBS kernel and give null.
using Rhino.DocObjects;

namespace Rhino.Geometry;

public enum CurveOffsetCornerStyle { None, Sharp, Round, Smooth, Chamfer }

public abstract class GeometryBase
{
    public abstract ObjectType ObjectType { get; }
    /// <summary>
    /// Valid here whenever the sampled bounding box is valid; RhinoCommon checks the geometry
    /// itself.
    /// </summary>
    public bool IsValid => GetBoundingBox(true).IsValid;
    public abstract BoundingBox GetBoundingBox(bool accurate);
    public abstract bool Transform(Transform xform);
    public bool Translate(Vector3d motion) => Transform(Rhino.Geometry.Transform.Translation(motion));
    public GeometryBase Duplicate() => (GeometryBase)MemberwiseCloneDeep();
    internal abstract object MemberwiseCloneDeep();
}

public abstract class Curve : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.Curve;
    public abstract Interval Domain { get; }
    public abstract Point3d PointAt(double t);
    public abstract Vector3d TangentAt(double t);
    /// <summary>Length from the domain's start to parameter t.</summary>
    internal abstract double LengthTo(double t);
    /// <summary>Parameter at an arc length from the start.</summary>
    internal abstract double ParameterAtLength(double length);
    internal abstract IEnumerable<Point3d> Samples();

    public Point3d PointAtStart => PointAt(Domain.T0);
    public Point3d PointAtEnd => PointAt(Domain.T1);
    public bool IsClosed => PointAtStart.DistanceTo(PointAtEnd) <= 1e-9;
    public double GetLength() => LengthTo(Domain.T1);
    public double GetLength(Interval subdomain) => LengthTo(subdomain.Max) - LengthTo(subdomain.Min);
    public bool IsPlanar(double tolerance) => TryGetPlane(out _, tolerance);
    public Curve DuplicateCurve() => (Curve)Duplicate();
    /// <summary>
    /// Here this wraps a copy of the curve rather than building a NURBS form, as RhinoCommon does.
    /// </summary>
    public NurbsCurve ToNurbsCurve() => new(DuplicateCurve());

    public virtual bool TryGetPolyline(out Polyline polyline)
    {
        polyline = new Polyline();
        return false;
    }

    public bool TryGetPlane(out Plane plane, double tolerance)
    {
        var points = Samples().ToList();
        var normal = Vector3d.Zero;
        var centre = Point3d.Origin;
        foreach (var p in points) centre += new Vector3d(p.X, p.Y, p.Z) / points.Count;
        for (int i = 0; i < points.Count; i++)
            normal += Vector3d.CrossProduct(points[i] - centre, points[(i + 1) % points.Count] - centre);
        if (normal.IsTiny())
        {
            // A straight curve lies in every plane through it.
            var direction = PointAtEnd - PointAtStart;
            normal = Vector3d.CrossProduct(direction, Math.Abs(direction.Z) < 0.9 * direction.Length ? Vector3d.ZAxis : Vector3d.XAxis);
        }
        plane = normal.IsTiny() ? Plane.WorldXY : new Plane(centre, normal);
        var fitted = plane;
        return points.All(p => Math.Abs(fitted.DistanceTo(p)) <= tolerance);
    }

    public double[]? DivideByLength(double segmentLength, bool includeEnds)
    {
        double total = GetLength();
        if (segmentLength <= 0 || segmentLength > total) return null;
        var result = new List<double>();
        for (double s = includeEnds ? 0 : segmentLength; s <= total + 1e-9; s += segmentLength)
            result.Add(ParameterAtLength(Math.Min(s, total)));
        return result.ToArray();
    }

    public double[]? DivideByCount(int segmentCount, bool includeEnds)
    {
        if (segmentCount < 1) return null;
        double total = GetLength();
        int last = IsClosed ? segmentCount - 1 : segmentCount;
        var result = new List<double>();
        for (int k = 0; k <= last; k++)
            if (includeEnds || (k > 0 && k < segmentCount))
                result.Add(ParameterAtLength(total * k / segmentCount));
        return result.ToArray();
    }

    /// <summary>
    /// Always null here, whatever the arguments, where RhinoCommon computes the offset curves.
    /// </summary>
    public Curve[]? Offset(Plane plane, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle) => null;

    public override BoundingBox GetBoundingBox(bool accurate) => new(Samples());
}

public class PolylineCurve : Curve
{
    protected Polyline points;

    public PolylineCurve(IEnumerable<Point3d> points) => this.points = new Polyline(points);

    public override Interval Domain => new(0, points.Count - 1);
    private int Segment(double t) => Math.Clamp((int)Math.Floor(t), 0, Math.Max(0, points.Count - 2));
    public override Point3d PointAt(double t)
    {
        int i = Segment(t);
        return points[i] + (points[i + 1] - points[i]) * (t - i);
    }
    public override Vector3d TangentAt(double t)
    {
        int i = Segment(t);
        var tangent = points[i + 1] - points[i];
        tangent.Unitize();
        return tangent;
    }
    internal override double LengthTo(double t)
    {
        int i = Segment(t);
        return points.SegmentLengths().Take(i).Sum() + points[i].DistanceTo(points[i + 1]) * (t - i);
    }
    internal override double ParameterAtLength(double length)
    {
        for (int i = 0; i < points.SegmentCount; i++)
        {
            double segment = points[i].DistanceTo(points[i + 1]);
            if (length <= segment || i == points.SegmentCount - 1) return i + (segment > 0 ? Math.Min(length / segment, 1) : 0);
            length -= segment;
        }
        return 0;
    }
    internal override IEnumerable<Point3d> Samples() => IsClosed ? points.Take(points.Count - 1) : points;
    public override bool TryGetPolyline(out Polyline polyline)
    {
        polyline = new Polyline(points);
        return true;
    }
    public override bool Transform(Transform xform)
    {
        for (int i = 0; i < points.Count; i++) points[i] = xform * points[i];
        return true;
    }
    internal override object MemberwiseCloneDeep() => new PolylineCurve(points);
}

public sealed class LineCurve(Point3d from, Point3d to) : PolylineCurve([from, to])
{
    internal override object MemberwiseCloneDeep() => new LineCurve(points[0], points[1]);
}

public sealed class ArcCurve(Circle circle) : Curve
{
    private Circle circle = circle;

    public override Interval Domain => new(0, 2 * Math.PI);
    public override Point3d PointAt(double t) => circle.Plane.PointAt(circle.Radius * Math.Cos(t), circle.Radius * Math.Sin(t));
    public override Vector3d TangentAt(double t) => circle.Plane.XAxis * -Math.Sin(t) + circle.Plane.YAxis * Math.Cos(t);
    internal override double LengthTo(double t) => circle.Radius * t;
    internal override double ParameterAtLength(double length) => length / circle.Radius;
    internal override IEnumerable<Point3d> Samples() => Enumerable.Range(0, 64).Select(i => PointAt(i * Math.PI / 32));
    public override BoundingBox GetBoundingBox(bool accurate)
    {
        Vector3d x = circle.Plane.XAxis, y = circle.Plane.YAxis;
        var r = new Vector3d(Math.Sqrt(x.X * x.X + y.X * y.X), Math.Sqrt(x.Y * x.Y + y.Y * y.Y), Math.Sqrt(x.Z * x.Z + y.Z * y.Z)) * circle.Radius;
        return new BoundingBox(circle.Center - r, circle.Center + r);
    }
    public override bool Transform(Transform xform)
    {
        var plane = circle.Plane;
        plane.Transform(xform);
        circle = new Circle(plane, circle.Radius);
        return true;
    }
    internal override object MemberwiseCloneDeep() => new ArcCurve(circle);
}

/// <summary>Holds the curve it was made from and answers as that curve does.</summary>
public sealed class NurbsCurve(Curve shape) : Curve
{
    public override Interval Domain => shape.Domain;
    public override Point3d PointAt(double t) => shape.PointAt(t);
    public override Vector3d TangentAt(double t) => shape.TangentAt(t);
    internal override double LengthTo(double t) => shape.GetLength(new Interval(shape.Domain.T0, t));
    internal override double ParameterAtLength(double length) => shape.ParameterAtLength(length);
    internal override IEnumerable<Point3d> Samples() => shape.Samples();
    public override bool TryGetPolyline(out Polyline polyline) => shape.TryGetPolyline(out polyline);
    public override BoundingBox GetBoundingBox(bool accurate) => shape.GetBoundingBox(accurate);
    public override bool Transform(Transform xform) => shape.Transform(xform);
    internal override object MemberwiseCloneDeep() => new NurbsCurve(shape.DuplicateCurve());
}
