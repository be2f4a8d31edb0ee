/*
 * Immutable records that System.Text.Json maps to the camelCase keys in their JsonPropertyName
 * attributes, so renaming a C# property leaves the JSON keys unchanged. HostInfoDto nests the
 * other host records: a LayerInfoDto list, an optional EarthAnchorDto and a SessionDto.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelreLix.Rhino.Bridge;

public sealed record LayerInfoDto(
    [property: JsonPropertyName("fullPath")] string FullPath,
    [property: JsonPropertyName("visible")] bool Visible,
    [property: JsonPropertyName("color")] string Color);

/// <summary>
/// HostInfoDto declares this as nullable, so a host description can be built without any anchor.
/// </summary>
public sealed record EarthAnchorDto(
    [property: JsonPropertyName("lat")] double Lat,
    [property: JsonPropertyName("lon")] double Lon,
    [property: JsonPropertyName("northDeg")] double NorthDeg,
    [property: JsonPropertyName("elevationM")] double ElevationM);

/// <summary>
/// Uid and Email are nullable, so a signed-out session can carry SignedIn false with both left
/// null.
/// </summary>
public sealed record SessionDto(
    [property: JsonPropertyName("signedIn")] bool SignedIn,
    [property: JsonPropertyName("uid")] string? Uid,
    [property: JsonPropertyName("email")] string? Email);

public sealed record HostInfoDto(
    [property: JsonPropertyName("schema")] int Schema,
    [property: JsonPropertyName("rhinoVersion")] string RhinoVersion,
    [property: JsonPropertyName("pluginVersion")] string PluginVersion,
    [property: JsonPropertyName("docName")] string DocName,
    [property: JsonPropertyName("unit")] string Unit,
    [property: JsonPropertyName("earthAnchor")] EarthAnchorDto? EarthAnchor,
    [property: JsonPropertyName("selectionCount")] int SelectionCount,
    [property: JsonPropertyName("objectCount")] int ObjectCount,
    [property: JsonPropertyName("layers")] List<LayerInfoDto> Layers,
    [property: JsonPropertyName("session")] SessionDto Session,
    [property: JsonPropertyName("capabilities")] string[] Capabilities);

/// <summary>
/// Warnings defaults to null, so a result can be built from the first three values alone.
/// </summary>
public sealed record BakeResultDto(
    [property: JsonPropertyName("added")] int Added,
    [property: JsonPropertyName("replaced")] int Replaced,
    [property: JsonPropertyName("layers")] List<string> Layers,
    [property: JsonPropertyName("warnings")] List<string>? Warnings = null);
