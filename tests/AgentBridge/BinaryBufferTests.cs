using System.Drawing;
using AgentBridge;
using Rhino.Geometry;
using Xunit;

namespace VelreLix.Tests.AgentBridge;

public class BinaryBufferTests
{
    [Fact]
    public void WrittenSectionsReadBackAtTheirAlignedOffsets()
    {
        var writer = new BinaryBufferWriter();
        var colors = writer.AddBytes([255, 0, 0, 0, 128, 255]);
        var points = writer.AddPoints([new Point3f(1, 2, 3), new Point3f(-4, 5.5f, 6)]);
        var ints = writer.AddUInts([7u, 8u, 9u]);
        var bytes = writer.ToArray();

        // The 6 colour bytes end at 6 and are padded to offset 8. Two points of 12 bytes each end
        // at 32. Three uints of 4 bytes each end at 44.
        Assert.Equal((0, 8, 32), (colors, points, ints));
        Assert.Equal(44, bytes.Length);
        Assert.Equal(new[] { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 128, 255) }, BufferReader.ReadColors(bytes, colors, 2, "colors"));
        Assert.Equal(new Point3d(-4, 5.5, 6), BufferReader.ReadPoints(bytes, points, 2, "points")[1]);
        Assert.Equal(new[] { 7, 8, 9 }, BufferReader.ReadInts(bytes, ints, 3, "faces"));
    }

    /// <summary>
    /// Offset 2 is not a multiple of 4. Three ints need 12 bytes but the buffer has 8. A negative
    /// offset is out of range.
    /// </summary>
    [Theory]
    [InlineData(2, 1)]
    [InlineData(0, 3)]
    [InlineData(-4, 1)]
    public void MisalignedOrOutOfRangeReadsFail(int offset, int count) =>
        Assert.Throws<InvalidOperationException>(() => BufferReader.ReadInts(new byte[8], offset, count, "faces"));
}
