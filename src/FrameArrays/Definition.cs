#nullable enable
using App.Validation;

namespace FrameArrays;

/// <summary>
/// A definition as the layer sync and the statistics read it: its id, display name, steps,
/// target layer path and layer colour.
/// </summary>
public sealed class FrameDefinition(string id, string name, IReadOnlyList<ComponentDefinition> steps, string layerPath, string color)
{
    public string Id() => id;

    public string Name() => name;

    public IReadOnlyList<ComponentDefinition> Steps() => steps;

    public string LayerPath() => layerPath;

    public string Color() => color;
}
