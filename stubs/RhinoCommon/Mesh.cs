// Stand-in for the Rhino host API (RhinoCommon): a mesh of vertices, triangle and quad faces, normals and colours.
using Rhino.DocObjects;

namespace Rhino.Geometry;

public struct MeshFace(int a, int b, int c, int d)
{
    public MeshFace(int a, int b, int c) : this(a, b, c, c) { }
    public int A { get; set; } = a;
    public int B { get; set; } = b;
    public int C { get; set; } = c;
    public int D { get; set; } = d;
    public readonly bool IsQuad => C != D;
    public readonly bool IsTriangle => C == D;
}

public sealed class MeshVertexList : List<Point3f>
{
    public int Add(double x, double y, double z)
    {
        Add(new Point3f((float)x, (float)y, (float)z));
        return Count - 1;
    }
}

public sealed class MeshFaceList : List<MeshFace>
{
    public int AddFace(int a, int b, int c)
    {
        Add(new MeshFace(a, b, c));
        return Count - 1;
    }

    public int AddFace(int a, int b, int c, int d)
    {
        Add(new MeshFace(a, b, c, d));
        return Count - 1;
    }
}

public sealed class MeshVertexNormalList : List<Vector3f>
{
}

public class Mesh : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.Mesh;
    public MeshVertexList Vertices { get; } = new();
    public MeshFaceList Faces { get; } = new();
    public MeshVertexNormalList Normals { get; } = new();

    public override BoundingBox GetBoundingBox(bool accurate) => new(Vertices.Select(v => (Point3d)v));

    public override bool Transform(Transform xform)
    {
        for (int i = 0; i < Vertices.Count; i++)
        {
            var p = xform * (Point3d)Vertices[i];
            Vertices[i] = new Point3f((float)p.X, (float)p.Y, (float)p.Z);
        }
        return true;
    }

    internal override object MemberwiseCloneDeep()
    {
        var copy = new Mesh();
        copy.Vertices.AddRange(Vertices);
        copy.Faces.AddRange(Faces);
        copy.Normals.AddRange(Normals);
        return copy;
    }
}
