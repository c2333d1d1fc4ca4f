// Stand-in for the host's notifications: the reactors the library registers with the host, and the
// calls through which a test or the example makes the host notify, as the host application does,
// through the library's own entry points (Module1's acmgdFire* functions) and its reactors.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>The reactors registered with the host, by their native type.</summary>
        public static readonly Dictionary<Type, List<IntPtr>> Reactors = new Dictionary<Type, List<IntPtr>>();
        /// <summary>The object each dictionary reactor watches.</summary>
        private static readonly Dictionary<IntPtr, IntPtr> WatchedObjects = new Dictionary<IntPtr, IntPtr>();

        internal static void AddReactor(Type type, IntPtr reactor)
        {
            if (!Reactors.TryGetValue(type, out List<IntPtr> list))
                Reactors[type] = list = new List<IntPtr>();
            list.Add(reactor);
        }

        internal static void RemoveReactor(Type type, IntPtr reactor)
        {
            if (Reactors.TryGetValue(type, out List<IntPtr> list))
                list.Remove(reactor);
            WatchedObjects.Remove(reactor);
        }

        internal static void WatchObject(IntPtr reactor, IntPtr id) => WatchedObjects[reactor] = id;

        private static IntPtr[] ReactorsOf<T>() where T : unmanaged
            => Reactors.TryGetValue(typeof(T), out List<IntPtr> list) ? list.ToArray() : new IntPtr[0];

        /// <summary>The current UCS, which the host hands its UCS reactors when it changes.</summary>
        public static Matrix3d Ucs;

        public static void RaiseUcsChanged()
        {
            foreach (IntPtr r in ReactorsOf<AcEdUcsReactorImpl>()) ((AcEdUcsReactorImpl*)r)->ucsChanged(Ucs);
        }

        public static void RaiseUcsDynamicOriginUpdate()
        {
            foreach (IntPtr r in ReactorsOf<AcEdUcsReactorImpl>()) ((AcEdUcsReactorImpl*)r)->ucsChangeWasDynamicOriginUpdate(Ucs);
        }

        public static void RaiseViewFinalChange()
        {
            foreach (IntPtr r in ReactorsOf<AcEdViewFinalChangeReactorImpl>()) ((AcEdViewFinalChangeReactorImpl*)r)->viewFinalChange();
        }

        public static void RaiseViewportChanged(int x, int y)
        {
            foreach (IntPtr r in ReactorsOf<AcEdViewFinalChangeReactorImpl>()) ((AcEdViewFinalChangeReactorImpl*)r)->viewportChanged(x, y);
        }

        public static void RaiseViewportCycled()
        {
            foreach (IntPtr r in ReactorsOf<AcEdViewFinalChangeReactorImpl>()) ((AcEdViewFinalChangeReactorImpl*)r)->viewportCycled();
        }

        public static void RaiseIPEWillStart()
        {
            foreach (IntPtr r in ReactorsOf<AcEdIPEReactorImpl>()) ((AcEdIPEReactorImpl*)r)->ipeWillStart();
        }

        /// <summary>The in-place editor ended with exitStatus, on the entity (zero for none).</summary>
        public static void RaiseIPEEnded(int exitStatus, IntPtr entity)
        {
            foreach (IntPtr r in ReactorsOf<AcEdIPEReactorImpl>()) ((AcEdIPEReactorImpl*)r)->ipeEnded(exitStatus, (AcDbEntity*)entity);
        }

        public static void RaiseOPMObjectFilterChanged(Guid entityClsid, string entityName)
        {
            fixed (char* name = entityName)
                foreach (IntPtr r in ReactorsOf<AcEdOPMObjectFilterReactorImpl>()) ((AcEdOPMObjectFilterReactorImpl*)r)->objectFilterChanged(entityClsid, name);
        }

        public static void RaiseVisualStyleModified()
        {
            foreach (IntPtr r in ReactorsOf<AcVsESWObjectReactor>()) ((AcVsESWObjectReactor*)r)->modified();
        }

        public static void RaiseVisualStyleDictionaryModified()
        {
            foreach (IntPtr r in ReactorsOf<AcVsESWDictionaryReactor>()) ((AcVsESWDictionaryReactor*)r)->modified();
        }

        /// <summary>The object id was modified: the reactors watching it are told.</summary>
        public static void RaiseObjectModified(ObjectId id)
        {
            foreach (IntPtr r in ReactorsOf<AcMgdDictionaryReactor>())
                if (WatchedObjects.TryGetValue(r, out IntPtr watched) && watched == id.OldIdPtr)
                    ((AcMgdDictionaryReactor*)r)->modified();
        }

        public static void RaiseWorkspaceRestore(string name, string id)
        {
            fixed (char* n = name, i = id) Module1.acmgdFireWorkspaceRestoreEvent(n, i);
        }

        /// <summary>The host asks for the ribbon XML to save with the workspace.</summary>
        public static string RaiseWorkspaceRibbonSave(string name, string id)
        {
            fixed (char* n = name, i = id) return Module1.acmgdFireWorkspaceRibbonSaveEvent(n, i);
        }

        public static void RaiseWorkspaceRibbonSaved(string name, string id)
        {
            fixed (char* n = name, i = id) Module1.acmgdFireWorkspaceSavedRibbonEvent(n, i);
        }

        public static void RaiseLoadRibbon(string name, string id)
        {
            fixed (char* n = name, i = id) Module1.acmgdFireLoadRibbonEvent(n, i);
        }

        public static void RaiseMainWindowMoved(int x, int y) => Module1.acmgdFireApplicationMainWindowMovedEvent(x, y);

        public static void RaiseMainWindowSized(uint type, int x, int y) => Module1.acmgdFireApplicationMainWindowSizedEvent(type, x, y);

        public static void RaiseCellSelected(ObjectId tableId, bool selected, bool reposition)
        {
            AcDbObjectId id = new AcDbObjectId { stub = tableId.OldIdPtr.ToInt64() };
            Module1.acmgdFireCellSelectedEvent(&id, selected, reposition);
        }

        public static void RaiseIPEUpdateUI(bool forceUpdate) => Module1.acmgdFireIPEUpdateUIEvent(forceUpdate);
    }
}

internal partial class Module1
{
	internal static unsafe void acedAddReactor<T>(T* reactor) where T : unmanaged => StandIn.Host.AddReactor(typeof(T), new IntPtr(reactor));

	internal static unsafe void acedRemoveReactor<T>(T* reactor) where T : unmanaged => StandIn.Host.RemoveReactor(typeof(T), new IntPtr(reactor));

	internal static unsafe void acdbWatchObject(AcDbObjectId* id, AcMgdDictionaryReactor* reactor) => StandIn.Host.WatchObject(new IntPtr(reactor), new IntPtr(id->stub));
}
