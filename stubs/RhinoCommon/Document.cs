// Stand-in for the Rhino host API (RhinoCommon): the document in memory (units, tolerance, undo records, objects,
// layers, user strings and views), written from the plug-in's calls.
using System.Drawing;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
    public enum UnitSystem { None = 0, Microns = 1, Millimeters = 2, Centimeters = 3, Meters = 4, Kilometers = 5, Inches = 8, Feet = 9, Miles = 10 }

    public static class RhinoMath
    {
        public const double UnsetValue = -1.23432101234321E+308;

        private static double Metres(UnitSystem units) => units switch
        {
            UnitSystem.Microns => 1e-6, UnitSystem.Millimeters => 1e-3, UnitSystem.Centimeters => 1e-2, UnitSystem.Meters => 1,
            UnitSystem.Kilometers => 1e3, UnitSystem.Inches => 0.0254, UnitSystem.Feet => 0.3048, UnitSystem.Miles => 1609.344, _ => 1,
        };

        /// <summary>The factor that turns a length in the first unit system into the second.</summary>
        public static double UnitScale(UnitSystem from, UnitSystem to) => Metres(from) / Metres(to);

        public static double ToRadians(double degrees) => degrees * Math.PI / 180;

        public static double ToDegrees(double radians) => radians * 180 / Math.PI;
    }

    public sealed class RhinoDoc
    {
        private uint nextUndoRecord;

        public RhinoDoc()
        {
            Objects = new ObjectTable(this);
            Layers = new LayerTable();
        }

        public static RhinoDoc? ActiveDoc { get; set; }

        public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Millimeters;
        public double ModelAbsoluteTolerance { get; set; } = 0.001;
        public ObjectTable Objects { get; }
        public LayerTable Layers { get; }
        public ViewTable Views { get; } = new();

        /// <summary>Names of the undo records, in the order they were opened.</summary>
        public List<string> UndoRecords { get; } = new();

        public uint BeginUndoRecord(string description)
        {
            UndoRecords.Add(description);
            return ++nextUndoRecord;
        }

        public bool EndUndoRecord(uint undoRecordSerialNumber) => undoRecordSerialNumber != 0;
    }
}

namespace Rhino.DocObjects
{
    public enum ObjectType { None = 0, Point = 1, Curve = 4, Surface = 8, Brep = 16, Mesh = 32, Annotation = 512, InstanceReference = 4096, Extrusion = 1073741824 }

    public sealed class ObjectAttributes
    {
        private readonly Dictionary<string, string> userStrings = new(StringComparer.Ordinal);

        public int LayerIndex { get; set; }
        public string? Name { get; set; }

        public string? GetUserString(string key) => userStrings.TryGetValue(key, out var value) ? value : null;

        public bool SetUserString(string key, string? value)
        {
            if (value is null) userStrings.Remove(key); else userStrings[key] = value;
            return true;
        }

        public bool DeleteUserString(string key) => userStrings.Remove(key);

        public ObjectAttributes Duplicate()
        {
            var copy = new ObjectAttributes { LayerIndex = LayerIndex, Name = Name };
            foreach (var (key, value) in userStrings) copy.userStrings[key] = value;
            return copy;
        }
    }

    public class RhinoObject
    {
        internal RhinoObject(Guid id, GeometryBase geometry, ObjectAttributes attributes)
        {
            Id = id;
            Geometry = geometry;
            Attributes = attributes;
        }

        public Guid Id { get; }
        public GeometryBase Geometry { get; internal set; }
        public ObjectAttributes Attributes { get; internal set; }
        public string? Name => Attributes.Name;
        public ObjectType ObjectType => Geometry.ObjectType;
    }

    public sealed class Layer
    {
        public string Name { get; set; } = "";
        public Guid Id { get; internal set; } = Guid.NewGuid();
        public Guid ParentLayerId { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Index { get; internal set; } = -1;
        public string FullPath { get; internal set; } = "";
    }
}

namespace Rhino.DocObjects.Tables
{
    public sealed class ObjectTable(RhinoDoc doc) : IEnumerable<RhinoObject>
    {
        private readonly List<RhinoObject> objects = new();

        public RhinoDoc Document => doc;
        public int Count => objects.Count;

        /// <summary>Adds a copy-free object and gives its id, or Guid.Empty for no geometry.</summary>
        public Guid Add(GeometryBase? geometry, ObjectAttributes? attributes = null)
        {
            if (geometry is null) return Guid.Empty;
            var added = new RhinoObject(Guid.NewGuid(), geometry, attributes?.Duplicate() ?? new ObjectAttributes());
            objects.Add(added);
            return added.Id;
        }

        public RhinoObject? FindId(Guid id) => objects.FirstOrDefault(o => o.Id == id);

        public bool Delete(RhinoObject obj, bool quiet) => objects.Remove(obj);

        public bool ModifyAttributes(RhinoObject obj, ObjectAttributes newAttributes, bool quiet)
        {
            if (!objects.Contains(obj)) return false;
            obj.Attributes = newAttributes.Duplicate();
            return true;
        }

        public IEnumerator<RhinoObject> GetEnumerator() => objects.ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class LayerTable : IEnumerable<Layer>
    {
        private readonly List<Layer> layers = new();

        public int Count => layers.Count;
        public Layer this[int index] => layers[index];

        /// <summary>Adds a layer under its parent, if any, and gives its index.</summary>
        public int Add(Layer layer)
        {
            var parent = layers.FirstOrDefault(l => l.Id == layer.ParentLayerId);
            layer.FullPath = parent is null ? layer.Name : parent.FullPath + "::" + layer.Name;
            layer.Index = layers.Count;
            layers.Add(layer);
            return layer.Index;
        }

        public int FindByFullPath(string layerPath, int notFoundReturnValue) =>
            layers.FirstOrDefault(l => l.FullPath == layerPath)?.Index ?? notFoundReturnValue;

        public IEnumerator<Layer> GetEnumerator() => layers.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class ViewTable
    {
        /// <summary>How many times the views were redrawn.</summary>
        public int RedrawCount { get; private set; }

        public void Redraw() => RedrawCount++;
    }
}
