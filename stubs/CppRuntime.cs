// Stand-in for the C++, CRT, MFC and COM runtime that the mixed-mode module links against: the
// heap (operator new/delete), the module start-up and exit state, COM and MFC helpers. Allocation
// is real; errors are raised as the runtime raises them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// ---- Heap ------------------------------------------------------------------------------------

	internal static unsafe void* @new(ulong size)
	{
		return StandIn.Host.Alloc(size).ToPointer();
	}

	internal static unsafe void delete(void* pointer)
	{
		StandIn.Host.Free(new IntPtr(pointer));
	}

	/// <summary>
	/// Runs the deleting destructor on a partly built object while an exception unwinds.
	/// </summary>
	internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> deletingDestructor, void* pointer)
	{
		deletingDestructor(pointer);
	}

	internal static unsafe void ReleaseNativeObject(ulong pointer)
	{
		StandIn.Host.Free(new IntPtr((long)pointer));
	}

	// ---- Module start-up and exit ------------------------------------------------------------------

	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool perProcessInitialized;
	internal static bool nativeInitialized;
	internal static bool nativeStartupOwned;
	internal static int exitPending;
	internal static int exitHandled;
	internal static int moduleCount;
	internal static bool initFlag;
	internal static Native.Handles.Progress.State loadProgress;
	internal static Native.Handles.Progress.State saveProgress;
	internal static Native.Handles.Progress.State exportProgress;
	internal static Native.Handles.Progress.State importProgress;
	private static readonly List<IntPtr> exitCallbacks = new List<IntPtr>();

	internal static bool HasPerProcessState() => true;

	internal static bool HasNativeState() => true;

	internal static unsafe int _atexit_m(delegate*<void> callback)
	{
		exitCallbacks.Add((IntPtr)callback);
		exitPending = 1;
		return 0;
	}

	/// <summary>Runs the registered exit callbacks, last registered first, once each.</summary>
	internal static unsafe void _app_exit_callback()
	{
		for (int i = exitCallbacks.Count - 1; i >= 0; i--)
		{
			delegate*<void> callback = (delegate*<void>)exitCallbacks[i];
			exitCallbacks.RemoveAt(i);
			callback();
		}
	}

	internal static void _exit_callback() => _app_exit_callback();

	internal static void _cexit() => _app_exit_callback();

	internal static void ModuleExitHandler()
	{
		perProcessInitialized = false;
	}

	internal static void FinalizeModuleExit()
	{
		__native_startup_state = __enative_startup_state.__uninitialized;
		exitPending = 0;
	}

	internal static unsafe void InitializeLanguageSupport(Native.Handles.LanguageSupport* languageSupport)
	{
		__native_startup_state = __enative_startup_state.__initialized;
		nativeInitialized = true;
		perProcessInitialized = true;
	}

	internal static void ThrowModuleLoadError(string message, Exception innerException)
	{
		throw new System.ModuleLoadException(message, innerException);
	}

	internal static void ThrowUninitializationError(Exception innerException, Exception exception)
	{
		throw new System.ModuleLoadException("The C++ module failed to unload.", exception ?? innerException);
	}

	// ---- COM and MFC ---------------------------------------------------------------------------------

	internal static void _com_issue_error(int hr)
	{
		throw new COMException(null, hr);
	}

	internal static void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static void AfxThrowOleException(int hr)
	{
		throw new COMException(null, hr);
	}

	internal static void SysFreeString(long bstr)
	{
		Marshal.FreeBSTR(new IntPtr(bstr));
	}

	internal static void ReleaseBstrData(ulong data)
	{
		Marshal.FreeBSTR(new IntPtr((long)data));
	}

	internal static unsafe int VariantClear(tagVARIANT* variant)
	{
		// Only the value field is zeroed in this stub; the Windows VariantClear also frees what
		// the variant holds, such as a BSTR or a COM reference, and sets its type to VT_EMPTY.
		variant->value = 0;
		return 0;
	}

	/// <summary>QueryInterface through the IUnknown p into the pointer slot (E_NOINTERFACE leaves it zero).</summary>
	internal static unsafe int QueryInterfaceInto(IXMLDOMNodePtr* pointer, IUnknown* p)
	{
		*(long*)pointer = (long)p;
		return p == null ? -2147467262 : 0;
	}

	/// <summary>
	/// This gives null in this stub, where MFC gives the base class's CRuntimeClass; the three
	/// getters below likewise give null for a base class's runtime class or message map.
	/// </summary>
	internal static unsafe CRuntimeClass* GetBaseRuntimeClass() => null;

	internal static unsafe CRuntimeClass* GetBaseQuickStartRuntimeClass() => null;

	internal static unsafe AFX_MSGMAP* GetBaseGroupControlMessageMap() => null;

	internal static unsafe AFX_MSGMAP* GetBaseHwndControlMessageMap() => null;

	internal static unsafe void* GetMapPtrToPtrSlot(CMapPtrToPtr* map, AcRxClass* key)
	{
		if (map->map == 0)
			map->map = (long)@new(16 * 8);
		long* slots = (long*)map->map;
		// This stub keeps at most eight keys in one fixed block and throws OutOfMemoryException on
		// a ninth, unlike MFC's CMapPtrToPtr, which grows its hash table as keys are added.
		for (int i = 0; i < 16; i += 2)
		{
			if (slots[i] == (long)key || slots[i] == 0)
			{
				slots[i] = (long)key;
				return &slots[i + 1];
			}
		}
		throw new OutOfMemoryException();
	}

	internal static unsafe void DestroyMapPtrToPtr(CMapPtrToPtr* map)
	{
		if (map->map != 0)
			delete((void*)map->map);
		map->map = 0;
	}

	internal static unsafe void DestroyPtrArray(CPtrArray* array)
	{
		if (array->items != 0)
			delete((void*)array->items);
		array->items = 0;
	}

	internal static unsafe void DestroyUiString(CAcUiString* uiString)
	{
		if (uiString->buffer != 0)
			delete((void*)uiString->buffer);
		uiString->buffer = 0;
	}

	internal static unsafe void DestroyStdContainer(StdContainerIz* container) => FreeFirst(&container->first);

	internal static unsafe void DestroyStdContainer(StdContainerJp* container) => FreeFirst(&container->first);

	internal static unsafe void DestroyStdContainer(StdContainerKz* container) => FreeFirst(&container->first);

	private static unsafe void FreeFirst(long* first)
	{
		if (*first != 0)
			delete((void*)*first);
		*first = 0;
	}
}

namespace System
{
	/// <summary>The exception the C++ runtime raises when a mixed-mode module fails to load.</summary>
	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
	}
}
