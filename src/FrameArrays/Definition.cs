#nullable enable
using App.Validation;

namespace FrameArrays;

/// <summary>
/// A definition as the layer sync and the statistics read it: its id, display name, steps,
/// target layer path and layer colour.
/// </summary>
public sealed class h(string id, string name, IReadOnlyList<ComponentDefinition> steps, string layerPath, string color)
{
    public string a() => id;

    public string B() => name;

    public IReadOnlyList<ComponentDefinition> c() => steps;

    public string d() => layerPath;

    public string E() => color;
}
