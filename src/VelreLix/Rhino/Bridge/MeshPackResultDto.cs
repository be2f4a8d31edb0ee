using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelreLix.Rhino.Bridge;

/// <summary>
/// JSON envelope describing a mesh pack: units, layers, meshes, removed ids
/// and the packed binary buffer.
/// </summary>
public sealed record MeshPackResultDto(
    [property: JsonPropertyName("token")] string Token,
    [property: JsonPropertyName("full")] bool Full,
    [property: JsonPropertyName("unit")] string Unit,
    [property: JsonPropertyName("unitToMeters")] double UnitToMeters,
    [property: JsonPropertyName("layers")] List<MeshPackLayerDto> Layers,
    [property: JsonPropertyName("meshes")] List<MeshPackMeshDto> Meshes,
    [property: JsonPropertyName("removed")] List<string> Removed,
    [property: JsonPropertyName("byteLength")] int ByteLength,
    [property: JsonPropertyName("base64")] string Base64,
    [property: JsonPropertyName("sharedBufferId")] string SharedBufferId);
