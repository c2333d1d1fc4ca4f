// Stand-in for the host application's managed database API (its DatabaseServices namespace):
// only the members this library calls. Objects live in the stand-in host's database (Host.cs).
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    public enum LineWeight
    {
        ByLineWeightDefault = -3,
        ByBlock = -2,
        ByLayer = -1,
        LineWeight000 = 0,
        LineWeight005 = 5,
        LineWeight009 = 9,
        LineWeight013 = 13,
        LineWeight015 = 15,
        LineWeight018 = 18,
        LineWeight020 = 20,
        LineWeight025 = 25,
        LineWeight030 = 30,
        LineWeight035 = 35,
        LineWeight040 = 40,
        LineWeight050 = 50,
        LineWeight053 = 53,
        LineWeight060 = 60,
        LineWeight070 = 70,
        LineWeight080 = 80,
        LineWeight090 = 90,
        LineWeight100 = 100,
        LineWeight106 = 106,
        LineWeight120 = 120,
        LineWeight140 = 140,
        LineWeight158 = 158,
        LineWeight200 = 200,
        LineWeight211 = 211,
    }

    public struct Handle
    {
        private readonly long m_value;
        public Handle(long value) { m_value = value; }
        public long Value => m_value;
    }

    /// <summary>An object's id: the address of its entry in the host's database.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly IntPtr m_id;
        public ObjectId(IntPtr id) { m_id = id; }
        public IntPtr OldIdPtr => m_id;
        public bool IsNull => m_id == IntPtr.Zero;
        public static ObjectId Null => default;

        /// <summary>Opens the object the id names; null when it is not in the database.</summary>
        public DBObject Open(OpenMode mode) => (DBObject)RXObject.Create(StandIn.Host.OpenObject(this, mode), false);

        public bool Equals(ObjectId other) => m_id == other.m_id;
        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);
        public override int GetHashCode() => m_id.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
    }

    [Wrapper("AcDbObject")]
    public class DBObject : RXObject
    {
        protected internal DBObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        /// <summary>The object's COM automation object, made once per object by the host.</summary>
        public object AcadObject => StandIn.Host.AutomationObjectOf(UnmanagedObject);

        public void Close() => StandIn.Host.CloseObject(UnmanagedObject);

        /// <summary>
        /// Disposing a wrapper does nothing to its native object in this stub, unlike AutoCAD,
        /// where disposing an object opened through Open closes it.
        /// </summary>
        protected override void DeleteUnmanagedObject() { }
    }

    [Wrapper("AcDbEntity")]
    public class Entity : DBObject
    {
        protected internal Entity(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbDimension")]
    public class Dimension : Entity
    {
        protected internal Dimension(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbTable")]
    public class Table : Entity
    {
        protected internal Table(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbTableStyle")]
    public class TableStyle : DBObject
    {
        protected internal TableStyle(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbLayerTable")]
    public class LayerTable : DBObject
    {
        protected internal LayerTable(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbLayerTableRecord")]
    public class LayerTableRecord : DBObject
    {
        protected internal LayerTableRecord(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }

    [Wrapper("AcDbDatabase")]
    public class Database : DisposableWrapper
    {
        /// <summary>
        /// This stub gives Database only the wrapper constructor; AutoCAD's public
        /// Database(buildDefaultDrawing, noDocument) constructor is absent here.
        /// </summary>
        protected internal Database(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }
    }
}
