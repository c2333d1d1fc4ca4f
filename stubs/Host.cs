// Stand-in for the host CAD application: its state in plain fields, its native heap and object
// database, and the public calls through which tests and the example play the host (Start, and
// the Raise*/Set* calls that reach the library's own entry points and the reactors it registered).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        // ---- The native heap and the object database -------------------------------------------

        /// <summary>Blocks allocated through the host's operator new and not yet deleted.</summary>
        public static readonly HashSet<IntPtr> LiveBlocks = new HashSet<IntPtr>();
        private static readonly Dictionary<IntPtr, string> Classes = new Dictionary<IntPtr, string>();
        private static readonly Dictionary<string, string> ParentClasses = new Dictionary<string, string>
        {
            { "AcDbEntity", "AcDbObject" }, { "AcDbDimension", "AcDbEntity" }, { "AcDbTable", "AcDbEntity" },
            { "AcDbText", "AcDbEntity" }, { "AcDbMText", "AcDbEntity" }, { "AcDbLine", "AcDbEntity" },
            { "AcDbAttribute", "AcDbText" }, { "AcDbRotatedDimension", "AcDbDimension" },
        };
        /// <summary>Database entries: object id to native object, in drawing order.</summary>
        private static readonly List<IntPtr> Ids = new List<IntPtr>();
        private static readonly Dictionary<IntPtr, IntPtr> Objects = new Dictionary<IntPtr, IntPtr>();
        /// <summary>How many times each native object is open now.</summary>
        public static readonly Dictionary<IntPtr, int> OpenCounts = new Dictionary<IntPtr, int>();
        private static readonly Dictionary<IntPtr, object> AutomationObjects = new Dictionary<IntPtr, object>();

        public static IntPtr Alloc(ulong size)
        {
            size = Math.Max(size, 1ul);
            IntPtr block = Marshal.AllocHGlobal(new IntPtr((long)size));
            for (ulong i = 0; i < size; i++)
                ((byte*)block)[i] = 0;
            LiveBlocks.Add(block);
            return block;
        }

        public static void Free(IntPtr block)
        {
            if (block == IntPtr.Zero)
                return;
            if (!LiveBlocks.Remove(block))
                throw new InvalidOperationException("delete of a block that is not allocated: " + block);
            Classes.Remove(block);
            Marshal.FreeHGlobal(block);
        }

        /// <summary>A copy of text in the host's heap.</summary>
        internal static char* NewString(string text)
        {
            char* copy = (char*)Alloc((ulong)((text.Length + 1) * sizeof(char)));
            for (int i = 0; i < text.Length; i++)
                copy[i] = text[i];
            return copy;
        }

        /// <summary>Makes a native object of the named class, size bytes long.</summary>
        public static IntPtr NewObject(string nativeClass, int size)
        {
            IntPtr native = Alloc((ulong)size);
            Classes[native] = nativeClass;
            return native;
        }

        public static T* NewObject<T>(string nativeClass) where T : unmanaged
            => (T*)NewObject(nativeClass, sizeof(T));

        public static string ClassOf(IntPtr native) => Classes.TryGetValue(native, out string name) ? name : null;

        public static string ParentClassOf(string nativeClass) => ParentClasses.TryGetValue(nativeClass, out string name) ? name : null;

        /// <summary>Adds a native object to the drawing and returns its id.</summary>
        public static ObjectId AddToDatabase(IntPtr native)
        {
            IntPtr id = Alloc(8);
            *(long*)id = native.ToInt64();
            Ids.Add(id);
            Objects[id] = native;
            return new ObjectId(id);
        }

        public static ObjectId IdOf(IntPtr native)
        {
            foreach (KeyValuePair<IntPtr, IntPtr> entry in Objects)
                if (entry.Value == native)
                    return new ObjectId(entry.Key);
            return ObjectId.Null;
        }

        internal static IntPtr OpenObject(ObjectId id, OpenMode mode)
        {
            if (!Objects.TryGetValue(id.OldIdPtr, out IntPtr native))
                return IntPtr.Zero;
            OpenCounts[native] = OpenCounts.TryGetValue(native, out int count) ? count + 1 : 1;
            return native;
        }

        internal static void CloseObject(IntPtr native)
        {
            if (OpenCounts.TryGetValue(native, out int count) && count > 0)
                OpenCounts[native] = count - 1;
        }

        internal static object AutomationObjectOf(IntPtr native)
        {
            if (!AutomationObjects.TryGetValue(native, out object automation))
                AutomationObjects[native] = automation = new AutomationObject(native);
            return automation;
        }

        /// <summary>The COM automation object of a database object.</summary>
        [ComVisible(true)]
        public sealed class AutomationObject
        {
            internal AutomationObject(IntPtr native) { ObjectPointer = native; }
            public IntPtr ObjectPointer { get; }
        }

        internal static IntPtr NextEntity(IntPtr id, bool skipSubEntities)
        {
            int start = id == IntPtr.Zero ? 0 : Ids.IndexOf(id) + 1;
            if (id != IntPtr.Zero && start == 0)
                return IntPtr.Zero;
            for (int i = start; i < Ids.Count; i++)
            {
                string cls = ClassOf(Objects[Ids[i]]);
                if (IsA(cls, "AcDbEntity") && !(skipSubEntities && IsA(cls, "AcDbAttribute")))
                    return Ids[i];
            }
            return IntPtr.Zero;
        }

        private static bool IsA(string nativeClass, string baseClass)
        {
            for (string name = nativeClass; name != null; name = ParentClassOf(name))
                if (name == baseClass)
                    return true;
            return false;
        }

        // ---- The application --------------------------------------------------------------------

        /// <summary>The host's main window; zero until Start.</summary>
        public static IntPtr MainWindow;
        public static int ProductLcid = 1033;
        public static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>();
        public static readonly List<string> HelpRequests = new List<string>();
        /// <summary>Dialogs the host has shown, by name.</summary>
        public static readonly List<string> Dialogs = new List<string>();
        /// <summary>Messages sent or posted through the host: window, message, wParam, lParam.</summary>
        public static readonly List<(IntPtr Window, uint Message, long WParam, long LParam)> Messages = new List<(IntPtr, uint, long, long)>();

        /// <summary>Starts the host: its main window, drawing view and resource module exist from now on.</summary>
        public static void Start()
        {
            if (MainWindow != IntPtr.Zero)
                return;
            MainWindow = NewObject("CMainFrame", sizeof(CWnd));
            DrawingView = NewObject("CView", sizeof(CView));
            ResourceModule = NewObject("HINSTANCE", sizeof(HINSTANCE__));
            SystemVariables["TOOLTIPS"] = 1;
        }

        /// <summary>Closes the host's windows, as when the library runs in a designer.</summary>
        public static void Stop()
        {
            Free(MainWindow);
            Free(DrawingView);
            Free(ResourceModule);
            MainWindow = DrawingView = ResourceModule = IntPtr.Zero;
        }
    }
}
