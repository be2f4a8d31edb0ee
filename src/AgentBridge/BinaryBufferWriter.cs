using System.Collections.Generic;
using System.IO;
using Rhino.Geometry;

namespace AgentBridge;

/// <summary>
/// Tiny binary writer that lays out a buffer in sections: every section
/// starts on a 4-byte boundary and floats / uint32s are written in
/// little-endian order.
/// </summary>
public sealed class BinaryBufferWriter
{
    private readonly MemoryStream _ms = new();
    private readonly BinaryWriter _bw;

    public BinaryBufferWriter()
    {
        _bw = new BinaryWriter(_ms);
    }

    /// <summary>Total bytes written so far.</summary>
    public int Length => (int)_ms.Length;

    /// <summary>Pad to the next 4-byte boundary with zero bytes.</summary>
    private void Align4()
    {
        // Alignment is measured from the stream start, so offsets are 4-byte aligned only relative
        // to the start of this buffer; BufferReader relies on that.
        while (_ms.Length % 4 != 0)
        {
            _bw.Write((byte)0);
        }
    }

    /// <summary>Write <paramref name="pts"/> as little-endian float3 records. Returns the start offset.</summary>
    public int AddPoints(IReadOnlyList<Point3f> pts)
    {
        // Each record is 12 bytes (three floats), e.g. 10 points take 120 bytes from the returned
        // offset.
        Align4();
        int offset = (int)_ms.Length;
        foreach (var p in pts)
        {
            _bw.Write(p.X);
            _bw.Write(p.Y);
            _bw.Write(p.Z);
        }
        return offset;
    }

    /// <summary>Write vectors as little-endian float3. Returns the start offset.</summary>
    public int AddVectors(IReadOnlyList<Vector3f> normals)
    {
        Align4();
        int offset = (int)_ms.Length;
        foreach (var n in normals)
        {
            _bw.Write(n.X);
            _bw.Write(n.Y);
            _bw.Write(n.Z);
        }
        return offset;
    }

    /// <summary>Write a flat float stream.</summary>
    public int AddFloats(float[] values)
    {
        Align4();
        int offset = (int)_ms.Length;
        // An empty array writes nothing but still returns an aligned offset, so empty sections
        // share an offset with whatever follows.
        foreach (var v in values) _bw.Write(v);
        return offset;
    }

    /// <summary>Write uint32 values.</summary>
    public int AddUInts(IReadOnlyList<uint> values)
    {
        Align4();
        int offset = (int)_ms.Length;
        foreach (var v in values) _bw.Write(v);
        return offset;
    }

    /// <summary>
    /// Append already-formatted bytes, starting on a 4-byte boundary.
    /// </summary>
    public int AddBytes(byte[] bytes)
    {
        // Byte sections such as RGB triplets can end off a 4-byte boundary; the next Add call pads
        // them with zeros.
        Align4();
        int offset = (int)_ms.Length;
        _bw.Write(bytes);
        return offset;
    }

    /// <summary>Finalize the buffer (flush + return bytes).</summary>
    public byte[] ToArray()
    {
        // Trailing padding makes the total length a multiple of 4, e.g. 5 color bytes finish as 8
        // bytes.
        Align4();
        _bw.Flush();
        return _ms.ToArray();
    }
}
