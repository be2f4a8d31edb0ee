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
}

public sealed class MeshVertexList : List<Point3f>
{
    public int Add(Point3d point) => Add(point.X, point.Y, point.Z);

    public Point3f[] ToPoint3fArray() => ToArray();

    public int Add(double x, double y, double z)
    {
        base.Add(new Point3f((float)x, (float)y, (float)z));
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

public sealed class MeshVertexNormalList(Mesh mesh) : List<Vector3f>
{
    /// <summary>Each vertex normal is the unit sum of the normals of the faces around it.</summary>
    public bool ComputeNormals()
    {
        var sums = new Vector3d[mesh.Vertices.Count];
        foreach (var f in mesh.Faces)
        {
            Point3d a = mesh.Vertices[f.A], b = mesh.Vertices[f.B], c = mesh.Vertices[f.C];
            var n = Vector3d.CrossProduct(b - a, c - a);
            foreach (var i in f.IsQuad ? new[] { f.A, f.B, f.C, f.D } : [f.A, f.B, f.C]) sums[i] += n;
        }
        Clear();
        foreach (var n in sums)
        {
            var unit = n;
            unit.Unitize();
            Add(new Vector3f((float)unit.X, (float)unit.Y, (float)unit.Z));
        }
        return true;
    }
}

public sealed class MeshVertexColorList : List<System.Drawing.Color>
{
}

public enum MeshType { Default = 0, Render = 1, Analysis = 2, Preview = 3, Any = 4 }

public enum MeshingParameterStyle { None = 0, Fast = 1, Quality = 2 }

public sealed class MeshingParameters
{
    public static MeshingParameters FastRenderMesh { get; } = new();
}

public class Mesh : GeometryBase
{
    public override ObjectType ObjectType => ObjectType.Mesh;
    public MeshVertexList Vertices { get; } = new();
    public MeshFaceList Faces { get; } = new();
    public MeshVertexNormalList Normals { get; }
    public MeshVertexColorList VertexColors { get; } = new();

    public Mesh() => Normals = new MeshVertexNormalList(this);

    public Mesh DuplicateMesh() => (Mesh)MemberwiseCloneDeep();

    /// <summary>Adds another mesh's vertices, faces, normals and colours after this one's.</summary>
    public void Append(Mesh other)
    {
        int offset = Vertices.Count;
        Vertices.AddRange(other.Vertices);
        Faces.AddRange(other.Faces.Select(f => new MeshFace(f.A + offset, f.B + offset, f.C + offset, f.D + offset)));
        Normals.AddRange(other.Normals);
        VertexColors.AddRange(other.VertexColors);
    }

    /// <summary>Nothing is left unreferenced by the operations here, so there is nothing to remove.</summary>
    public bool Compact() => true;

    /// <summary>Each planar face of the Brep as a fan of triangles.</summary>
    public static Mesh[]? CreateFromBrep(Brep brep, MeshingParameters meshingParameters) =>
        brep.Faces.Select(face =>
        {
            var mesh = new Mesh();
            foreach (var p in face.Loop) mesh.Vertices.Add(p);
            for (int i = 1; i + 1 < face.Loop.Count; i++) mesh.Faces.AddFace(0, i, i + 1);
            return mesh;
        }).ToArray();

    /// <summary>
    /// Always null here; RhinoCommon meshes the SubD at the given density.
    /// </summary>
    public static Mesh? CreateFromSubD(SubD subd, int displayDensity) => null;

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
        copy.VertexColors.AddRange(VertexColors);
        return copy;
    }
}
