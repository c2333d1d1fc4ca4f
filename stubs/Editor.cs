// Stand-in for the host's editor, command line, document windows and UI switches that Utils,
// AcAeUtilities, CipUtils and the view services call: each call reads or changes the host state
// below as its name says.
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        public static uint CommandVersion = 1;
        /// <summary>The command flags of each command now running, outermost first.</summary>
        public static readonly List<int> CommandStack = new List<int>();
        public static int UndoGroupDepth;
        public static bool PickfirstActive;
        public static bool DockControlBarsEnabled = true;
        public static bool FloatingWindowsEnabled = true;
        public static bool CustomizableMode;
        public static readonly List<Rectangle> Toolbars = new List<Rectangle>();
        public static readonly HashSet<IntPtr> BlockEditorDocuments = new HashSet<IntPtr>();
        public static readonly HashSet<IntPtr> LinkedObjectDocuments = new HashSet<IntPtr>();
        public static readonly Dictionary<IntPtr, IntPtr> DocumentIcons = new Dictionary<IntPtr, IntPtr>();
        /// <summary>The drawing view window; zero when no drawing is open.</summary>
        public static IntPtr DrawingView;
        public static IntPtr FocusedWindow;
        public static bool ViewChanged;
        public static bool HistoryStatus;
        public static int CommandPrompts;
        public static int ViewportCount = 1;
        public static int ActiveViewport;
        public static int ViewportType;
        public static bool TransferringBitmaps;
        public static bool SmallIcons;
        public static int MenuAndToolbarStateSaves;
        public static int ToolbarBitmapTransfers;
        public static readonly HashSet<uint> HiddenWarningDialogs = new HashSet<uint>();
        public static readonly HashSet<uint> MoreHiddenWarningDialogs = new HashSet<uint>();
        public static bool TextScreen;
        public static bool ZoomAvailable = true;
        public static bool PanAvailable = true;
        /// <summary>Commands the host has run, with their arguments.</summary>
        public static readonly List<string> Commands = new List<string>();
        /// <summary>The status bar progress meter position; null when the status bar shows its panes.</summary>
        public static int? StatusBarProgress;
        public static readonly List<int> StatusBarMenuItemsRun = new List<int>();
        public static bool BackgroundMode;
        public static int DialogMode;
        public static bool OverrideActive;
        public static int CurrentColor;
        public static LineWeight CurrentLineWeight = LineWeight.ByLayer;
        public static bool RibbonOn;
        public static IntPtr QuickViewWindow;
        public static readonly Dictionary<IntPtr, IntPtr> WindowParents = new Dictionary<IntPtr, IntPtr>();
        public static bool CuiCommandEnabled = true;
        public static bool CaptureOnLayoutSwitch;
        public static bool NotDefaultCommand;
        public static int IPEMacroMode;
        public static int QuickCalcState;
        public static bool AppThemed = true;
        public static bool AuthorPaletteVisible;
        public static bool VisibilityParameterPresent;
        public static bool PickFirstBeforeBvShow;
        public static bool PickFirstBeforeBvHide;
        public static bool CipOperational;
        public static int ServiceRequests;

        /// <summary>The host's commands that this library carries out, by command name.</summary>
        private static readonly Dictionary<string, Action> LibraryCommands = new Dictionary<string, Action>
        {
            { "SCALELISTEDIT", Module1.InvokeScaleListEdit }, { "OBJECTSCALE", Module1.InvokeObjectScale },
        };

        /// <summary>Runs one of the library's commands, as when the user types its name.</summary>
        public static void RunCommand(string name)
        {
            Commands.Add(name);
            // Only the two names in LibraryCommands run; any other name is still added to Commands
            // and then throws KeyNotFoundException, whereas AutoCAD reports an unknown command.
            LibraryCommands[name]();
        }

        /// <summary>Makes a document, with its native object, as the host opens a drawing.</summary>
        public static Autodesk.AutoCAD.ApplicationServices.Document NewDocument()
            => (Autodesk.AutoCAD.ApplicationServices.Document)Autodesk.AutoCAD.Runtime.DisposableWrapper.Create(
                typeof(Autodesk.AutoCAD.ApplicationServices.Document), NewObject("AcApDocument", sizeof(AcApDocument)), false);
    }
}

internal partial class Module1
{
	internal static uint acedGetCommandVersion() => StandIn.Host.CommandVersion;

	/// <summary>True when a running command has all of flags.</summary>
	internal static bool acedIsInCommandStack(int flags) => StandIn.Host.CommandStack.Exists(f => (f & flags) == flags);

	/// <summary>Opens (begin) or closes an undo group; closing with none open fails.</summary>
	internal static int acedSetUndoMark(bool begin)
	{
		if (begin)
			StandIn.Host.UndoGroupDepth++;
		else if (StandIn.Host.UndoGroupDepth == 0)
			return (int)Acad.ErrorStatus.NotApplicable;
		else
			StandIn.Host.UndoGroupDepth--;
		return (int)Acad.ErrorStatus.OK;
	}

	internal static bool acedSSPickfirstIsActive() => StandIn.Host.PickfirstActive;

	internal static void acedInvokeTableStyleDialog() => StandIn.Host.Dialogs.Add("TableStyle");

	internal static unsafe void AdUiEnableDockControlBars(int enable, void* bars) => StandIn.Host.DockControlBarsEnabled = enable != 0;

	internal static void EnableFloatingWindowsHook(int enable) => StandIn.Host.FloatingWindowsEnabled = enable != 0;

	internal static void enableCustomizableMode(bool enable) => StandIn.Host.CustomizableMode = enable;

	internal static bool isPointOverToolbar(int x, int y) => StandIn.Host.Toolbars.Exists(r => r.Contains(x, y));

	internal static unsafe bool acedIsDocumentInBlockEditor(AcApDocument* doc) => StandIn.Host.BlockEditorDocuments.Contains(new IntPtr(doc));

	internal static unsafe CView* acedGetAcadDwgView() => (CView*)StandIn.Host.DrawingView;

	internal static unsafe void SetWindowFocus(CWnd* window) => StandIn.Host.FocusedWindow = new IntPtr(window);

	internal static bool acedViewHasChanged() => StandIn.Host.ViewChanged;

	internal static bool acedGetHistoryStatus() => StandIn.Host.HistoryStatus;

	internal static void acedPostCommandPrompt() => StandIn.Host.CommandPrompts++;

	/// <summary>Makes the next viewport current and tells the view reactors.</summary>
	internal static void acedViewportCycle()
	{
		StandIn.Host.ActiveViewport = (StandIn.Host.ActiveViewport + 1) % StandIn.Host.ViewportCount;
		StandIn.Host.RaiseViewportCycled();
	}

	/// <summary>Makes the viewport at (x, y) current and tells the view reactors.</summary>
	internal static void acedViewportChange(int x, int y) => StandIn.Host.RaiseViewportChanged(x, y);

	internal static void cuiStartTransferBitmaps() => StandIn.Host.TransferringBitmaps = true;

	internal static void cuiEndTransferBitmaps() => StandIn.Host.TransferringBitmaps = false;

	internal static bool cuiIsUsingSmallIcon() => StandIn.Host.SmallIcons;

	internal static void cuiSaveMenuAndToolbarState() => StandIn.Host.MenuAndToolbarStateSaves++;

	internal static void transferToolbarBitmaps() => StandIn.Host.ToolbarBitmapTransfers++;

	internal static void acedSetHideWarningDialogs(uint type, bool hide) => SetMember(StandIn.Host.HiddenWarningDialogs, type, hide);

	internal static bool acedGetHideWarningDialogs(uint type) => StandIn.Host.HiddenWarningDialogs.Contains(type);

	internal static void acedSetMoreHideWarningDialogs(uint type, bool hide) => SetMember(StandIn.Host.MoreHiddenWarningDialogs, type, hide);

	internal static bool acedGetMoreHideWarningDialogs(uint type) => StandIn.Host.MoreHiddenWarningDialogs.Contains(type);

	private static void SetMember(HashSet<uint> set, uint type, bool member)
	{
		if (member)
			set.Add(type);
		else
			set.Remove(type);
	}

	internal static void acedGraphScr() => StandIn.Host.TextScreen = false;

	internal static void acedTextScr() => StandIn.Host.TextScreen = true;

	internal static bool IsZoomAvailable() => StandIn.Host.ZoomAvailable;

	internal static bool IsPanAvailable() => StandIn.Host.PanAvailable;

	internal static void DoAdlZoom() => StandIn.Host.Commands.Add("ZOOM");

	internal static void DoAdlPan() => StandIn.Host.Commands.Add("PAN");

	internal static void acedRestoreStatusBar() => StandIn.Host.StatusBarProgress = null;

	internal static void acedSetStatusBarProgressMeterPos(int pos) => StandIn.Host.StatusBarProgress = pos;

	internal static bool acedIsInBackgroundMode() => StandIn.Host.BackgroundMode;

	/// <summary>Sets whether commands use dialogs and returns the previous setting.</summary>
	internal static int acedInitDialog(int useDialog)
	{
		int previous = StandIn.Host.DialogMode;
		StandIn.Host.DialogMode = useDialog;
		return previous;
	}

	internal static void zoomauto(short type, double a1, double a2, double a3, double a4)
		=> StandIn.Host.Commands.Add(FormattableString.Invariant($"ZOOMAUTO {type} {a1} {a2} {a3} {a4}"));

	internal static bool acedIsOverrideActive() => StandIn.Host.OverrideActive;

	internal static unsafe HICON__* acedGetDwgFrameIcon(AcApDocument* doc)
		=> StandIn.Host.DocumentIcons.TryGetValue(new IntPtr(doc), out IntPtr icon) ? (HICON__*)icon : null;

	internal static void acedExecuteApplicationStatusBarMenu(int id) => StandIn.Host.StatusBarMenuItemsRun.Add(id);

	internal static unsafe void setColorCommand2(AcCmColor* color) => StandIn.Host.CurrentColor = color->rgb;

	internal static void setLwtCommand(LineWeight lineWeight) => StandIn.Host.CurrentLineWeight = lineWeight;

	internal static void DoOtherBox() => StandIn.Host.Dialogs.Add("Linetype");

	internal static void DoViewportTypeChange(int id) => StandIn.Host.ViewportType = id;

	internal static unsafe bool acedIsLinkedObjectExist(AcApDocument* doc) => StandIn.Host.LinkedObjectDocuments.Contains(new IntPtr(doc));

	internal static void RibbonSetState(int state) => StandIn.Host.RibbonOn = state != 0;

	internal static unsafe void acedSetQuickViewWindowHandle(HWND__* hWnd) => StandIn.Host.QuickViewWindow = new IntPtr(hWnd);

	/// <summary>
	/// Parents come only from WindowParents, so any window not entered there has no parent in this
	/// stub, whereas Windows' GetParent looks up the real window.
	/// </summary>
	internal static unsafe HWND__* GetParent(HWND__* hWnd)
		=> StandIn.Host.WindowParents.TryGetValue(new IntPtr(hWnd), out IntPtr parent) ? (HWND__*)parent : null;

	internal static unsafe int PostMessageW(HWND__* hWnd, uint msg, void* wParam, long lParam)
	{
		// The message is only recorded, and 1 is returned for success; unlike Windows'
		// PostMessage, nothing is queued to or handled by any window.
		StandIn.Host.Messages.Add((new IntPtr(hWnd), msg, (long)wParam, lParam));
		return 1;
	}

	internal static bool GetCuiCommandEnabled() => StandIn.Host.CuiCommandEnabled;

	internal static void acedSetCaptureOnLayoutSwitch(bool capture) => StandIn.Host.CaptureOnLayoutSwitch = capture;

	internal static unsafe int acdbEntNext(AcDbObjectId* ent, AcDbObjectId* result, bool skipSubEntities)
	{
		result->stub = StandIn.Host.NextEntity(new IntPtr(ent->stub), skipSubEntities).ToInt64();
		return result->stub == 0 ? (int)Acad.ErrorStatus.NullObjectId : (int)Acad.ErrorStatus.OK;
	}

	internal static void acedSetReadOnlySysvar(string name, short value) => StandIn.Host.SystemVariables[name] = value;

	internal static void acedSetIPEMacroMode(int mode) => StandIn.Host.IPEMacroMode = mode;

	internal static void QCSetState(int state) => StandIn.Host.QuickCalcState = state;

	/// <summary>
	/// A settable flag answers here, true by default; Windows' IsAppThemed reports whether visual
	/// styles are in use for the application.
	/// </summary>
	internal static int IsAppThemed() => StandIn.Host.AppThemed ? 1 : 0;

	internal static unsafe AcViewTransitionServices* getAcViewTransitionServices()
	{
		StandIn.Host.ServiceRequests++;
		return (AcViewTransitionServices*)StandIn.Host.NewObject("AcViewTransitionServices", sizeof(AcViewTransitionServices));
	}

	internal static unsafe MlinesCoreServices* getMlinesCoreServices()
	{
		StandIn.Host.ServiceRequests++;
		return (MlinesCoreServices*)StandIn.Host.NewObject("MlinesCoreServices", sizeof(MlinesCoreServices));
	}

	internal static unsafe void updateLayoutMenu(CMenu* menu, uint flags, uint position) => StandIn.Host.Commands.Add("LAYOUTMENU " + flags);
}

internal static unsafe partial class NativeMethods
{
	internal static int IsAuthorPaletteVisible() => StandIn.Host.AuthorPaletteVisible ? 1 : 0;

	internal static void ShowAuthorPalette(CAcTcUiScheme.ShowOption option) => StandIn.Host.AuthorPaletteVisible = option == CAcTcUiScheme.ShowOption.ShowOption_Show;

	internal static bool IsVisibilityParameterPresent() => StandIn.Host.VisibilityParameterPresent;

	internal static void LearnBlockEditor() => StandIn.Host.Commands.Add("BLOCKEDITORLEARN");

	internal static bool PickFirstBeforeInvokeBvShow() => StandIn.Host.PickFirstBeforeBvShow;

	internal static bool PickFirstBeforeInvokeBvHide() => StandIn.Host.PickFirstBeforeBvHide;

	/// <summary>The heap's delete, for blocks the host handed out.</summary>
	internal static void Delete(void* pointer) => Module1.delete(pointer);
}

namespace Autodesk.AutoCAD.Internal.Constants
{
	internal static unsafe class UnmanagedMethods
	{
		internal static void* AcCipUtilsGetAccip() => (void*)StandIn.Host.MainWindow;

		/// <summary>The customer involvement program runs only inside a started host.</summary>
		internal static bool AcCipUtilsAccipOperational(void* accip) => accip != null && StandIn.Host.CipOperational;
	}
}
