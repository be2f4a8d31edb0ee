using FrameArrays;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VelreLix.Tests.FrameArrays;

public class LayerImportTests
{
    /// <summary>
    /// "::" nests the layer under "Frames". The hex colour becomes the layer colour.
    /// </summary>
    private static readonly FrameDefinition Definition = new("def1", "Facade", [], "Frames::Walls", "#a0b0c0");

    /// <summary>
    /// Title and Order identify an entry. A different Tag under the same Title and Order makes the
    /// sync replace the object.
    /// </summary>
    private static ExportEntry Entry(string title, int order, string tag, double size = 1) => new()
    {
        Title = title, Order = order, Tag = tag, Shape = new Box(Plane.WorldXY, new Interval(0, size), new Interval(0, size), new Interval(0, size)).ToBrep(),
    };

    private static ExportSession Session(params ExportEntry[] entries)
    {
        var session = new ExportSession();
        session.Entries.AddRange(entries);
        return session;
    }

    private static List<RhinoObject> Managed(RhinoDoc doc) =>
        LayerImport.CollectObjects(doc, Definition.Id()).Values.Select(v => v.obj).ToList();

    [Fact]
    public void SyncAddsKeepsReplacesAndRemoves()
    {
        var doc = new RhinoDoc();

        // Into an empty document every entry is added, all on one layer and all carrying the
        // managed user strings.
        var first = LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1"), Entry("a", 1, "h1"), Entry("b", 0, "h1")));
        Assert.Equal((3, 0, 0, 0), (first.Added, first.Kept, first.Replaced, first.Removed));
        var layer = doc.Layers[first.LayerIndex];
        Assert.Equal(Definition.LayerPath(), layer.FullPath);
        Assert.Equal(System.Drawing.Color.FromArgb(255, 0xa0, 0xb0, 0xc0), layer.Color);
        Assert.All(Managed(doc), o =>
        {
            Assert.Equal(first.LayerIndex, o.Attributes.LayerIndex);
            Assert.All(LayerImport.ManagedUserStrings, key => Assert.NotNull(o.Attributes.GetUserString(key)));
        });
        var kept = LayerImport.ObjectIdsByKey(doc, Definition.Id());

        var second = LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1"), Entry("a", 1, "h2")));
        // (a,0) is unchanged and kept, (a,1) has a new tag and is replaced, and (b,0) is gone and
        // removed, leaving 2 objects. The kept object keeps its id.
        Assert.Equal((0, 1, 1, 1), (second.Added, second.Kept, second.Replaced, second.Removed));
        Assert.Equal(2, doc.Objects.Count);
        Assert.Contains(kept.Values.First(), doc.Objects.Select(o => o.Id));

        // replaceAll replaces even entries whose tag is unchanged.
        var all = LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1"), Entry("a", 1, "h2")), replaceAll: true);
        Assert.Equal((0, 0, 2, 0), (all.Added, all.Kept, all.Replaced, all.Removed));
        // Each sync makes one undo record: three syncs give three records.
        Assert.Equal(3, doc.UndoRecords.Count);
        // The layer is reused, not created again.
        Assert.Equal(first.LayerIndex, all.LayerIndex);
    }

    [Fact]
    public void FailedAddIsNotCounted()
    {
        var doc = new RhinoDoc();
        LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1")));

        // Neither entry has a Shape. The tag change still counts as replaced and deletes the old
        // object. The new entry whose add fails is not counted.
        var result = LayerImport.SyncDefinition(doc, Definition, Session(new ExportEntry { Title = "a", Order = 0, Tag = "h2" }, new ExportEntry { Title = "b", Order = 0, Tag = "h1" }));

        Assert.Equal((0, 1, 0), (result.Added, result.Replaced, result.Removed));
        Assert.Equal(0, doc.Objects.Count);
    }

    [Fact]
    public void DetachAndDeleteReturnTheirCounts()
    {
        var doc = new RhinoDoc();
        LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1"), Entry("b", 0, "h1")));
        var other = new FrameDefinition("def2", "Other", [], "Other", "red");
        LayerImport.SyncDefinition(doc, other, Session(Entry("a", 0, "h1")));

        // Detaching strips the managed user strings but leaves all 3 objects in the document, on
        // their layer.
        Assert.Equal(2, LayerImport.DetachObjects(doc, Definition.Id()));
        Assert.Empty(Managed(doc));
        Assert.Equal(3, doc.Objects.Count);
        var detached = doc.Objects.Where(o => o.Attributes.LayerIndex == doc.Layers.FindByFullPath(Definition.LayerPath(), -1)).ToList();
        Assert.All(detached, o => Assert.All(LayerImport.ManagedUserStrings, key => Assert.Null(o.Attributes.GetUserString(key))));

        // Deleting removes the objects and returns their count. A second call finds nothing and
        // returns 0.
        Assert.Equal(1, LayerImport.DeleteObjects(doc, other.Id()));
        Assert.Equal(2, doc.Objects.Count);
        Assert.Equal(0, LayerImport.DeleteObjects(doc, other.Id()));
    }

    [Fact]
    public void DuplicateKeysAreFound()
    {
        var doc = new RhinoDoc();
        LayerImport.SyncDefinition(doc, Definition, Session(Entry("a", 0, "h1")));
        var copy = doc.Objects.First();
        // A copy with the same attributes repeats the key. CollectObjects still returns one object
        // per key.
        doc.Objects.Add(copy.Geometry, copy.Attributes);

        Assert.Single(LayerImport.FindDuplicateKeys(doc, Definition.Id()));
        Assert.Single(LayerImport.CollectObjects(doc, Definition.Id()));
    }

    [Theory]
    [InlineData("#abc", 0xaa, 0xbb, 0xcc)]
    [InlineData("#102030", 0x10, 0x20, 0x30)]
    [InlineData("Red", 255, 0, 0)]
    public void ColoursParseFromHexOrName(string spec, int r, int g, int b) =>
        Assert.Equal(System.Drawing.Color.FromArgb(255, r, g, b).ToArgb(), LayerImport.ParseColor(spec)!.Value.ToArgb());

    [Theory]
    [InlineData("")]
    [InlineData("#12")]
    [InlineData("#gggggg")]
    [InlineData("NoSuchColour")]
    public void UnknownColoursGiveNull(string spec) => Assert.Null(LayerImport.ParseColor(spec));
}
