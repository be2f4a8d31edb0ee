/*
 * ReportCheck and VerificationReport hold the outcome of one verification run and turn it into a
 * JsonObject. Callers set the verdict and the other values, fill the Checks, Problems and Notes
 * lists through their properties, and then call ToJson. ToJson reads the verdict, the three lists
 * and the metrics, but not the details or the definition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using VelreLix.Definition.Verify;
using Localization;

namespace App.Validation;

/// <summary>
/// One check as it appears in the report: its name, whether it passed, its severity and detail.
/// </summary>
public sealed class ReportCheck
{
    /// <summary>
    /// Name and description start from the same string table entry, and severity starts from a
    /// different one, so a check left unset still has a value in each field.
    /// </summary>
    private string name = StringTable.GetString8();

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    private bool passed;

    public bool GetPassed()
    {
        return passed;
    }

    public void SetPassed(bool value)
    {
        passed = value;
    }

    private string severity = StringTable.GetString9();

    public string GetSeverity()
    {
        return severity;
    }

    public void SetSeverity(string value)
    {
        severity = value;
    }

    private string description = StringTable.GetString8();

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }
}

public sealed class VerificationReport
{
    private Verdict verdict;

    public Verdict GetVerdict()
    {
        return verdict;
    }

    public void SetVerdict(Verdict value)
    {
        verdict = value;
    }

    /// <summary>
    /// The list is never replaced; callers add checks through the Checks property.
    /// </summary>
    private readonly List<ReportCheck> checks = [];

    public List<ReportCheck> Checks => checks;

    /// <summary>
    /// Problems and notes are plain strings that are written to the JSON in insertion order.
    /// </summary>
    private readonly List<string> problems = [];

    public List<string> Problems => problems;

    private readonly List<string> notes = [];

    public List<string> Notes => notes;

    private JsonObject details;

    public JsonObject GetDetails()
    {
        return details;
    }

    public void SetDetails(JsonObject value)
    {
        details = value;
    }

    private ArchitectureDefinition definition;

    public ArchitectureDefinition GetDefinition()
    {
        return definition;
    }

    public void SetDefinition(ArchitectureDefinition value)
    {
        definition = value;
    }

    private MetricsReader metrics;

    public MetricsReader GetMetrics()
    {
        return metrics;
    }

    public void SetMetrics(MetricsReader value)
    {
        metrics = value;
    }

    public JsonObject ToJson()
    {
        // The verdict is written as its ToString text in upper case, so a member named Pass
        // becomes "PASS". Each check becomes an object with four fields, in list order.
        var json = new JsonObject
        {
            [StringTable.GetString10()] = GetVerdict().ToString().ToUpperInvariant(),
            [StringTable.GetString11()] = new JsonArray([.. this.Checks.Select(static c => (JsonNode)new JsonObject
            {
                [StringTable.GetString353()] = c.GetName(), [StringTable.GetString590()] = c.GetPassed(), [StringTable.GetString591()] = c.GetSeverity(), [StringTable.GetString592()] = c.GetDescription()
            })]), [StringTable.GetString12()] = new JsonArray([.. this.Problems.Select(static f => (JsonNode)f)]), [StringTable.GetString13()] = new JsonArray([.. this.Notes.Select(static f => (JsonNode)f)])
        };
        // The metrics key is written only when metrics are set; otherwise it is left out rather
        // than written as null.
        if (this.GetMetrics() != null)
        {
            // The clone keeps the returned JSON from sharing nodes with the metrics document,
            // because a JsonNode that already has a parent cannot be attached to another one.
            json[StringTable.GetString14()] = this.GetMetrics().Document.DeepClone();
        }
        return json;
    }
}
