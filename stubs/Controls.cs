// Stand-in for the host's native UI controls behind the managed wrappers: group control, combo
// boxes, preview, table style preview, quick start link and search box. Each native control is a
// block in the host's heap; its state is the fields the calls below read and write.
using System;
using System.Collections.Generic;

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>Native controls the host has created and not yet destroyed.</summary>
        public static readonly HashSet<IntPtr> NativeControls = new HashSet<IntPtr>();
        /// <summary>The current item's colour of each true-colour combo box.</summary>
        public static readonly Dictionary<IntPtr, int> ComboItemColors = new Dictionary<IntPtr, int>();
        /// <summary>The title buttons each group control has enabled, by cookie.</summary>
        public static readonly Dictionary<IntPtr, HashSet<uint>> EnabledTitleButtons = new Dictionary<IntPtr, HashSet<uint>>();
        /// <summary>The callback of each group control's title buttons; a button's cookie is its position plus one.</summary>
        public static readonly Dictionary<IntPtr, List<IntPtr>> TitleButtons = new Dictionary<IntPtr, List<IntPtr>>();
        public static readonly Dictionary<IntPtr, List<string>> ControlCalls = new Dictionary<IntPtr, List<string>>();
        /// <summary>The database and table each table style preview shows.</summary>
        public static readonly Dictionary<IntPtr, (IntPtr Database, IntPtr Table)> PreviewContents = new Dictionary<IntPtr, (IntPtr, IntPtr)>();

        internal static void Created(void* control) => NativeControls.Add(new IntPtr(control));

        internal static void Destroyed(void* control)
        {
            if (!NativeControls.Remove(new IntPtr(control)))
                throw new InvalidOperationException("destroying a native control that does not exist");
        }

        internal static void Call(void* control, string call)
        {
            IntPtr key = new IntPtr(control);
            if (!NativeControls.Contains(key))
                throw new InvalidOperationException(call + " on a native control that does not exist");
            if (!ControlCalls.TryGetValue(key, out List<string> calls))
                ControlCalls[key] = calls = new List<string>();
            calls.Add(call);
        }

        private static void* Live(IntPtr control)
            => NativeControls.Contains(control) ? (void*)control : throw new InvalidOperationException("no native control " + control);

        /// <summary>The native combo box's selection changed (CBN_SELCHANGE).</summary>
        public static void RaiseComboSelectionChanged(IntPtr nativeCombo) => Module1.ComboBoxImpl_OnSelChange(Live(nativeCombo));

        /// <summary>The native owner-draw combo box draws an item on hdc (WM_DRAWITEM); state holds ODS_ bits.</summary>
        public static void RaiseComboDrawItem(IntPtr nativeCombo, IntPtr hdc, int index, System.Drawing.Rectangle bounds, uint state)
            => Module1.OwnerDrawComboBoxImpl_DrawItem((OwnerDrawComboBoxImpl*)Live(nativeCombo), hdc, index, bounds, state);

        /// <summary>The native owner-draw combo box measures an item (WM_MEASUREITEM) and takes the height it gets back.</summary>
        public static int RaiseComboMeasureItem(IntPtr nativeCombo, IntPtr hdc, int index, int itemHeight)
            => Module1.OwnerDrawComboBoxImpl_MeasureItem((OwnerDrawComboBoxImpl*)Live(nativeCombo), hdc, index, itemHeight);

        /// <summary>The user types text into a native search box.</summary>
        public static void SetSearchBoxText(IntPtr searchBox, string text)
        {
            CAdUiSearchBox* box = (CAdUiSearchBox*)Live(searchBox);
            Free(new IntPtr(box->text));
            box->text = NewString(text);
        }

        /// <summary>The user clicks a group control's title button, whose native button calls its callback.</summary>
        public static void RaiseTitleButtonClick(IntPtr nativeControl, uint cookie)
            => ((delegate* unmanaged[Cdecl]<CWnd*, void>)TitleButtons[nativeControl][(int)cookie - 1])(null);

        /// <summary>The native group control tells its managed control about an event (a GroupControlEventIndex).</summary>
        public static void RaiseGroupControlEvent(IntPtr nativeControl, int index)
            => ((Autodesk.AutoCAD.Internal.AcMgGroupControl*)nativeControl)->OnGroupControlEvent((Autodesk.AutoCAD.Internal.GroupControlEventIndex)index);
    }
}

internal static unsafe partial class NativeMethods
{
	internal static void CreateGroupControl(Autodesk.AutoCAD.Internal.AcMgGroupControl* control)
	{
		control->ctrl.headerHeight = 20;
		control->ctrl.restoredHeight = 100;
		control->ctrl.hidden = 1;
		StandIn.Host.Created(control);
	}

	internal static int GetHeaderHeight(CAdUiGroupCtrl* control) => control->headerHeight;

	internal static void SetHeaderHeight(CAdUiGroupCtrl* control, int height) => control->headerHeight = height;

	internal static bool GetHidden(CAdUiGroupCtrl* control) => control->hidden != 0;

	internal static void SetHidden(CAdUiGroupCtrl* control, bool hidden) => control->hidden = hidden ? (byte)1 : (byte)0;

	internal static bool GetMinimized(CAdUiGroupCtrl* control) => control->minimized != 0;

	internal static int GetRestoredHeight(Autodesk.AutoCAD.Internal.AcMgGroupControl* control) => control->ctrl.restoredHeight;

	internal static void SetRestoredHeight(Autodesk.AutoCAD.Internal.AcMgGroupControl* control, int height) => control->ctrl.restoredHeight = height;

	internal static void SetActive(CAdUiGroupCtrl* control, bool active) => control->active = active ? (byte)1 : (byte)0;

	/// <summary>Adds a title button that calls callback when clicked, enabled; returns its cookie.</summary>
	internal static uint AddTitleButton(Autodesk.AutoCAD.Internal.AcMgGroupControl* control, CBitmap* bitmap, string toolTip, void* callback)
	{
		StandIn.Host.Call(control, "AddTitleButton " + toolTip);
		IntPtr key = new IntPtr(control);
		if (!StandIn.Host.TitleButtons.TryGetValue(key, out List<IntPtr> callbacks))
			StandIn.Host.TitleButtons[key] = callbacks = new List<IntPtr>();
		if (!StandIn.Host.EnabledTitleButtons.TryGetValue(key, out HashSet<uint> enabled))
			StandIn.Host.EnabledTitleButtons[key] = enabled = new HashSet<uint>();
		callbacks.Add(new IntPtr(callback));
		enabled.Add((uint)callbacks.Count);
		return (uint)callbacks.Count;
	}

	/// <summary>Enables or disables the title button with the given cookie; false when there is none.</summary>
	internal static bool EnableTitleButton(Autodesk.AutoCAD.Internal.AcMgGroupControl* control, uint* cookie, bool enable)
	{
		if (!StandIn.Host.EnabledTitleButtons.TryGetValue(new IntPtr(control), out HashSet<uint> buttons))
			return false;
		if (enable)
			buttons.Add(*cookie);
		else
			buttons.Remove(*cookie);
		return true;
	}
}

internal partial class Module1
{
	internal static unsafe void CreateNativeComboBox(CWnd* combo) => StandIn.Host.Created(combo);

	internal static unsafe void DestroyNativeWindow(CWnd* window) => StandIn.Host.Destroyed(window);

	internal static unsafe void DestroyTrueColorComboBox(CAcUiTrueColorComboBoxEx* combo) => StandIn.Host.Destroyed(combo);

	internal static unsafe void DestroyLineWeightComboBox(CAcUiLineWeightComboBox* combo) => StandIn.Host.Destroyed(combo);

	internal static unsafe void DestroyComboBox(CAdUiComboBox* combo) => StandIn.Host.Destroyed(combo);

	internal static unsafe void DestroyGroupControl(Autodesk.AutoCAD.Internal.AcMgGroupControl* control)
	{
		StandIn.Host.Destroyed(control);
		StandIn.Host.TitleButtons.Remove(new IntPtr(control));
		StandIn.Host.EnabledTitleButtons.Remove(new IntPtr(control));
	}

	internal static unsafe void DestroyQuickStartLink(CAdUiQuickStartLink* link) => StandIn.Host.Destroyed(link);

	internal static unsafe void DestroySearchBox(CAdUiSearchBox* searchBox)
	{
		StandIn.Host.Destroyed(searchBox);
		StandIn.Host.Free(new IntPtr(searchBox->text));
	}

	internal static unsafe void DeleteNative(void* pointer) => delete(pointer);

	/// <summary>The host's operator new and constructor of a native control class.</summary>
	internal static unsafe T* NewNativeControl<T>() where T : unmanaged
	{
		T* control = (T*)@new((ulong)sizeof(T));
		StandIn.Host.Created(control);
		return control;
	}

	internal static unsafe void GetCurrentItemColor(CAcUiTrueColorComboBoxEx* combo, AcCmColor* color)
	{
		StandIn.Host.Call(combo, "GetCurrentItemColor");
		color->rgb = StandIn.Host.ComboItemColors.TryGetValue(new IntPtr(combo), out int rgb) ? rgb : 0;
	}
}

internal static unsafe class AcadPreviewStaticManaged
{
	internal static void CPreviewStatic_ShowEntity(CPreviewStatic* preview, double width, double height, AcDbEntity* entity, bool added)
		=> StandIn.Host.Call(preview, FormattableString.Invariant($"ShowEntity {width} {height} {(long)entity} {added}"));

	internal static void CPreviewStatic_Init(CPreviewStatic* preview, bool flag) => StandIn.Host.Call(preview, "Init " + flag);

	internal static void CPreviewStatic_ErasePreview(CPreviewStatic* preview) => StandIn.Host.Call(preview, "ErasePreview");

	internal static int CPreviewStatic_CreateModel(CPreviewStatic* preview)
	{
		StandIn.Host.Call(preview, "CreateModel");
		return (int)Acad.ErrorStatus.OK;
	}

	internal static int CPreviewStatic_RefreshPreview(CPreviewStatic* preview)
	{
		StandIn.Host.Call(preview, "RefreshPreview");
		return (int)Acad.ErrorStatus.OK;
	}

	internal static void CPreviewStatic_ClearAll(CPreviewStatic* preview) => StandIn.Host.Call(preview, "ClearAll");
}

internal static unsafe class AcadTableStylePreviewManaged
{
	internal static void CAcTableStylePreview_set_NumRows(CAcTableStylePreview* preview, int rows) => StandIn.Host.Call(preview, "NumRows " + rows);

	internal static void CAcTableStylePreview_set_NumColumns(CAcTableStylePreview* preview, int columns) => StandIn.Host.Call(preview, "NumColumns " + columns);

	internal static void CAcTableStylePreview_set_Database(CAcTableStylePreview* preview, AcDbDatabase* database)
	{
		StandIn.Host.Call(preview, "Database");
		StandIn.Host.PreviewContents.TryGetValue(new IntPtr(preview), out var contents);
		StandIn.Host.PreviewContents[new IntPtr(preview)] = (new IntPtr(database), contents.Table);
	}

	internal static AcDbDatabase* CAcTableStylePreview_get_Database(CAcTableStylePreview* preview)
		=> StandIn.Host.PreviewContents.TryGetValue(new IntPtr(preview), out var contents) ? (AcDbDatabase*)contents.Database : null;

	internal static AcDbEntity* CAcTableStylePreview_get_Table(CAcTableStylePreview* preview)
		=> StandIn.Host.PreviewContents.TryGetValue(new IntPtr(preview), out var contents) ? (AcDbEntity*)contents.Table : null;

	internal static int CAcTableStylePreview_EnablePreview(CAcTableStylePreview* preview, int enable)
	{
		StandIn.Host.Call(preview, "EnablePreview " + enable);
		return 1;
	}
}

internal static unsafe class AcadSearchBoxManaged
{
	internal static bool CAdUiSearchBox_IsEditEmpty(CAdUiSearchBox* searchBox) => searchBox->text == null || *searchBox->text == '\0';

	internal static void CAdUiSearchBox_ClearEditor(CAdUiSearchBox* searchBox)
	{
		if (searchBox->text != null)
			*searchBox->text = '\0';
	}
}
