using System.Text.Json.Serialization;

namespace VelreLix.Rhino.Bridge;

// Wire data shapes for the mesh-pack emission.

// One entry per layer referenced by the emitted geometry.
// MeshPackMeshDto.LayerIndex refers to Index.
public sealed record MeshPackLayerDto
(
    [property: JsonPropertyName("index")]     int Index,
    [property: JsonPropertyName("name")]      string Name,
    [property: JsonPropertyName("fullPath")]  string FullPath,
    [property: JsonPropertyName("color")]     string Color,
    [property: JsonPropertyName("visible")]   bool Visible
);

// Per-mesh metadata. The offsets describe where this mesh's data
// lives inside the binary data that accompanies the metadata.
public sealed record MeshPackMeshDto
(
    [property: JsonPropertyName("id")]              string Id,
    [property: JsonPropertyName("name")]            string Name,
    [property: JsonPropertyName("layerIndex")]      int LayerIndex,
    [property: JsonPropertyName("color")]           string Color,
    [property: JsonPropertyName("objectType")]      string ObjectType,
    [property: JsonPropertyName("vertexCount")]     int VertexCount,
    [property: JsonPropertyName("triangleCount")]   int TriangleCount,
    [property: JsonPropertyName("positionsOffset")] int PositionsOffset,
    [property: JsonPropertyName("indicesOffset")]   int IndicesOffset,
    [property: JsonPropertyName("normalsOffset")]   int? NormalsOffset
);
