/*
 * Converts a document's layers and objects into one packed binary of triangle meshes plus metadata
 * describing it. BuildMeshPack gathers layer info, enumerates objects under the selection and
 * visibility filters, and turns each object into a MeshPackItem via EnumerateRhinoObjectRecords
 * and ConvertToMesh. It then writes vertices, triangle indices and optional normals into a single
 * BinaryBufferWriter, keeping the returned record handles in each mesh DTO. The buffer bytes are
 * returned beside the metadata, which carries their length. A process-wide counter that only
 * RecordExport increments is reported as text in that metadata.
 */
namespace AgentBridge;

using VelreLix.Rhino.Bridge;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.FileIO;

public static class MeshPackExporter
{
    /// <summary>
    /// Shared across all calls. It is incremented atomically by RecordExport and reported through
    /// ExportCountText in each mesh pack's metadata.
    /// </summary>
    private static long exportCount = 0;

    public static void RecordExport() => Interlocked.Increment(ref exportCount);
    public static string ExportCountText => exportCount.ToString();

    public static (MeshPackResultDto Metadata, byte[] BinaryPayload) BuildMeshPack(
        Rhino.RhinoDoc doc,
        bool selectionOnly,
        bool visibleOnly)
    {
        // These are the document's Fast meshing settings, or the library's fast render mesh
        // parameters when the document returns none. They are used only when an object has no
        // usable render mesh.
        var settings = doc.GetMeshingParameters(MeshingParameterStyle.Fast) ?? MeshingParameters.FastRenderMesh;

        var layers = new List<MeshPackLayerDto>();
        // Layer visibility by layer index. It is used below to drop objects on hidden layers when
        // visibleOnly is set.
        var visibleByLayer = new Dictionary<int, bool>();
        foreach (var layer in doc.Layers)
        {
            if (layer.IsDeleted) continue;
            layers.Add(new MeshPackLayerDto(
                layer.Index,
                layer.Name ?? string.Empty,
                layer.FullPath ?? layer.Name ?? string.Empty,
                ToHex(layer.Color),
                layer.IsVisible));
            visibleByLayer[layer.Index] = layer.IsVisible;
        }

        // Object-level filter: hidden objects are enumerated only when visibleOnly is false, and
        // SelectedObjectsFilter limits the enumeration to the selection when selectionOnly is set.
        var objSettings = new ObjectEnumeratorSettings
        {
            IncludeLights = false,
            IncludeGrips = false,
            IncludePhantoms = false,
            HiddenObjects = !visibleOnly,
            DeletedObjects = false,
            ActiveObjects = true,
            ReferenceObjects = true,
            SelectedObjectsFilter = selectionOnly
        };

        var records = new List<MeshPackItem>();

        foreach (var ro in doc.Objects.GetObjectList(objSettings))
        {
            if (ro is null) continue;
            // Layer-level filter applied on top of the enumerator. An object whose layer index has
            // no entry, such as one on a deleted layer, is kept.
            if (visibleOnly && visibleByLayer.TryGetValue(ro.Attributes.LayerIndex, out var lv) && !lv) continue;

            foreach (var record in EnumerateRhinoObjectRecords(ro, doc, settings))
            {
                records.Add(record);
            }
        }

        var writer = new BinaryBufferWriter();
        var meshes = new List<MeshPackMeshDto>();

        foreach (var record in records)
        {
            var mesh = record.Mesh;
            var vertexPoints = mesh.Vertices.ToPoint3fArray();
            // A capacity of six indices per face covers the worst case, where every face is a quad
            // split into two triangles.
            var triangles = new List<uint>(mesh.Faces.Count * 6);
            foreach (var f in mesh.Faces)
            {
                triangles.Add((uint)f.A);
                triangles.Add((uint)f.B);
                triangles.Add((uint)f.C);
                // A quad A,B,C,D becomes the triangles A,B,C and A,C,D. For a quad with vertices
                // 0,1,2,3 this adds 0,1,2,0,2,3.
                if (!f.IsQuad) continue;
                triangles.Add((uint)f.A);
                triangles.Add((uint)f.C);
                triangles.Add((uint)f.D);
            }

            // A mesh with no vertices or no triangles is skipped before anything is written to the
            // buffer, so it gets no entry in meshes.
            if (vertexPoints.Length == 0 || triangles.Count == 0)
            {
                continue;
            }

            var vertexRecord = writer.AddPoints(vertexPoints);
            var indexRecord = writer.AddUInts(triangles);
            int? normalsRecord = null;
            // Normals are written only when there is exactly one per vertex; otherwise
            // normalsRecord stays null.
            if (mesh.Normals.Count == vertexPoints.Length)
            {
                normalsRecord = writer.AddVectors(mesh.Normals.ToArray());
            }

            meshes.Add(new MeshPackMeshDto(
                record.Id,
                record.Name,
                record.LayerIndex,
                record.Color,
                record.ObjectType,
                vertexPoints.Length,
                triangles.Count / 3,
                vertexRecord,
                indexRecord,
                normalsRecord));
        }

        var binary = writer.ToArray();

        // UnitScale gives the factor from model units to meters, for example 0.001 for a
        // millimeter model. The string list is empty, and because the payload is returned
        // separately, Base64 and SharedBufferId are null.
        var metadata = new MeshPackResultDto(
            ExportCountText,
            true,
            UnitNames.UnitName(doc.ModelUnitSystem),
            RhinoMath.UnitScale(doc.ModelUnitSystem, UnitSystem.Meters),
            layers,
            meshes,
            new List<string>(),
            binary.Length,
            Base64: null,
            SharedBufferId: null);

        return (metadata, binary);
    }

    /// <summary>
    /// Yields at most one item per object. Block instances are exploded and merged into one mesh;
    /// every other object is meshed directly.
    /// </summary>
    private static IEnumerable<MeshPackItem> EnumerateRhinoObjectRecords(RhinoObject ro, Rhino.RhinoDoc doc, MeshingParameters mp)
    {
        var id = ro.Id.ToString();
        var name = ro.Name ?? string.Empty;
        var layerIndex = ro.Attributes.LayerIndex;
        var color = ToHex(ro.Attributes.DrawColor(doc));

        if (ro is InstanceObject inst)
        {
            // Explosion with nesting enabled returns the parts and their transforms. Each part's
            // mesh is moved by the transform at the same index before it is appended.
            inst.Explode(true, out var parts, out var attrs, out var xf);
            if (parts is null) yield break;
            var combined = new Mesh();
            for (var i = 0; i < parts.Length; i++)
            {
                var part = parts[i];
                var pm = ConvertToMesh(part.Geometry, mp, null);
                if (pm is null) continue;
                if (xf is not null && i < xf.Length)
                {
                    pm.Transform(xf[i]);
                }
                combined.Append(pm);
            }

            // An instance whose parts produced no mesh yields nothing.
            if (combined.Vertices.Count > 0)
            {
                yield return new MeshPackItem(id, name, layerIndex, color, "InstanceReference", RefineMesh(combined));
            }
            yield break;
        }

        var mesh = ConvertToMesh(ro.Geometry, mp, ro);
        if (mesh is null) yield break;

        yield return new MeshPackItem(id, name, layerIndex, color, ro.Geometry.ObjectType.ToString(), RefineMesh(mesh));
    }

    public sealed record MeshPackItem(
        string Id,
        string Name,
        int LayerIndex,
        string Color,
        string ObjectType,
        Mesh Mesh);

    /// <summary>
    /// Prefers the object's existing render meshes, merged into one mesh. If there are none, if
    /// they are empty, or if reading them throws, the geometry is meshed by its type. Passing null
    /// for ro goes straight to the type-based conversion, as the instance path does for its parts.
    /// </summary>
    private static Mesh? ConvertToMesh(GeometryBase? geo, MeshingParameters mp, RhinoObject? ro)
    {
        if (geo is null) return null;

        if (ro is not null)
        {
            try
            {
                var meshes = ro.GetMeshes(MeshType.Render);
                if (meshes is { Length: > 0 })
                {
                    var combined = new Mesh();
                    foreach (var m in meshes)
                    {
                        if (m is not null)
                        {
                            combined.Append(m);
                        }
                    }

                    if (combined.Vertices.Count > 0)
                    {
                        return combined;
                    }
                }
            }
            catch
            {
                // Fall through to geometry-based conversion.
            }
        }

        return geo switch
        {
            Mesh m => (Mesh)m.DuplicateMesh(),
            Brep b => ConvertToMesh(Mesh.CreateFromBrep(b, mp)),
            Extrusion e => e.GetMesh(MeshType.Render) is { Vertices.Count: > 0 } extrusionMesh
                ? extrusionMesh.DuplicateMesh()
                : ConvertToMesh(Mesh.CreateFromBrep(e.ToBrep(), mp)),
            SubD sub => Mesh.CreateFromSubD(sub, 2),
            Surface srf => ConvertToMesh(Mesh.CreateFromBrep(srf.ToBrep(), mp)),
            _ => null
        };
    }

    /// <summary>
    /// Merges the pieces returned by mesh creation into one mesh. Returns null for null, empty or
    /// vertex-less input.
    /// </summary>
    private static Mesh? ConvertToMesh(Mesh[]? parts)
    {
        if (parts is null || parts.Length == 0) return null;
        var combined = new Mesh();
        foreach (var part in parts)
        {
            if (part is null) continue;
            combined.Append(part);
        }

        return combined.Vertices.Count > 0 ? combined : null;
    }

    /// <summary>
    /// Modifies the mesh in place: it computes vertex normals when their count differs from the
    /// vertex count, then compacts the mesh.
    /// </summary>
    private static Mesh RefineMesh(Mesh mesh)
    {
        if (mesh.Normals.Count != mesh.Vertices.Count)
        {
            mesh.Normals.ComputeNormals();
        }

        mesh.Compact();
        return mesh;
    }

    /// <summary>
    /// Alpha is dropped; for example, R=255, G=128, B=0 gives "#FF8000".
    /// </summary>
    private static string ToHex(System.Drawing.Color c) => $"#{c.R:X2}{c.G:X2}{c.B:X2}";
}
