// Stand-in for the host's layer and table services (AcedLayerUtilities, AcedTableUtilities) and
// its heap release for arrays it hands out (AcRxObject.freeMem): layer flags, regen state, used
// layers and table cell styles kept as plain host state.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>Screen pixels per millimetre of lineweight, as the display shows it.</summary>
        public static double PixelsPerMillimetre = 3.78;
        public static bool InvertLayerFilter;
        public static bool ApplyLayerFilterToToolbar;
        public static bool UseCurrentLayerFilter;
        public static int RegenPending;
        /// <summary>Each RegenLayers call: the layer ids, the pending flag and the regen type.</summary>
        public static readonly List<(IntPtr[] Layers, int Pending, int Type)> LayerRegens = new List<(IntPtr[], int, int)>();
        /// <summary>The layer records of each layer table.</summary>
        public static readonly Dictionary<IntPtr, List<IntPtr>> LayerTables = new Dictionary<IntPtr, List<IntPtr>>();
        public static readonly HashSet<IntPtr> UsedLayers = new HashSet<IntPtr>();
        /// <summary>Owners of the dialogs the host has shown, by dialog name.</summary>
        public static readonly Dictionary<string, IntPtr> DialogOwners = new Dictionary<string, IntPtr>();
        public static bool MultiDocumentActivation = true;
        public static bool FieldCommandAllowed = true;
        public static bool DataLinkCommandAllowed = true;
        /// <summary>The cell style names of each table style.</summary>
        public static readonly Dictionary<IntPtr, string[]> CellStyles = new Dictionary<IntPtr, string[]>();
    }
}

internal static unsafe class AcedLayerUtilities
{
	/// <summary>Lineweights are hundredths of a millimetre; a visible weight is at least one pixel.</summary>
	internal static double acedConvertLWtoPixel(LineWeight lineWeight)
		=> lineWeight <= 0 ? 1.0 : Math.Max(1.0, Math.Round((int)lineWeight / 100.0 * StandIn.Host.PixelsPerMillimetre));

	internal static void acedRegenLayers(AcDbObjectId* layers, int count, int regenPending, int regenType)
	{
		IntPtr[] ids = new IntPtr[count];
		for (int i = 0; i < count; i++)
			ids[i] = new IntPtr(layers[i].stub);
		StandIn.Host.LayerRegens.Add((ids, regenPending, regenType));
		StandIn.Host.RegenPending = regenPending;
	}

	internal static int acedRegenPending() => StandIn.Host.RegenPending;

	internal static bool acedGetInvertLayerFilterFlag() => StandIn.Host.InvertLayerFilter;

	internal static void acedSetInvertLayerFilterFlag(bool value) => StandIn.Host.InvertLayerFilter = value;

	internal static bool acedGetApplyFilterToToolbarFlag() => StandIn.Host.ApplyLayerFilterToToolbar;

	internal static void acedSetApplyFilterToToolbarFlag(bool value) => StandIn.Host.ApplyLayerFilterToToolbar = value;

	internal static bool acedGetUseCurrentFilterFlag() => StandIn.Host.UseCurrentLayerFilter;

	internal static void acedSetUseCurrentFilterFlag(bool value) => StandIn.Host.UseCurrentLayerFilter = value;

	internal static HWND__* adsw_acadMainWnd() => (HWND__*)StandIn.Host.MainWindow;

	internal static void acedLayerStateManagerDialog(HWND__* owner) => ShowDialog("LayerStateManager", owner);

	internal static void acedLayerStateSaveDialog(HWND__* owner) => ShowDialog("LayerStateSave", owner);

	private static void ShowDialog(string name, HWND__* owner)
	{
		StandIn.Host.Dialogs.Add(name);
		StandIn.Host.DialogOwners[name] = new IntPtr(owner);
	}

	/// <summary>Marks every layer of the table used; a table the host does not know fails.</summary>
	internal static Acad.ErrorStatus aclySetAllLayersUsed(AcDbLayerTable* table)
	{
		if (!StandIn.Host.LayerTables.TryGetValue(new IntPtr(table), out List<IntPtr> records))
			return Acad.ErrorStatus.InvalidInput;
		StandIn.Host.UsedLayers.UnionWith(records);
		return Acad.ErrorStatus.OK;
	}

	internal static Acad.ErrorStatus aclySetLayerUsed(AcDbLayerTableRecord* record)
	{
		StandIn.Host.UsedLayers.Add(new IntPtr(record));
		return Acad.ErrorStatus.OK;
	}

	/// <summary>The window with the keyboard focus: the focused WinForms control's handle, if any.</summary>
	internal static HWND__* GetFocus()
	{
		if (StandIn.Host.FocusedWindow != IntPtr.Zero)
			return (HWND__*)StandIn.Host.FocusedWindow;
		foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
		{
			System.Windows.Forms.Control focused = FocusedIn(form);
			if (focused != null)
				return (HWND__*)focused.Handle;
		}
		return null;
	}

	private static System.Windows.Forms.Control FocusedIn(System.Windows.Forms.Control control)
	{
		if (control.Focused)
			return control;
		foreach (System.Windows.Forms.Control child in control.Controls)
		{
			System.Windows.Forms.Control focused = FocusedIn(child);
			if (focused != null)
				return focused;
		}
		return null;
	}

	internal static long SendMessageW(HWND__* hWnd, uint msg, ulong wParam, long lParam)
	{
		StandIn.Host.Messages.Add((new IntPtr(hWnd), msg, (long)wParam, lParam));
		if (msg == 7 && new IntPtr(hWnd) == StandIn.Host.MainWindow)
			StandIn.Host.FocusedWindow = StandIn.Host.MainWindow;
		return 0;
	}

	internal static void acedSetNotDefaultCommand(bool notDefault) => StandIn.Host.NotDefaultCommand = notDefault;

	internal static int IsMultiDocumentActivationEnabled() => StandIn.Host.MultiDocumentActivation ? 1 : 0;
}

internal static unsafe class AcedTableUtilities
{
	internal static bool IsFieldCommandAllowed() => StandIn.Host.FieldCommandAllowed;

	internal static bool IsDataLinkCommandAllowed() => StandIn.Host.DataLinkCommandAllowed;

	/// <summary>
	/// Hands out the table style's cell style names as a heap array of strings, which the caller
	/// frees with AcRxObject.freeMem; returns their count.
	/// </summary>
	internal static int GetCellStyles(AcDbObject* tableStyle, char*** names, bool includeShared, bool includeHidden)
	{
		StandIn.Host.CellStyles.TryGetValue(new IntPtr(tableStyle), out string[] styles);
		styles = styles ?? new string[0];
		char** array = (char**)Module1.@new((ulong)(styles.Length * sizeof(char*)));
		for (int i = 0; i < styles.Length; i++)
			array[i] = StandIn.Host.NewString(styles[i]);
		*names = array;
		StandIn.Host.StringArrays[new IntPtr(array)] = styles.Length;
		return styles.Length;
	}
}

internal static unsafe class AcRxObject
{
	/// <summary>Frees a block the host handed out; a string array is freed with its strings.</summary>
	internal static void freeMem(IntPtr block)
	{
		if (StandIn.Host.StringArrays.TryGetValue(block, out int count))
		{
			for (int i = 0; i < count; i++)
				Module1.delete(((char**)block)[i]);
			StandIn.Host.StringArrays.Remove(block);
		}
		Module1.delete(block.ToPointer());
	}
}

namespace StandIn
{
    public static partial class Host
    {
        /// <summary>String arrays handed out, with their lengths.</summary>
        internal static readonly Dictionary<IntPtr, int> StringArrays = new Dictionary<IntPtr, int>();
    }
}
