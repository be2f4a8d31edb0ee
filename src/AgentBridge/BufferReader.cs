/*
 * Decodes typed arrays from a byte buffer at caller-given offsets. Each reader first passes its
 * offset and total byte size to EnsureRange, then converts fixed-size records in order: 12-byte
 * float triples into points, 4-byte uints into ints, and 3-byte triples into colors.
 */
using System;
using System.Drawing;
using Rhino.Geometry;

namespace AgentBridge;

/// <summary>
/// Decodes sections of a packed buffer back into typed values.
/// </summary>
public static class BufferReader
{
    private static void EnsureRange(byte[] buf, int offset, int byteLength, string what)
    {
        // Every section must start on a 4-byte boundary, including color sections, so offset 6 is
        // rejected.
        if (offset % 4 != 0)
            throw new InvalidOperationException($"{what} offset {offset} not 4-byte aligned");
        // For example, offset 8 with 24 bytes (two points) needs a buffer of at least 32 bytes.
        if (offset < 0 || offset + byteLength > buf.Length)
            throw new InvalidOperationException(what + " out of bounds");
    }

    /// <summary>Decode <paramref name="count"/> float3 points from <paramref name="buf"/>.</summary>
    public static Point3d[] ReadPoints(byte[] buf, int offset, int count, string what)
    {
        // Each point takes 12 bytes, X, Y and Z as 4-byte floats, which are widened to double.
        EnsureRange(buf, offset, count * 12, what);
        var pts = new Point3d[count];
        for (int i = 0; i < count; i++)
        {
            int p = offset + i * 12;
            pts[i] = new Point3d(
                BitConverter.ToSingle(buf, p),
                BitConverter.ToSingle(buf, p + 4),
                BitConverter.ToSingle(buf, p + 8));
        }
        return pts;
    }

    /// <summary>Decode <paramref name="count"/> uint32 values.</summary>
    public static int[] ReadInts(byte[] buf, int offset, int count, string what)
    {
        EnsureRange(buf, offset, count * 4, what);
        var faces = new int[count];
        for (int i = 0; i < count; i++)
            faces[i] = (int)BitConverter.ToUInt32(buf, offset + i * 4);
        return faces;
    }

    /// <summary>Decode <paramref name="count"/> RGB byte triplets into Color[].</summary>
    public static Color[] ReadColors(byte[] buf, int offset, int count, string what)
    {
        // Colors take 3 bytes each, so the start offset is checked for alignment but the length
        // need not be a multiple of 4.
        EnsureRange(buf, offset, count * 3, what);
        var cols = new Color[count];
        for (int i = 0; i < count; i++)
        {
            int p = offset + i * 3;
            // The three-argument FromArgb leaves alpha at 255, so every decoded color is opaque.
            cols[i] = Color.FromArgb(buf[p], buf[p + 1], buf[p + 2]);
        }
        return cols;
    }
}
