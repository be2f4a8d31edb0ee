/*
 * Renders a JSON selection summary as Markdown text: a header line with the object count and
 * document name, then one bullet line per selected object. Each bullet adds definition, folder,
 * view, label and property fragments only when the matching field is present.
 */
using System.Text;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

public static class SummaryFormatter
{
    /// <summary>
    /// Markdown rendering of a selection summary: the selected objects with their definition, placement and properties.
    /// </summary>
    public static string BuildSummary(JsonObject summary)
    {
        var sb = new StringBuilder();
        // A missing or non-array "selection" becomes an empty array, so the header reads "0
        // objects selected in".
        var selection = summary["selection"] as JsonArray ?? [];
        // Only a count of exactly 1 gets the singular form; 0 and 2 both print "objects".
        sb.Append(selection.Count).Append(selection.Count == 1 ? " object" : " objects").Append(" selected in ")
          .Append(summary["document"]?.GetValue<string>())
          .AppendLine(":");
        foreach (var node in selection)
        {
            // Non-object entries are skipped here, yet they were already counted in the header.
            if (node is not JsonObject item) continue;
            sb.Append("- [").Append(item["id"]).Append("] ").Append(item["name"])
              .Append(" (").Append(item["type"]).Append(')');
            if (item["definition"] is JsonObject def)
            {
                sb.Append(" — ").Append(def[StringTable.GetString415()])
                  .Append(StringTable.GetString416()).Append(def[StringTable.GetString417()])
                  .Append(StringTable.GetString416()).Append(def[StringTable.GetString418()])
                  .Append(StringTable.GetString419());
                if (def["documentation"] is not null)
                    sb.Append(StringTable.GetString421()).Append(def["documentation"]).Append(StringTable.GetString419());
            }
            if (item["folder"] is not null)
                sb.Append(" in ").Append(item["folder"]).Append(StringTable.GetString424());
            // "[focused]" is appended only when "focused" holds true; a missing flag counts as
            // false.
            if (item["view"] is not null)
                sb.Append(StringTable.GetString426()).Append(item["view"]).Append(StringTable.GetString419())
                  .Append(item["focused"]?.GetValue<bool>() ?? false ? " [focused]" : "");
            if (item["labelabsolute"] is JsonValue labelValue)
            {
                // GetValue<string> requires this value to be a JSON string.
                var label = labelValue.GetValue<string>();
                if (!string.IsNullOrEmpty(label))
                    sb.Append(" — label ").Append(label);
            }
            // Each property entry must be an object whose array field holds at least two elements,
            // since indexes 0 and 1 are read directly.
            if (item["properties"] is JsonArray properties && properties.Count > 0)
                sb.Append("; properties: ").Append(string.Join(", ", properties.Select(p =>
                    $"{p![StringTable.GetString601()]}{StringTable.GetString212()}{((JsonArray)p[StringTable.GetString602()]!)[0]}{StringTable.GetString258()}{((JsonArray)p[StringTable.GetString602()]!)[1]}{StringTable.GetString419()}")));
            sb.AppendLine();
        }
        return sb.ToString();
    }
}
