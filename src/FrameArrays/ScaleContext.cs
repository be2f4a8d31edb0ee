/*
 * Carries the document, unit scale, tolerance and parameter map from step to step, collects
 * warnings without duplicates in the order first added, and tracks the largest and smallest values
 * recorded.
 */
#nullable enable
using Rhino;

namespace FrameArrays;

/// <summary>Fælles datakontekst: enhedsskalering, tolerance, parameterværdier og advarsler.</summary>
public sealed class ScaleContext
{
    public readonly RhinoDoc document;
    public readonly double scale;
    public readonly double tolerance;
    public readonly IReadOnlyDictionary<string, double> parameters;
    public readonly List<string> warnings;

    /// <summary>Største/mindste observerede værdi. NaN indtil første observation.</summary>
    public double maxLength = double.NaN;
    /// <summary>
    /// NaN marks that no value has been recorded yet.
    /// </summary>
    public double minLength = double.NaN;

    public ScaleContext(RhinoDoc doc, double scale, double tol, IReadOnlyDictionary<string, double> pars, List<string> warnings)
    {
        document = doc;
        this.scale = scale;
        tolerance = tol;
        parameters = pars;
        this.warnings = warnings;
    }

    /// <summary>
    /// Multiplies by the metre-to-model factor, so with a scale of 1000, 2.5 becomes 2500.
    /// </summary>
    public double ToModelUnits(double metres) => metres * scale;
    public void AddWarning(string w)
    {
        // The linear Contains check keeps each warning once.
        if (!warnings.Contains(w)) warnings.Add(w);
    }

    /// <summary>
    /// Comparisons with NaN are false, so the NaN check makes the first value always stored;
    /// recording 3 then 2 leaves 3.
    /// </summary>
    public void RecordMaximum(double metres) { if (double.IsNaN(maxLength) || metres > maxLength) maxLength = metres; }

    public void RecordMinimum(double metres) { if (double.IsNaN(minLength) || metres < minLength) minLength = metres; }
}
