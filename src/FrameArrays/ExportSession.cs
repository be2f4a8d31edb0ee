/*
 * Holds the data for an export as plain public fields, with no validation. A frame carries a
 * plane, a size and offset and count settings. A batch groups either frames or geometry under a
 * kind string. A session collects numbered entries, named batches, a metrics reader and an overall
 * bounding box.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
namespace FrameArrays;
public sealed class SheetFrame { public Plane Plane; public double Width, Height; public double OffsetX, OffsetY, Thickness; public int Columns, Rows; public SheetFrame(Plane plane, double width, double height) { Plane = plane; Width = width; Height = height; }
    /// <summary>
    /// Clone copies all seven fields into a new frame. LookupValue maps a short name to a field and
    /// scales only width and height to metres: a width of 2000 with metresPerUnit 0.001 gives 2.0.
    /// Unknown names return null.
    /// </summary>
    public SheetFrame Clone() => new(Plane, Width, Height) { OffsetX = OffsetX, OffsetY = OffsetY, Thickness = Thickness, Columns = Columns, Rows = Rows }; public double? LookupValue(string name, double metresPerUnit) => name switch { "u" => OffsetX, "v" => OffsetY, "t" => Thickness, "mirror_x" => Columns, "mirror_y" => Rows, "width_m" => Width * metresPerUnit, "height_m" => Height * metresPerUnit, _ => null }; }
public sealed class ExportBatch { public static ExportBatch FromFrames(IEnumerable<SheetFrame> frames) { var m = new ExportBatch { Kind = "profiles" }; m.Frames.AddRange(frames); return m; }
    public static ExportBatch FromGeometry(string kind, IEnumerable<GeometryBase> geo) { var m = new ExportBatch { Kind = kind }; m.Geometry.AddRange(geo); return m; }
    /// <summary>
    /// FromFrames always sets "profiles", so its batches count as frame batches. FromGeometry takes
    /// any kind, so passing "drag_curve" gives a frame batch whose Frames list is empty.
    /// </summary>
    public bool IsFrameBatch => Kind is "drag_curve" or "profiles"; public string Kind = "";
    public List<SheetFrame> Frames = new(); public List<GeometryBase> Geometry = new();
    public string Label = ""; public List<string> Tags = new(); }
public sealed class ExportEntry { public int Order; public GeometryBase? Shape; public string Title = ""; public string Tag = ""; }
public sealed class ExportSession
{ public List<ExportEntry> Entries { get; } = new(); public App.Validation.MetricsReader Metrics { get; } = new();
    /// <summary>
    /// Group keys compare ordinally, so names differing only in case are separate groups. Bounds
    /// starts empty.
    /// </summary>
    public Dictionary<string, ExportBatch> Groups { get; } = new(StringComparer.Ordinal); public BoundingBox Bounds = BoundingBox.Empty; }
public sealed class ExportException : Exception { public ExportException(string message) : base(message) { } }
