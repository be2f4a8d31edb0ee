// Stand-in for the Rhino host API (RhinoCommon): points, vectors, planes, transforms, boxes and intervals,
// written from the plug-in's calls, with the real math.
namespace Rhino.Geometry;

public struct Point3d(double x, double y, double z)
{
    public double X { get; set; } = x;
    public double Y { get; set; } = y;
    public double Z { get; set; } = z;
    public static Point3d Origin => new(0, 0, 0);
    /// <summary>
    /// Unset here is NaN in each coordinate and IsValid only rejects NaN; RhinoCommon marks unset
    /// points with RhinoMath.UnsetValue, and its IsValid also rejects unset and infinite
    /// coordinates.
    /// </summary>
    public static Point3d Unset => new(double.NaN, double.NaN, double.NaN);
    public readonly bool IsValid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);
    public readonly double DistanceTo(Point3d other) => (this - other).Length;
    public void Transform(Transform xform) => this = xform * this;
    public static Vector3d operator -(Point3d a, Point3d b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Point3d operator +(Point3d a, Vector3d b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Point3d operator -(Point3d a, Vector3d b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Point3d operator +(Point3d a, Point3d b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Point3d operator *(Point3d a, double s) => new(a.X * s, a.Y * s, a.Z * s);
    public static Point3d operator /(Point3d a, double s) => new(a.X / s, a.Y / s, a.Z / s);
    public static implicit operator Point3d(Point3f p) => new(p.X, p.Y, p.Z);
    public override readonly string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
}

public struct Point3f(float x, float y, float z)
{
    public float X { get; set; } = x;
    public float Y { get; set; } = y;
    public float Z { get; set; } = z;
}

public struct Vector3d(double x, double y, double z)
{
    public double X { get; set; } = x;
    public double Y { get; set; } = y;
    public double Z { get; set; } = z;
    public static Vector3d XAxis => new(1, 0, 0);
    public static Vector3d YAxis => new(0, 1, 0);
    public static Vector3d ZAxis => new(0, 0, 1);
    public static Vector3d Zero => new(0, 0, 0);
    public readonly double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
    public readonly bool IsZero => X == 0 && Y == 0 && Z == 0;
    public readonly bool IsValid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);
    /// <summary>
    /// This stub compares the vector's length with the tolerance, whereas RhinoCommon's IsTiny
    /// tests each component's absolute value against it.
    /// </summary>
    public readonly bool IsTiny(double tolerance = 1e-12) => Length <= tolerance;
    public bool Unitize()
    {
        double length = Length;
        if (length == 0) return false;
        this = this / length;
        return true;
    }
    public bool Reverse()
    {
        this = -this;
        return true;
    }
    public void Transform(Transform xform) => this = xform * this;
    public static Vector3d CrossProduct(Vector3d a, Vector3d b) => new(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    public static Vector3d operator +(Vector3d a, Vector3d b) => new(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => new(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector3d operator -(Vector3d a) => new(-a.X, -a.Y, -a.Z);
    public static Vector3d operator *(Vector3d a, double s) => new(a.X * s, a.Y * s, a.Z * s);
    public static Vector3d operator /(Vector3d a, double s) => new(a.X / s, a.Y / s, a.Z / s);
    public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    public static implicit operator Vector3d(Vector3f v) => new(v.X, v.Y, v.Z);
    public override readonly string ToString() => FormattableString.Invariant($"{X},{Y},{Z}");
}

public struct Vector3f(float x, float y, float z)
{
    public float X { get; set; } = x;
    public float Y { get; set; } = y;
    public float Z { get; set; } = z;
}

public struct Interval(double t0, double t1)
{
    public double T0 { get; set; } = t0;
    public double T1 { get; set; } = t1;
    public readonly double Min => Math.Min(T0, T1);
    public readonly double Max => Math.Max(T0, T1);
    public readonly double Length => T1 - T0;
    public readonly double Mid => (T0 + T1) / 2;
    public readonly double ParameterAt(double normalized) => T0 + normalized * (T1 - T0);
}

public struct Plane
{
    public Plane(Point3d origin, Vector3d xAxis, Vector3d yAxis)
    {
        Origin = origin;
        xAxis.Unitize();
        var z = Vector3d.CrossProduct(xAxis, yAxis);
        z.Unitize();
        XAxis = xAxis;
        YAxis = Vector3d.CrossProduct(z, xAxis);
        ZAxis = z;
    }

    public Plane(Plane other) => this = other;

    public Plane(Point3d origin, Vector3d normal)
    {
        normal.Unitize();
        var x = Math.Abs(normal.Z) > 0.9 ? Vector3d.CrossProduct(Vector3d.YAxis, normal) : Vector3d.CrossProduct(Vector3d.ZAxis, normal);
        this = new Plane(origin, x, Vector3d.CrossProduct(normal, x));
    }

    public Point3d Origin { get; set; }
    public Vector3d XAxis { get; set; }
    public Vector3d YAxis { get; set; }
    public Vector3d ZAxis { get; set; }
    public readonly Vector3d Normal => ZAxis;
    public static Plane WorldXY => new(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
    public readonly Point3d PointAt(double u, double v) => Origin + XAxis * u + YAxis * v;
    public readonly Point3d PointAt(double u, double v, double w) => PointAt(u, v) + ZAxis * w;
    public readonly double DistanceTo(Point3d point) => (point - Origin) * ZAxis;
    public bool Transform(Transform xform)
    {
        var origin = xform * Origin;
        this = new Plane(origin, xform * (Origin + XAxis) - origin, xform * (Origin + YAxis) - origin);
        return true;
    }
}

public struct BoundingBox
{
    public BoundingBox(Point3d min, Point3d max)
    {
        Min = min;
        Max = max;
    }

    public BoundingBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        : this(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ)) { }

    public BoundingBox(IEnumerable<Point3d> points)
    {
        this = Empty;
        foreach (var point in points) Union(point);
    }

    public Point3d Min { get; set; }
    public Point3d Max { get; set; }
    public static BoundingBox Empty => new(new Point3d(1, 1, 1), new Point3d(-1, -1, -1));
    public readonly bool IsValid => Min.X <= Max.X && Min.Y <= Max.Y && Min.Z <= Max.Z;
    public readonly Point3d Center => (Min + Max) / 2;

    public void Union(Point3d point)
    {
        if (!IsValid) { Min = point; Max = point; return; }
        Min = new Point3d(Math.Min(Min.X, point.X), Math.Min(Min.Y, point.Y), Math.Min(Min.Z, point.Z));
        Max = new Point3d(Math.Max(Max.X, point.X), Math.Max(Max.Y, point.Y), Math.Max(Max.Z, point.Z));
    }

    public void Union(BoundingBox other)
    {
        if (!other.IsValid) return;
        Union(other.Min);
        Union(other.Max);
    }

    public readonly Point3d[] GetCorners() =>
    [
        new(Min.X, Min.Y, Min.Z), new(Max.X, Min.Y, Min.Z), new(Max.X, Max.Y, Min.Z), new(Min.X, Max.Y, Min.Z),
        new(Min.X, Min.Y, Max.Z), new(Max.X, Min.Y, Max.Z), new(Max.X, Max.Y, Max.Z), new(Min.X, Max.Y, Max.Z),
    ];
}

/// <summary>A 4x4 affine transform, row-major.</summary>
public struct Transform
{
    /// <summary>
    /// Once this array exists, copies of a Transform share it, so setting an entry through one copy
    /// shows in the others; in RhinoCommon the sixteen entries are plain fields copied with the
    /// struct.
    /// </summary>
    private double[,] m;

    private double[,] M => m ??= new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

    public double this[int row, int column]
    {
        get => M[row, column];
        set => M[row, column] = value;
    }

    /// <summary>
    /// Because the array is created lazily as the identity matrix, a default or new Transform here
    /// already acts as the identity, whereas a new Transform in RhinoCommon has all entries zero.
    /// </summary>
    public static Transform Identity => new();

    public static Transform Translation(Vector3d motion)
    {
        var t = Identity;
        t[0, 3] = motion.X; t[1, 3] = motion.Y; t[2, 3] = motion.Z;
        return t;
    }

    public static Transform Translation(double x, double y, double z) => Translation(new Vector3d(x, y, z));

    public static Transform Scale(Point3d anchor, double factor)
    {
        var t = Identity;
        for (int i = 0; i < 3; i++) t[i, i] = factor;
        t[0, 3] = anchor.X * (1 - factor); t[1, 3] = anchor.Y * (1 - factor); t[2, 3] = anchor.Z * (1 - factor);
        return t;
    }

    /// <summary>Rotation by an angle in radians about an axis through a centre (right hand rule).</summary>
    public static Transform Rotation(double angle, Vector3d axis, Point3d center)
    {
        axis.Unitize();
        double c = Math.Cos(angle), s = Math.Sin(angle), k = 1 - c, x = axis.X, y = axis.Y, z = axis.Z;
        var t = Identity;
        t[0, 0] = c + x * x * k; t[0, 1] = x * y * k - z * s; t[0, 2] = x * z * k + y * s;
        t[1, 0] = y * x * k + z * s; t[1, 1] = c + y * y * k; t[1, 2] = y * z * k - x * s;
        t[2, 0] = z * x * k - y * s; t[2, 1] = z * y * k + x * s; t[2, 2] = c + z * z * k;
        var moved = t * center;
        t[0, 3] = center.X - moved.X; t[1, 3] = center.Y - moved.Y; t[2, 3] = center.Z - moved.Z;
        return t;
    }

    public static Transform operator *(Transform a, Transform b)
    {
        var t = Identity;
        for (int r = 0; r < 4; r++)
            for (int c = 0; c < 4; c++)
                t[r, c] = a[r, 0] * b[0, c] + a[r, 1] * b[1, c] + a[r, 2] * b[2, c] + a[r, 3] * b[3, c];
        return t;
    }

    /// <summary>
    /// The bottom row is never read, so no division by the homogeneous weight happens, unlike
    /// RhinoCommon, which divides by it; affine transforms give the same result either way.
    /// </summary>
    public static Point3d operator *(Transform t, Point3d p) => new(
        t[0, 0] * p.X + t[0, 1] * p.Y + t[0, 2] * p.Z + t[0, 3],
        t[1, 0] * p.X + t[1, 1] * p.Y + t[1, 2] * p.Z + t[1, 3],
        t[2, 0] * p.X + t[2, 1] * p.Y + t[2, 2] * p.Z + t[2, 3]);

    public static Vector3d operator *(Transform t, Vector3d v) => new(
        t[0, 0] * v.X + t[0, 1] * v.Y + t[0, 2] * v.Z,
        t[1, 0] * v.X + t[1, 1] * v.Y + t[1, 2] * v.Z,
        t[2, 0] * v.X + t[2, 1] * v.Y + t[2, 2] * v.Z);
}

public struct Line(Point3d from, Point3d to)
{
    public Point3d From { get; set; } = from;
    public Point3d To { get; set; } = to;
    public readonly double Length => From.DistanceTo(To);
    public readonly Vector3d Direction => To - From;
}

public class Polyline : List<Point3d>
{
    public Polyline() { }
    public Polyline(IEnumerable<Point3d> points) : base(points) { }
    public int SegmentCount => Math.Max(0, Count - 1);
    public Line SegmentAt(int index) => new(this[index], this[index + 1]);
    public IEnumerable<double> SegmentLengths() => Enumerable.Range(0, SegmentCount).Select(i => this[i].DistanceTo(this[i + 1]));
    public BoundingBox BoundingBox => new(this);
    public NurbsCurve ToNurbsCurve() => new PolylineCurve(this).ToNurbsCurve();
}

public struct Circle(Plane plane, double radius)
{
    public Plane Plane { get; set; } = plane;
    public double Radius { get; set; } = radius;
    public readonly Point3d Center => Plane.Origin;
    public readonly NurbsCurve ToNurbsCurve() => new ArcCurve(this).ToNurbsCurve();
}

public struct Rectangle3d(Plane plane, Interval x, Interval y)
{
    public Plane Plane { get; set; } = plane;
    public Interval X { get; set; } = x;
    public Interval Y { get; set; } = y;
    public readonly Point3d Corner(int index) => index switch
    {
        0 => Plane.PointAt(X.T0, Y.T0), 1 => Plane.PointAt(X.T1, Y.T0), 2 => Plane.PointAt(X.T1, Y.T1), _ => Plane.PointAt(X.T0, Y.T1),
    };
    public readonly Polyline ToPolyline() => new([Corner(0), Corner(1), Corner(2), Corner(3), Corner(0)]);
    public readonly NurbsCurve ToNurbsCurve() => ToPolyline().ToNurbsCurve();
}
