/*
 * Turns Rhino geometry and lists of SheetFrame planes into new frames or new geometry, each
 * wrapped in an ExportBatch. A batch holds either frames or geometry. ExpandBreps and ExpandCurves
 * pull geometry out of a batch, while GetFrames and FirstFrame pull frames and throw
 * ExportException when there are none. Frame builders place new planes with DistributePositions or
 * CellPositions and store an index in Columns, a total in Rows and a 0–1 position ratio in the
 * offset fields. Geometry builders read values through ParameterReader and convert lengths with
 * ScaleContext.ToModelUnits. Soft failures become warnings; limits of 5000 items or 20000 products
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Resources;
using Rhino;
using Rhino.Geometry;

namespace FrameArrays;

/// <summary>
/// Builders that turn frames, faces, curves and solids into new frames and geometry.
/// </summary>
public static class GeometryBuilders
{
    /// <summary>
    /// Yields each geometry item as a Brep. Breps pass through, extrusions convert with caps and
    /// surfaces convert to single-face Breps. Any other type, including curves, is skipped without
    /// a warning, so callers can receive an empty sequence.
    /// </summary>
    private static IEnumerable<Brep> ExpandBreps(ExportBatch v)
    {
        foreach (var geo in v.Geometry)
        {
            if (geo is Brep b)
            {
                yield return b;
            }
            else if (geo is Extrusion e)
            {
                // Extrusion is tested before Surface because Extrusion derives from Surface in
                // RhinoCommon; swapping the tests would send extrusions through the uncapped
                // surface conversion.
                yield return e.ToBrep(true);
            }
            else if (geo is Surface s)
            {
                yield return s.ToBrep();
            }
        }
    }

    /// <summary>
    /// Yields only Curve items, in batch order; Breps and every other type are dropped without a
    /// warning.
    /// </summary>
    private static IEnumerable<Curve> ExpandCurves(ExportBatch v)
    {
        foreach (var geo in v.Geometry)
        {
            if (geo is Curve c)
            {
                yield return c;
            }
        }
    }

    /// <summary>
    /// Requires a frame batch but, unlike FirstFrame, accepts an empty frame list, so callers that
    /// loop over it simply return an empty result.
    /// </summary>
    private static List<SheetFrame> GetFrames(ExportBatch v)
    {
        if (v.IsFrameBatch)
        {
            return v.Frames;
        }

        throw new ExportException(StringTable.GetCachedString102());
    }

    /// <summary>
    /// Picks the planar face with the largest area across every Brep in the batch, testing
    /// planarity at ten times the model tolerance. It then fits a rectangle to that face's vertices
    /// in axes chosen from the face normal and returns it as a one-row frame whose width and height
    /// are the rectangle's extents. Throws when no face is planar.
    /// </summary>
    private static SheetFrame DeriveFrameFromFace(ExportBatch face, ScaleContext context, string origin = "bottom_left")
    {
        BrepFace? best = null;
        // Starting at -1 lets a face whose area computes as 0, or whose area computation fails and
        // falls back to 0, still be chosen, so best stays null only when no face is planar.
        var bestArea = -1.0;
        foreach (var b in ExpandBreps(face))
        {
            foreach (var f in b.Faces)
            {
                if (f.TryGetPlane(out _, (context.tolerance * 10.0)))
                {
                    // The area is measured on a standalone copy of the face; a failed computation
                    // counts as 0.
                    var area = AreaMassProperties.Compute(f.DuplicateFace(false), true, false, false, false)?.Area ?? 0.0;
                    // The strict comparison keeps the first of several equally large faces.
                    if (area > bestArea)
                    {
                        bestArea = area;
                        best = f;
                    }
                }
            }
        }
        if (best is null)
        {
            throw new ExportException(StringTable.GetCachedString103());
        }

        // The winning face's plane is read again because the loop discarded it; the tolerance
        // matches the test that already succeeded for this face.
        best.TryGetPlane(out var plane, (context.tolerance * 10.0));
        var normal = plane.Normal;
        // The surface plane's normal ignores the Brep face orientation, so it is flipped for
        // reversed faces to match the face's real side.
        if (best.OrientationIsReversed)
        {
            normal.Reverse();
        }
        _ = normal.Unitize();

        Vector3d xAxis;
        Vector3d yAxis;
        // A nearly horizontal face (|Z| above 0.999, within about 2.6 degrees of vertical normal)
        // uses world X and Y so floor and roof frames line up with the world. A downward face
        // keeps X and flips Y, so X × Y still points along the normal: X × −Y = −Z.
        if (Math.Abs(normal.Z) > 0.999)
        {
            xAxis = Vector3d.XAxis;
            yAxis = Vector3d.YAxis;
            if (normal.Z < 0)
            {
                yAxis = -Vector3d.YAxis;
            }
        }
        else
        {
            // For tilted faces Z × normal gives a horizontal X axis and normal × X gives a Y that
            // rises along the face. Example: normal (1,0,0) gives X = (0,1,0) and Y = (0,0,1).
            xAxis = Vector3d.CrossProduct(Vector3d.ZAxis, normal);
            _ = xAxis.Unitize();
            yAxis = Vector3d.CrossProduct(normal, xAxis);
            _ = yAxis.Unitize();
        }

        var dup = best.DuplicateFace(false);
        // The rectangle's extents come only from the vertices of the face copy.
        var pts = dup.Vertices.Select(vx => vx.Location).ToList();
        // A face copy without vertices falls back to the corners of its bounding box.
        if (pts.Count == 0)
        {
            pts = dup.GetBoundingBox(true).GetCorners().ToList();
        }

        var planeOrigin = plane.Origin;
        // Each point is projected onto the axes by dot product relative to the plane origin,
        // giving local u and v. Example: origin (0,0,0), X (1,0,0), Y (0,1,0), vertices with x
        // from 2 to 6 and y from 1 to 4 give u 2..6 and v 1..4.
        var uVals = pts.Select(p => (p - planeOrigin) * xAxis).ToList();
        var vVals = pts.Select(p => (p - planeOrigin) * yAxis).ToList();
        var uMin = uVals.Min();
        var uMax = uVals.Max();
        var vMin = vVals.Min();
        var vMax = vVals.Max();

        // The origin is the rectangle's low corner in local coordinates; with the example above it
        // is (2,1,0), with width 4 and height 3.
        var origin3 = planeOrigin + (xAxis * uMin) + (yAxis * vMin);
        var dx = uMax - uMin;
        var dy = vMax - vMin;
        var item = new SheetFrame(new Plane(origin3, xAxis, yAxis), dx, dy) { Rows = 1 };
        // When the origin text equals this table entry, the plane moves to the rectangle centre,
        // (4,2.5,0) in the example, keeping width and height; otherwise the corner stays the
        // origin.
        if (origin == StringTable.GetCachedString104())
        {
            item.Plane = new Plane(origin3 + (xAxis * (dx / 2.0)) + (yAxis * (dy / 2.0)), xAxis, yAxis);
        }

        return item;
    }

    /// <summary>
    /// Unlike GetFrames this also rejects an empty frame list, because callers use the first frame
    /// directly.
    /// </summary>
    private static SheetFrame FirstFrame(ExportBatch v)
    {
        if (v.IsFrameBatch && v.Frames.Count > 0)
        {
            return v.Frames[0];
        }

        throw new ExportException(StringTable.GetCachedString105());
    }

    /// <summary>
    /// Returns offsets along a length, either one every spacing units or for a fixed count; spacing
    /// wins when it is positive. The offset is added afterwards and points outside the length by
    /// more than the tolerance are removed.
    /// </summary>
    private static List<double> DistributePositions(double length, double spacing, int count, double offset, string align, bool includeEnds, ScaleContext context, string nodeId)
    {
        var positions = new List<double>();
        if (spacing > 0.0)
        {
            // Counts the whole spacings that fit in the length. The 1e-09 guard matters for exact
            // multiples: 0.3 / 0.1 evaluates to 2.9999999999999996 and would floor to 2 without
            // it.
            var steps = (int)Math.Floor(length / spacing + 1e-09);
            // More than 5000 steps throws instead of producing a huge frame list.
            if (steps > 5000)
            {
                throw new ExportException($"{StringTable.GetCachedString21()}{nodeId}{StringTable.GetCachedString106()}{steps}{StringTable.GetCachedString107()}");
            }

            // span is the length covered by whole steps and length − span is the slack that
            // alignment places. Example: length 10, spacing 3 gives steps 3, span 9 and slack 1.
            var span = steps * spacing;
            double start;
            // One table entry leaves the slack at the end (start 0), another puts it at the
            // beginning (start = slack), and any other text splits it evenly; in the example the
            // start is 0, 1 or 0.5.
            if (align == StringTable.GetCachedString108())
            {
                start = 0.0;
            }
            else if (align == StringTable.GetCachedString109())
            {
                start = length - span;
            }
            else
            {
                start = (length - span) / 2.0;
            }

            // With ends included there are steps + 1 positions; the centred example gives 0.5,
            // 3.5, 6.5 and 9.5.
            if (includeEnds)
            {
                for (var i = 0; i <= steps; i++)
                {
                    positions.Add(start + i * spacing);
                }
            }
            else
            {
                // Without ends only interior points remain, steps − 1 of them; the centred example
                // gives 3.5 and 6.5.
                for (var i = 1; i < steps; i++)
                {
                    positions.Add(start + i * spacing);
                }

                // A single step has no interior point, so the middle of that one span is used
                // instead. Zero steps, a length shorter than the spacing, still returns no
                // positions.
                if (positions.Count == 0 && steps >= 1)
                {
                    positions.Add(start + span / 2.0);
                }
            }
        }
        else
        {
            // The count mode has the same 5000 limit; a zero or negative count produces no
            // positions.
            if (count > 5000)
            {
                throw new ExportException($"{StringTable.GetCachedString21()}{nodeId}{StringTable.GetCachedString110()}{count}{StringTable.GetCachedString111()}");
            }

            if (includeEnds)
            {
                for (var i = 0; i < count; i++)
                {
                    // With ends, count points run from 0 to length inclusive: count 3 on length 10
                    // gives 0, 5 and 10. A single point sits at the middle.
                    positions.Add(count > 1 ? length * i / (count - 1) : length / 2.0);
                }
            }
            else
            {
                for (var i = 0; i < count; i++)
                {
                    // Without ends the points are the centres of count equal cells: count 4 on
                    // length 10 gives 1.25, 3.75, 6.25 and 8.75.
                    positions.Add(length * (i + 0.5) / count);
                }
            }
        }

        // The offset can push points past either end; those more than one tolerance outside
        // 0..length are dropped, so a large offset shortens the list.
        return positions
            .Select(p => p + offset)
            .Where(p => p >= -context.tolerance && p <= length + context.tolerance)
            .ToList();
    }

    /// <summary>
    /// Wraps the face-derived frame in a one-frame batch, taking the origin choice from the
    /// reader's text.
    /// </summary>
    private static ExportBatch PlaneFromFace(ExportBatch face, ParameterReader reader, ScaleContext context)
    {
        return ExportBatch.FromFrames(new[] { DeriveFrameFromFace(face, context, reader.GetText(StringTable.GetCachedString112())) });
    }

    /// <summary>
    /// Splits the first input frame into strip frames along its width or its height, one strip for
    /// each distributed position.
    /// </summary>
    private static ExportBatch DivideFrame(ExportBatch frameIn, ParameterReader reader, ScaleContext context)
    {
        var frame = FirstFrame(frameIn);
        var direction = reader.GetText(StringTable.GetCachedString113());
        // Spacing is converted to model units while count stays unitless. Either may be absent,
        // but one of them must be positive or the node throws.
        var spacing = reader.HasValue(StringTable.GetCachedString114())
            ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString114(), (double?)null))
            : 0.0;
        var count = reader.HasValue(StringTable.GetCachedString39())
            ? reader.GetNumber(StringTable.GetCachedString39(), (int?)null)
            : 0;
        if (spacing <= 0.0 && count <= 0)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString115());
        }

        // RecordMinimum receives the unconverted spacing, not the model-unit value used for
        // layout.
        if (reader.HasValue(StringTable.GetCachedString114()))
        {
            context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));
        }

        // Only this table entry divides along the frame's X axis and width; any other direction
        // text divides along Y and height.
        var alongX = direction == StringTable.GetCachedString116();
        var length = alongX ? frame.Width : frame.Height;
        var positions = DistributePositions(
            length,
            spacing,
            count,
            context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString117(), (double?)null)),
            reader.GetText(StringTable.GetCachedString118()),
            reader.GetFlag(StringTable.GetCachedString119()),
            context,
            reader.DefinitionId);

        var framesOut = new List<SheetFrame>();
        // The cell size is the spacing when set, else length / count, else the whole length.
        // Example: height 12 and count 4 give cell 3, even when ends are included and the
        // positions are 0, 4, 8 and 12.
        var cell = spacing > 0.0 ? spacing : count > 0 ? length / count : length;
        for (var i = 0; i < positions.Count; i++)
        {
            var position = positions[i];
            // ratio maps the position onto 0..1 of the length; a zero length gives 0 instead of
            // dividing by zero.
            var ratio = length > 0.0 ? position / length : 0.0;
            SheetFrame item;
            if (alongX)
            {
                // X strips keep the frame's axes, move the origin along X by the position, and are
                // one cell wide by the full frame height.
                item = new SheetFrame(
                    new Plane(frame.Plane.Origin + frame.Plane.XAxis * position, frame.Plane.XAxis, frame.Plane.YAxis),
                    cell,
                    frame.Height)
                {
                    OffsetX = ratio,
                    OffsetY = 0.0,
                    Thickness = ratio
                };
            }
            else
            {
                // Y strips start on the frame's right edge and move up by the position. Their X
                // axis is the frame's Y and their Y axis is −X, a quarter turn that keeps the same
                // normal, so each strip is one cell long across the full frame width.
                item = new SheetFrame(
                    new Plane(frame.Plane.Origin + frame.Plane.XAxis * frame.Width + frame.Plane.YAxis * position, frame.Plane.YAxis, -frame.Plane.XAxis),
                    cell,
                    frame.Width)
                {
                    OffsetX = 1.0,
                    OffsetY = ratio,
                    Thickness = ratio
                };
            }

            // Columns holds the strip index and Rows the number of strips.
            item.Columns = i;
            item.Rows = positions.Count;
            framesOut.Add(item);
        }

        return ExportBatch.FromFrames(framesOut);
    }

    /// <summary>
    /// Places frames at divisions along every input curve, orienting each frame by the curve
    /// tangent, and numbers them across all curves.
    /// </summary>
    private static ExportBatch DivideCurves(ExportBatch curveIn, ParameterReader reader, ScaleContext context)
    {
        var framesOut = new List<SheetFrame>();
        var spacing = reader.HasValue(StringTable.GetCachedString114())
            ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString114(), (double?)null))
            : 0.0;
        var count = reader.HasValue(StringTable.GetCachedString39())
            ? reader.GetNumber(StringTable.GetCachedString39(), (int?)null)
            : 0;
        if (spacing <= 0.0 && count <= 0)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString120());
        }

        if (reader.HasValue(StringTable.GetCachedString114()))
        {
            context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));
        }

        foreach (var curve in ExpandCurves(curveIn))
        {
            var length = curve.GetLength();
            double[] parameters;
            if (spacing > 0.0)
            {
                // Divides by arc length; the flag decides whether the curve's end points are
                // included.
                parameters = curve.DivideByLength(spacing, reader.GetFlag(StringTable.GetCachedString119()));
            }
            else
            {
                // DivideByCount takes a segment count. With ends, count points need count − 1
                // segments, so count 5 gives 4 segments and 5 parameters. Without ends it asks for
                // count segments, which yields count − 1 interior points. The Max keeps at least
                // one segment.
                parameters = curve.DivideByCount(
                    Math.Max(1, count - (reader.GetFlag(StringTable.GetCachedString119()) ? 1 : 0)),
                    reader.GetFlag(StringTable.GetCachedString119()));
            }

            // A curve with no division parameters adds no frames. A warning is raised only in
            // spacing mode when the curve is shorter than the spacing; in count mode the curve is
            // skipped without a warning.
            if (parameters is null || parameters.Length == 0)
            {
                if (spacing > 0.0 && length < spacing)
                {
                    context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString121());
                }
            }
            else
            {
                // Each curve on its own is limited to 5000 division points.
                if (parameters.Length > 5000)
                {
                    throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString106()}{parameters.Length}{StringTable.GetCachedString122()}");
                }

                for (var i = 0; i < parameters.Length; i++)
                {
                    var point = curve.PointAt(parameters[i]);
                    var tangent = curve.TangentAt(parameters[i]);
                    _ = tangent.Unitize();
                    // World Z is the up hint. For nearly vertical tangents, |tangent · Z| above
                    // 0.999, world Y is used so the cross product below does not collapse to zero.
                    var up = Vector3d.ZAxis;
                    if (Math.Abs(tangent * up) > 0.999)
                    {
                        up = Vector3d.YAxis;
                    }

                    // side is perpendicular to the tangent and to up, and side × tangent gives a Y
                    // axis perpendicular to the tangent that leans toward up. Example: tangent
                    // (1,0,0) gives side (0,−1,0) and Y (0,0,1).
                    var side = Vector3d.CrossProduct(tangent, up);
                    _ = side.Unitize();
                    var yAxis = Vector3d.CrossProduct(side, tangent);
                    _ = yAxis.Unitize();
                    // The cell is the spacing, or in count mode the curve length divided by the
                    // number of points.
                    var cell = spacing > 0.0 ? spacing : length / Math.Max(1, parameters.Length);
                    // ratio is arc length from the domain start to the point over the total
                    // length, so it follows distance along the curve rather than the curve
                    // parameter.
                    var ratio = length > 0.0 ? curve.GetLength(new Interval(curve.Domain.Min, parameters[i])) / length : 0.0;
                    // The frame height is one unit converted to model units. Columns is the
                    // running index across all curves, not the index within this curve.
                    framesOut.Add(new SheetFrame(new Plane(point, tangent, yAxis), cell, context.ToModelUnits(1.0))
                    {
                        OffsetX = ratio,
                        OffsetY = 0.0,
                        Thickness = ratio,
                        Columns = framesOut.Count,
                        Rows = parameters.Length
                    });
                }
            }
        }

        // Rows was first set per curve; this pass replaces it with the total over all curves so
        // every frame carries the same count.
        var total = framesOut.Count;
        foreach (var item in framesOut)
        {
            item.Rows = total;
        }

        return ExportBatch.FromFrames(framesOut);
    }

    /// <summary>
    /// Builds a grid of frames in the first frame's plane from independent X and Y distributions,
    /// listed row by row.
    /// </summary>
    private static ExportBatch GridFrame(ExportBatch frameIn, ParameterReader reader, ScaleContext context)
    {
        var frame = FirstFrame(frameIn);
        // X positions use one fixed alignment entry and Y positions another, rather than reader
        // text; both use the same end-inclusion flag.
        var xs = DistributePositions(
            frame.Width,
            reader.HasValue(StringTable.GetCachedString123()) ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString123(), (double?)null)) : 0.0,
            reader.HasValue(StringTable.GetCachedString124()) ? reader.GetNumber(StringTable.GetCachedString124(), (int?)null) : 0,
            context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString125(), (double?)null)),
            StringTable.GetCachedString104(),
            reader.GetFlag(StringTable.GetCachedString119()),
            context,
            reader.DefinitionId);
        var ys = DistributePositions(
            frame.Height,
            reader.HasValue(StringTable.GetCachedString126()) ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString126(), (double?)null)) : 0.0,
            reader.HasValue(StringTable.GetCachedString127()) ? reader.GetNumber(StringTable.GetCachedString127(), (int?)null) : 0,
            context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString128(), (double?)null)),
            StringTable.GetCachedString108(),
            reader.GetFlag(StringTable.GetCachedString119()),
            context,
            reader.DefinitionId);
        if (reader.HasValue(StringTable.GetCachedString123()))
        {
            context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString123(), (double?)null));
        }

        if (reader.HasValue(StringTable.GetCachedString126()))
        {
            context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString126(), (double?)null));
        }

        // The grid size is checked after both distributions are built. Each side alone is limited
        // to 5000, and the long cast keeps the product from overflowing int before the 20000
        // comparison.
        if ((long)xs.Count * ys.Count > 20000L)
        {
            throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString129()}{xs.Count}{StringTable.GetCachedString130()}{ys.Count}{StringTable.GetCachedString131()}");
        }

        // Cell sizes use the spacing when given, otherwise the frame extent divided by the number
        // of positions on that side.
        var cellX = reader.HasValue(StringTable.GetCachedString123())
            ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString123(), (double?)null))
            : xs.Count > 0 ? frame.Width / xs.Count : frame.Width;
        var cellY = reader.HasValue(StringTable.GetCachedString126())
            ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString126(), (double?)null))
            : ys.Count > 0 ? frame.Height / ys.Count : frame.Height;
        var framesOut = new List<SheetFrame>();
        // total is the number of cells. Rows receives it and Columns the running index, with X
        // varying fastest.
        var total = xs.Count * ys.Count;
        foreach (var y in ys)
        {
            foreach (var x in xs)
            {
                var point = frame.Plane.Origin + frame.Plane.XAxis * x + frame.Plane.YAxis * y;
                framesOut.Add(new SheetFrame(new Plane(point, frame.Plane.XAxis, frame.Plane.YAxis), cellX, cellY)
                {
                    OffsetX = frame.Width > 0.0 ? x / frame.Width : 0.0,
                    OffsetY = frame.Height > 0.0 ? y / frame.Height : 0.0,
                    Thickness = frame.Width > 0.0 ? x / frame.Width : 0.0,
                    Columns = framesOut.Count,
                    Rows = total
                });
            }
        }

        return ExportBatch.FromFrames(framesOut);
    }

    /// <summary>
    /// Extracts boundary curves: for a solid, only the outer loop of its highest horizontal planar
    /// face; for an open Brep, the outer loop of every face.
    /// </summary>
    private static ExportBatch BoundaryFromBrep(ExportBatch shape, ScaleContext context)
    {
        var outs = new List<GeometryBase>();
        foreach (var b in ExpandBreps(shape))
        {
            if (b.IsSolid)
            {
                BrepFace? top = null;
                var topZ = double.MinValue;
                foreach (var f in b.Faces)
                {
                    // Horizontal means |normal Z| of at least 0.99, so bottom faces qualify too;
                    // the highest bounding-box centre selects the top face.
                    if (f.TryGetPlane(out var plane, (context.tolerance * 10.0)) && Math.Abs(plane.Normal.Z) >= 0.99)
                    {
                        var cz = f.GetBoundingBox(true).Center.Z;
                        if (cz > topZ)
                        {
                            topZ = cz;
                            top = f;
                        }
                    }
                }
                if (top is null)
                {
                    // A solid without a horizontal planar face adds nothing to the output besides
                    // this warning.
                    context.AddWarning(StringTable.GetCachedString132());
                }
                else
                {
                    outs.Add(top.OuterLoop.To3dCurve());
                }
            }
            else
            {
                foreach (var f in b.Faces)
                {
                    outs.Add(f.OuterLoop.To3dCurve());
                }
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString95(), outs);
    }

    /// <summary>
    /// For each frame, draws a closed profile in the frame's Y–Z plane, extrudes it along the
    /// frame's X axis by depth, caps it and optionally rotates it.
    /// </summary>
    private static ExportBatch ProfileExtrusions(ExportBatch framesIn, ParameterReader reader, ScaleContext context)
    {
        var frames = GetFrames(framesIn);
        var outs = new List<GeometryBase>();
        var alignment = reader.GetText(StringTable.GetCachedString133());
        for (var k = 0; k < frames.Count; k++)
        {
            var frame = frames[k];
            // Values are read with the current frame passed to the reader. Depth, span and offset
            // are converted at once; heights and angles stay unconverted until used below.
            var depth = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString134(), frame, null));
            var firstHeight = reader.GetNumber(StringTable.GetCachedString135(), frame, null);
            // Without a second height the top is flat at the first height.
            var secondHeight = reader.HasValue(StringTable.GetCachedString136())
                ? reader.GetNumber(StringTable.GetCachedString136(), frame, null)
                : firstHeight;
            // breakRatio is clamped to 0..1 and is the fraction of the span where the height
            // change begins.
            var breakRatio = Math.Clamp(reader.GetNumber(StringTable.GetCachedString137(), frame, null), 0.0, 1.0);
            var span = reader.HasValue(StringTable.GetCachedString138())
                ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString138(), frame, null))
                : frame.Height;
            var offset = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString117(), frame, null));
            var angleX = reader.GetNumber(StringTable.GetCachedString139(), frame, null);
            var angleY = reader.GetNumber(StringTable.GetCachedString140(), frame, null);
            // The larger height is recorded unconverted.
            context.RecordMaximum(Math.Max(firstHeight, secondHeight));
            // The signature for frame k joins eight values rounded to six decimals, written with
            // the invariant culture so the decimal separator does not depend on the machine's
            // locale. It is set even for frames skipped below.
            reader.SetSignature(k, string.Join(
                StringTable.GetCachedString38(),
                new[] { depth, firstHeight, secondHeight, breakRatio, span, offset, angleX, angleY }
                    .Select(x => Math.Round(x, 6).ToString(CultureInfo.InvariantCulture))));

            // && binds tighter than ||, so a frame is skipped when depth or span is not positive,
            // or when both heights are not positive; one positive height is enough to continue.
            if (depth <= 0.0 || span <= 0.0 || firstHeight <= 0.0 && secondHeight <= 0.0)
            {
                context.AddWarning($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString141()}{k}{StringTable.GetCachedString142()}");
                continue;
            }

            var first = context.ToModelUnits(firstHeight);
            var second = context.ToModelUnits(secondHeight);
            var plane = frame.Plane;
            // The profile starts at the base point lifted by offset along the frame's Z and rises
            // to the first height.
            var points = new List<Point3d>
            {
                plane.Origin + plane.ZAxis * offset,
                plane.Origin + plane.ZAxis * (offset + first)
            };
            // A changing top is drawn only when the heights differ by more than the tolerance and
            // the break is before the end. Example in (Y,Z): first 2, second 4, span 10, ratio 0.3
            // give (0,0), (0,2), (3,2), (10,4), (10,0) and back. Ratio 0 slopes straight from 2 to
            // 4; ratio 1 keeps a flat top at 2.
            if (Math.Abs(second - first) > context.tolerance && breakRatio < 1.0)
            {
                if (breakRatio > 0.0)
                {
                    points.Add(plane.Origin + plane.ZAxis * (offset + first) + plane.YAxis * (span * breakRatio));
                }

                points.Add(plane.Origin + plane.ZAxis * (offset + second) + plane.YAxis * span);
            }
            else
            {
                points.Add(plane.Origin + plane.ZAxis * (offset + first) + plane.YAxis * span);
            }

            points.Add(plane.Origin + plane.ZAxis * offset + plane.YAxis * span);
            // Repeating the first point closes the polyline so that the extrusion can be capped.
            points.Add(points[0]);
            var profile = new Polyline(points).ToNurbsCurve();
            // One alignment entry keeps the profile at the frame origin, so the solid spans
            // 0..depth along X; any other text shifts it back by half the depth, centring it.
            var shift = alignment == StringTable.GetCachedString108() ? 0.0 : -depth / 2.0;
            profile.Translate(plane.XAxis * shift);
            var surface = Surface.CreateExtrusion(profile, plane.XAxis * depth);
            if (surface is null)
            {
                context.AddWarning($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString141()}{k}{StringTable.GetCachedString143()}");
                continue;
            }

            // CapPlanarHoles returns null when it fails; the open extruded surface is then kept.
            var solid = surface.ToBrep().CapPlanarHoles(context.tolerance) ?? surface.ToBrep();
            if (Math.Abs(angleX) > 1e-09)
            {
                // Angles are in degrees and negligible values are skipped. Rotation about the
                // frame's X axis comes first, then about its Y axis, both through the frame
                // origin; the order changes the result because rotations do not commute.
                solid.Transform(Transform.Rotation(RhinoMath.ToRadians(angleX), plane.XAxis, plane.Origin));
            }

            if (Math.Abs(angleY) > 1e-09)
            {
                solid.Transform(Transform.Rotation(RhinoMath.ToRadians(angleY), plane.YAxis, plane.Origin));
            }

            outs.Add(solid);
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), outs);
    }

    /// <summary>
    /// Builds one box per frame, with width, height and depth read per frame.
    /// </summary>
    private static ExportBatch BoxesOnFrames(ExportBatch frameIn, ParameterReader reader, ScaleContext context)
    {
        var frames = GetFrames(frameIn);
        var outs = new List<GeometryBase>();
        var alignment = reader.GetText(StringTable.GetCachedString133());
        for (var k = 0; k < frames.Count; k++)
        {
            var frame = frames[k];
            var width = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString144(), frame, null));
            var height = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString135(), frame, null));
            var depth = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString138(), frame, null));
            // The recorded height and every signature value are divided by context.scale after
            // conversion to model units.
            context.RecordMaximum(height / context.scale);
            reader.SetSignature(k, string.Join(
                StringTable.GetCachedString38(),
                new[] { width, height, depth }
                    .Select(x => Math.Round(x / context.scale, 6).ToString(CultureInfo.InvariantCulture))));

            if (width <= 0.0 || height <= 0.0 || depth <= 0.0)
            {
                context.AddWarning($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString145()}{k}{StringTable.GetCachedString142()}");
                continue;
            }

            Interval xRange;
            Interval yRange;
            Interval zRange;
            // One entry starts the box at the plane origin on all three axes, another centres it
            // on all three, and any other text centres only the width and grows depth and height
            // from the plane. Example width 4: 0..4 or −2..2.
            if (alignment == StringTable.GetCachedString146())
            {
                xRange = new Interval(0.0, width);
                yRange = new Interval(0.0, depth);
                zRange = new Interval(0.0, height);
            }
            else if (alignment == StringTable.GetCachedString104())
            {
                xRange = new Interval(-width / 2.0, width / 2.0);
                yRange = new Interval(-depth / 2.0, depth / 2.0);
                zRange = new Interval(-height / 2.0, height / 2.0);
            }
            else
            {
                xRange = new Interval(-width / 2.0, width / 2.0);
                yRange = new Interval(0.0, depth);
                zRange = new Interval(0.0, height);
            }

            // Width runs along the plane's X axis, depth along its Y axis and height along its Z
            // axis.
            outs.Add(new Box(frame.Plane, xRange, yRange, zRange).ToBrep());
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), outs);
    }

    /// <summary>
    /// Extrudes curves into surfaces or capped solids, and extrudes every face of a Brep
    /// separately, along a world axis or the local normal.
    /// </summary>
    private static ExportBatch ExtrudeShapes(ExportBatch shape, ParameterReader reader, ScaleContext context)
    {
        var distance = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString147(), (double?)null));
        var direction = reader.GetText(StringTable.GetCachedString148());
        var bothSides = reader.GetFlag(StringTable.GetCachedString149());
        var outs = new List<GeometryBase>();

        // Three table entries select world Z, X or Y; any other direction text uses the normal the
        // caller passes in.
        Vector3d ResolveDirection(Vector3d normal)
        {
            if (direction == StringTable.GetCachedString175())
            {
                return Vector3d.ZAxis;
            }

            if (direction == StringTable.GetCachedString130())
            {
                return Vector3d.XAxis;
            }

            if (direction == StringTable.GetCachedString174())
            {
                return Vector3d.YAxis;
            }

            return normal;
        }

        foreach (var geo in shape.Geometry)
        {
            if (geo is Curve curve)
            {
                // An open curve is still extruded, but only into an open surface, with a warning.
                if (!curve.IsClosed)
                {
                    context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString150());
                }

                // Planar curves use their plane's normal and other curves use world Z. That
                // normal's sign follows the curve's direction, so one direction entry turns a
                // downward normal upward.
                var normal = curve.TryGetPlane(out var curvePlane, context.tolerance * 10.0) ? curvePlane.Normal : Vector3d.ZAxis;
                if (normal.Z < 0.0 && direction == StringTable.GetCachedString151())
                {
                    normal.Reverse();
                }

                var vector = ResolveDirection(normal) * distance;
                // For both sides the profile first moves back by one distance and is then extruded
                // twice as far, so distance 5 gives a solid from −5 to +5 around the curve.
                var shift = bothSides ? -vector : Vector3d.Zero;
                var profile = curve.DuplicateCurve();
                profile.Translate(shift);
                var surface = Surface.CreateExtrusion(profile, bothSides ? vector * 2.0 : vector);
                if (surface is null)
                {
                    context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString152());
                    continue;
                }

                var extruded = surface.ToBrep();
                // Only closed profiles are capped, since an open one has no planar hole to fill.
                if (curve.IsClosed)
                {
                    extruded = extruded.CapPlanarHoles(context.tolerance) ?? extruded;
                }

                outs.Add(extruded);
            }
            else if (geo is Brep solid)
            {
                // Every face becomes its own solid, so a six-face box yields six results rather
                // than one.
                foreach (var face in solid.Faces)
                {
                    // A non-planar face uses its normal at the middle of its parameter domain.
                    var normal = face.TryGetPlane(out var facePlane, context.tolerance * 10.0)
                        ? facePlane.Normal
                        : face.NormalAt(face.Domain(0).Mid, face.Domain(1).Mid);
                    if (face.OrientationIsReversed)
                    {
                        normal.Reverse();
                    }

                    var vector = ResolveDirection(normal) * distance;
                    var shift = bothSides ? -vector : Vector3d.Zero;
                    var center = face.GetBoundingBox(true).Center;
                    // The path is a straight line of the full extrusion length starting at the
                    // face's bounding-box centre, moved back by one distance when extruding both
                    // ways.
                    var path = new LineCurve(center + shift, center + shift + (bothSides ? vector * 2.0 : vector));
                    var faceSolid = face.CreateExtrusion(path, true);
                    if (faceSolid is null)
                    {
                        context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString153());
                    }
                    else
                    {
                        outs.Add(faceSolid);
                    }
                }
            }
            else
            {
                // Anything that is neither a Curve nor a Brep, an Extrusion included, is skipped
                // with a warning naming its type.
                context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString154() + geo.GetType().Name);
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), outs);
    }

    /// <summary>
    /// Offsets every curve to one side, choosing the side by comparing the results of offsetting
    /// both ways.
    /// </summary>
    private static ExportBatch OffsetCurves(ExportBatch curveIn, ParameterReader reader, ScaleContext context)
    {
        var distance = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString147(), (double?)null));
        var side = reader.GetText(StringTable.GetCachedString155());
        // Corner style is round only when this text matches the table entry; any other value gives
        // sharp corners.
        var cornerStyle = reader.GetText(StringTable.GetCachedString146()) == StringTable.GetCachedString156()
            ? CurveOffsetCornerStyle.Round
            : CurveOffsetCornerStyle.Sharp;
        var outs = new List<GeometryBase>();
        foreach (var curve in ExpandCurves(curveIn))
        {
            // A non-planar curve is offset in the plane through its start point that is parallel
            // to world XY.
            if (!curve.TryGetPlane(out var plane, context.tolerance * 10.0))
            {
                plane = new Plane(curve.PointAtStart, Vector3d.ZAxis);
            }

            // Both directions are computed because which side a positive distance goes to depends
            // on the curve's direction and the plane normal.
            var positive = curve.Offset(plane, distance, context.tolerance, cornerStyle);
            var negative = curve.Offset(plane, -distance, context.tolerance, cornerStyle);
            Curve[]? chosen;
            if (curve.IsClosed)
            {
                // For closed curves the two results are compared by their enclosed area, with −1
                // for a failed side. One side entry picks the smaller area, the inner offset, and
                // any other text picks the larger.
                var positiveArea = SumCurveLengths(positive);
                var negativeArea = SumCurveLengths(negative);
                chosen = side == StringTable.GetCachedString157()
                    ? positiveArea < negativeArea ? positive : negative
                    : positiveArea > negativeArea ? positive : negative;
            }
            else
            {
                // For open curves the side entry picks the negative distance and any other text
                // the positive one.
                chosen = side == StringTable.GetCachedString157() ? negative : positive;
            }

            if (chosen is null || chosen.Length == 0)
            {
                context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString158());
            }
            else
            {
                outs.AddRange(chosen);
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString95(), outs);
    }

    /// <summary>
    /// Lofts all curves in batch order through a single loft. Fewer than two curves or a failed
    /// loft throws instead of warning. The flag is passed as the loft's closed argument.
    /// </summary>
    private static ExportBatch LoftCurves(ExportBatch curvesIn, ParameterReader reader, ScaleContext context)
    {
        var curves = ExpandCurves(curvesIn).ToList();
        if (curves.Count < 2)
        {
            throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString159()}{curves.Count}{StringTable.GetCachedString160()}");
        }

        var lofts = Brep.CreateFromLoft(curves, Point3d.Unset, Point3d.Unset, LoftType.Normal, reader.GetFlag(StringTable.GetCachedString161()));
        if (lofts is null || lofts.Length == 0)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString162());
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString163(), lofts);
    }

    /// <summary>
    /// Sweeps an upright width × height rectangle along each curve, with the profile placed at the
    /// curve start.
    /// </summary>
    private static ExportBatch SweepRectangles(ExportBatch curveIn, ParameterReader reader, ScaleContext context)
    {
        var width = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString144(), (double?)null));
        var height = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString138(), (double?)null));
        var alignment = reader.GetText(StringTable.GetCachedString118());
        var outs = new List<GeometryBase>();
        foreach (var curve in ExpandCurves(curveIn))
        {
            var start = curve.Domain.Min;
            var tangent = curve.TangentAt(start);
            _ = tangent.Unitize();
            // side is horizontal and perpendicular to the start tangent. A vertical tangent makes
            // the cross product zero, so Unitize fails and world X is used.
            var side = Vector3d.CrossProduct(tangent, Vector3d.ZAxis);
            _ = side.Unitize();
            if (!side.IsValid || side.IsZero)
            {
                side = Vector3d.XAxis;
            }

            double shift;
            // The shift places the rectangle across the curve: one entry gives 0..width, another
            // −width..0, and any other text −width/2..width/2. Example width 4: 0..4, −4..0 or
            // −2..2.
            if (alignment == StringTable.GetCachedString164())
            {
                shift = 0.0;
            }
            else if (alignment == StringTable.GetCachedString165())
            {
                shift = -width;
            }
            else
            {
                shift = -width / 2.0;
            }

            // The profile's X axis is side and its Y axis is world Z, so the rectangle stands
            // upright with its height above the curve.
            var profile = new Rectangle3d(
                new Plane(curve.PointAt(start), side, Vector3d.ZAxis),
                new Interval(shift, shift + width),
                new Interval(0.0, height)).ToNurbsCurve();
            // Closed curves are swept as closed rails.
            var sweeps = Brep.CreateFromSweep(curve, profile, curve.IsClosed, context.tolerance);
            if (sweeps is null || sweeps.Length == 0)
            {
                // When the sweep fails, a curve that is a polyline falls back to one separate box
                // per straight segment.
                if (curve.TryGetPolyline(out var polyline))
                {
                    for (var i = 0; i < polyline.SegmentCount; i++)
                    {
                        var segment = polyline.SegmentAt(i);
                        var direction = segment.Direction;
                        var length = direction.Length;
                        _ = direction.Unitize();
                        // The left side keeps the plane's Z pointing up; the profile's side is its opposite.
                        var normal = Vector3d.CrossProduct(Vector3d.ZAxis, direction);
                        _ = normal.Unitize();
                        var plane = new Plane(segment.From, direction, normal);
                        // The box's Y range is the mirror of the profile's side range, because
                        // this Y axis points opposite to the sweep side. Example width 4: shift −2
                        // gives −2..2 and shift 0 gives −4..0.
                        outs.Add(new Box(plane, new Interval(0.0, length), new Interval(-shift - width, -shift), new Interval(0.0, height)).ToBrep());
                    }
                }
                else
                {
                    context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString166());
                }
            }
            else
            {
                foreach (var sweep in sweeps)
                {
                    // A sweep whose caps cannot be added is kept open.
                    outs.Add(sweep.CapPlanarHoles(context.tolerance) ?? sweep);
                }
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), outs);
    }

    /// <summary>
    /// Pipes each curve with a constant radius; the flag gives flat end caps, otherwise the ends
    /// stay open.
    /// </summary>
    private static ExportBatch PipeCurves(ExportBatch curveIn, ParameterReader reader, ScaleContext context)
    {
        var radius = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString167(), (double?)null));
        var capMode = reader.GetFlag(StringTable.GetCachedString168()) ? PipeCapMode.Flat : PipeCapMode.None;
        var outs = new List<GeometryBase>();
        foreach (var curve in ExpandCurves(curveIn))
        {
            // The arguments turn off local blending and rail fitting and use the model tolerance
            // with a one-degree angle tolerance.
            var pipes = Brep.CreatePipe(curve, radius, false, capMode, false, context.tolerance, RhinoMath.ToRadians(1.0));
            if (pipes is null || pipes.Length == 0)
            {
                context.AddWarning(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString169());
            }
            else
            {
                outs.AddRange(pipes);
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), outs);
    }

    /// <summary>
    /// Divides the largest planar face's rectangle into gap-separated rectangular panels. The
    /// panels are plain rectangles in the frame plane and are not trimmed to the face outline.
    /// </summary>
    private static ExportBatch PanelizeFace(ExportBatch face, ParameterReader reader, ScaleContext context)
    {
        // Panel intervals below are measured from this frame's plane origin, so the origin entry
        // passed here decides where the first cell starts.
        var frame = DeriveFrameFromFace(face, context, StringTable.GetCachedString170());
        var gap = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString171(), (double?)null));
        // CellPositions adjusts the spacing so that whole cells fill the width exactly.
        var xs = CellPositions(
            frame.Width,
            reader.HasValue(StringTable.GetCachedString123()) ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString123(), (double?)null)) : 0.0,
            reader.HasValue(StringTable.GetCachedString124()) ? reader.GetNumber(StringTable.GetCachedString124(), (int?)null) : 0,
            out var cellX);
        var ys = CellPositions(
            frame.Height,
            reader.HasValue(StringTable.GetCachedString126()) ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString126(), (double?)null)) : 0.0,
            reader.HasValue(StringTable.GetCachedString127()) ? reader.GetNumber(StringTable.GetCachedString127(), (int?)null) : 0,
            out var cellY);
        if ((long)xs.Count * ys.Count > 20000L)
        {
            throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString106()}{xs.Count}{StringTable.GetCachedString130()}{ys.Count}{StringTable.GetCachedString172()}");
        }

        var outs = new List<GeometryBase>();
        foreach (var y in ys)
        {
            foreach (var x in xs)
            {
                // Each panel shrinks by half the gap on every side, so neighbouring panels end one
                // gap apart. Example: cell 3 and gap 0.2 give 0.1..2.9 and then 3.1..5.9.
                var panel = new PlaneSurface(
                    frame.Plane,
                    new Interval(x + gap / 2.0, x + cellX - gap / 2.0),
                    new Interval(y + gap / 2.0, y + cellY - gap / 2.0));
                outs.Add(panel.ToBrep());
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString173(), outs);
    }

    /// <summary>
    /// Returns the start of each equal cell along a length. A spacing is rounded to a whole number
    /// of cells and the cell size is adjusted: length 10 with spacing 3 gives 3 cells of 3.333,
    /// starting at 0, 3.333 and 6.667. Without a spacing the cell is length / count, at least one
    /// cell.
    /// </summary>
    private static List<double> CellPositions(double length, double spacing, int count, out double cell)
    {
        var positions = new List<double>();
        if (spacing > 0.0)
        {
            var divisions = Math.Max(1, (int)Math.Round(length / spacing));
            cell = length / divisions;
        }
        else
        {
            cell = length / Math.Max(1, count);
        }

        var cells = Math.Max(1, (int)Math.Round(length / cell));
        for (var i = 0; i < cells; i++)
        {
            positions.Add(i * cell);
        }

        return positions;
    }

    /// <summary>
    /// Cuts each Brep with evenly spaced planes across world X, Y or Z and returns the contour
    /// curves.
    /// </summary>
    private static ExportBatch ContourSolids(ExportBatch solidIn, ParameterReader reader, ScaleContext context)
    {
        var axis = reader.GetText(StringTable.GetCachedString113());
        var spacing = reader.HasValue(StringTable.GetCachedString114())
            ? context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString114(), (double?)null))
            : 0.0;
        var count = reader.HasValue(StringTable.GetCachedString39())
            ? reader.GetNumber(StringTable.GetCachedString39(), (int?)null)
            : 0;
        var startOffset = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString108(), (double?)null));
        var outs = new List<GeometryBase>();
        foreach (var brep in ExpandBreps(solidIn))
        {
            var box = brep.GetBoundingBox(true);
            // Axis text selects the bounding-box range; anything other than the two entries uses
            // Z.
            var min = axis == StringTable.GetCachedString130() ? box.Min.X
                : axis == StringTable.GetCachedString174() ? box.Min.Y
                : box.Min.Z;
            var max = axis == StringTable.GetCachedString130() ? box.Max.X
                : axis == StringTable.GetCachedString174() ? box.Max.Y
                : box.Max.Z;
            var extent = max - min;
            // The step is the spacing, or extent / (count + 1) so that count cuts fall strictly
            // inside. Example: extent 10 and count 4 give step 2 and cuts at 2, 4, 6 and 8 above
            // the minimum.
            var step = spacing > 0.0 ? spacing : count > 0 ? extent / (count + 1) : extent;
            if (step <= 0.0)
            {
                continue;
            }

            var start = box.Center;
            var end = box.Center;
            // In count mode the first cut sits one step above the minimum; in spacing mode it
            // starts at the minimum. The start offset is added in both modes. The end is pulled
            // back by the tolerance so that no cut lands exactly on the top face.
            SetAxisCoordinate(ref start, axis, min + startOffset + (spacing > 0.0 ? 0.0 : step));
            SetAxisCoordinate(ref end, axis, max - context.tolerance);
            // The cutting planes are perpendicular to the line from start to end, so both points
            // keep the box centre on the other two axes.
            var contours = Brep.CreateContourCurves(brep, start, end, step);
            if (contours != null)
            {
                outs.AddRange(contours);
            }
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString95(), outs);
    }

    /// <summary>
    /// The point is passed by ref because Point3d is a struct; without it only a copy would change.
    /// </summary>
    private static void SetAxisCoordinate(ref Point3d point, string axis, double value)
    {
        if (axis == StringTable.GetCachedString130())
        {
            point.X = value;
        }
        else if (axis == StringTable.GetCachedString174())
        {
            point.Y = value;
        }
        else
        {
            point.Z = value;
        }
    }

    /// <summary>
    /// Maps axis text to a direction: three entries give world axes and three give the first
    /// frame's plane axes, each falling back to the matching world axis when no frame exists.
    /// Unknown text gives world X.
    /// </summary>
    private static Vector3d GetAxisVector(string axisValue, ExportBatch? frame)
    {
        var first = frame != null && frame.IsFrameBatch && frame.Frames.Count > 0 ? frame.Frames[0] : null;
        return axisValue switch
        {
            _ when axisValue == StringTable.GetCachedString130() => Vector3d.XAxis,
            _ when axisValue == StringTable.GetCachedString174() => Vector3d.YAxis,
            _ when axisValue == StringTable.GetCachedString175() => Vector3d.ZAxis,
            _ when axisValue == StringTable.GetCachedString116() => first != null
                ? first.Plane.XAxis
                : Vector3d.XAxis,
            _ when axisValue == StringTable.GetCachedString176() => first != null
                ? first.Plane.YAxis
                : Vector3d.YAxis,
            _ when axisValue == StringTable.GetCachedString151() => first != null
                ? first.Plane.ZAxis
                : Vector3d.ZAxis,
            _ => Vector3d.XAxis
        };
    }

    /// <summary>
    /// Copies every geometry item count times, moving copy i by i × spacing along the chosen axis.
    /// Example: count 3 and spacing 2 give offsets 0, 2 and 4, so the first set stays in place.
    /// </summary>
    private static ExportBatch FrameArray(ExportBatch geo, ExportBatch frame, ParameterReader reader, ScaleContext context)
    {
        var count = reader.GetNumber(StringTable.GetCachedString39(), (int?)null);
        var value = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));
        if (count < 1)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString177());
        }

        // The total number of copies, count × items, is limited to 20000.
        if ((long)count * geo.Geometry.Count > 20000L)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString178());
        }

        // RecordMinimum receives the unconverted spacing.
        context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));

        // The frame batch affects only the direction, through its frame-relative axes; the copies
        // are not placed on the frames.
        var unitVector = GetAxisVector(reader.GetText(StringTable.GetCachedString148()), frame);
        var outs = new List<GeometryBase>();
        for (var i = 0; i < count; i++)
        {
            foreach (var original in geo.Geometry)
            {
                var dup = original.Duplicate();
                dup.Translate(unitVector * (value * i));
                outs.Add(dup);
            }
        }

        // The output keeps the input batch's Kind.
        return ExportBatch.FromGeometry(geo.Kind, outs);
    }

    /// <summary>
    /// Runs a curve maker once for each frame. Without a usable frame batch it uses one unit frame
    /// on world XY, so shapes can still be made without input frames.
    /// </summary>
    private static ExportBatch CurvesOnFrames(ExportBatch? frame, ParameterReader reader, ScaleContext context, Func<SheetFrame, ParameterReader, ScaleContext, Curve?> make)
    {
        var frames = frame is null || !frame.IsFrameBatch || frame.Frames.Count <= 0
            ? new List<SheetFrame> { new SheetFrame(Plane.WorldXY, 1.0, 1.0) { Rows = 1 } }
            : frame.Frames;
        if (frames.Count > 5000)
        {
            throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString106()}{frames.Count}{StringTable.GetCachedString179()}");
        }

        var outs = new List<GeometryBase>();
        for (var i = 0; i < frames.Count; i++)
        {
            // A maker returns null for unusable values. Such frames, and invalid curves, are
            // skipped with a warning giving their index, so the output can be shorter than the
            // frame list.
            var curve = make(frames[i], reader, context);
            if (curve is null || !curve.IsValid)
            {
                context.AddWarning($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString180()}{i}{StringTable.GetCachedString181()}");
            }
            else
            {
                outs.Add(curve);
            }
        }

        // The batch kind depends on whether more than one frame was processed, not on how many
        // curves succeeded.
        return ExportBatch.FromGeometry(frames.Count > 1 ? StringTable.GetCachedString95() : StringTable.GetCachedString92(), outs);
    }

    private static Curve? RectangleOnFrame(SheetFrame frame, ParameterReader reader, ScaleContext context)
    {
        var width = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString144(), frame, null));
        var height = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString135(), frame, null));
        if (width <= 0.0 || height <= 0.0)
        {
            return null;
        }

        // The rectangle starts at the frame origin only when the alignment text matches this
        // entry; otherwise it is centred on the origin.
        var fromCorner = reader.GetText(StringTable.GetCachedString118()) == StringTable.GetCachedString146();
        var xRange = fromCorner ? new Interval(0.0, width) : new Interval(-width / 2.0, width / 2.0);
        var yRange = fromCorner ? new Interval(0.0, height) : new Interval(-height / 2.0, height / 2.0);
        return new Rectangle3d(frame.Plane, xRange, yRange).ToNurbsCurve();
    }

    private static Curve? CircleOnFrame(SheetFrame frame, ParameterReader reader, ScaleContext context)
    {
        var radius = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString167(), frame, null));
        if (radius <= 0.0)
        {
            return null;
        }

        return new Circle(frame.Plane, radius).ToNurbsCurve();
    }

    private static Curve? PolygonOnFrame(SheetFrame frame, ParameterReader reader, ScaleContext context)
    {
        var radius = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString167(), frame, null));
        // Sides are rounded to the nearest whole number. Fewer than three returns null and more
        // than 512 are clamped to 512.
        var sides = (int)Math.Round(reader.GetNumber(StringTable.GetCachedString182(), frame, null));
        if (radius <= 0.0 || sides < 3)
        {
            return null;
        }

        if (sides > 512)
        {
            sides = 512;
        }

        var points = new List<Point3d>();
        for (var i = 0; i < sides; i++)
        {
            // Vertices are evenly spaced on a circle of the given radius, starting on the frame's
            // X axis. Example: four sides with radius 1 give (1,0), (0,1), (−1,0) and (0,−1).
            var angle = 2.0 * Math.PI * i / sides;
            points.Add(frame.Plane.PointAt(radius * Math.Cos(angle), radius * Math.Sin(angle)));
        }

        // Repeating the first vertex closes the polyline.
        points.Add(points[0]);
        return new PolylineCurve(points);
    }

    private static Curve? LineOnFrame(SheetFrame frame, ParameterReader reader, ScaleContext context)
    {
        var length = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString42(), frame, null));
        if (length <= 0.0)
        {
            return null;
        }

        // A one-frame batch is built so that frame-relative axis text resolves against this frame.
        var direction = GetAxisVector(
            reader.GetText(StringTable.GetCachedString113()),
            ExportBatch.FromFrames(new List<SheetFrame> { frame }));
        return new LineCurve(frame.Plane.Origin, frame.Plane.Origin + direction * length);
    }

    /// <summary>
    /// Stacks count frames from a base plane along a direction, spaced evenly from a start
    /// distance.
    /// </summary>
    private static ExportBatch StackFrames(ExportBatch baseIn, ParameterReader reader, ScaleContext context)
    {
        var count = reader.GetNumber(StringTable.GetCachedString39(), (int?)null);
        if (count < 1)
        {
            throw new ExportException(StringTable.GetCachedString21() + reader.DefinitionId + StringTable.GetCachedString177());
        }

        if (count > 5000)
        {
            throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString106()}{count}{StringTable.GetCachedString183()}");
        }

        var spacing = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));
        var start = context.ToModelUnits(reader.GetNumber(StringTable.GetCachedString108(), (double?)null));
        context.RecordMinimum(reader.GetNumber(StringTable.GetCachedString114(), (double?)null));

        // The base comes from the first input frame. Otherwise it is the plane of the first planar
        // curve, or world XY, with the origin moved to the geometry's bounding-box centre in X and
        // Y at its lowest Z.
        Plane basePlane;
        if (baseIn.IsFrameBatch && baseIn.Frames.Count > 0)
        {
            basePlane = baseIn.Frames[0].Plane;
        }
        else
        {
            var bounds = BoundingBox.Empty;
            foreach (var item in baseIn.Geometry)
            {
                bounds.Union(item.GetBoundingBox(true));
            }

            basePlane = Plane.WorldXY;
            foreach (var item in baseIn.Geometry)
            {
                if (item is Curve curve && curve.TryGetPlane(out var curvePlane, context.tolerance))
                {
                    basePlane = curvePlane;
                    break;
                }
            }

            // With no geometry the bounds stay invalid and the plane keeps its own origin.
            basePlane.Origin = bounds.IsValid
                ? new Point3d(bounds.Center.X, bounds.Center.Y, bounds.Min.Z)
                : basePlane.Origin;
        }

        var direction = GetAxisVector(
            reader.GetText(StringTable.GetCachedString113()),
            ExportBatch.FromFrames(new List<SheetFrame> { new SheetFrame(basePlane, 1.0, 1.0) }));
        var framesOut = new List<SheetFrame>();
        for (var i = 0; i < count; i++)
        {
            // Frame i sits at start + i × spacing along the direction. Example: start 1, spacing 3
            // and count 3 give 1, 4 and 7, with ratios 0, 0.5 and 1.
            var plane = new Plane(basePlane) { Origin = basePlane.Origin + direction * (start + spacing * i) };
            var ratio = count > 1 ? (double)i / (count - 1) : 0.0;
            // Each stacked frame is a square with sides equal to the spacing.
            framesOut.Add(new SheetFrame(plane, spacing, spacing)
            {
                OffsetX = ratio,
                OffsetY = 0.0,
                Thickness = ratio,
                Columns = i,
                Rows = count
            });
        }

        return ExportBatch.FromFrames(framesOut);
    }

    /// <summary>
    /// Pairs geometry with frames. Equal counts pair item i with frame i; otherwise every frame
    /// gets every item, frame by frame, so 2 items and 3 frames give 6 pairs. No frames gives no
    /// pairs, and products above 20000 throw.
    /// </summary>
    private static List<(GeometryBase Geometry, SheetFrame Frame)> PairWithFrames(ExportBatch geo, List<SheetFrame> frames, ParameterReader reader)
    {
        var pairs = new List<(GeometryBase Geometry, SheetFrame Frame)>();
        if (frames.Count == 0)
        {
            return pairs;
        }

        if (geo.Geometry.Count == frames.Count)
        {
            for (var i = 0; i < frames.Count; i++)
            {
                pairs.Add((geo.Geometry[i], frames[i]));
            }
        }
        else
        {
            if ((long)geo.Geometry.Count * frames.Count > 20000L)
            {
                throw new ExportException($"{StringTable.GetCachedString21()}{reader.DefinitionId}{StringTable.GetCachedString106()}{geo.Geometry.Count}{StringTable.GetCachedString184()}{frames.Count}{StringTable.GetCachedString185()}");
            }

            foreach (var frame in frames)
            {
                foreach (var item in geo.Geometry)
                {
                    pairs.Add((item, frame));
                }
            }
        }

        return pairs;
    }

    /// <summary>
    /// Returns the frames only when there are at least two; none or one returns null.
    /// </summary>
    private static List<SheetFrame>? MultipleFrames(ExportBatch? frame)
    {
        if (frame is null || !frame.IsFrameBatch || frame.Frames.Count <= 1)
        {
            return null;
        }

        return frame.Frames;
    }

    /// <summary>
    /// Unions all Breps. No Breps throws and a single Brep is returned as is; a failed union warns
    /// and returns the inputs.
    /// </summary>
    private static ExportBatch UnionSolids(ExportBatch solids, ScaleContext context)
    {
        var breps = ExpandBreps(solids).ToList();
        if (breps.Count == 0)
        {
            throw new ExportException(StringTable.GetCachedString199());
        }

        if (breps.Count == 1)
        {
            return ExportBatch.FromGeometry(StringTable.GetCachedString98(), breps);
        }

        var union = Brep.CreateBooleanUnion(breps, context.tolerance);
        if (union is null || union.Length == 0)
        {
            context.AddWarning(StringTable.GetCachedString200());
            return ExportBatch.FromGeometry(StringTable.GetCachedString98(), breps);
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), union);
    }

    /// <summary>
    /// Subtracts every cutter from every solid. No solids throws, no cutters returns the solids,
    /// and a failed difference warns and returns the solids.
    /// </summary>
    private static ExportBatch SubtractSolids(ExportBatch solids, ExportBatch subtract, ScaleContext context)
    {
        var breps = ExpandBreps(solids).ToList();
        var cutters = ExpandBreps(subtract).ToList();
        if (breps.Count == 0)
        {
            throw new ExportException(StringTable.GetCachedString201());
        }

        if (cutters.Count == 0)
        {
            return ExportBatch.FromGeometry(StringTable.GetCachedString98(), breps);
        }

        var difference = Brep.CreateBooleanDifference(breps, cutters, context.tolerance);
        if (difference is null || difference.Length == 0)
        {
            context.AddWarning(StringTable.GetCachedString202());
            return ExportBatch.FromGeometry(StringTable.GetCachedString98(), breps);
        }

        return ExportBatch.FromGeometry(StringTable.GetCachedString98(), difference);
    }

    /// <summary>
    /// Adds up the area each curve encloses, counting 0 where the area cannot be computed. A null
    /// or empty array gives −1, so a missing result ranks below any real one.
    /// </summary>
    internal static double SumCurveLengths(Curve[]? curves)
    {
        if (curves != null && curves.Length != 0)
        {
            return curves.Sum(x => AreaMassProperties.Compute(x)?.Area ?? 0.0);
        }

        return -1.0;
    }

    /// <summary>
    /// Chooses an anchor point. One entry gives the world origin, another the frame origin when a
    /// frame is given, and otherwise the geometry's bounding-box centre, or the world origin when
    /// that box is invalid.
    /// </summary>
    private static Point3d AnchorForSurface(GeometryBase g, SheetFrame? f, string anchor)
    {
        if (anchor == StringTable.GetCachedString112())
        {
            return Point3d.Origin;
        }

        if (anchor == StringTable.GetCachedString90() && f != null)
        {
            return f.Plane.Origin;
        }

        var bb = g.GetBoundingBox(true);
        if (!bb.IsValid)
        {
            return Point3d.Origin;
        }

        return bb.Center;
    }
}
