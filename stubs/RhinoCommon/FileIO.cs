// Stand-in for the Rhino host API (RhinoCommon): a 3dm file in memory. The 3dm format is not rebuilt:
// ToByteArray gives a handle to the file, which FromByteArray takes back within the same process.
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.FileIO
{
    public sealed class File3dmSettings
    {
        public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Millimeters;
    }

    public sealed class File3dmWriteOptions
    {
        public int Version { get; set; }
    }

    public sealed class File3dmObject(GeometryBase geometry, ObjectAttributes attributes)
    {
        public GeometryBase Geometry => geometry;
        public ObjectAttributes Attributes => attributes;
    }

    public sealed class File3dmObjectTable : List<File3dmObject>
    {
        public Guid Add(GeometryBase geometry, ObjectAttributes attributes)
        {
            Add(new File3dmObject(geometry, attributes));
            // The id given back is new and not stored with the object, whereas RhinoCommon gives
            // the added object's id.
            return Guid.NewGuid();
        }
    }

    public sealed class File3dmLayerTable : List<Layer>
    {
        public new void Add(Layer layer)
        {
            layer.Index = Count;
            base.Add(layer);
        }
    }

    public sealed class File3dm
    {
        private static readonly Dictionary<Guid, File3dm> written = new();
        private static readonly byte[] Magic = "3DM:"u8.ToArray();

        public File3dmSettings Settings { get; } = new();
        public File3dmObjectTable Objects { get; } = new();
        public File3dmLayerTable AllLayers { get; } = new();

        public byte[] ToByteArray(File3dmWriteOptions options)
        {
            var handle = Guid.NewGuid();
            lock (written) written[handle] = this;
            return [.. Magic, .. handle.ToByteArray()];
        }

        public static File3dm? FromByteArray(byte[] bytes)
        {
            if (bytes.Length != Magic.Length + 16 || !bytes.AsSpan(0, Magic.Length).SequenceEqual(Magic)) return null;
            lock (written) return written.GetValueOrDefault(new Guid(bytes.AsSpan(Magic.Length)));
        }
    }
}
