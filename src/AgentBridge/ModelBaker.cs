/*
 * Copies a stored model's meshes and polylines, looked up by key through LegendConduit.Default,
 * onto a layer path in the document, optionally clearing that layer first. All deletions and
 * additions happen inside one undo record while DocumentWatcher.SuppressEvents is set. Both are
 * reset in the finally block, so an exception partway through still closes the undo record and
 * clears the flag.
 */
namespace AgentBridge;

using VelreLix.Rhino.Bridge;
using Rhino;
using Rhino.DocObjects;

/// <summary>
/// Bakes a stored model's meshes and polylines into a document layer.
/// </summary>
public static class ModelBaker
{
    public static BakeResultDto BakeStoredModel(RhinoDoc doc, string key, string layerPath, bool replace)
    {
        var entry = LegendConduit.Default.Find(key)
            ?? throw new InvalidOperationException("No stored model found for '" + key + "'.");
        if (entry.Meshes.Count == 0)
        {
            throw new InvalidOperationException("The stored model contains no meshes.");
        }

        var added = 0;
        var removed = 0;
        // The flag is raised before any document change and cleared in the finally block, so it
        // spans exactly the bake.
        DocumentWatcher.SuppressEvents = true;
        var undoRecord = doc.BeginUndoRecord("Bake stored model");
        try
        {
            var layerIndex = Baker.EnsureLayerPath(doc, layerPath, null);
            // With replace set, the objects deleted from the target layer are counted in removed
            // before any new objects are added.
            if (replace)
            {
                removed = Baker.DeleteLayerObjects(doc, layerIndex);
            }

            var counter = 0;
            foreach (var mesh in entry.Meshes)
            {
                var attributes = new ObjectAttributes
                {
                    LayerIndex = layerIndex,
                    Name = $"{entry.Title ?? key} {++counter}"
                };
                attributes.SetUserString("bakeKey", key);
                var copy = mesh.DuplicateMesh();
                // Only objects the document accepts are counted; a failed add returns Guid.Empty.
                if (doc.Objects.AddMesh(copy, attributes) != Guid.Empty)
                {
                    added++;
                }
            }

            // Numbering restarts for curves. Meshes are named "Title 1", "Title 2" and polylines
            // "Title curve 1", with the key used when the entry has no title.
            counter = 0;
            foreach (var (polyline, color, _) in entry.Polylines)
            {
                var attributes = new ObjectAttributes
                {
                    LayerIndex = layerIndex,
                    Name = $"{entry.Title ?? key} curve {++counter}",
                    ObjectColor = color,
                    ColorSource = ObjectColorSource.ColorFromObject
                };
                attributes.SetUserString("bakeKey", key);
                if (doc.Objects.AddPolyline(polyline, attributes) != Guid.Empty)
                {
                    added++;
                }
            }
        }
        finally
        {
            doc.EndUndoRecord(undoRecord);
            DocumentWatcher.SuppressEvents = false;
        }

        doc.Views.Redraw();
        RhinoApp.WriteLine($"Baked stored model '{key}': {added} objects added, {removed} removed on layer {layerPath}");
        return new BakeResultDto(added, removed, new List<string> { layerPath }, null);
    }
}
