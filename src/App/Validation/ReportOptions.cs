using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using VelreLix.Definition.Verify;
using Localization;

namespace App.Validation;

/// <summary>
/// One checked option as it appears in the report.
/// </summary>
public sealed class ReportOptions
{
    private string name = StringTable.GetString8();

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    private bool enabled;

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    private string code = StringTable.GetString9();

    public string GetCode()
    {
        return code;
    }

    public void SetCode(string value)
    {
        code = value;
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
    /// The list is never replaced; callers add options through the Options property.
    /// </summary>
    private readonly List<ReportOptions> options = [];

    public List<ReportOptions> Options => options;

    private readonly List<string> tags = [];

    public List<string> Tags => tags;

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

    private ArchitectureDefinition header;

    public ArchitectureDefinition GetHeader()
    {
        return header;
    }

    public void SetHeader(ArchitectureDefinition value)
    {
        header = value;
    }

    private MetricsReader trailer;

    public MetricsReader GetTrailer()
    {
        return trailer;
    }

    public void SetTrailer(MetricsReader value)
    {
        trailer = value;
    }

    /// <summary>
    /// Builds a new JsonObject on each call from the current state, so later changes to the lists
    /// show up in the next call.
    /// </summary>
    public JsonObject ToJson()
    {
        // The verdict is upper-cased with the invariant culture so the output text is the same on
        // every machine.
        var json = new JsonObject
        {
            [StringTable.GetString10()] = GetVerdict().ToString().ToUpperInvariant(),
            [StringTable.GetString11()] = new JsonArray([.. this.Options.Select(static c => (JsonNode)new JsonObject
            {
                [StringTable.GetString353()] = c.GetName(), [StringTable.GetString590()] = c.GetEnabled(), [StringTable.GetString591()] = c.GetCode(), [StringTable.GetString592()] = c.GetDescription()
            })]), [StringTable.GetString12()] = new JsonArray([.. this.Tags.Select(static f => (JsonNode)f)]), [StringTable.GetString13()] = new JsonArray([.. this.Notes.Select(static f => (JsonNode)f)])
        };
        // The metrics key is written only when a trailer is set; otherwise it is left out rather
        // than written as null.
        if (this.GetTrailer() != null)
        {
            // A JsonNode can belong to only one parent, so the metrics document is cloned;
            // attaching it directly would fail or tie this report to the reader's tree.
            json[StringTable.GetString14()] = this.GetTrailer().Document.DeepClone();
        }
        return json;
    }
}
