/*
 * Checks that reactor notifications raised by Host reach the handlers of the matching internal
 * event managers with their arguments, and that nothing arrives once a handler or the whole
 * manager is gone. The managers are singletons shared across tests, apart from
 * DictionaryEventManager, which is built for one object and dictionary pair and must be disposed.
 * Tests unsubscribe every handler they add, some in finally blocks, so later tests meet no stray
 * handlers.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal.Reactors;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class ReactorTests
    {
        public ReactorTests()
        {
            Host.Start();
        }

        [Fact]
        public void UcsChangesReachTheSubscribersOfTheirOwnEventWithTheUcs()
        {
            UcsEventManager ucs = UcsEventManager.instance();
            List<string> seen = new List<string>();
            // A rotated and translated UCS is set first, and the handlers record only when the
            // matrix in the args equals it, so a wrong or identity matrix would leave seen empty.
            Host.Ucs = new Matrix3d(new double[] { 0, -1, 0, 5, 1, 0, 0, 7, 0, 0, 1, 0, 0, 0, 0, 1 });
            UcsEventHandler changed = (s, e) => { if (e.Matrix3dValue.Equals(Host.Ucs)) seen.Add("changed"); };
            UcsEventHandler origin = (s, e) => { if (e.Matrix3dValue.Equals(Host.Ucs)) seen.Add("origin"); };
            ucs.UcsChanged += changed;
            ucs.DynamicOriginUpdate += origin;
            Host.RaiseUcsChanged();
            Host.RaiseUcsDynamicOriginUpdate();
            ucs.UcsChanged -= changed;
            ucs.DynamicOriginUpdate -= origin;
            Assert.Equal(new[] { "changed", "origin" }, seen);
        }

        [Fact]
        public void ViewNotificationsCarryTheirUsedXCodes()
        {
            ViewFinalChangeEventManager views = ViewFinalChangeEventManager.Instance();
            List<string> seen = new List<string>();
            ViewFinalChangeEventHandler final = (s, e) => seen.Add("final " + e.UsedX + " " + e.UsedY);
            ViewFinalChangeEventHandler changed = (s, e) => seen.Add("changed " + e.UsedX + " " + e.UsedY);
            ViewFinalChangeEventHandler cycled = (s, e) => seen.Add("cycled " + e.UsedX + " " + e.UsedY);
            views.SendViewFinalChange += final;
            views.SendViewportChanged += changed;
            views.SendViewportCycled += cycled;
            Host.RaiseViewFinalChange();
            Host.RaiseViewportChanged(12, 34);
            Host.RaiseViewportCycled();
            views.SendViewFinalChange -= final;
            views.SendViewportChanged -= changed;
            views.SendViewportCycled -= cycled;
            // The final-change and cycled notifications carry no coordinates of their own and
            // arrive with UsedX -1 and -2 and UsedY 0, while the changed one passes 12 and 34
            // through.
            Assert.Equal(new[] { "final -1 0", "changed 12 34", "cycled -2 0" }, seen);
        }

        [Fact]
        public void RemovedHandlerIsNoLongerCalled()
        {
            ViewFinalChangeEventManager views = ViewFinalChangeEventManager.Instance();
            List<string> seen = new List<string>();
            ViewFinalChangeEventHandler removed = (s, e) => seen.Add("removed");
            ViewFinalChangeEventHandler kept = (s, e) => seen.Add("kept");
            views.SendViewportChanged += removed;
            views.SendViewportChanged += kept;
            // Removing one of two handlers on the same event leaves the other subscribed.
            views.SendViewportChanged -= removed;
            Host.RaiseViewportChanged(1, 2);
            views.SendViewportChanged -= kept;
            Assert.Equal(new[] { "kept" }, seen);
        }

        [Fact]
        public void NotificationsOfEventsWithoutASubscriberAreDropped()
        {
            ViewFinalChangeEventManager views = ViewFinalChangeEventManager.Instance();
            UcsEventManager ucs = UcsEventManager.instance();
            IPEEventManager ipe = IPEEventManager.Instance();
            List<string> seen = new List<string>();
            ViewFinalChangeEventHandler changed = (s, e) => seen.Add("changed");
            UcsEventHandler willChange = (s, e) => seen.Add("ucs");
            IPEEventHandler end = (s, e) => seen.Add("ended");
            // Every raise below targets an event with no live handler: SendViewportChanged was
            // added and then removed, UcsWillChange is subscribed but only UcsChanged and the
            // dynamic origin update are raised, and IPEEnded is removed before it is raised.
            views.SendViewportChanged += changed;
            views.SendViewportChanged -= changed;
            ucs.UcsWillChange += willChange;
            ipe.IPEEnded += end;
            try
            {
                Host.RaiseViewFinalChange();
                Host.RaiseViewportCycled();
                Host.RaiseViewportChanged(1, 2);
                Host.RaiseUcsChanged();
                Host.RaiseUcsDynamicOriginUpdate();
                Host.RaiseIPEWillStart();
                ipe.IPEEnded -= end;
                Host.RaiseIPEEnded(0, IntPtr.Zero);
            }
            finally
            {
                ucs.UcsWillChange -= willChange;
                // IPEEnded was already removed in the try block, and this second removal still
                // completes without error, so the finally block can unsubscribe unconditionally.
                ipe.IPEEnded -= end;
            }
            Assert.Empty(seen);
        }

        [Fact]
        public void VisualStyleAndItsDictionaryChangesReachTheirSubscribers()
        {
            VisualStyleEventManager styles = VisualStyleEventManager.Instance();
            List<string> seen = new List<string>();
            // These handler types take only the sender, with no event args.
            VsESWObjectEventHandler style = s => seen.Add("style");
            VsESWDictionaryEventHandler dictionary = s => seen.Add("dictionary");
            styles.VisualStyleObjectEvent += style;
            styles.VisualStyleDictionaryEvent += dictionary;
            Host.RaiseVisualStyleModified();
            Host.RaiseVisualStyleDictionaryModified();
            styles.VisualStyleObjectEvent -= style;
            styles.VisualStyleDictionaryEvent -= dictionary;
            // This raise comes after unsubscribing, so a third entry would mean the handler was
            // still attached.
            Host.RaiseVisualStyleModified();
            Assert.Equal(new[] { "style", "dictionary" }, seen);
        }

        [Fact]
        public void DictionaryManagerReportsItsObjectAndDictionaryUntilDisposed()
        {
            ObjectId obj = Host.AddToDatabase(Host.NewObject("AcDbObject", 8));
            ObjectId dict = Host.AddToDatabase(Host.NewObject("AcDbDictionary", 8));
            int blocks = Host.LiveBlocks.Count;
            List<string> seen = new List<string>();
            // The manager watches obj and dict; a change to obj reaches ObjectModified and a
            // change to dict reaches DictionaryModified.
            DictionaryEventManager manager = new DictionaryEventManager(obj, dict);
            manager.ObjectModified += (s, e) => seen.Add("object");
            manager.DictionaryModified += (s, e) => seen.Add("dictionary");

            Host.RaiseObjectModified(obj);
            Host.RaiseObjectModified(dict);
            manager.Dispose();
            Host.RaiseObjectModified(obj);

            Assert.Equal(new[] { "object", "dictionary" }, seen);
            // Dispose frees the native blocks the manager allocated, so the live count returns to
            // its value from before construction.
            Assert.Equal(blocks, Host.LiveBlocks.Count);
            // Once disposed, the manager refuses new subscriptions with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => manager.ObjectModified += (s, e) => { });
        }

        [Fact]
        public void InPlaceEditorStartAndEndReachSubscribers()
        {
            IPEEventManager ipe = IPEEventManager.Instance();
            IntPtr mtext = Host.NewObject("AcDbMText", 8);
            List<IPEEventArgs> started = new List<IPEEventArgs>();
            List<IPEEventArgs> ended = new List<IPEEventArgs>();
            IPEEventHandler start = (s, e) => started.Add(e);
            IPEEventHandler end = (s, e) => ended.Add(e);
            ipe.IPEWillStart += start;
            ipe.IPEEnded += end;
            Host.RaiseIPEWillStart();
            Host.RaiseIPEEnded(5, mtext);
            ipe.IPEWillStart -= start;
            ipe.IPEEnded -= end;
            // Called after unsubscribing, it passes the mode through to the host, which is read
            // back through Host.IPEMacroMode.
            ipe.invokeSetIPEMacroMode(3);
            // The start notification carries no entity.
            Assert.Null(Assert.Single(started).Entity);
            // Host exit code 5 arrives as MTextEdited, and the ended entity wraps the same native
            // mtext.
            Assert.Equal(IPEEventArgs.IPEExitStatus.MTextEdited, Assert.Single(ended).ExitStatus);
            Assert.Equal(mtext, ended[0].Entity.UnmanagedObject);
            Assert.Equal(3, Host.IPEMacroMode);
        }

        [Fact]
        public void ObjectFilterChangeCarriesTheClsidAndName()
        {
            OPMObjectFilterEventManager opm = OPMObjectFilterEventManager.Instance();
            Guid clsid = Guid.NewGuid();
            OPMObjectFilterEventArgs args = null;
            OPMObjectFilterEventHandler handler = (s, e) => args = e;
            opm.OPMObjectFilterChanged += handler;
            Host.RaiseOPMObjectFilterChanged(clsid, "AcDbLine");
            opm.OPMObjectFilterChanged -= handler;

            // A fresh Guid makes sure the clsid is carried through rather than matched against a
            // fixed value.
            Assert.Equal(clsid, args.EntityCLSID);
            Assert.Equal("AcDbLine", args.EntityName);
        }
    }
}
