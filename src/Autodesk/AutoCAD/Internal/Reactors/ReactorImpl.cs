using System;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal.Reactors;

/// <summary>
/// The native reactors behind the managed event managers. Each keeps a GC handle to its manager in
/// its first eight bytes; the host calls the reactor's notification methods, and they call the
/// manager's internal Fire/trigger methods.
/// </summary>
internal static unsafe class ReactorImpl
{
	/// <summary>
	/// Allocates a reactor of type T that holds a GC handle to manager, and registers it with the
	/// host.
	/// </summary>
	internal static T* Create<T>(object manager) where T : unmanaged
	{
		T* reactor = (T*)Module1.@new((ulong)sizeof(T));
		*(long*)reactor = GCHandle.ToIntPtr(GCHandle.Alloc(manager)).ToInt64();
		Module1.acedAddReactor(reactor);
		return reactor;
	}

	/// <summary>
	/// Unregisters the reactor from the host, frees its GC handle and the block; null is ignored.
	/// </summary>
	internal static void Destroy<T>(T* reactor) where T : unmanaged
	{
		if (reactor != null)
		{
			Module1.acedRemoveReactor(reactor);
			Module1.FreeGcHandle((ReactorManagerHolder*)reactor);
			Module1.delete(reactor);
		}
	}

	/// <summary>
	/// Makes the manager's reactor the first time a handler is added, then adds the handler.
	/// </summary>
	internal static D AddHandler<T, D>(ref T* reactor, object manager, D internalhandler, D handler) where T : unmanaged where D : Delegate
	{
		if (reactor == null)
			reactor = Create<T>(manager);
		return (D)Delegate.Combine(internalhandler, handler);
	}

	internal static object Manager(void* reactor)
	{
		return GCHandle.FromIntPtr(new IntPtr(*(long*)reactor)).Target;
	}
}

internal unsafe struct AcEdUcsReactorImpl
{
	public long manager;

	public void ucsChanged(Matrix3d ucs)
	{
		fixed (AcEdUcsReactorImpl* self = &this) ((UcsEventManager)ReactorImpl.Manager(self)).triggerUcsChanged(ucs);
	}

	public void ucsChangeWasDynamicOriginUpdate(Matrix3d ucs)
	{
		fixed (AcEdUcsReactorImpl* self = &this) ((UcsEventManager)ReactorImpl.Manager(self)).triggerUcsChangeWasDynamicOriginUpdate(ucs);
	}
}

internal unsafe struct AcEdViewFinalChangeReactorImpl
{
	public long manager;

	public void viewFinalChange()
	{
		fixed (AcEdViewFinalChangeReactorImpl* self = &this) ((ViewFinalChangeEventManager)ReactorImpl.Manager(self)).FireSendViewFinalChange();
	}

	public void viewportChanged(int x, int y)
	{
		fixed (AcEdViewFinalChangeReactorImpl* self = &this) ((ViewFinalChangeEventManager)ReactorImpl.Manager(self)).FireSendViewportChanged(x, y);
	}

	public void viewportCycled()
	{
		fixed (AcEdViewFinalChangeReactorImpl* self = &this) ((ViewFinalChangeEventManager)ReactorImpl.Manager(self)).FireSendViewportCycled();
	}
}

internal unsafe struct AcEdIPEReactorImpl
{
	public long manager;

	public void ipeWillStart()
	{
		fixed (AcEdIPEReactorImpl* self = &this) ((IPEEventManager)ReactorImpl.Manager(self)).FireIPEWillStart();
	}

	/// <summary>
	/// The entity, when there is one, is handed on in a wrapper that does not own it.
	/// </summary>
	public void ipeEnded(int exitStatus, AcDbEntity* entity)
	{
		Entity ent = (Entity)Autodesk.AutoCAD.Runtime.RXObject.Create(new IntPtr(entity), false);
		fixed (AcEdIPEReactorImpl* self = &this) ((IPEEventManager)ReactorImpl.Manager(self)).FireIPEEnded((IPEEventArgs.IPEExitStatus)exitStatus, ent);
	}
}

internal unsafe struct AcEdOPMObjectFilterReactorImpl
{
	public long manager;

	public void objectFilterChanged(Guid entityClsid, char* entityName)
	{
		string name = entityName == null ? null : new string(entityName);
		fixed (AcEdOPMObjectFilterReactorImpl* self = &this) ((OPMObjectFilterEventManager)ReactorImpl.Manager(self)).FireOPMObjectFilterChanged(entityClsid, name);
	}
}

internal unsafe struct AcVsESWObjectReactor
{
	public long manager;

	public void modified()
	{
		fixed (AcVsESWObjectReactor* self = &this) ((VisualStyleEventManager)ReactorImpl.Manager(self)).FireVisualStyleObjectEvent();
	}
}

internal unsafe struct AcVsESWDictionaryReactor
{
	public long manager;

	public void modified()
	{
		fixed (AcVsESWDictionaryReactor* self = &this) ((VisualStyleEventManager)ReactorImpl.Manager(self)).FireVisualStyleDictionaryEvent();
	}
}

/// <summary>
/// Watches one object (the object reactor) or one dictionary (the dictionary reactor) of the
/// manager.
/// </summary>
internal unsafe struct AcMgdDictionaryReactor
{
	public long manager;
	public byte isDictionary;

	public void modified()
	{
		fixed (AcMgdDictionaryReactor* self = &this)
		{
			DictionaryEventManager eventManager = Module1.GetDictionaryEventManager((DictionaryEventManagerHolder*)self);
			if (isDictionary != 0)
				eventManager.FireDictionaryModifiedEvent();
			else
				eventManager.FireObjectModifiedEvent();
		}
	}
}
