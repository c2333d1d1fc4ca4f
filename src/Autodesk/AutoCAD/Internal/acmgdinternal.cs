/*
 * Gives managed callers access to native in-place editor state objects, resource icons and
 * editor-level functions. Each state wrapper turns its DisposableWrapper pointer into the native
 * struct through GetImpObj, and each of its properties reads or writes that struct's first field
 * directly. CopyFromUnmanagedObject, where present, allocates a native copy that the new wrapper
 * then owns. IPEWrapper keeps one process-wide instance whose UpdateUI subscribers are called
 * synchronously by FireUpdateUIEvent. TextIPEUtils turns resource icons into WPF image sources,
 * and Utils mostly forwards to single native calls, turning bools into 1 or 0 and managed objects
 * into their unmanaged pointers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD;
using System.Windows;
namespace Autodesk.AutoCAD.Internal {
    [Autodesk.AutoCAD.Runtime.Wrapper("IPESettings")]
    public sealed partial class IPESettingsWrapper : DisposableWrapper, ICloneable {
        /// <summary>
        /// Only reinterprets the stored unmanaged pointer as the native settings struct, with no
        /// check or copy, so every property works on the live native object.
        /// </summary>
        internal unsafe IPESettings* GetImpObj() {
          return ((IPESettings*) (UnmanagedObject.ToPointer()));
        }

        /// <summary>
        /// autoDelete tells the base class whether disposing this wrapper also releases the native
        /// object; the copy factory below passes true.
        /// </summary>
        internal IPESettingsWrapper(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        /// <summary>
        /// Makes an independent native copy of the struct at unmanagedPointer and returns a wrapper
        /// that owns it, so the source object stays under its caller's control.
        /// </summary>
        internal static unsafe IPESettingsWrapper CopyFromUnmanagedObject(System.IntPtr unmanagedPointer) {
            // Raw allocation sized for one struct; it holds no valid object until the Copy call
            // below has filled it.
            IPESettings* unmanagedResult_ = ((IPESettings*) (Module1.@new(((ulong) (sizeof(IPESettings))))));
            bool gotResult = false;
            IPESettings* result_;
            try {
                if ((unmanagedResult_ != null)) {
                    result_ = Module1.CopyIPESettings(unmanagedResult_, ((IPESettings*) (unmanagedPointer.ToPointer())));
                }
                else {
                    result_ = null;
                }
                // Set only after the copy returns, so the finally block can tell a copy that threw
                // from one that finished.
                gotResult = true;
            }
            finally {
                // Example: if CopyIPESettings throws, gotResult is still false and the new block
                // is freed before the exception propagates; on success the block is kept and
                // handed to the wrapper.
                if (((gotResult == false) && (unmanagedResult_ != null))) {
                    Module1.delete(unmanagedResult_);
                }
            }
            System.IntPtr result = new System.IntPtr(result_);
            // Passing true makes the wrapper own the copy. If the allocation returned null, the
            // wrapper holds a zero pointer.
            return new IPESettingsWrapper(result, true);
        }

        public unsafe bool AllowTabs {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                IPESettings* unmanagedThis_ = this.GetImpObj();
                // Reads the bool at offset zero of the native settings; the U1 marshalling matches
                // a one-byte native bool.
                return (*((bool*) (unmanagedThis_)));
            }
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                IPESettings* unmanagedThis_ = this.GetImpObj();
                (*((bool*) (unmanagedThis_))) = value;
            }
        }
    }

    [Autodesk.AutoCAD.Runtime.Wrapper("IPECharState")]
    public sealed partial class IPECharStateWrapper : DisposableWrapper, ICloneable {
        internal unsafe IPECharState* GetImpObj() {
          return ((IPECharState*) (UnmanagedObject.ToPointer()));
        }

        internal IPECharStateWrapper(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        /// <summary>
        /// Follows the same allocate, copy and own steps as the settings factory: the gotResult
        /// flag frees the block only when CopyIPECharState throws, and the returned wrapper owns
        /// the copy.
        /// </summary>
        internal static unsafe IPECharStateWrapper CopyFromUnmanagedObject(System.IntPtr unmanagedPointer) {
            IPECharState* unmanagedResult_ = ((IPECharState*) (Module1.@new(((ulong) (sizeof(IPECharState))))));
            bool gotResult = false;
            IPECharState* result_;
            try {
                if ((unmanagedResult_ != null)) {
                    result_ = Module1.CopyIPECharState(unmanagedResult_, ((IPECharState*) (unmanagedPointer.ToPointer())));
                }
                else {
                    result_ = null;
                }
                gotResult = true;
            }
            finally {
                if (((gotResult == false) && (unmanagedResult_ != null))) {
                    Module1.delete(unmanagedResult_);
                }
            }
            System.IntPtr result = new System.IntPtr(result_);
            return new IPECharStateWrapper(result, true);
        }

        public unsafe IPECharFlags Flags {
            get {
                IPECharState* unmanagedThis_ = this.GetImpObj();
                // The int at offset zero becomes the flags enum through Enum.ToObject, so a bit
                // combination with no named member keeps its numeric value.
                return ((IPECharFlags) (System.Enum.ToObject(typeof(IPECharFlags), (*((int*) (unmanagedThis_))))));
            }
            // Writes the enum's underlying int back over the same field with no check of which
            // bits are set.
            set {
                IPECharState* unmanagedThis_ = this.GetImpObj();
                (*((int*) (unmanagedThis_))) = ((int) (value));
            }
        }
    }

    [Autodesk.AutoCAD.Runtime.Wrapper("IPEParaState")]
    public sealed partial class IPEParagraphStateWrapper : DisposableWrapper, ICloneable {
        /// <summary>
        /// Releases the native paragraph state with a plain delete and no separate teardown step,
        /// unlike IPEStateWrapper.
        /// </summary>
        protected sealed override unsafe void DeleteUnmanagedObject() {
          Module1.delete(GetImpObj());
        }

        internal unsafe IPEParaState* GetImpObj() {
          return ((IPEParaState*) (UnmanagedObject.ToPointer()));
        }

        internal IPEParagraphStateWrapper(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        public unsafe IPEParagraphFlags Flags {
            get {
                IPEParaState* unmanagedThis_ = this.GetImpObj();
                // Reads the same offset-zero int as the character flags and converts it the same
                // way.
                return ((IPEParagraphFlags) (System.Enum.ToObject(typeof(IPEParagraphFlags), (*((int*) (unmanagedThis_))))));
            }
            set {
                IPEParaState* unmanagedThis_ = this.GetImpObj();
                (*((int*) (unmanagedThis_))) = ((int) (value));
            }
        }
    }

    [Autodesk.AutoCAD.Runtime.Wrapper("IPEDimState")]
    public sealed partial class IPEDimensionStateWrapper : DisposableWrapper, ICloneable {
        /// <summary>
        /// Plain delete of the native dimension state; the Dimension it points to is not released
        /// here.
        /// </summary>
        protected sealed override unsafe void DeleteUnmanagedObject() {
          Module1.delete(GetImpObj());
        }

        internal unsafe IPEDimState* GetImpObj() {
          return ((IPEDimState*) (UnmanagedObject.ToPointer()));
        }

        internal IPEDimensionStateWrapper(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        public unsafe Autodesk.AutoCAD.DatabaseServices.Dimension Dimension {
            get {
                IPEDimState* unmanagedThis_ = this.GetImpObj();
                // The first field holds the native dimension pointer as a 64-bit value, which is
                // turned into an IntPtr before wrapping.
                System.IntPtr unmanagedDimension = new System.IntPtr((*((long*) (unmanagedThis_))));
                // Each read returns a new managed wrapper that does not own the stored pointer, so
                // disposing it frees nothing.
                return ((Autodesk.AutoCAD.DatabaseServices.Dimension) (Autodesk.AutoCAD.Runtime.RXObject.Create(unmanagedDimension, false)));
            }
            set {
                IPEDimState* unmanagedThis_ = this.GetImpObj();
                // The cast requires value to be a DisposableWrapper. Only its raw pointer is
                // stored, with no reference to the managed object kept, so the native dimension
                // has to stay alive for as long as this state points to it.
                System.IntPtr unmanagedDimension = ((Autodesk.AutoCAD.Runtime.DisposableWrapper) (value)).UnmanagedObject;
                (*((long*) (unmanagedThis_))) = ((long) (unmanagedDimension.ToPointer()));
            }
        }
    }

    [Autodesk.AutoCAD.Runtime.Wrapper("IPEState")]
    public sealed partial class IPEStateWrapper : DisposableWrapper, ICloneable {
        /// <summary>
        /// DestroyIPEState tears down the state's contents before delete releases its memory,
        /// because reversing them would run the teardown on freed memory. A zero pointer skips both
        /// steps.
        /// </summary>
        protected sealed override unsafe void DeleteUnmanagedObject() {
            IPEState* unmanagedThis_ = this.GetImpObj();
            if ((unmanagedThis_ != null)) {
                Module1.DestroyIPEState(unmanagedThis_);
                Module1.delete(unmanagedThis_);
            }
        }

        internal unsafe IPEState* GetImpObj() {
          return ((IPEState*) (UnmanagedObject.ToPointer()));
        }

        internal IPEStateWrapper(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        /// <summary>
        /// Same allocate, copy and own steps as the other factories, with CopyIPEState filling the
        /// new block; a copy that throws frees it.
        /// </summary>
        internal static unsafe IPEStateWrapper CopyFromUnmanagedObject(System.IntPtr unmanagedPointer) {
            IPEState* unmanagedResult_ = ((IPEState*) (Module1.@new(((ulong) (sizeof(IPEState))))));
            bool gotResult = false;
            IPEState* result_;
            try {
                if ((unmanagedResult_ != null)) {
                    result_ = Module1.CopyIPEState(unmanagedResult_, ((IPEState*) (unmanagedPointer.ToPointer())));
                }
                else {
                    result_ = null;
                }
                gotResult = true;
            }
            finally {
                if (((gotResult == false) && (unmanagedResult_ != null))) {
                    Module1.delete(unmanagedResult_);
                }
            }
            System.IntPtr result = new System.IntPtr(result_);
            return new IPEStateWrapper(result, true);
        }

        public unsafe bool UndoAvailable {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                IPEState* unmanagedThis_ = this.GetImpObj();
                // Reads the bool at offset zero of the native editor state; the setter writes the
                // same byte.
                return (*((bool*) (unmanagedThis_)));
            }
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                IPEState* unmanagedThis_ = this.GetImpObj();
                (*((bool*) (unmanagedThis_))) = value;
            }
        }
    }

    /// <summary>
    /// Carries the forceUpdate flag unchanged from FireUpdateUIEvent to each handler; nothing can
    /// change it after construction.
    /// </summary>
    public class IPEUpdateUIEventArgs : System.EventArgs {
        private bool mForceUpdate;
        public IPEUpdateUIEventArgs([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceUpdate) {
            mForceUpdate = forceUpdate;
        }

        public bool ForceUpdate {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return mForceUpdate;
            }
        }
    }

    /// <summary>
    /// Process-wide hub for UpdateUI; callers reach it through IPEEventManager because the
    /// constructor is private.
    /// </summary>
    public class IPEWrapper {
        private static Autodesk.AutoCAD.Internal.IPEWrapper mInstance;
        private UpdateUIEventHandler mIPEUpdateUIEventHandler;

        public static IPEWrapper IPEEventManager {
            get {
                // The instance is created on the first read, and every later read returns that
                // same object, so all subscribers share one handler list.
                if (mInstance == null) {
                    mInstance = new Autodesk.AutoCAD.Internal.IPEWrapper();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Handlers live in one multicast delegate. Combine appends a handler; Remove drops its
        /// last matching occurrence and leaves null once none remain, which FireUpdateUIEvent
        /// checks before invoking.
        /// </summary>
        public event UpdateUIEventHandler UpdateUI {
            add {
                mIPEUpdateUIEventHandler = ((UpdateUIEventHandler) (System.Delegate.Combine(mIPEUpdateUIEventHandler, value)));
            }
            remove {
                mIPEUpdateUIEventHandler = ((UpdateUIEventHandler) (System.Delegate.Remove(mIPEUpdateUIEventHandler, value)));
            }
        }

        public void FireUpdateUIEvent([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceUpdate) {
            // With no subscribers, no event args are allocated. Otherwise every handler receives
            // the same args object on the calling thread, in subscription order, and an exception
            // from one handler stops the ones after it.
            if ((mIPEUpdateUIEventHandler != null)) {
                Autodesk.AutoCAD.Internal.IPEUpdateUIEventArgs args = new Autodesk.AutoCAD.Internal.IPEUpdateUIEventArgs(forceUpdate);
                mIPEUpdateUIEventHandler(this, args);
            }
        }

        private IPEWrapper() {
            mInstance = null;
            mIPEUpdateUIEventHandler = null;
        }
    }

    /// <summary>
    /// Holds only static helpers; the private constructor blocks instantiation.
    /// </summary>
    public class TextIPEUtils {
        private TextIPEUtils() {
        }

        /// <summary>
        /// Loads the small and large icons for a control type from the application's resource
        /// module and converts each to a WPF ImageSource.
        /// </summary>
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool GetIconFromAcadResource(Autodesk.AutoCAD.Internal.IPEControlIconType iconType, out System.Windows.Media.ImageSource image, out System.Windows.Media.ImageSource largeImage) {
            // Both outputs are cleared first, so every false return leaves them null.
            largeImage = null;
            image = null;
            HINSTANCE__* unmanagedAcRes = Module1.acedGetAcadResourceInstance();
            // Without the resource module no icon can be loaded, so the method fails before it
            // looks at any resource id.
            if ((unmanagedAcRes == null)) {
                return false;
            }
            uint small_res = 0;
            uint large_res = 0;
            // Each listed icon type picks a pair of resource ids, small then large; any other type
            // leaves both at 0 and the loads below are still attempted.
            switch (iconType) {
                case IPEControlIconType.IPEBoldButtonIcon:
                    small_res = 6091;
                    large_res = 6113;
                    break;
                case IPEControlIconType.IPEItalicButtonIcon:
                    small_res = 6092;
                    large_res = 6114;
                    break;
                case IPEControlIconType.IPEOverlineButtonIcon:
                    small_res = 2552;
                    large_res = 6115;
                    break;
                case IPEControlIconType.IPEUnderlineButtonIcon:
                    small_res = 2565;
                    large_res = 6116;
                    break;
                case IPEControlIconType.IPEObliqueAngleSpinnerIcon:
                    small_res = 2551;
                    large_res = 6117;
                    break;
                default:
                    break;
            }
            // The id is cast to a pointer in the Win32 integer-resource form, and the result is
            // treated as an icon handle; a failed load yields null.
            HICON__* unmanagedImage = ((HICON__*) (Module1.LoadImageW(unmanagedAcRes, ((char*) (small_res)), 1, 0, 0, 0)));
            HICON__* unmanagedLargeImage = ((HICON__*) (Module1.LoadImageW(unmanagedAcRes, ((char*) (large_res)), 1, 0, 0, 0)));
            // Fails only when neither size loads. Example: if the small bold icon loads but the
            // large one does not, image gets a BitmapSource, largeImage stays null, and the method
            // returns true.
            if (((unmanagedImage == null) && (unmanagedLargeImage == null))) {
                return false;
            }
            if ((unmanagedImage != null)) {
                System.Windows.Int32Rect empty = System.Windows.Int32Rect.Empty;
                System.IntPtr imageTemp = new System.IntPtr(unmanagedImage);
                // An empty rectangle and empty size options pass no crop or resize, so the
                // BitmapSource is built from the whole icon.
                image = global::System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(imageTemp, empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                // The native icon is destroyed once the BitmapSource has been built from it, so
                // each handle that was loaded is released exactly once.
                Module1.DestroyIcon(unmanagedImage);
            }
            if ((unmanagedLargeImage != null)) {
                System.Windows.Int32Rect empty2 = System.Windows.Int32Rect.Empty;
                System.IntPtr largeImageTemp = new System.IntPtr(unmanagedLargeImage);
                largeImage = global::System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(largeImageTemp, empty2, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                Module1.DestroyIcon(unmanagedLargeImage);
            }
            return true;
        }
    }

    /// <summary>
    /// Exposes the native resource module handle as an IntPtr. It is fetched again on every read
    /// and is IntPtr.Zero when the native call returns null.
    /// </summary>
    public class UnmanagedResource {
        public static unsafe System.IntPtr AcadResourceHandle {
            get {
                System.IntPtr result = new System.IntPtr(Module1.acedGetAcadResourceInstance());
                return result;
            }
        }
    }

    public partial class Utils {
        public static int GetCommandVersion() {
            return ((int) (Module1.acedGetCommandVersion()));
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool IsInCommandStack(Autodesk.AutoCAD.Runtime.CommandFlags flags) {
            // The flags pass as their combined integer value, so several CommandFlags bits reach
            // the native check together.
            return Module1.acedIsInCommandStack(((int) (flags)));
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool SetUndoMark([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool begin) {
            // True only when the native status converts to ErrorStatus.OK; every other status
            // reads as false.
            return (((Acad.ErrorStatus) (Module1.acedSetUndoMark(begin))) == Acad.ErrorStatus.OK);
        }

        public static bool ImpliedSelectionIsActive {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return Module1.acedSSPickfirstIsActive();
            }
        }

        public static void InvokeTableStyleDialog() {
            Module1.acedInvokeTableStyleDialog();
        }

        public static unsafe void EnableDockControlBars([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bEnable) {
            // The bool becomes 1 or 0 for the native call, and the second argument is always a
            // null pointer.
            Module1.AdUiEnableDockControlBars((bEnable == true) ? 1 : 0, ((void*) (0)));
        }

        public static void EnableFloatingWindows([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bEnable) {
            Module1.EnableFloatingWindowsHook((bEnable == true) ? 1 : 0);
        }

        public static void EnableToolPaletteDragDrop([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bEnable) {
            Module1.EnableFloatingWindowsHook((bEnable == true) ? 1 : 0);
            Module1.enableCustomizableMode(bEnable);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool IsPointOverToolbar(int x, int y) {
            return Module1.isPointOverToolbar(x, y);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool IsDocumentInBlockEditor(Autodesk.AutoCAD.ApplicationServices.Document doc) {
            // A null document returns false without any native call.
            if ((doc == null)) {
                return false;
            }
            System.IntPtr unmanagedDoc = doc.UnmanagedObject;
            return Module1.acedIsDocumentInBlockEditor(((AcApDocument*) (unmanagedDoc.ToPointer())));
        }

        public static unsafe void SetFocusToDwgView() {
            CView* view = Module1.acedGetAcadDwgView();
            // Does nothing when there is no drawing view to focus.
            if ((view != null)) {
                Module1.SetWindowFocus(((CWnd*) (view)));
            }
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool ViewHasChanged() {
            return Module1.acedViewHasChanged();
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool HistoryStatus() {
            return Module1.acedGetHistoryStatus();
        }

        public static void PostCommandPrompt() {
            Module1.acedPostCommandPrompt();
        }

        public static void ViewportCycle() {
            Module1.acedViewportCycle();
        }

        public static void ViewportChange(int x, int y) {
            Module1.acedViewportChange(x, y);
        }

        public static void CUIStartTransferBitmaps() {
            Module1.cuiStartTransferBitmaps();
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool CUIIsUsingSmallIcon() {
            return Module1.cuiIsUsingSmallIcon();
        }

        public static void CUIEndTransferBitmaps() {
            Module1.cuiEndTransferBitmaps();
        }

        public static void CUISaveMenuAndToolbarState() {
            Module1.cuiSaveMenuAndToolbarState();
        }

        public static void TransferToolbarBitmaps() {
            Module1.transferToolbarBitmaps();
        }

        public static void SetHideWarningDialogs(uint nType, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bValue) {
            // Stores the flag for warning type nType. The More variants below use a separate pair
            // of native calls, so the two sets are read and written independently.
            Module1.acedSetHideWarningDialogs(nType, bValue);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool GetHideWarningDialogs(uint nType) {
            return Module1.acedGetHideWarningDialogs(nType);
        }

        public static void SetMoreHideWarningDialogs(uint nType, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bValue) {
            Module1.acedSetMoreHideWarningDialogs(nType, bValue);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool GetMoreHideWarningDialogs(uint nType) {
            return Module1.acedGetMoreHideWarningDialogs(nType);
        }

        public static void GraphScr() {
            Module1.acedGraphScr();
        }

        public static void TextScr() {
            Module1.acedTextScr();
        }

        public static void Zoom() {
            // Zoom, and Pan below it, run only when the native side reports them available;
            // otherwise the call silently does nothing.
            if ((Module1.IsZoomAvailable() == true)) {
                Module1.DoAdlZoom();
            }
        }

        public static void Pan() {
            if ((Module1.IsPanAvailable() == true)) {
                Module1.DoAdlPan();
            }
        }

        public static void RestoreApplicationStatusBar() {
            Module1.acedRestoreStatusBar();
        }

        public static void SetApplicationStatusBarProgressMeter(int nPos) {
            Module1.acedSetStatusBarProgressMeterPos(nPos);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool IsInBackgroundMode() {
            return Module1.acedIsInBackgroundMode();
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool InitDialog([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUseDialog) {
            // The bool is passed as 1 or 0, and any nonzero native result counts as true.
            return (Module1.acedInitDialog((bUseDialog == true) ? 1 : 0) != 0);
        }

        public static void ZoomAuto(short type, double a1, double a2, double a3, double a4) {
            // All five arguments pass straight through to the native zoom; nothing here interprets
            // type or the four values.
            Module1.zoomauto(type, a1, a2, a3, a4);
        }

        public static Autodesk.AutoCAD.DatabaseServices.ObjectId EntNext(Autodesk.AutoCAD.DatabaseServices.ObjectId entId) {
            // Delegates to the two-argument overload with false as its second argument.
            return Autodesk.AutoCAD.Internal.Utils.EntNext(entId, false);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool IsOverrideActive() {
            return Module1.acedIsOverrideActive();
        }

        public static unsafe System.Drawing.Icon GetDwgFrameIcon(Autodesk.AutoCAD.ApplicationServices.Document doc) {
            System.IntPtr unmanagedDoc = doc.UnmanagedObject;
            // A document whose unmanaged pointer is zero is rejected with ArgumentException before
            // any native call.
            if ((System.IntPtr.Zero == unmanagedDoc)) {
                throw new System.ArgumentException("doc->UnmanagedObject should be a valid pointer.");
            }
            HICON__* unmanagedResult_ = Module1.acedGetDwgFrameIcon(((AcApDocument*) (unmanagedDoc.ToPointer())));
            System.IntPtr result = new System.IntPtr(unmanagedResult_);
            // The returned Icon is built directly on the handle the native call returned for that
            // document.
            return global::System.Drawing.Icon.FromHandle(result);
        }

        public static void ExecuteApplicationStatusBarMenu(int nId) {
            Module1.acedExecuteApplicationStatusBarMenu(nId);
        }

        public static unsafe void SetObjectColor(Autodesk.AutoCAD.Colors.Color color) {
            System.IntPtr unmanagedColor = color.UnmanagedObject;
            // Passes the native object behind the managed color, not a copy of its values.
            Module1.setColorCommand2(((AcCmColor*) (unmanagedColor.ToPointer())));
        }

        public static void SetLineWeight(Autodesk.AutoCAD.DatabaseServices.LineWeight lineWeight) {
            Module1.setLwtCommand(lineWeight);
        }

        public static void ShowLineTypeDialog() {
            Module1.DoOtherBox();
        }

        public static void ViewportTypeChange(int id) {
            Module1.DoViewportTypeChange(id);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool IsLinkedObjectExist(Autodesk.AutoCAD.ApplicationServices.Document doc) {
            System.IntPtr unmanagedDoc = doc.UnmanagedObject;
            return Module1.acedIsLinkedObjectExist(((AcApDocument*) (unmanagedDoc.ToPointer())));
        }

        public static void SetRibbonState([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state) {
            // The bool reaches the native ribbon call as 1 or 0.
            Module1.RibbonSetState((state == true) ? 1 : 0);
        }

        public static unsafe void SetQuickViewWindowHandle(System.IntPtr hWnd) {
            // A zero handle is ignored and no native call is made.
            if ((System.IntPtr.Zero != hWnd)) {
                HWND__* unmanagedHWnd = ((HWND__*) (hWnd.ToPointer()));
                Module1.acedSetQuickViewWindowHandle(unmanagedHWnd);
            }
        }

        public static unsafe void ActivateDocument(System.IntPtr hWndDoc) {
            // The message goes to the document window's parent and carries the document window
            // handle. Posting queues it and returns without waiting, so activation happens later,
            // when that window processes its queue.
            HWND__* unmanagedHWndDoc = ((HWND__*) (hWndDoc.ToPointer()));
            HWND__* hWndMdi = Module1.GetParent(unmanagedHWndDoc);
            Module1.PostMessageW(hWndMdi, 546, unmanagedHWndDoc, 0);
        }

        public static bool IsCuiCommandEnabled {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return Module1.GetCuiCommandEnabled();
            }
        }

        /// <summary>
        /// Write-only: with no getter, the value cannot be read back through this class.
        /// </summary>
        public static bool CaptureOnLayoutSwitch {
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                Module1.acedSetCaptureOnLayoutSwitch(value);
            }
        }

        private static readonly System.Collections.Generic.Dictionary<string, System.Runtime.InteropServices.GCHandle> m_cmdCallbacks = new System.Collections.Generic.Dictionary<string, System.Runtime.InteropServices.GCHandle>();
    }

    /// <summary>
    /// Empty class; its public constructor does nothing, and the same holds for ContentSearchUtils
    /// and LightUtil below.
    /// </summary>
    public class NavigationUtils {
        public NavigationUtils() {
        }
    }

    public class ContentSearchUtils {
        public ContentSearchUtils() {
        }
    }

    public sealed class LightUtil {
        public LightUtil() {
        }
    }
}
