/*
 * Checks that host notifications raised through the StandIn Host reach handlers on the internal
 * event singletons and carry their arguments. Each test subscribes, has Host raise the native
 * notification, unsubscribes, and then asserts on what the handlers recorded, so no handler is
 * left on the shared singletons for later tests. The theme tests switch the host back to theme 0
 * in finally blocks, because the active theme is shared state read through static members.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Internal.Reactors;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class NotificationTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Host.Start runs before every test.
        /// </summary>
        public NotificationTests()
        {
            Host.Start();
        }

        [Fact]
        public void WorkspaceAndRibbonNotificationsReachSubscribers()
        {
            CuiEventManager cui = CuiEventManager.Instance();
            List<string> seen = new List<string>();
            WorkspaceRestoreEventHandler restore = (s, e) => seen.Add("restore " + e.Name + " " + e.Id);
            WorkspaceRibbonSavedEventHandler saved = (s, e) => seen.Add("saved " + e.Name + " " + e.Id);
            LoadRibbonEventHandler load = (s, e) => seen.Add("load " + e.CurrentWorkspaceName + " " + e.CurrentWorkspaceId);
            // The save handler answers by writing Xml into the event args, and
            // RaiseWorkspaceRibbonSave returns what was written: here the name and id joined,
            // Drafting + WS1.
            WorkspaceRibbonSaveEventHandler save = (s, e) => e.Xml = "<Ribbon of=\"" + e.Name + e.Id + "\"/>";
            cui.WorkspaceRestore += restore;
            cui.WorkspaceRibbonSaved += saved;
            cui.LoadRibbon += load;
            cui.WorkspaceRibbonSave += save;
            Host.RaiseWorkspaceRestore("Drafting", "WS1");
            Host.RaiseWorkspaceRibbonSaved("Modeling", "WS2");
            Host.RaiseLoadRibbon("Annotation", "WS3");
            string xml = Host.RaiseWorkspaceRibbonSave("Drafting", "WS1");
            cui.WorkspaceRestore -= restore;
            cui.WorkspaceRibbonSaved -= saved;
            cui.LoadRibbon -= load;
            cui.WorkspaceRibbonSave -= save;

            // Only the three recording handlers add to seen, in raise order; the save handler
            // shows up only in the returned xml.
            Assert.Equal(new[] { "restore Drafting WS1", "saved Modeling WS2", "load Annotation WS3" }, seen);
            Assert.Equal("<Ribbon of=\"DraftingWS1\"/>", xml);
        }

        [Fact]
        public void RibbonSaveGivesNullWithoutSubscribersAndTheLastXmlWritten()
        {
            CuiEventManager cui = CuiEventManager.Instance();
            // With no subscriber the save raise returns null rather than an empty string.
            Assert.Null(Host.RaiseWorkspaceRibbonSave("Drafting", "WS1"));

            WorkspaceRibbonSaveEventHandler first = (s, e) => e.Xml = "<first/>";
            WorkspaceRibbonSaveEventHandler second = (s, e) => e.Xml = e.Xml + "<second/>";
            cui.WorkspaceRibbonSave += first;
            cui.WorkspaceRibbonSave += second;
            // Both handlers see one args object in subscription order, so second reads first's
            // value and appends to it: "<first/>" then "<second/>".
            string xml = Host.RaiseWorkspaceRibbonSave("Drafting", "WS1");
            cui.WorkspaceRibbonSave -= first;
            cui.WorkspaceRibbonSave -= second;
            Assert.Equal("<first/><second/>", xml);
        }

        [Fact]
        public void MainWindowMovedAndSizedReachSubscribers()
        {
            ApplicationEventManager app = ApplicationEventManager.Instance();
            List<string> seen = new List<string>();
            ApplicationMainWindowMovedEventHandler moved = (s, e) => seen.Add("moved");
            ApplicationMainWindowSizedEventHandler sized = (s, e) => seen.Add("sized");
            app.ApplicationMainWindowMoved += moved;
            app.ApplicationMainWindowSized += sized;
            // The coordinates and size values are not checked, only that each event fires once and
            // in order.
            Host.RaiseMainWindowMoved(10, 20);
            Host.RaiseMainWindowSized(2u, 800, 600);
            app.ApplicationMainWindowMoved -= moved;
            app.ApplicationMainWindowSized -= sized;
            Assert.Equal(new[] { "moved", "sized" }, seen);
        }

        [Fact]
        public void CellSelectedCarriesTheTableAndBothFlags()
        {
            ObjectId table = Host.AddToDatabase(Host.NewObject("AcDbTable", 8));
            TableSubSelectFilterEventArgs args = null;
            TableSubSelectFilterEventHandler handler = (s, e) => args = e;
            TableSubSelectFilter.Instance().CellSelected += handler;
            // Selected is true and Reposition is false, so a swapped flag would fail the asserts.
            Host.RaiseCellSelected(table, true, false);
            TableSubSelectFilter.Instance().CellSelected -= handler;

            Assert.Equal(table, args.TableId);
            Assert.True(args.Selected);
            Assert.False(args.Reposition);
        }

        [Fact]
        public void ThemeSwitchIsAnnouncedAndTheNewThemesColoursAreRead()
        {
            int changes = 0;
            ColorThemeChangedEventHandler handler = (s, e) => changes++;
            ActiveThemeColor.Instance().ColorThemeChanged += handler;
            try
            {
                // Colours are registered for host theme 1 before switching to it, so the static
                // colour properties must read the new theme's values; 0x00708090 has a zero top
                // byte and must still round-trip through ToArgb.
                Host.SetThemeColors(1, 0x80102030u, 0xFF405060u, 0x00708090u);
                Host.SwitchColorTheme(1);
                Assert.Equal(1, changes);
                Assert.Equal(ColorThemeEnum.Light, ActiveThemeColor.CurrentTheme);
                Assert.Equal(unchecked((int)0x80102030u), ActiveThemeColor.PaletteBackground.ToArgb());
                Assert.Equal(unchecked((int)0xFF405060u), ActiveThemeColor.InspectorItem.ToArgb());
                Assert.Equal(0x00708090, ActiveThemeColor.InspectorBGHighlight.ToArgb());
            }
            finally
            {
                ActiveThemeColor.Instance().ColorThemeChanged -= handler;
                // Restores theme 0 even if an assert fails, since CurrentTheme and the colours are
                // static and shared with other tests.
                Host.SwitchColorTheme(0);
            }
        }

        [Fact]
        public void HostThemesMapEosToUserAndUnknownToDark()
        {
            try
            {
                // Host theme 2 comes back as User, and 3, which has no theme of its own here,
                // comes back as Dark.
                Host.SwitchColorTheme(2);
                Assert.Equal(ColorThemeEnum.User, ActiveThemeColor.CurrentTheme);
                Host.SwitchColorTheme(3);
                Assert.Equal(ColorThemeEnum.Dark, ActiveThemeColor.CurrentTheme);
            }
            finally
            {
                Host.SwitchColorTheme(0);
            }
        }

        [Fact]
        public unsafe void DiffDetectedRaisesObjectDiffEventWithTheHandle()
        {
            DrawingCompare compare = new DrawingCompare();
            ObjectDiffEventArgs args = null;
            ulong handle = 0x1234_5678_9ABCul;
            // This call comes before any subscriber exists, so it must not throw, and args stays
            // null until the second call.
            compare.OnDiffDetected(1, &handle, 0);
            compare.ObjectDiffEvent += (s, e) => args = e;
            compare.OnDiffDetected(2, &handle, 3);

            Assert.Equal(2, args.DrawingId);
            Assert.Equal(3, args.ChangeType);
            // The handle goes in as a pointer to a ulong and comes out in ObjHandle.Value, here
            // 0x123456789ABC.
            Assert.Equal(0x1234_5678_9ABCL, args.ObjHandle.Value);
        }
    }
}
