/*
 * Decodes a Base64 .3dm payload, recreates the layer paths its geometry uses inside the active
 * Rhino document, and adds each object with unit-scaled geometry and a tag user string. BakeFile
 * drives the flow: it snapshots the file's layers as LayerRecord values, resolves full paths
 * through GetFullPath, then, inside one undo record, calls EnsureLayerPath and optionally
 * DeleteLayerObjects per used layer before passing each geometry to AddGeometry.
 * DeleteLayerObjects finds earlier bakes through HasUserString, which reads the same user-string
 * key BakeFile writes, so the two must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using VelreLix.Rhino.Bridge;
using Localization;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.FileIO;
using Rhino.Geometry;

namespace AgentBridge;

/// <summary>3dm 烘焙辅助方法。</summary>
public static class Baker
{
    public const string BridgeTag = "VelreLix";

    /// <summary>
    /// 将 Base64 编码的 .3dm 文件烘焙进当前文档。
    /// <list type="bullet">
    ///   <item>按 <c>replaceLayers</c> 决定：先清空当前文档同路径图层下已属于本合并的旧物体</item>
    ///   <item>从内存 3DM 还原用到的图层结构（支持嵌套路径）</item>
    ///   <item>把每个几何用 ObjectAttributes.LayerIndex 指向对应图层烘焙</item>
    /// </list>
    /// </summary>
    public static BakeResultDto BakeFile(string base64, string name, bool replaceLayers)
    {
        // Needs an open document; an invalid Base64 string makes Convert.FromBase64String throw a
        // FormatException, and bytes File3dm cannot parse give null and the second exception.
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException(StringTable.BC());

        var file = File3dm.FromByteArray(Convert.FromBase64String(base64))
                   ?? throw new InvalidOperationException(StringTable.Bc());

        // 读出所有图层并建立父子关系
        var layersByIndex = new Dictionary<int, LayerRecord>();
        // Keyed by the file's layer index, which is what object attributes reference; a null name
        // is replaced by StringTable.x().
        foreach (var src in file.AllLayers)
            layersByIndex[src.Index] = new LayerRecord(
                src.Index,
                src.Id,
                src.ParentLayerId,
                src.Name ?? StringTable.x(),
                src.Color);

        // ToDictionary throws an ArgumentException if two layers share an Id; paths are computed
        // for every layer, even ones no object uses.
        var byId = layersByIndex.Values.ToDictionary(l => l.Id);
        var fullPathByIndex = layersByIndex.ToDictionary(kv => kv.Key, kv => GetFullPath(kv.Value, byId));

        var layerCount = layersByIndex.Count;

        // 单位缩放：将源文件单位换算到当前文档单位
        // Rhino File3dm 的 Settings.ModelUnitSystem 指示源文件的建模单位
        var sourceUnits = file.Settings.ModelUnitSystem;
        var targetUnits = doc.ModelUnitSystem;
        var scale = 1.0;
        // Scaling needs both unit systems set; e.g. a meter file baked into a millimeter document
        // gives scale 1000, while a unitless side keeps 1.0.
        if (sourceUnits != UnitSystem.None && targetUnits != UnitSystem.None)
            scale = RhinoMath.UnitScale(sourceUnits, targetUnits);

        // Factors within 1e-12 of 1 count as identity, so geometry is not duplicated for a no-op;
        // scaling is about the world origin, so positions scale along with sizes.
        var xform = Math.Abs(scale - 1.0) > 1e-12
            ? Transform.Scale(Point3d.Origin, scale)
            : Transform.Identity;
        var needsTransform = !xform.Equals(Transform.Identity);

        var fileTotal = file.Objects.Count;
        Rhino.RhinoApp.WriteLine(
            $"{StringTable.BD()}{name}{StringTable.Bd()}{fileTotal}{StringTable.BE()}{layerCount}{StringTable.Be()}{file.Settings.ModelUnitSystem}{StringTable.BF()}{doc.ModelUnitSystem}{StringTable.Bf()}{scale.ToString(StringTable.BG())}{StringTable.Bg()}{replaceLayers}");

        // 第一遍：收集被几何引用的源图层
        var usedLayerIndices = new List<int>();
        // Distinct indices kept in first-seen order, so layers are created and reported in the
        // order objects appear; objects on unknown layers are left out here and later land on the
        // current layer.
        foreach (var obj in file.Objects)
        {
            if (obj.Geometry is null) continue;
            var srcIdx = obj.Attributes.LayerIndex;
            if (!layersByIndex.ContainsKey(srcIdx)) continue;
            if (!usedLayerIndices.Contains(srcIdx)) usedLayerIndices.Add(srcIdx);
        }

        int added = 0, replaced = 0, skipped = 0;
        var skippedReasons = new List<string>();
        var layersCreated = new List<string>();
        // Tag value written to each baked object: the given name, or StringTable.W() when the name
        // is blank.
        var bakeRaw = string.IsNullOrWhiteSpace(name) ? StringTable.W() : name;

        // Captured before any change so the zoom decision reflects the document as it was.
        var wasEmpty = doc.Objects.Count == 0;
        var totalBbox = BoundingBox.Empty;

        // Suppression and the undo record span all layer creation, deletion and adding, so one
        // undo reverts the whole bake; the finally block closes both even if a layer cannot be
        // created.
        DocumentWatcher.SuppressEvents = true;
        var undoRecordSerial = doc.BeginUndoRecord(StringTable.BH());
        try
        {
            // 为每个用到的源图层确保目标图层存在（整条路径逐级创建）
            var srcToDest = new Dictionary<int, int>();
            foreach (var srcIdx in usedLayerIndices)
            {
                var fullPath = fullPathByIndex[srcIdx];
                var destIndex = EnsureLayerPath(doc, fullPath, layersByIndex[srcIdx]);
                srcToDest[srcIdx] = destIndex;
                // Paths are recorded whether the layer was created or already existed.
                layersCreated.Add(fullPath);

                // Runs for every used layer before any object is added, so newly baked objects are
                // never removed by it.
                if (replaceLayers) replaced += DeleteLayerObjects(doc, destIndex);
            }

            foreach (var obj in file.Objects)
            {
                var geo = obj.Geometry;
                if (geo is null) { skipped++; if (skippedReasons.Count < 5) skippedReasons.Add(StringTable.Bh()); continue; }

                var destAttrs = obj.Attributes.Duplicate();
                // Source layer indices mean nothing in this document, so they go through
                // srcToDest; anything unmapped goes to the current layer.
                destAttrs.LayerIndex = srcToDest.TryGetValue(destAttrs.LayerIndex, out var mappedIndex)
                    ? mappedIndex
                    : doc.Layers.CurrentLayerIndex;
                destAttrs.ObjectId = Guid.Empty; // 让文档自己分配新 Guid
                destAttrs.SetUserString(StringTable.W(), bakeRaw);

                var g = geo;
                if (needsTransform)
                {
                    // Works on a duplicate so the file's geometry stays untouched; if Transform
                    // fails the unscaled original is added.
                    var transformed = g.Duplicate();
                    if (transformed.Transform(xform)) g = transformed;
                }

                var newId = AddGeometry(doc, g, destAttrs);
                if (newId != Guid.Empty)
                {
                    added++;
                    var gb = g.GetBoundingBox(false);
                    if (gb.IsValid) totalBbox.Union(gb);
                }
                else
                {
                    skipped++;
                    var reason = $"{g.ObjectType}{StringTable.BI()}{g.GetType().Name}{StringTable.Bi()}";
                    if (skippedReasons.Count < 5) skippedReasons.Add(StringTable.BJ() + reason);
                    // Counts every skip so far, including null-geometry ones, so fewer than ten
                    // failures may be printed.
                    if (skipped <= 10)
                        Rhino.RhinoApp.WriteLine(StringTable.Bj() + reason);
                }
            }
        }
        finally
        {
            doc.EndUndoRecord(undoRecordSerial);
            DocumentWatcher.SuppressEvents = false;
        }

        Rhino.RhinoApp.WriteLine(
            $"{StringTable.BK()}{added}{StringTable.Bk()}{replaced}{StringTable.BL()}{skipped}{StringTable.Bl()}{string.Join(StringTable.BM(), layersCreated)}");

        // 文档原本是空的：把烘焙后的几何包起来调视角
        if (added > 0 && (wasEmpty || replaced > 0) && totalBbox.IsValid)
            foreach (var view in doc.Views.GetStandardRhinoViews())
                view.ActiveViewport.ZoomBoundingBox(totalBbox);

        doc.Views.Redraw();
        // The reason list is null rather than empty when nothing was skipped; replaced counts
        // earlier objects deleted, not objects overwritten.
        return new BakeResultDto(added, replaced, layersCreated, skippedReasons.Count > 0 ? skippedReasons : null);
    }

    /// <summary>
    /// 双保险添加几何：先调 doc.Objects.Add(generic)；如果返回 Empty，再按类型调 doc.Objects.AddXxx。
    /// 返回 Guid.Empty 表示当前 Rhino 无法识别的几何类型。
    /// </summary>
    private static Guid AddGeometry(Rhino.RhinoDoc doc, GeometryBase geo, Rhino.DocObjects.ObjectAttributes attr)
    {
        var id = Guid.Empty;
        // Exceptions from the generic Add are swallowed so the typed fallback still runs.
        try { id = doc.Objects.Add(geo, attr); } catch { }

        if (id != Guid.Empty) return id;

        try
        {
            // Arms are tried top to bottom; Extrusion derives from Surface in RhinoCommon, so its
            // arm must stay ahead of the Surface arm to reach AddExtrusion.
            id = geo switch
            {
                Brep b => doc.Objects.AddBrep(b, attr),
                Mesh m2 => doc.Objects.AddMesh(m2, attr),
                Extrusion ex => doc.Objects.AddExtrusion(ex, attr),
                Curve cu => doc.Objects.AddCurve(cu, attr),
                Surface su => doc.Objects.AddSurface(su, attr),
                SubD sd => doc.Objects.AddSubD(sd, attr),
                Rhino.Geometry.Point pt => doc.Objects.AddPoint(pt.Location, attr),
                PointCloud pc => doc.Objects.AddPointCloud(pc, attr),
                Rhino.Geometry.TextDot td => doc.Objects.AddTextDot(td, attr),
                Hatch h => doc.Objects.AddHatch(h, attr),
                _ => Guid.Empty
            };
        }
        catch
        {
            // A throwing typed add is reported like an unsupported type.
            id = Guid.Empty;
        }

        return id;
    }

    /// <summary>从任意一个图层反推整条路径。</summary>
    private static string GetFullPath(LayerRecord layer, Dictionary<Guid, LayerRecord> byId)
    {
        var segments = new List<string> { layer.Name };
        var hop = 0;
        var parent = layer.ParentLayerId;
        // Stops after 64 parents, which also ends a cycle in the parent links; a parent Id missing
        // from the file ends the walk early. Example: C under B under A gives A, B, C joined by
        // StringTable.Bm().
        while (parent != Guid.Empty && byId.TryGetValue(parent, out var p) && hop++ < 64)
        {
            segments.Insert(0, p.Name);
            parent = p.ParentLayerId;
        }
        // EnsureLayerPath splits on this same separator, so the two must agree.
        return string.Join(StringTable.Bm(), segments);
    }

    /// <summary>
    /// 按完整路径查找图层：若已存在则直接返回其索引；
    /// 否则按父图层逐层创建缺失的部分，叶子图层沿用模板颜色。
    /// </summary>
    internal static int EnsureLayerPath(
        Rhino.RhinoDoc doc,
        string fullPath,
        LayerRecord leafTemplate)
    {
        // A path that already exists is reused unchanged, so its color is not set from the
        // template.
        var existing = doc.Layers.FindByFullPath(fullPath, -1);
        if (existing >= 0) return existing;

        // 按照父图层逐层创建，确保整条路径存在
        var segments = fullPath.Split(StringTable.Bm(), StringSplitOptions.RemoveEmptyEntries);
        Guid parentId = Guid.Empty;
        int parentIndex = -1;
        var currentPath = StringTable.x();

        for (int segIndex = 0; segIndex < segments.Length; segIndex++)
        {
            currentPath = segIndex == 0
                ? segments[segIndex]
                : currentPath + StringTable.Bm() + segments[segIndex];

            int found = doc.Layers.FindByFullPath(currentPath, -1);
            if (found >= 0)
            {
                parentIndex = found;
                parentId = doc.Layers[found].Id;
                continue;
            }

            var isLeaf = segIndex == segments.Length - 1;
            // Only the leaf takes the template color; e.g. for A, B, C with only A present, B is
            // created black under A and C gets the template color under B.
            var newLayer = new Layer
            {
                Name = segments[segIndex],
                ParentLayerId = parentId,
                Color = isLeaf && leafTemplate != null ? leafTemplate.Color : Color.Black,
            };

            parentIndex = doc.Layers.Add(newLayer);
            // A negative index means Add failed, which aborts the whole bake.
            if (parentIndex < 0)
                throw new InvalidOperationException(StringTable.BN() + currentPath + StringTable.Bn());

            parentId = doc.Layers[parentIndex].Id;
        }

        return parentIndex;
    }

    /// <summary>
    /// 删除指定图层下带烘焙标记的物体（图层本身保留）。
    /// </summary>
    internal static int DeleteLayerObjects(Rhino.RhinoDoc doc, int layerIndex)
    {
        var layer = doc.Layers[layerIndex];
        var objs = doc.Objects.FindByLayer(layer);
        if (objs is null || objs.Length == 0) return 0;

        // Any non-empty tag counts, whatever bake name it holds, so replacing clears every earlier
        // bake on the layer.
        var ids = objs.Where(HasUserString).Select(u => u.Id).ToList();
        if (ids.Count == 0) return 0;

        return doc.Objects.Delete(ids, quiet: true);
    }

    /// <summary>这里的"属于本合并"= 带着烘焙标记用户字符串的对象。</summary>
    private static bool HasUserString(Rhino.DocObjects.RhinoObject o)
    {
        var tag = o.Attributes.GetUserString(StringTable.W());
        return !string.IsNullOrEmpty(tag);
    }

    /// <summary>
    /// Snapshot of a file layer so File3dm layers are read once; Color feeds the leaf in
    /// EnsureLayerPath.
    /// </summary>
    internal sealed record LayerRecord(int Index, Guid Id, Guid ParentLayerId, string Name, Color Color);
}
