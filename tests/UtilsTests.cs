/*
 * Checks that Utils and the related helper classes pass their calls through to the host and read
 * its state back, using the flags and recording lists that Host keeps. Several tests put shared
 * host settings back afterwards, so later tests start from the defaults.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class UtilsTests
    {
        public UtilsTests()
        {
            Host.Start();
        }

        [Fact]
        public void HostFlagsAreSetAndReadBackThroughUtils()
        {
            Utils.SetHideWarningDialogs(7u, true);
            Assert.True(Utils.GetHideWarningDialogs(7u));
            // Setting the flag through SetHideWarningDialogs leaves the GetMoreHideWarningDialogs
            // flag for the same id unset.
            Assert.False(Utils.GetMoreHideWarningDialogs(7u));
            Utils.SetHideWarningDialogs(7u, false);
            Assert.False(Utils.GetHideWarningDialogs(7u));

            // One call switches both the floating-window flag and the customizable-mode flag on
            // the host.
            Utils.EnableToolPaletteDragDrop(false);
            Assert.False(Host.FloatingWindowsEnabled);
            Assert.False(Host.CustomizableMode);
            Utils.EnableToolPaletteDragDrop(true);
            Assert.True(Host.FloatingWindowsEnabled);
            Assert.True(Host.CustomizableMode);
        }

        [Fact]
        public void SetUndoMarkIsTrueOnlyWhenTheHostReportsOk()
        {
            Host.UndoGroupDepth = 0;
            // At depth 0 a false mark is not reported OK, but after a true mark a false one is.
            Assert.False(Utils.SetUndoMark(false));
            Assert.True(Utils.SetUndoMark(true));
            Assert.True(Utils.SetUndoMark(false));
        }

        [Fact]
        public void NullAndZeroDocumentsAreHandledAsWritten()
        {
            Assert.False(Utils.IsDocumentInBlockEditor(null));
            var doc = Host.NewDocument();
            Host.BlockEditorDocuments.Add(doc.UnmanagedObject);
            Assert.True(Utils.IsDocumentInBlockEditor(doc));
            doc.Dispose();
            // The disposed wrapper stands for a zero document, and GetDwgFrameIcon rejects it with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Utils.GetDwgFrameIcon(doc));
        }

        [Fact]
        public void ZoomAndPanRunOnlyWhenAvailable()
        {
            int before = Host.Commands.Count;
            Host.ZoomAvailable = false;
            Host.PanAvailable = true;
            Utils.Zoom();
            Utils.Pan();
            Host.ZoomAvailable = true;
            // Zoom is skipped while it is unavailable, so only PAN is recorded after the count
            // taken at the start.
            Assert.Equal(new[] { "PAN" }, Host.Commands.Skip(before));
        }

        [Fact]
        public void WindowHandlesIgnoreZeroAndActivationPostsToTheParent()
        {
            IntPtr quickView = new IntPtr(0x1230), document = new IntPtr(0x2340), mdiClient = new IntPtr(0x3450);
            Utils.SetQuickViewWindowHandle(quickView);
            // A zero handle is ignored, so the stored handle stays quickView.
            Utils.SetQuickViewWindowHandle(IntPtr.Zero);
            Assert.Equal(quickView, Host.QuickViewWindow);

            Host.WindowParents[document] = mdiClient;
            Utils.ActivateDocument(document);
            // Activation posts message 546 to the document's parent, with the document handle as
            // wParam and 0 as lParam.
            Assert.Equal((mdiClient, 546u, document.ToInt64(), 0L), Host.Messages.Last());
        }

        [Fact]
        public void EntNextStepsIntoSubEntitiesUnlessTheyAreSkipped()
        {
            ObjectId insert = Host.AddToDatabase(Host.NewObject("AcDbLine", 8));
            ObjectId attribute = Host.AddToDatabase(Host.NewObject("AcDbAttribute", 8));
            ObjectId line = Host.AddToDatabase(Host.NewObject("AcDbLine", 8));
            // Objects are added in order, so the attribute follows the first line; the skip flag
            // passes over it to the next line, and after the last entity the result is a null id.
            Assert.Equal(attribute, Utils.EntNext(insert));
            Assert.Equal(line, Utils.EntNext(insert, true));
            Assert.True(Utils.EntNext(line).IsNull);
        }

        [Fact]
        public void GetCellStylesReturnsTheNamesAndFreesTheHostArray()
        {
            IntPtr native = Host.NewObject("AcDbTableStyle", 8);
            Host.CellStyles[native] = new[] { "Title", "Header", "Data" };
            int liveBlocks = Host.LiveBlocks.Count;
            string[] names = TableUtilities.GetCellStyles((TableStyle)DisposableWrapper.Create(typeof(TableStyle), native, false), out int count);
            Assert.Equal(3, count);
            Assert.Equal(new[] { "Title", "Header", "Data" }, names);
            // An unchanged live-block count shows that the name array allocated by the host was
            // freed.
            Assert.Equal(liveBlocks, Host.LiveBlocks.Count);
        }

        [Fact]
        public void AuthorPaletteIsShownAndHidden()
        {
            AcAeUtilities.ShowAuthorPalette(true);
            Assert.True(AcAeUtilities.IsAuthorPaletteVisible());
            AcAeUtilities.ShowAuthorPalette(false);
            Assert.False(AcAeUtilities.IsAuthorPaletteVisible());
        }

        [Fact]
        public void LayerManagerStateIsCutToShort()
        {
            SetReadOnlySysvar.SetLayerManagerState(65538);
            // 65538 is 0x10002, and cutting it to a short keeps the low 16 bits, which give 2.
            Assert.Equal((short)2, Host.SystemVariables["LAYERMANAGERSTATE"]);
        }

        [Fact]
        public void ScaleListCommandsRunTheHostModuleAndAMissingModuleIsTraced()
        {
            string module = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AcScaleList.DLL");
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            // Moving the module aside makes loading it fail, so no dialog opens and the failure is
            // written to Trace.
            File.Move(module, module + ".away");
            try
            {
                int dialogs = Host.Dialogs.Count;
                Host.RunCommand("SCALELISTEDIT");
                Assert.Equal(dialogs, Host.Dialogs.Count);
                Assert.Contains("InvokeScaleListEdit, LoadManagedDll", trace.ToString());
            }
            finally
            {
                File.Move(module + ".away", module);
                Trace.Listeners.Remove(listener);
            }

            Host.RunCommand("SCALELISTEDIT");
            Host.RunCommand("OBJECTSCALE");
            // With the module back in place, each command opens its own dialog, in order.
            Assert.Equal(new[] { "ScaleListEdit", "ObjectScale" }, Host.Dialogs.Skip(Host.Dialogs.Count - 2));
        }
    }
}
