// Stand-in for the Rhino host API (RhinoCommon): a Brep made of planar polygon faces (what boxes, plane surfaces
// and planar extrusions give), with real bounding boxes, faces, areas and volumes. What needs a NURBS kernel
// (booleans, sweeps, lofts, pipes, contours) is not rebuilt and gives null.
using Rhino.DocObjects;

namespace Rhino.Geometry;

public enum LoftType { Normal, Loose, Tight, Straight, Uniform }

public enum PipeCapMode { None, Flat, Round }

public sealed class BrepFace
{
    internal readonly Polyline Loop;

    internal BrepFace(IEnumerable<Point3d> loop) => Loop = new Polyline(loop);

    /// <summary>
    /// This is always false in this stub, while RhinoCommon reports whether the face is flipped
    /// against its surface.
    /// </summary>
    public bool OrientationIsReversed => false;

    internal Vector3d NewellNormal()
    {
        var n = Vector3d.Zero;
        for (int i = 0; i < Loop.Count; i++)
            n += Vector3d.CrossProduct(new Vector3d(Loop[i].X, Loop[i].Y, Loop[i].Z), new Vector3d(Loop[(i + 1) % Loop.Count].X, Loop[(i + 1) % Loop.Count].Y, Loop[(i + 1) % Loop.Count].Z));
        return n / 2;
    }

    internal double Area => NewellNormal().Length;

    public bool TryGetPlane(out Plane plane, double tolerance)
    {
        plane = new Plane(Loop[0], NewellNormal());
        var fitted = plane;
        return Loop.All(p => Math.Abs(fitted.DistanceTo(p)) <= tolerance);
    }

    public BoundingBox GetBoundingBox(bool accurate) => new(Loop);

    /// <summary>
    /// The new Brep shares this face rather than copying it, so transforming the copy moves the
    /// original too. RhinoCommon returns an independent duplicate.
    /// </summary>
    public Brep DuplicateFace(bool duplicateMeshes) => new([this]);

    public BrepLoop OuterLoop => new(this);

    /// <summary>
    /// This is always 0 to 1 here, while RhinoCommon gives the face's real parameter domain.
    /// </summary>
    public Interval Domain(int direction) => new(0, 1);

    /// <summary>
    /// The u and v arguments are ignored, so every point gets the face's unit Newell normal.
    /// RhinoCommon evaluates at the given parameters.
    /// </summary>
    public Vector3d NormalAt(double u, double v)
    {
        var n = NewellNormal();
        n.Unitize();
        return n;
    }

    public Brep? CreateExtrusion(Curve pathCurve, bool cap) => null;
}

public sealed class BrepVertex(Point3d location)
{
    public Point3d Location => location;
}

public sealed class BrepLoop(BrepFace face)
{
    public Curve To3dCurve() => new PolylineCurve(face.Loop.Append(face.Loop[0]));
}

public sealed class BrepFaceList(List<BrepFace> faces) : IEnumerable<BrepFace>
{
    public int Count => faces.Count;
    public BrepFace this[int index] => faces[index];
    public IEnumerator<BrepFace> GetEnumerator() => faces.GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

public class Brep : GeometryBase
{
    private readonly List<BrepFace> faces;

    /// <summary>Faces are polygons whose points run counter-clockwise seen from outside.</summary>
    internal Brep(IEnumerable<BrepFace> faces) => this.faces = faces.ToList();

    public override ObjectType ObjectType => ObjectType.Brep;

    public BrepFaceList Faces => new(faces);

    public IEnumerable<BrepVertex> Vertices => faces.SelectMany(f => f.Loop).DistinctBy(Round).Select(p => new BrepVertex(p));

    /// <summary>Closed when every edge is shared by exactly two faces.</summary>
    public bool IsSolid => faces.Count > 0 && Edges().GroupBy(e => Key(e.a, e.b)).All(g => g.Count() == 2);

    private IEnumerable<(Point3d a, Point3d b)> Edges() =>
        faces.SelectMany(f => f.Loop.Select((p, i) => (p, f.Loop[(i + 1) % f.Loop.Count])));

    private static string Key(Point3d a, Point3d b)
    {
        string ka = Round(a), kb = Round(b);
        return string.CompareOrdinal(ka, kb) < 0 ? ka + "|" + kb : kb + "|" + ka;
    }

    private static string Round(Point3d p) => FormattableString.Invariant($"{Math.Round(p.X, 6)},{Math.Round(p.Y, 6)},{Math.Round(p.Z, 6)}");

    internal double Area => faces.Sum(f => f.Area);

    /// <summary>Signed volume by the divergence theorem, positive for outward faces.</summary>
    internal double Volume => faces.Sum(f => Enumerable.Range(1, f.Loop.Count - 2).Sum(i =>
        new Vector3d(f.Loop[0].X, f.Loop[0].Y, f.Loop[0].Z) * Vector3d.CrossProduct(new Vector3d(f.Loop[i].X, f.Loop[i].Y, f.Loop[i].Z), new Vector3d(f.Loop[i + 1].X, f.Loop[i + 1].Y, f.Loop[i + 1].Z)) / 6));

    public override BoundingBox GetBoundingBox(bool accurate) => new(faces.SelectMany(f => f.Loop));

    public override bool Transform(Transform xform)
    {
        foreach (var face in faces)
            for (int i = 0; i < face.Loop.Count; i++) face.Loop[i] = xform * face.Loop[i];
        return true;
    }

    internal override object MemberwiseCloneDeep() => new Brep(faces.Select(f => new BrepFace(f.Loop)));

    /// <summary>Closes each planar loop of naked edges with a face; null when there is none to close.</summary>
    public Brep? CapPlanarHoles(double tolerance)
    {
        var naked = Edges().GroupBy(e => Key(e.a, e.b)).Where(g => g.Count() == 1).Select(g => g.First()).ToList();
        var caps = new List<BrepFace>();
        while (naked.Count > 0)
        {
            var loop = new List<Point3d> { naked[0].b, naked[0].a };
            naked.RemoveAt(0);
            while (true)
            {
                int next = naked.FindIndex(e => e.b.DistanceTo(loop[^1]) <= tolerance);
                if (next < 0) break;
                loop.Add(naked[next].a);
                naked.RemoveAt(next);
            }
            if (loop[^1].DistanceTo(loop[0]) > tolerance) return null;
            loop.RemoveAt(loop.Count - 1);
            var cap = new BrepFace(loop);
            if (!cap.TryGetPlane(out _, tolerance)) return null;
            caps.Add(cap);
        }
        return caps.Count == 0 ? null : new Brep(faces.Select(f => new BrepFace(f.Loop)).Concat(caps));
    }

    public static Brep[]? CreateBooleanUnion(IEnumerable<Brep> breps, double tolerance) => null;
    public static Brep[]? CreateBooleanDifference(IEnumerable<Brep> firstSet, IEnumerable<Brep> secondSet, double tolerance) => null;
    public static Brep[]? CreateFromLoft(IEnumerable<Curve> curves, Point3d start, Point3d end, LoftType loftType, bool closed) => null;
    public static Brep[]? CreateFromSweep(Curve rail, Curve shape, bool closed, double tolerance) => null;
    public static Brep[]? CreatePipe(Curve rail, double radius, bool localBlending, PipeCapMode cap, bool fitRail, double absoluteTolerance, double angleToleranceRadians) => null;
    public static Curve[]? CreateContourCurves(Brep brep, Point3d start, Point3d end, double interval) => null;
}

public struct Box(Plane plane, Interval x, Interval y, Interval z)
{
    public Brep ToBrep()
    {
        var p = plane;
        Point3d C(double u, double v, double w) => p.PointAt(u, v, w);
        double x0 = x.Min, x1 = x.Max, y0 = y.Min, y1 = y.Max, z0 = z.Min, z1 = z.Max;
        return new Brep(new[]
        {
            new BrepFace([C(x0, y0, z0), C(x0, y1, z0), C(x1, y1, z0), C(x1, y0, z0)]),
            new BrepFace([C(x0, y0, z1), C(x1, y0, z1), C(x1, y1, z1), C(x0, y1, z1)]),
            new BrepFace([C(x0, y0, z0), C(x1, y0, z0), C(x1, y0, z1), C(x0, y0, z1)]),
            new BrepFace([C(x1, y0, z0), C(x1, y1, z0), C(x1, y1, z1), C(x1, y0, z1)]),
            new BrepFace([C(x1, y1, z0), C(x0, y1, z0), C(x0, y1, z1), C(x1, y1, z1)]),
            new BrepFace([C(x0, y1, z0), C(x0, y0, z0), C(x0, y0, z1), C(x0, y1, z1)]),
        });
    }
}

public abstract class Surface : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.Surface;

    public abstract Brep ToBrep();

    public override BoundingBox GetBoundingBox(bool accurate) => ToBrep().GetBoundingBox(accurate);

    /// <summary>The profile swept straight along a direction; a curve that is not a polyline is taken at 64 points.</summary>
    public static Surface? CreateExtrusion(Curve profile, Vector3d direction) => new Extrusion(profile, direction);
}

public sealed class PlaneSurface(Plane plane, Interval x, Interval y) : Surface
{
    private Plane plane = plane;

    public override Brep ToBrep() => new([new BrepFace([plane.PointAt(x.T0, y.T0), plane.PointAt(x.T1, y.T0), plane.PointAt(x.T1, y.T1), plane.PointAt(x.T0, y.T1)])]);

    public override bool Transform(Transform xform) => plane.Transform(xform);

    internal override object MemberwiseCloneDeep() => new PlaneSurface(plane, x, y);
}

public class Extrusion : Surface
{
    private readonly Curve profile;
    private readonly Vector3d direction;

    internal Extrusion(Curve profile, Vector3d direction)
    {
        this.profile = profile.DuplicateCurve();
        this.direction = direction;
    }

    public override ObjectType ObjectType => ObjectType.Extrusion;

    public Brep ToBrep(bool splitKinkyFaces) => ToBrep();

    /// <summary>An extrusion keeps no render mesh of its own here.</summary>
    public Mesh? GetMesh(MeshType meshType) => null;

    public override Brep ToBrep()
    {
        var points = profile.TryGetPolyline(out var polyline) ? polyline.ToList()
            : Enumerable.Range(0, 65).Select(i => profile.PointAt(profile.Domain.ParameterAt(i / 64.0))).ToList();
        return new Brep(Enumerable.Range(0, points.Count - 1).Select(i =>
            new BrepFace([points[i], points[i + 1], points[i + 1] + direction, points[i] + direction])));
    }

    public override bool Transform(Transform xform) => profile.Transform(xform);

    internal override object MemberwiseCloneDeep() => new Extrusion(profile, direction);
}

public sealed class AreaMassProperties
{
    public double Area { get; private init; }

    /// <summary>
    /// The four flags are ignored and only the area is filled, while RhinoCommon computes the
    /// moments that are asked for.
    /// </summary>
    public static AreaMassProperties? Compute(Brep brep, bool area, bool firstMoments, bool secondMoments, bool productMoments) => new() { Area = brep.Area };

    /// <summary>The area inside a closed planar curve; null for an open or non-planar one.</summary>
    public static AreaMassProperties? Compute(Curve closedPlanarCurve)
    {
        if (!closedPlanarCurve.IsClosed || !closedPlanarCurve.TryGetPlane(out _, 1e-6)) return null;
        return new() { Area = new BrepFace(closedPlanarCurve.Samples()).Area };
    }
}

public sealed class VolumeMassProperties
{
    public double Volume { get; private init; }

    public static VolumeMassProperties? Compute(Brep brep, bool volume, bool firstMoments, bool secondMoments, bool productMoments) =>
        brep.IsSolid ? new() { Volume = brep.Volume } : null;
}
