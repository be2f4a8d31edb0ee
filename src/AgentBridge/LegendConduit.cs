using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.Json;
using Localization;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;

namespace AgentBridge;

/// <summary>
/// Draws agent-provided analysis geometry (meshes, polylines, points) after the document's
/// objects, and a screen-space legend for every visible entry that carries one.
/// </summary>
public sealed class LegendConduit : DisplayConduit
{
    /// <summary>One entry's geometry. Mutable to support updating mesh colours in place via <see cref="LegendConduit.SetColors"/>.</summary>
    public sealed class LegendEntry
    {
        /// <summary>Meshes; drawn with their vertex colours when every vertex has one, else shaded with <see cref="Material"/>.</summary>
        public readonly List<Mesh> Meshes = new();
        /// <summary>Polylines as (points, colour, thickness).</summary>
        public readonly List<(Polyline Pts, Color Color, int Thickness)> Polylines = new();
        /// <summary>Point sets as (points, colour, size).</summary>
        public readonly List<(Point3d[] Pts, Color Color, int Size)> Points = new();
        /// <summary>Total vertices across the entry's meshes.</summary>
        public int VertexCount => Meshes.Sum(m => m.Vertices.Count);
        /// <summary>Display title.</summary>
        public string Title;
        /// <summary>Key the entry is stored under.</summary>
        public string Key = StringTable.x();
        /// <summary>
        /// Hidden entries are skipped by the bounding box, the draw pass and the legend stack, but
        /// keep their geometry.
        /// </summary>
        public bool Visible = true;
        /// <summary>
        /// Grown by Union as geometry is added and never shrunk, so appended payloads only ever
        /// widen it; the conduit's bounding box skips it while it is not valid.
        /// </summary>
        public BoundingBox Bounds = BoundingBox.Empty;

        /// <summary>
        /// Optional legend for this entry, drawn in the viewport corner whenever the entry is visible.
        /// </summary>
        public LegendInfo Info;

        // Material for meshes without a full set of vertex colours; light grey when unset.
        public DisplayMaterial Material;
    }

    /// <summary>Legend metadata for an entry.</summary>
    public sealed class LegendInfo
    {
        /// <summary>
        /// Legend kind; the categorical kind is drawn as a swatch list, any other as a gradient ramp.
        /// </summary>
        public string Kind = StringTable.Cc();
        /// <summary>Display title (the entry's title).</summary>
        public string Title;
        /// <summary>Caption used when there is no title.</summary>
        public string Caption;
        /// <summary>Unit shown beside endpoint values; empty for unitless metrics.</summary>
        public string Unit = StringTable.x();
        /// <summary>Value at the bottom end of the ramp.</summary>
        public double LowerBound;
        /// <summary>Value at the top end of the ramp.</summary>
        public double UpperBound;
        /// <summary>Gradient stops ordered by <c>t</c> ascending; fewer than two means blue→red default.</summary>
        public List<(double t, Color color)> Stops = new();
        /// <summary>Swatches for categorical legends as (label, colour); empty otherwise.</summary>
        public List<(string label, Color color)> Labels = new();
    }

    /// <summary>Singleton.</summary>
    public static readonly LegendConduit Default = new();
    /// <summary>
    /// Plain dictionary with no locking; every read and write here is expected on the thread that
    /// draws the views.
    /// </summary>
    private readonly Dictionary<string, LegendEntry> _decorations = new();

    private LegendConduit() { }

    /// <summary>Live entries keyed by their key.</summary>
    public IReadOnlyDictionary<string, LegendEntry> Legends => _decorations;

    /// <summary>Returns the entry stored under key. Without append, or for a new key, a fresh entry replaces it.</summary>
    public LegendEntry GetOrAdd(string key, bool append)
    {
        // Without append, an existing entry is thrown away whole, including its legend, visibility
        // and material, not merged.
        if (!append || !_decorations.TryGetValue(key, out var existing))
        {
            existing = new LegendEntry { Key = key };
            _decorations[key] = existing;
        }
        // Adding anything switches the conduit on; Remove is the only place that switches it off
        // again.
        Enabled = true;
        return existing;
    }

    /// <summary>
    /// In-place colour update of an entry's meshes, one colour per vertex across all meshes in order.
    /// No-op (returns false) on an unknown key or a wrong colour count.
    /// </summary>
    public bool SetColors(string key, Color[] rgb)
    {
        if (!_decorations.TryGetValue(key, out var entry)) return false;
        // The colour array covers all meshes end to end. For meshes of 4 and 6 vertices it must
        // hold exactly 10 colours, with 0..3 going to the first and 4..9 to the second.
        var totalVerts = entry.VertexCount;
        if (rgb.Length != totalVerts) return false;
        var offset = 0;
        foreach (var mesh in entry.Meshes)
        {
            var n = mesh.Vertices.Count;
            // Cleared before refilling so the count ends equal to the vertex count, which is what
            // selects false-colour drawing.
            mesh.VertexColors.Clear();
            for (var v = 0; v < n; v++) mesh.VertexColors.Add(rgb[offset + v]);
            offset += n;
        }
        RhinoDoc.ActiveDoc?.Views.Redraw();
        return true;
    }

    /// <summary>Removes the entry under key, or all entries when key is null; disables the conduit when none remain.</summary>
    public void Remove(string key)
    {
        // A null key means "clear everything", so callers must not pass null when they mean one
        // entry.
        if (key == null)
            _decorations.Clear();
        else
            _decorations.Remove(key);
        if (_decorations.Count == 0)
            Enabled = false;
        RhinoDoc.ActiveDoc?.Views.Redraw();
    }

    public LegendEntry Find(string key)
    {
        // Returns null rather than throwing for an unknown key.
        if (!_decorations.TryGetValue(key, out var entry)) return null;
        return entry;
    }

    /// <summary>Replaces the legend of an existing entry; ignored for an unknown key.</summary>
    public void SetLegend(string key, JsonElement legend)
    {
        if (!_decorations.TryGetValue(key, out var entry)) return;
        // The legend title is copied from the entry title at this moment; a later title change
        // does not reach the legend.
        entry.Info = ParseLegend(legend, entry.Title);
        RhinoDoc.ActiveDoc?.Views.Redraw();
    }

    protected override void CalculateBoundingBox(CalculateBoundingBoxEventArgs e)
    {
        base.CalculateBoundingBox(e);
        foreach (var entry in _decorations.Values)
        {
            // Including visible entries keeps zoom-extents and clipping from cutting off analysis
            // geometry that lies outside the document's own objects.
            if (entry.Visible && entry.Bounds.IsValid)
                e.IncludeBoundingBox(entry.Bounds);
        }
    }

    protected override void PostDrawObjects(DrawEventArgs e)
    {
        base.PostDrawObjects(e);
        foreach (var entry in _decorations.Values)
        {
            if (!entry.Visible) continue;
            foreach (var mesh in entry.Meshes)
            {
                // Colours are used only when there is exactly one per vertex; a partial set falls
                // back to shading with the material.
                if (mesh.VertexColors.Count == mesh.Vertices.Count)
                    e.Display.DrawMeshFalseColors(mesh);
                else
                    e.Display.DrawMeshShaded(mesh, entry.Material ?? new DisplayMaterial(Color.LightGray));
            }
            foreach (var (polyline, color, thickness) in entry.Polylines)
                e.Display.DrawPolyline(polyline, color, thickness);
            foreach (var (points, color, size) in entry.Points)
                e.Display.DrawPoints(points, PointStyle.RoundSimple, size, color);
        }
    }

    /// <summary>
    /// Screen-space corner legends, one per visible entry that has one, stacked down the
    /// right edge of the viewport.
    /// </summary>
    protected override void DrawForeground(DrawEventArgs e)
    {
        base.DrawForeground(e);
        var layers = _decorations.Values
            .Where(o => o.Visible && o.Info is not null).Select(o => o.Info).ToList();
        // Returning early skips the layout work when no visible entry has a legend.
        if (layers.Count == 0) return;
        // Legends stack downward in dictionary order with no check against the viewport bottom, so
        // a long stack can run off screen.
        var bounds = e.Viewport.Bounds;
        var right = bounds.Right - 34; // rightmost column, clear of the viewport edge
        var y = bounds.Top + 40; // below the viewport title bar
        foreach (var legend in layers)
        {
            if (legend.Kind == StringTable.bM())
            {
                // Categorical: a swatch + label list.
                var ly = y;
                if (!string.IsNullOrEmpty(legend.Title ?? legend.Caption))
                {
                    e.Display.Draw2dText(legend.Title ?? legend.Caption ?? StringTable.x(), Color.Black, new Point2d(right - 120, ly), false, 12);
                    ly += 18;
                }
                foreach (var (label, color) in legend.Labels)
                {
                    // The swatch sits in the rightmost column and the label text is placed just to
                    // its left.
                    e.Display.Draw2dRectangle(new Rectangle(right - 16, ly, 14, 14), color, 0, color);
                    e.Display.Draw2dText(label, Color.Black, new Point2d(right - 24, ly + 1), false, 11);
                    ly += 18;
                }
                // A 10-pixel gap separates this legend from the next.
                y = ly + 10;
                continue;
            }
            var rampTop = y + 16; // leave room for the title above the ramp
            if (!string.IsNullOrEmpty(legend.Title ?? legend.Caption))
            {
                e.Display.Draw2dText(legend.Title ?? legend.Caption ?? StringTable.x(), Color.Black, new Point2d(right - 120, y - 2), false, 12);
            }
            const int ampLength = 160;
            // Sample the colour ramp as stacked, overlapping rectangles.
            var stops = legend.Stops.Count >= 2 ? legend.Stops
                : new List<(double t, Color c)> { (0, Color.Blue), (1, Color.Red) };
            {
                const int steps = 32;
                for (var i = 0; i < steps; i++)
                {
                    // Sampling at the centre of each band with t reversed puts the upper bound at
                    // the top. For i=0 the value is 1 - 0.5/32 ≈ 0.984.
                    var t = 1 - (i + 0.5) / steps; // top = upper bound
                    var color = LerpStops(stops, t);
                    // Band tops are rounded separately, so 32 bands over 160 pixels start every 5
                    // pixels.
                    var segY = rampTop + (int)Math.Round(i * (double)ampLength / steps);
                    // One extra pixel of height (5+1=6) overlaps the next band so rounding leaves
                    // no gaps.
                    var segH = (int)Math.Ceiling(ampLength / (double)steps) + 1;
                    e.Display.Draw2dRectangle(new Rectangle(right - 16, segY, 16, segH),
                        color, 0, color);
                }
            }
            e.Display.Draw2dRectangle(new Rectangle(right - 16, rampTop, 16, ampLength),
                Color.FromArgb(90, 0, 0, 0), 1, Color.Transparent); // thin border
            // The unit is added only to the max and min labels; the mid label is always bare.
            var unit = string.IsNullOrEmpty(legend.Unit) ? StringTable.x() : StringTable.bf() + legend.Unit;
            e.Display.Draw2dText(FormatValue(legend.UpperBound) + unit, Color.Black,
                new Point2d(right - 16 - 6, rampTop - 2), false, 11); // max
            // The mid label is the arithmetic midpoint of the bounds, whatever the stops' spacing.
            e.Display.Draw2dText(FormatValue((legend.LowerBound + legend.UpperBound) / 2), Color.Black,
                new Point2d(right - 16 - 6, rampTop + ampLength / 2 - 6), false, 11); // mid
            e.Display.Draw2dText(FormatValue(legend.LowerBound) + unit, Color.Black,
                new Point2d(right - 16 - 6, rampTop + ampLength - 12), false, 11); // min
            // 24 pixels below the ramp leaves room for the min label before the next legend
            // starts.
            y = rampTop + ampLength + 24;
        }
    }

    /// <summary>Compact numeric label; the format depends on the magnitude.</summary>
    private static string FormatValue(double v)
    {
        return Math.Abs(v) >= 100 ? v.ToString(StringTable.bn())
            : Math.Abs(v) >= 10 ? v.ToString(StringTable.bN()) : v.ToString(StringTable.bm());
    }

    private static Color LerpStops(List<(double t, Color c)> stops, double t)
    {
        // Stops are assumed sorted by t ascending; t values outside the stop range clamp to the
        // end colours.
        if (t <= stops[0].t) return stops[0].c;
        for (var i = 1; i < stops.Count; i++)
        {
            if (t <= stops[i].t)
            {
                var (t0, c0) = stops[i - 1];
                var (t1, c1) = stops[i];
                // Two stops at the same t would divide by zero, so f falls back to 0 and the
                // earlier colour wins.
                var f = t1 > t0 ? (t - t0) / (t1 - t0) : 0;
                // The colour is rebuilt from RGB only, so any stop alpha is dropped and the result
                // is opaque.
                return Color.FromArgb((int)Math.Round(c0.R + (c1.R - c0.R) * f),
                    (int)Math.Round(c0.G + (c1.G - c0.G) * f),
                    (int)Math.Round(c0.B + (c1.B - c0.B) * f));
            }
        }
        return stops[stops.Count - 1].c;
    }

    /// <summary>Decode a payload into its entry in <see cref="Default"/>, redraw, and return the entry.</summary>
    public static LegendEntry FromPayload(RhinoDoc doc, JsonElement payload)
    {
        var key = payload.GetProperty(StringTable.bO()).GetString() ?? throw new InvalidOperationException(StringTable.bo());
        var append = payload.TryGetProperty(StringTable.bP(), out var apEl) && apEl.ValueKind == JsonValueKind.True;
        // A missing or empty buffer gives zero bytes; every offset read after that must still fit
        // inside it.
        var data = Convert.FromBase64String(payload.GetProperty(StringTable.Bs()).GetString() ?? StringTable.x());
        var declaredLength = payload.TryGetProperty(StringTable.bp(), out var lenEl) ? lenEl.GetInt32() : data.Length;
        // A declared length that disagrees with the decoded bytes fails the whole payload before
        // any entry is created or changed.
        if (declaredLength != data.Length) throw new InvalidOperationException($"{StringTable.bQ()}{declaredLength}{StringTable.bq()}{data.Length}");
        // Payload coordinates are in metres; s converts them to the document's model units.
        var s = RhinoMath.UnitScale(UnitSystem.Meters, doc.ModelUnitSystem);
        var elevation = payload.TryGetProperty(StringTable.bR(), out var elevP) && elevP.ValueKind == JsonValueKind.Number
            ? elevP.GetDouble() * s : 0;
        var scaleXform = Transform.Scale(Point3d.Origin, s) * Transform.Translation(0, 0, 0);
        var elevXform = Transform.Translation(0, 0, elevation);
        // The entry is fetched or replaced before decoding, so an exception part way through
        // leaves it partly filled.
        var entry = Default.GetOrAdd(key, append);

        if (payload.TryGetProperty(StringTable.br(), out var titleEl) && titleEl.ValueKind == JsonValueKind.String)
            entry.Title = titleEl.GetString();

        if (payload.TryGetProperty(StringTable.bS(), out var groups) && groups.ValueKind == JsonValueKind.Array)
        {
            var gi = 0;
            foreach (var g in groups.EnumerateArray())
            {
                var vc = g.GetProperty(StringTable.bs()).GetInt32();
                var fc = g.GetProperty(StringTable.bT()).GetInt32();
                var pts = BufferReader.ReadPoints(data, g.GetProperty(StringTable.bt()).GetInt32(), vc, $"{StringTable.bU()}{gi}{StringTable.bu()}");
                var idxs = BufferReader.ReadInts(data, g.GetProperty(StringTable.bV()).GetInt32(), fc * 3, $"{StringTable.bU()}{gi}{StringTable.bv()}");
                var colArr = BufferReader.ReadColors(data, g.GetProperty(StringTable.bW()).GetInt32(), vc, $"{StringTable.bU()}{gi}{StringTable.bw()}");
                var mesh = new Mesh();
                foreach (var pt in pts) mesh.Vertices.Add(pt);
                for (var i = 0; i < fc; i++) mesh.Faces.AddFace(idxs[i * 3], idxs[i * 3 + 1], idxs[i * 3 + 2]);
                foreach (var c in colArr) mesh.VertexColors.Add(c);
                // The elevation offset is already in model units, so it is applied after scaling
                // and must not be scaled again.
                mesh.Transform(scaleXform);
                if (elevation != 0) mesh.Transform(elevXform);
                mesh.Normals.ComputeNormals();
                // Compact may drop unused vertices, which would change the count that SetColors
                // expects.
                mesh.Compact();
                entry.Meshes.Add(mesh);
                entry.Bounds.Union(mesh.GetBoundingBox(false));
                gi++;
            }
        }
        if (payload.TryGetProperty(StringTable.bX(), out var lines) && lines.ValueKind == JsonValueKind.Array)
        {
            var li = 0;
            foreach (var l in lines.EnumerateArray())
            {
                var vc = l.GetProperty(StringTable.bx()).GetInt32();
                var off = l.GetProperty(StringTable.bY()).GetInt32();
                var p = BufferReader.ReadPoints(data, off, vc, $"{StringTable.by()}{li}");
                // Polylines get only the scale, not the elevation offset that meshes receive.
                var polyline = new Polyline(p.Select(q => { q.Transform(scaleXform); return q; }));
                // Thickness defaults to 2 pixels when absent or not a number.
                var th = l.TryGetProperty(StringTable.bk(), out var thEl) && thEl.ValueKind == JsonValueKind.Number ? thEl.GetInt32() : 2;
                entry.Polylines.Add((polyline, ColorFromJson(l.GetProperty(StringTable.bZ())), th));
                entry.Bounds.Union(polyline.BoundingBox);
                li++;
            }
        }
        if (payload.TryGetProperty(StringTable.bz(), out var pointGroups) && pointGroups.ValueKind == JsonValueKind.Array)
        {
            var gi = 0;
            foreach (var g in pointGroups.EnumerateArray())
            {
                var vc = g.GetProperty(StringTable.CA()).GetInt32();
                var off = g.GetProperty(StringTable.bY()).GetInt32();
                var p = BufferReader.ReadPoints(data, off, vc, $"{StringTable.Ca()}{gi}");
                // Point3d is a struct, so transforming through the array index changes the stored
                // element itself.
                for (var i = 0; i < p.Length; i++) p[i].Transform(scaleXform);
                var color = g.TryGetProperty(StringTable.bZ(), out var cEl) && cEl.ValueKind == JsonValueKind.Array
                    ? ColorFromJson(cEl) : Color.Black;
                // Point size defaults to 4 when absent.
                var size = g.TryGetProperty(StringTable.CB(), out var szEl) && szEl.ValueKind == JsonValueKind.Number ? szEl.GetInt32() : 4;
                entry.Points.Add((p, color, size));
                entry.Bounds.Union(new BoundingBox(p));
                gi++;
            }
        }

        if (payload.TryGetProperty(StringTable.Cb(), out var legendEl) && legendEl.ValueKind == JsonValueKind.Object)
            entry.Info = ParseLegend(legendEl, entry.Title);

        RhinoDoc.ActiveDoc?.Views.Redraw();
        return entry;
    }

    private static Color ColorFromJson(JsonElement arr)
    {
        // Each channel is clamped to 0..255. Fewer than three values give black, and values past
        // the third are ignored.
        var rgb = arr.EnumerateArray().Select(x => Math.Clamp(x.GetInt32(), 0, 255)).ToArray();
        return rgb.Length >= 3 ? Color.FromArgb(rgb[0], rgb[1], rgb[2]) : Color.Black;
    }

    private static LegendInfo ParseLegend(JsonElement l, string title)
    {
        var info = new LegendInfo { Title = title };
        // A missing or null kind falls back to the default kind, which draws as a ramp.
        info.Kind = l.TryGetProperty(StringTable.CC(), out var kEl) ? kEl.GetString() ?? StringTable.Cc() : StringTable.Cc();
        if (l.TryGetProperty(StringTable.CD(), out var ttlEl) && ttlEl.ValueKind == JsonValueKind.String)
            info.Caption = ttlEl.GetString();
        if (l.TryGetProperty(StringTable.Cd(), out var uEl) && uEl.ValueKind == JsonValueKind.String)
            info.Unit = uEl.GetString() ?? StringTable.x();
        if (l.TryGetProperty(StringTable.CE(), out var mnEl) && mnEl.ValueKind == JsonValueKind.Number)
            info.LowerBound = mnEl.GetDouble();
        if (l.TryGetProperty(StringTable.Ce(), out var mxEl) && mxEl.ValueKind == JsonValueKind.Number)
            info.UpperBound = mxEl.GetDouble();
        if (l.TryGetProperty(StringTable.CF(), out var sEl) && sEl.ValueKind == JsonValueKind.Array)
            foreach (var st in sEl.EnumerateArray())
                info.Stops.Add((st.GetProperty(StringTable.Cf()).GetDouble(), ColorFromJson(st.GetProperty(StringTable.bZ()))));
        if (l.TryGetProperty(StringTable.CG(), out var swEl) && swEl.ValueKind == JsonValueKind.Array)
            foreach (var sw in swEl.EnumerateArray())
                info.Labels.Add((sw.GetProperty(StringTable.CD()).GetString() ?? StringTable.x(), ColorFromJson(sw.GetProperty(StringTable.bZ()))));
        return info;
    }
}
