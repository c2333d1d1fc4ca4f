internal partial class Module1
{
	/// <summary>
	/// The holder's first eight bytes store a GCHandle as an integer; casting that value back
	/// rebuilds the handle, Free releases the managed target, and zeroing the slot afterwards stops
	/// a later call from rebuilding a handle that is already freed.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(ReactorManagerHolder* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// Releases the object whose address sits in the holder's first slot; a zero slot means nothing
	/// is attached, so the call is skipped. The slot is not cleared here.
	/// </summary>
	internal static unsafe void ReleaseNativeHandle(AcDbVoidPtrArray* holder)
	{
		if (*(long*)holder != 0L)
		{
			ReleaseNativeObject((ulong)(*(long*)holder));
		}
	}

	/// <summary>
	/// Returns false for every factory, so callers treat all factories as enabled.
	/// </summary>
	internal static unsafe bool IsFactoryDisabled(AcMgObjectFactoryBase* factory)
	{
		return false;
	}

	internal static unsafe CRuntimeClass* GetRuntimeClass()
	{
		return GetBaseRuntimeClass();
	}

	internal static unsafe AFX_MSGMAP* GetGroupControlMessageMap(Autodesk.AutoCAD.Internal.AcMgGroupControl* control)
	{
		return GetBaseGroupControlMessageMap();
	}

	/// <summary>
	/// Same free-then-zero pattern as the other FreeGcHandle overloads, applied to this holder
	/// type.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(ComboBoxOwnerHolder* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// Copies characters up to the first null char into a new managed string.
	/// </summary>
	internal static unsafe string WcharToString(char* value)
	{
		return new string(value);
	}

	/// <summary>
	/// Loads AcAeNet.dll from the application's base directory, then calls the lookup-dialog
	/// delegate it exposes with an ObjectId built from the native id's first eight bytes. Returns
	/// false when no delegate is registered; an exception from the load or the call is written to
	/// Trace and also yields false, since result is only set by a call that returns.
	/// </summary>
	internal static unsafe bool InvokeLookupDialog(AcDbObjectId* lookupActionId)
	{
		bool result = false;
		try
		{
			global::System.Reflection.Assembly.LoadFrom(global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, "AcAeNet.dll"));
			if (AcAeNetServices.GetInvokeLookupDialogProc() != null)
			{
				result = AcAeNetServices.GetInvokeLookupDialogProc().Invoke(new global::Autodesk.AutoCAD.DatabaseServices.ObjectId(new global::System.IntPtr(*(long*)lookupActionId)));
				return result;
			}
			return false;
		}
		catch (global::System.Exception ex)
		{
			global::System.Diagnostics.Trace.WriteLine(string.Format("InvokeLookupDialog, LoadManagedDll: {0}", ex.ToString()), "acmgdinternal.dll");
		}
		return result;
	}

	internal static unsafe void ReleaseNativeHandle(NativeHandleDi* holder)
	{
		if (*(long*)holder != 0L)
		{
			ReleaseNativeObject((ulong)(*(long*)holder));
		}
	}

	/// <summary>
	/// Skips null so callers can pass pointers that may not have been allocated.
	/// </summary>
	internal unsafe static void DeleteIfNotNull(void* p)
	{
		if (null != p)
		{
			DeleteNative(p);
		}
	}

	/// <summary>
	/// Maps the flag to 1 or 0 for QCSetState; the host pointer is not used.
	/// </summary>
	internal static unsafe void SetCalcHostState(Autodesk.AutoCAD.AcCalc.CAcCalcHostServicesForManaged* host, bool bState)
	{
		if (bState)
		{
			QCSetState(1);
		}
		else
		{
			QCSetState(0);
		}
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(StringHolder* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// Retargets the handle already stored in the holder instead of allocating a new one, so the
	/// holder must contain an allocated handle; returns the same holder so calls can be chained.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe StringHolder* SetGcHandleTarget(StringHolder* holder, string text)
	{
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		target.Target = text;
		return holder;
	}

	/// <summary>
	/// The cast throws InvalidCastException if the handle targets a non-string object; a null
	/// target yields null.
	/// </summary>
	internal static unsafe string GetGcHandleTarget(StringHolder* holder)
	{
		return (string)((System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder)).Target;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(GcHandleHolderA* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GcHandleHolderB* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(SelectionCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GroupControlHolder* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(LayerLinkCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(BlockRefCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(DictionaryEventManagerHolder* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// Rebuilds the handle from the holder's first slot and casts its target; the handle is left
	/// allocated.
	/// </summary>
	internal static unsafe Autodesk.AutoCAD.Internal.Reactors.DictionaryEventManager GetDictionaryEventManager(DictionaryEventManagerHolder* holder)
	{
		return (Autodesk.AutoCAD.Internal.Reactors.DictionaryEventManager)((System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder)).Target;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(LayoutCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GcHandleHolderC* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(HatchPatternCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(LinetypeCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(UcsCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	internal static unsafe void ReleaseNativeHandle(NativeHandleEf* holder)
	{
		if (*(long*)holder != 0L)
		{
			ReleaseNativeObject((ulong)(*(long*)holder));
		}
	}

	/// <summary>
	/// One specific HRESULT is routed to AfxThrowMemoryException, and every other value goes to
	/// AfxThrowOleException, so callers should call this only once they know the result is a
	/// failure.
	/// </summary>
	internal static void ThrowOnFailureHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Passes the BSTR stored in the wrapper's first slot to SysFreeString; the slot keeps its old
	/// value, so the wrapper must not be used or freed again.
	/// </summary>
	internal static unsafe void FreeComBstr(ATL.CComBSTR* bstr)
	{
		SysFreeString(*(long*)bstr);
	}

	internal static unsafe void HandleViewportMonitorEvent(AcViewportMonitorReactor* reactor, AcDbObject* dbObject)
	{
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(ViewCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(PlotStyleCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// Releases the data only when the slot is non-zero and then zeroes it, so a second call does
	/// nothing.
	/// </summary>
	internal unsafe static void FreeBstrT(_bstr_t* bstr)
	{
		if (*(long*)bstr != 0L)
		{
			ReleaseBstrData((ulong)(*(long*)bstr));
			*(long*)bstr = 0L;
		}
	}

	/// <summary>
	/// Native-to-managed callback that forwards to the ActiveThemeColor singleton.
	/// </summary>
	internal static void acmgdColorThemeChangedEvent()
	{
		Autodesk.AutoCAD.Internal.ActiveThemeColor.Instance().FireColorThemeChanged();
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(XrecordCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(RegAppCell* holder)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder);
		handle.Free();
		*(long*)holder = 0L;
	}

	/// <summary>
	/// The coordinates are not passed on; listeners receive only the moved notification, and the
	/// sized handler below does the same with its arguments.
	/// </summary>
	internal static void acmgdFireApplicationMainWindowMovedEvent(int x, int y)
	{
		Autodesk.AutoCAD.Internal.Reactors.ApplicationEventManager.Instance().FireApplicationMainWindowMoved();
	}

	internal static void acmgdFireApplicationMainWindowSizedEvent(uint type, int x, int y)
	{
		Autodesk.AutoCAD.Internal.Reactors.ApplicationEventManager.Instance().FireApplicationMainWindowSized();
	}

	/// <summary>
	/// These Dispose helpers each forward to the matching native Destroy call for their control
	/// type.
	/// </summary>
	internal static unsafe void DisposeTrueColorComboBox(CAcUiTrueColorComboBoxEx* comboBox)
	{
		DestroyTrueColorComboBox(comboBox);
	}

	internal static unsafe void DisposeLineWeightComboBox(CAcUiLineWeightComboBox* comboBox)
	{
		DestroyLineWeightComboBox(comboBox);
	}

	internal static unsafe void DisposeComboBox(CAdUiComboBox* comboBox)
	{
		DestroyComboBox(comboBox);
	}

	/// <summary>
	/// Reads the target of the stored GCHandle as the owner-draw wrapper; a target of another type
	/// throws InvalidCastException.
	/// </summary>
	internal static unsafe Autodesk.AutoCAD.Internal.COwnerDrawComboBoxWrapper GetOwnerDrawComboBoxWrapper(OwnerDrawComboBoxWrapperHolder* holder)
	{
		return (Autodesk.AutoCAD.Internal.COwnerDrawComboBoxWrapper)((System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)holder)).Target;
	}

	/// <summary>
	/// The converter's first slot must hold memory that Marshal.FreeHGlobal can release, such as
	/// from AllocHGlobal; the slot is not reset afterwards.
	/// </summary>
	internal static unsafe void FreeUnicodeString(StringToUnicode* converter)
	{
		global::System.IntPtr ptr = new global::System.IntPtr(*(long*)converter);
		global::System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
	}

	internal static unsafe void DeleteNativeBlock(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Both native strings are copied into managed strings up to their null terminators before the
	/// CuiEventManager singleton is called.
	/// </summary>
	internal static unsafe void acmgdFireWorkspaceRestoreEvent(char* pszName, char* pszID)
	{
		Autodesk.AutoCAD.Internal.Reactors.CuiEventManager.Instance().FireWorkspaceRestore(new string(pszName), new string(pszID));
	}

	/// <summary>
	/// Hands the string produced by the ribbon-save handler back to the native caller.
	/// </summary>
	internal static unsafe string acmgdFireWorkspaceRibbonSaveEvent(char* pszName, char* pszID)
	{
		return Autodesk.AutoCAD.Internal.Reactors.CuiEventManager.Instance().FireWorkspaceRibbonSave(new string(pszName), new string(pszID));
	}

	internal static unsafe void acmgdFireWorkspaceSavedRibbonEvent(char* pszName, char* pszID)
	{
		Autodesk.AutoCAD.Internal.Reactors.CuiEventManager.Instance().FireWorkspaceRibbonSaved(new string(pszName), new string(pszID));
	}

	internal static unsafe void acmgdFireLoadRibbonEvent(char* pszName, char* pszID)
	{
		Autodesk.AutoCAD.Internal.Reactors.CuiEventManager.Instance().FireLoadRibbon(new string(pszName), new string(pszID));
	}

	internal static unsafe void DisposeAcMgGroupControl(Autodesk.AutoCAD.Internal.AcMgGroupControl* control)
	{
		DestroyGroupControl(control);
	}

	/// <summary>
	/// Registers ModuleExitHandler with _atexit_m through a function pointer so it runs when the
	/// module exits.
	/// </summary>
	internal unsafe static void RegisterExitCallback()
	{
		_atexit_m((delegate*<void>)(&ModuleExitHandler));
	}

	internal static unsafe void DisposeMapPtrToPtr(CMapPtrToPtr* map)
	{
		DestroyMapPtrToPtr(map);
	}

	/// <summary>
	/// Stores the variant's address in the map slot for key as a raw value; the variant is not
	/// copied, so it must outlive its entry.
	/// </summary>
	internal static unsafe void SetMapPtrToPtrValue(CMapPtrToPtr* map, AcRxClass* key, tagVARIANT* newValue)
	{
		*(long*)GetMapPtrToPtrSlot(map, key) = (long)newValue;
	}

	/// <summary>
	/// Treats the safe array wrapper as a VARIANT and clears it with VariantClear, releasing what
	/// it holds.
	/// </summary>
	internal static unsafe void ClearOleSafeArray(COleSafeArray* safeArray)
	{
		VariantClear((tagVARIANT*)safeArray);
	}

	internal static unsafe void ClearComVariant(ATL.CComVariant* variant)
	{
		VariantClear((tagVARIANT*)variant);
	}

	internal static unsafe void DisposeQuickStartLink(CAdUiQuickStartLink* link)
	{
		DestroyQuickStartLink(link);
	}

	internal static unsafe CRuntimeClass* GetQuickStartRuntimeClass()
	{
		return GetBaseQuickStartRuntimeClass();
	}

	internal unsafe static void DisposeStdContainer(StdContainerIz* container)
	{
		DestroyStdContainer(container);
	}

	/// <summary>
	/// Frees only the node; the container and count arguments are not used.
	/// </summary>
	internal static unsafe void DeleteStdNode(StdContainerJh* container, StdNodeJg._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DisposeCPtrArray(CPtrArray* array)
	{
		DestroyPtrArray(array);
	}

	internal static unsafe void DisposeUiString(CAcUiString* uiString)
	{
		DestroyUiString(uiString);
	}

	internal static unsafe void DisposeStdContainer(StdContainerJs* container)
	{
		DestroyStdContainer((StdContainerJp*)container);
	}

	/// <summary>
	/// Turns a Bgr32 bitmap into Bgra32, making pixels of two fixed colour keys fully transparent
	/// and all others opaque. A non-bitmap source, another pixel format, an empty size, or a result
	/// with no pixel made transparent returns the original image unchanged.
	/// </summary>
	internal static global::System.Windows.Media.ImageSource ConvertBgr32ToBgra32(global::System.Windows.Media.ImageSource image)
	{
		System.Windows.Media.Imaging.BitmapSource bitmapSource = image as System.Windows.Media.Imaging.BitmapSource;
		if (bitmapSource == null)
		{
			return image;
		}
		System.Windows.Media.PixelFormat bgr = System.Windows.Media.PixelFormats.Bgr32;
		if (bitmapSource.Format != bgr)
		{
			return image;
		}
		// Four bytes per pixel; a zero width, or a product that wraps negative, returns the input
		// here.
		int stride = bitmapSource.PixelWidth * 4;
		if (stride <= 0)
		{
			return image;
		}
		int bufferSize = bitmapSource.PixelHeight * stride;
		if (bufferSize <= 0)
		{
			return image;
		}
		byte[] pixels = new byte[bufferSize];
		bitmapSource.CopyPixels(pixels, stride, 0);
		bool hasTransparency = false;
		if (0 < bufferSize)
		{
			// index points at the third byte of each pixel, so blue is at index-2, green at
			// index-1, red at index and alpha at index+1; the first pixel occupies bytes 0 to 3.
			int index = 2;
			for (;;)
			{
				// Each pixel starts as opaque 255, and only an exact match of all three colour
				// bytes against one of the two key triples drops it to 0; for example bytes
				// 192,192,192 give 0, while 192,192,191 stays 255.
				byte oldAlpha = pixels[index + 1];
				byte alpha = byte.MaxValue;
				byte blue = pixels[index - 2];
				byte blueValue = blue;
				byte maskedAlpha;
				if (blueValue != 192)
				{
					if (blueValue == 216)
					{
						if (pixels[index - 1] == 233)
						{
							if (pixels[index] != 236)
							{
								maskedAlpha = alpha;
							}
							else
							{
								maskedAlpha = 0;
							}
							alpha = maskedAlpha;
						}
					}
				}
				else if (pixels[index - 1] == 192 && pixels[index] == 192)
				{
					alpha = 0;
				}
				// Alpha is written only when it differs from the stored byte, and hasTransparency,
				// once true, never returns to false, so it records whether any pixel's alpha was
				// changed to 0.
				if (oldAlpha != alpha)
				{
					bool transparent;
					if (alpha != 0)
					{
						transparent = hasTransparency;
					}
					else
					{
						transparent = true;
					}
					hasTransparency = transparent;
					pixels[index + 1] = alpha;
				}
				index += 4;
				// Stops once the next pixel's blue byte would lie at or past the end; bufferSize
				// is a multiple of four, so every pixel is handled whole.
				if (index - 2 >= bufferSize)
				{
					break;
				}
			}
			// A new Bgra32 source is built from the edited buffer with the original size, DPI and
			// stride only when some pixel became transparent.
			if (hasTransparency)
			{
				System.Windows.Media.PixelFormat bgra = System.Windows.Media.PixelFormats.Bgra32;
				System.Windows.Media.ImageSource imageSource = System.Windows.Media.Imaging.BitmapSource.Create(bitmapSource.PixelWidth, bitmapSource.PixelHeight, bitmapSource.DpiX, bitmapSource.DpiY, bgra, null, pixels, stride);
				if (imageSource == null)
				{
					return image;
				}
				return imageSource;
			}
		}
		return image;
	}

	internal static unsafe AFX_MSGMAP* GetHwndControlMessageMap(Autodesk.AutoCAD.Windows.HwndControlHostWnd* window)
	{
		return GetBaseHwndControlMessageMap();
	}

	internal static unsafe void DisposeHwndControlHostWnd(Autodesk.AutoCAD.Windows.HwndControlHostWnd* window)
	{
		DestroyNativeWindow((CWnd*)window);
	}

	/// <summary>
	/// Zeroes the smart pointer first, then raises a COM error through _com_issue_error if the flag
	/// is non-zero; the HRESULT passed is fixed.
	/// </summary>
	internal static unsafe IXMLDOMNodePtr* ClearComPointer(IXMLDOMNodePtr* pointer, int @null)
	{
		*(long*)pointer = 0L;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return pointer;
	}

	/// <summary>
	/// Raises a COM error through _com_issue_error instead of handing back a null interface;
	/// otherwise returns the stored pointer. The node-list and document getters below follow the
	/// same guard.
	/// </summary>
	internal static unsafe MSXML.IXMLDOMNode* GetComNodePointer(IXMLDOMNodePtr* pointer)
	{
		if (*(long*)pointer == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (MSXML.IXMLDOMNode*)(*(long*)pointer);
	}

	/// <summary>
	/// A non-zero flag raises the COM error before the test; otherwise returns true for an empty
	/// pointer.
	/// </summary>
	internal static unsafe bool IsNullComPointer(IXMLDOMNodePtr* pointer, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)pointer == 0L;
	}

	internal static unsafe MSXML.IXMLDOMNodeList* GetComNodeListPointer(IXMLDOMNodeListPtr* pointer)
	{
		if (*(long*)pointer == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (MSXML.IXMLDOMNodeList*)(*(long*)pointer);
	}

	/// <summary>
	/// Mirrors IsNullComPointer but returns true when the list pointer is set.
	/// </summary>
	internal static unsafe bool HasComNodeList(IXMLDOMNodeListPtr* pointer, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(long*)pointer != 0L;
	}

	internal static unsafe MSXML.IXMLDOMDocument2* GetComDocumentPointer(IXMLDOMDocument2Ptr* pointer)
	{
		if (*(long*)pointer == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (MSXML.IXMLDOMDocument2*)(*(long*)pointer);
	}

	internal static unsafe StdNodeJw._Node** CastStdNodePointer(StdNodeJw._Node* _Pnode)
	{
		return (StdNodeJw._Node**)_Pnode;
	}

	internal static unsafe void DeleteStdNode(StdContainerJx* container, StdNodeJw._Node* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Fills the smart pointer through QueryInterfaceInto; a failing HRESULT raises a COM error,
	/// except one specific code that is tolerated and returns the pointer as the query left it.
	/// </summary>
	internal static unsafe IXMLDOMNodePtr* QueryComInterface(IXMLDOMNodePtr* pointer, IUnknown* p)
	{
		int hr = QueryInterfaceInto(pointer, p);
		if (hr < 0 && hr != -2147467262)
		{
			_com_issue_error(hr);
		}
		return pointer;
	}

	/// <summary>
	/// Builds a managed ObjectId from the id's first eight bytes and forwards it with both flags to
	/// the TableSubSelectFilter singleton.
	/// </summary>
	internal unsafe static void acmgdFireCellSelectedEvent(AcDbObjectId* tableId, bool selected, bool reposition)
	{
		Autodesk.AutoCAD.DatabaseServices.ObjectId objId = new Autodesk.AutoCAD.DatabaseServices.ObjectId(new global::System.IntPtr(*(long*)tableId));
		Autodesk.AutoCAD.Internal.Reactors.TableSubSelectFilter.Instance().FireCellSelected(objId, selected, reposition);
	}

	internal static unsafe void DisposeSearchBox(CAdUiSearchBox* searchBox)
	{
		DestroySearchBox(searchBox);
	}

	internal static void acmgdFireIPEUpdateUIEvent(bool bForceUpdate)
	{
		Autodesk.AutoCAD.Internal.IPEWrapper.IPEEventManager.FireUpdateUIEvent(bForceUpdate);
	}

	/// <summary>
	/// Frees the block whose address is in the container's first slot, not the container itself.
	/// </summary>
	internal unsafe static void DeleteStdContainer(StdContainerKg* container)
	{
		delete((void*)(*(long*)container));
	}

	internal unsafe static void DeleteStdContainer(StdContainerKh* container)
	{
		delete((void*)(*(long*)container));
	}

	/// <summary>
	/// Runs DestroyIPEState before freeing the memory, so destruction sees a live object; a null
	/// slot is skipped and the slot is not reset.
	/// </summary>
	internal static unsafe void DisposeIpeState(IpeStateHandleKi* holder)
	{
		IPEState* ptr = (IPEState*)(*(long*)holder);
		if (ptr != null)
		{
			DestroyIPEState(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// The context is not used; fixed flag values are passed to updateLayoutMenu.
	/// </summary>
	internal static unsafe void UpdateLayoutMenu(MenuInvokeContext* context, CMenu* menu)
	{
		updateLayoutMenu(menu, 8192u, 0u);
	}

	internal static unsafe void ReleaseNativeHandle(NativeHandleKp* holder)
	{
		if (*(long*)holder != 0L)
		{
			ReleaseNativeObject((ulong)(*(long*)holder));
		}
	}

	/// <summary>
	/// Loads AcScaleList.DLL from the base directory and calls the static parameterless
	/// ScaleListEditCmd on its Commands type by reflection; a missing file, type or method, or an
	/// exception thrown by the command, is written to Trace instead of propagating.
	/// </summary>
	internal static void InvokeScaleListEdit()
	{
		try
		{
			global::System.Reflection.Assembly.LoadFrom(global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, "AcScaleList.DLL")).GetType("Autodesk.AutoCAD.ScaleList.Commands").GetMethod("ScaleListEditCmd")
				.Invoke(null, null);
		}
		catch (global::System.Exception ex)
		{
			global::System.Diagnostics.Trace.WriteLine(string.Format("InvokeScaleListEdit, LoadManagedDll: {0}", ex.ToString()), "acdbmgd.dll");
		}
	}

	/// <summary>
	/// Same reflection path as InvokeScaleListEdit, calling ObjectScaleCmd.
	/// </summary>
	internal static void InvokeObjectScale()
	{
		try
		{
			global::System.Reflection.Assembly.LoadFrom(global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, "AcScaleList.DLL")).GetType("Autodesk.AutoCAD.ScaleList.Commands").GetMethod("ObjectScaleCmd")
				.Invoke(null, null);
		}
		catch (global::System.Exception ex)
		{
			global::System.Diagnostics.Trace.WriteLine(string.Format("InvokeObjectScale, LoadManagedDll: {0}", ex.ToString()), "acdbmgd.dll");
		}
	}

	internal static unsafe void DisposeStdContainer(StdContainerKz* container)
	{
		DestroyStdContainer(container);
	}

	/// <summary>
	/// True when the dllmain reason is unset (uint.MaxValue), when a vcclrit reason has been
	/// recorded, or when the dllmain reason is neither 0 nor 1; for example a dllmain reason of 1
	/// with vcclrit still at uint.MaxValue gives false.
	/// </summary>
	internal static bool IsNativeRuntimeUnloading()
	{
		if ((__native_dllmain_reason == uint.MaxValue) || (__native_vcclrit_reason != uint.MaxValue) || ((__native_dllmain_reason != 1) && (__native_dllmain_reason != 0)))
		{
			return true;
		}
		return false;
	}

	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		global::System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when per-process state exists but is not initialized, or native state exists, is not
	/// initialized and startup is still in state 0.
	/// </summary>
	internal static bool ShouldRunNativeExit()
	{
		if ((HasPerProcessState() && !perProcessInitialized) || (HasNativeState() && !nativeInitialized && __native_startup_state == 0))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// These Reset helpers each return one module-level exit or progress field to its initial value
	/// with a plain write and no Interlocked call.
	/// </summary>
	internal static void ResetExitPending()
	{
		exitPending = 0;
	}

	internal static void ResetExitHandled()
	{
		exitHandled = 0;
	}

	internal static void ResetInitFlag()
	{
		initFlag = false;
	}

	internal static void ResetLoadProgress()
	{
		loadProgress = Native.Handles.Progress.State.Uninitialized;
	}

	internal static void ResetSaveProgress()
	{
		saveProgress = Native.Handles.Progress.State.Uninitialized;
	}

	internal static void ResetExportProgress()
	{
		exportProgress = Native.Handles.Progress.State.Uninitialized;
	}

	internal static void ResetImportProgress()
	{
		importProgress = Native.Handles.Progress.State.Uninitialized;
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback, then clears the init flags; _cexit and the startup-state reset run
	/// only if this module owns native startup, so a module that did not start the runtime leaves
	/// it running. Returns 0.
	/// </summary>
	internal unsafe static int RunExitCallbacks(void* cookie)
	{
		_exit_callback();
		perProcessInitialized = false;
		if (nativeStartupOwned)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeStartupOwned = false;
		}
		nativeInitialized = false;
		return 0;
	}

	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	[global::System.Runtime.ConstrainedExecution.PrePrepareMethod]
	internal static void OnAppExiting(object source, global::System.EventArgs arguments)
	{
		// Acts only when an exit is pending; Interlocked.Exchange on exitHandled lets just the
		// first caller through even if the event fires more than once or on several threads.
		// Decrementing moduleCount to zero marks the last module, which alone calls
		// FinalizeModuleExit after the app exit callback.
		if (exitPending != 0 && global::System.Threading.Interlocked.Exchange(ref exitHandled, 1) == 0)
		{
			bool lastModule = global::System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
			_app_exit_callback();
			if (lastModule)
			{
				FinalizeModuleExit();
			}
		}
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	internal unsafe static void FinishConstrainedCall(Native.Handles.LanguageSupport* languageSupport, global::System.Exception innerException)
	{
		// Undoes the count taken at load: decrements moduleCount, runs the app exit callback, and
		// finalizes if this was the last module. Any failure goes to ThrowUninitializationError
		// along with the load exception that triggered the rollback.
		try
		{
			bool lastModule = global::System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
			RunAppExitCallback();
			if (lastModule)
			{
				FinalizeModuleExit();
			}
		}
		catch (global::System.Exception ex)
		{
			ThrowUninitializationError(innerException, ex);
		}
		catch
		{
			ThrowUninitializationError(innerException, null);
		}
	}

	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	internal unsafe static void LoadNativeModuleSafely(Native.Handles.LanguageSupport* languageSupport)
	{
		// counted records whether moduleCount was incremented, so the catch blocks roll it back
		// through FinishConstrainedCall only when it was.
		bool counted = false;
		global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The error message is stored in the holder's handle before anything can fail, so the
			// catch blocks can read it back with GetGcHandleTarget; the holder must already
			// contain an allocated handle.
			SetGcHandleTarget((StringHolder*)languageSupport, "The C++ module failed to load.\n");
			global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			// Doing the increment inside the finally of an empty try, after
			// PrepareConstrainedRegions, keeps the increment and the counted flag from being split
			// by a thread abort.
			try
			{
			}
			finally
			{
				global::System.Threading.Interlocked.Increment(ref moduleCount);
				counted = true;
			}
			// If InitializeLanguageSupport throws, the count is rolled back and the stored message
			// plus the exception go to ThrowModuleLoadError.
			InitializeLanguageSupport(languageSupport);
		}
		catch (global::System.Exception ex)
		{
			if (counted)
			{
				FinishConstrainedCall(languageSupport, ex);
			}
			ThrowModuleLoadError(GetGcHandleTarget((StringHolder*)languageSupport), ex);
		}
		catch
		{
			// This untyped catch handles throws that are not System.Exception, so null is passed
			// as the inner exception.
			if (counted)
			{
				FinishConstrainedCall(languageSupport, null);
			}
			ThrowModuleLoadError(GetGcHandleTarget((StringHolder*)languageSupport), null);
		}
	}

	/// <summary>
	/// Frees the handle that holds the load message and zeroes the slot; it uses the same
	/// first-slot layout that LoadNativeModuleSafely relies on when it treats the holder as a
	/// StringHolder.
	/// </summary>
	internal static unsafe void FreeGcHandleLanguageSupport(Native.Handles.LanguageSupport* languageSupport)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)languageSupport);
		handle.Free();
		*(long*)languageSupport = 0L;
	}
}
