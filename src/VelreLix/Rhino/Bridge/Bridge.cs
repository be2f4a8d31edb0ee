/*
 * Immutable records that System.Text.Json maps to the fixed JSON names set on each property, so
 * renaming a C# property leaves the wire format unchanged.
 */
using System.Text.Json.Serialization;
using VelreLix.Rhino;
using Rhino.Commands;
using Rhino.Geometry;

namespace VelreLix.Rhino.Bridge
{
    public sealed record ActiveModelDto(
        [property: JsonPropertyName("base64")] string Base64,
        [property: JsonPropertyName("name")] string Name,
        [property: JsonPropertyName("unit")] string Unit);

    public sealed record SessionTokenDto(
        [property: JsonPropertyName("customToken")] string CustomToken,
        [property: JsonPropertyName("uid")] string Uid,
        [property: JsonPropertyName("email")] string Email);

    /// <summary>
    /// Because Payload is typed object, serialization writes its runtime type's members, while
    /// deserialization yields a JsonElement.
    /// </summary>
    public sealed record HostEventDto(
        [property: JsonPropertyName("event")] string Event,
        [property: JsonPropertyName("payload")] object Payload);
}
