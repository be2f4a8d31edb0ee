// Stand-in for the Rhino host API (RhinoCommon): the document in memory (units, tolerance, undo records, objects,
// selection, layers, user strings, views, sun and earth anchor), with the document events raised by the object
// table's own operations, written from the plug-in's calls.
using System.Drawing;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;

namespace Rhino
{
    public enum UnitSystem { None = 0, Microns = 1, Millimeters = 2, Centimeters = 3, Meters = 4, Kilometers = 5, Inches = 8, Feet = 9, Miles = 10 }

    public static class RhinoMath
    {
        private static double Metres(UnitSystem units) => units switch
        {
            UnitSystem.Microns => 1e-6, UnitSystem.Millimeters => 1e-3, UnitSystem.Centimeters => 1e-2, UnitSystem.Meters => 1,
            UnitSystem.Kilometers => 1e3, UnitSystem.Inches => 0.0254, UnitSystem.Feet => 0.3048, UnitSystem.Miles => 1609.344, _ => 1,
        };

        /// <summary>The factor that turns a length in the first unit system into the second.</summary>
        public static double UnitScale(UnitSystem from, UnitSystem to) => Metres(from) / Metres(to);

        public static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }

    public class DocumentEventArgs(RhinoDoc? document) : EventArgs
    {
        public RhinoDoc? Document => document;
    }

    public sealed class DocumentOpenEventArgs(RhinoDoc? document) : DocumentEventArgs(document);

    public sealed class LightTable
    {
        public Rhino.Render.Sun Sun { get; } = new();
    }

    public sealed class EarthAnchorPoint
    {
        private double latitude, longitude;
        private bool set;

        public double EarthBasepointLatitude { get => latitude; set { latitude = value; set = true; } }
        public double EarthBasepointLongitude { get => longitude; set { longitude = value; set = true; } }
        public double EarthBasepointElevation { get; set; }
        public Point3d ModelBasePoint { get; set; }
        public Vector3d ModelNorth { get; set; } = Vector3d.YAxis;
        public Vector3d ModelEast { get; set; } = Vector3d.XAxis;
        public string? Name { get; set; }
        public bool EarthLocationIsSet() => set;
    }

    public sealed class RhinoDoc
    {
        private static readonly List<RhinoDoc> open = new();
        private static RhinoDoc? active;
        private static uint nextSerialNumber;
        private uint nextUndoRecord;

        public RhinoDoc()
        {
            Objects = new ObjectTable();
            RuntimeSerialNumber = ++nextSerialNumber;
            open.Add(this);
            NewDocument?.Invoke(null, new DocumentEventArgs(this));
        }

        public static event EventHandler<RhinoObjectSelectionEventArgs>? SelectObjects;
        public static event EventHandler<RhinoObjectSelectionEventArgs>? DeselectObjects;
        public static event EventHandler<RhinoDeselectAllObjectsEventArgs>? DeselectAllObjects;
        public static event EventHandler<RhinoObjectEventArgs>? AddRhinoObject;
        public static event EventHandler<RhinoObjectEventArgs>? DeleteRhinoObject;
        public static event EventHandler<RhinoObjectEventArgs>? UndeleteRhinoObject;
        public static event EventHandler<RhinoReplaceObjectEventArgs>? ReplaceRhinoObject;
        public static event EventHandler<DocumentOpenEventArgs>? EndOpenDocument;
        public static event EventHandler<DocumentEventArgs>? NewDocument;
        public static event EventHandler<DocumentEventArgs>? CloseDocument;
        public static event EventHandler<DocumentEventArgs>? ActiveDocumentChanged;

        /// <summary>The document the user works in; setting it raises ActiveDocumentChanged.</summary>
        public static RhinoDoc? ActiveDoc
        {
            get => active;
            set
            {
                if (ReferenceEquals(active, value)) return;
                active = value;
                ActiveDocumentChanged?.Invoke(null, new DocumentEventArgs(value));
            }
        }

        public static RhinoDoc[] OpenDocuments() => open.ToArray();

        public string Name { get; set; } = "";
        public uint RuntimeSerialNumber { get; }
        public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Millimeters;
        public double ModelAbsoluteTolerance { get; set; } = 0.001;
        public ObjectTable Objects { get; }
        public LayerTable Layers { get; } = new();
        public ViewTable Views { get; } = new();
        public LightTable Lights { get; } = new();
        public EarthAnchorPoint? EarthAnchorPoint { get; set; }

        /// <summary>Names of the undo records, in the order they were opened.</summary>
        public List<string> UndoRecords { get; } = new();

        public uint BeginUndoRecord(string description)
        {
            UndoRecords.Add(description);
            return ++nextUndoRecord;
        }

        /// <summary>
        /// True for any nonzero serial here, and no record is closed; RhinoCommon ends the matching
        /// open undo record.
        /// </summary>
        public bool EndUndoRecord(uint undoRecordSerialNumber) => undoRecordSerialNumber != 0;

        /// <summary>
        /// The style is ignored here and the same fixed parameters come back; RhinoCommon gives
        /// parameters that match the style.
        /// </summary>
        public MeshingParameters GetMeshingParameters(MeshingParameterStyle style) => MeshingParameters.FastRenderMesh;

        internal static void RaiseAdd(RhinoObject obj) => AddRhinoObject?.Invoke(null, new RhinoObjectEventArgs(obj));
        internal static void RaiseDelete(RhinoObject obj) => DeleteRhinoObject?.Invoke(null, new RhinoObjectEventArgs(obj));
        internal static void RaiseReplace(RhinoObject obj) => ReplaceRhinoObject?.Invoke(null, new RhinoReplaceObjectEventArgs(obj));

        internal static void RaiseSelect(bool on) => (on ? SelectObjects : DeselectObjects)?.Invoke(null, new RhinoObjectSelectionEventArgs());
    }
}

namespace Rhino.DocObjects
{
    public enum ObjectType { None = 0, Point = 1, PointSet = 2, Curve = 4, Surface = 8, Brep = 16, Mesh = 32, Annotation = 512, InstanceReference = 4096, TextDot = 8192, Hatch = 65536, SubD = 262144, Extrusion = 1073741824 }

    public enum ObjectColorSource { ColorFromLayer = 0, ColorFromObject = 1 }

    public class RhinoObjectEventArgs(RhinoObject obj) : EventArgs
    {
        public Guid ObjectId => obj.Id;
    }

    public sealed class RhinoReplaceObjectEventArgs(RhinoObject obj) : RhinoObjectEventArgs(obj);

    /// <summary>
    /// Carries no objects here; RhinoCommon's arguments list the objects that were selected or
    /// deselected.
    /// </summary>
    public sealed class RhinoObjectSelectionEventArgs : EventArgs;

    public sealed class RhinoDeselectAllObjectsEventArgs : EventArgs;

    public sealed class ObjectEnumeratorSettings
    {
        public bool IncludeLights { get; set; }
        public bool IncludeGrips { get; set; }
        public bool IncludePhantoms { get; set; }
        public bool HiddenObjects { get; set; }
        public bool DeletedObjects { get; set; }
        public bool ActiveObjects { get; set; } = true;
        public bool ReferenceObjects { get; set; } = true;
        public bool SelectedObjectsFilter { get; set; }
    }

    public sealed class ObjectAttributes
    {
        private readonly Dictionary<string, string> userStrings = new(StringComparer.Ordinal);

        public Guid ObjectId { get; set; }
        public int LayerIndex { get; set; }
        public string? Name { get; set; }
        public Color ObjectColor { get; set; } = Color.Black;
        public ObjectColorSource ColorSource { get; set; }

        public string? GetUserString(string key) => userStrings.TryGetValue(key, out var value) ? value : null;

        public bool SetUserString(string key, string? value)
        {
            if (value is null) userStrings.Remove(key); else userStrings[key] = value;
            return true;
        }

        public bool DeleteUserString(string key) => userStrings.Remove(key);

        /// <summary>The object's own colour, or its layer's.</summary>
        public Color DrawColor(RhinoDoc document) =>
            ColorSource == ObjectColorSource.ColorFromObject || LayerIndex < 0 || LayerIndex >= document.Layers.Count
                ? ObjectColor : document.Layers[LayerIndex].Color;

        public ObjectAttributes Duplicate()
        {
            var copy = new ObjectAttributes { ObjectId = ObjectId, LayerIndex = LayerIndex, Name = Name, ObjectColor = ObjectColor, ColorSource = ColorSource };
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
        internal bool Selected;

        /// <summary>Selects or deselects the object, raising the document's selection events.</summary>
        public int Select(bool on)
        {
            if (Selected == on) return 0;
            Selected = on;
            RhinoDoc.RaiseSelect(on);
            return 1;
        }

        /// <summary>
        /// Only mesh geometry gives a mesh here; RhinoCommon also gives the render meshes of Breps
        /// and other surfaces.
        /// </summary>
        public Mesh[] GetMeshes(MeshType meshType) => Geometry is Mesh mesh ? [mesh] : [];
    }

    /// <summary>A block instance. Blocks are not rebuilt here: no instance is ever made, and it has no parts.</summary>
    public sealed class InstanceObject : RhinoObject
    {
        private InstanceObject() : base(Guid.Empty, new Hatch(), new ObjectAttributes()) { }

        public void Explode(bool explodeNestedInstances, out RhinoObject[] pieces, out ObjectAttributes[] pieceAttributes, out Transform[] pieceTransforms)
        {
            pieces = [];
            pieceAttributes = [];
            pieceTransforms = [];
        }
    }

    public sealed class Layer
    {
        public string Name { get; set; } = "";
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid ParentLayerId { get; set; }
        public Color Color { get; set; } = Color.Black;
        public Color PlotColor { get; set; } = Color.Black;
        public double PlotWeight { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsLocked { get; set; }
        public bool IsDeleted { get; internal set; }
        public int Index { get; internal set; } = -1;
        public string FullPath { get; internal set; } = "";
    }
}

namespace Rhino.DocObjects.Tables
{
    public sealed class ObjectTable : IEnumerable<RhinoObject>
    {
        private readonly List<RhinoObject> objects = new();

        public int Count => objects.Count;

        /// <summary>
        /// Adds the geometry as it is and gives the object's id: the attributes' id when set and free, else a new one.
        /// Guid.Empty for no geometry.
        /// </summary>
        public Guid Add(GeometryBase? geometry, ObjectAttributes? attributes = null)
        {
            if (geometry is null) return Guid.Empty;
            var id = attributes?.ObjectId is { } given && given != Guid.Empty && FindId(given) is null ? given : Guid.NewGuid();
            var added = new RhinoObject(id, geometry, attributes?.Duplicate() ?? new ObjectAttributes());
            objects.Add(added);
            RhinoDoc.RaiseAdd(added);
            return added.Id;
        }

        public Guid AddBrep(Brep brep, ObjectAttributes attributes) => Add(brep, attributes);
        public Guid AddMesh(Mesh mesh, ObjectAttributes attributes) => Add(mesh, attributes);
        public Guid AddExtrusion(Extrusion extrusion, ObjectAttributes attributes) => Add(extrusion, attributes);
        public Guid AddCurve(Curve curve, ObjectAttributes attributes) => Add(curve, attributes);
        public Guid AddSurface(Surface surface, ObjectAttributes attributes) => Add(surface, attributes);
        public Guid AddSubD(SubD subD, ObjectAttributes attributes) => Add(subD, attributes);
        public Guid AddPoint(Point3d point, ObjectAttributes attributes) => Add(new Rhino.Geometry.Point(point), attributes);
        public Guid AddPointCloud(PointCloud cloud, ObjectAttributes attributes) => Add(cloud, attributes);
        public Guid AddTextDot(TextDot dot, ObjectAttributes attributes) => Add(dot, attributes);
        public Guid AddHatch(Hatch hatch, ObjectAttributes attributes) => Add(hatch, attributes);
        public Guid AddPolyline(IEnumerable<Point3d> points, ObjectAttributes attributes) => Add(new PolylineCurve(points), attributes);

        public RhinoObject? FindId(Guid id) => objects.FirstOrDefault(o => o.Id == id);

        public RhinoObject[] FindByLayer(Layer layer) => objects.Where(o => o.Attributes.LayerIndex == layer.Index).ToArray();

        /// <summary>
        /// Only SelectedObjectsFilter is honoured here; the other settings, such as hidden or
        /// deleted objects, are ignored, unlike in RhinoCommon.
        /// </summary>
        public IEnumerable<RhinoObject> GetObjectList(ObjectEnumeratorSettings settings) =>
            objects.Where(o => !settings.SelectedObjectsFilter || o.Selected).ToList();

        public IEnumerable<RhinoObject> GetSelectedObjects(bool includeLights, bool includeGrips) => objects.Where(o => o.Selected).ToList();

        /// <summary>
        /// The quiet flag is ignored here.
        /// </summary>
        public bool Delete(RhinoObject obj, bool quiet)
        {
            if (!objects.Remove(obj)) return false;
            RhinoDoc.RaiseDelete(obj);
            return true;
        }

        public int Delete(IEnumerable<Guid> objectIds, bool quiet) =>
            objectIds.ToList().Count(id => FindId(id) is { } obj && Delete(obj, quiet));

        public bool ModifyAttributes(RhinoObject obj, ObjectAttributes newAttributes, bool quiet)
        {
            if (!objects.Contains(obj)) return false;
            obj.Attributes = newAttributes.Duplicate();
            RhinoDoc.RaiseReplace(obj);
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
        public int CurrentLayerIndex { get; set; }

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
            layers.FirstOrDefault(l => l.FullPath == layerPath && !l.IsDeleted)?.Index ?? notFoundReturnValue;

        public IEnumerator<Layer> GetEnumerator() => layers.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The four standard views; the first is the active one.</summary>
    public sealed class ViewTable : IEnumerable<RhinoView>
    {
        private readonly RhinoView[] views = [new("Top"), new("Front"), new("Right"), new("Perspective")];

        public RhinoView? ActiveView => views[0];

        public RhinoView[] GetStandardRhinoViews() => views.ToArray();

        public void Redraw() { }

        public IEnumerator<RhinoView> GetEnumerator() => ((IEnumerable<RhinoView>)views).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
