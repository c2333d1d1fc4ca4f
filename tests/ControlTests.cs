/*
 * Tests managed controls that are each backed by one native control made by the Host. Inside a
 * started host, each constructor registers exactly one handle in Host.NativeControls. Create finds
 * that handle by comparing the set before and after construction. Events the host raises on the
 * handle reach the managed events. Disposing a control, directly or through its parent form,
 * removes its handle from NativeControls and LiveBlocks. One test stops the host to show that the
 * controls then create nothing native and fall back to fixed values, and it restarts the host in
 * finally so that later tests find it running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class ControlTests
    {
        public ControlTests()
        {
            Host.Start();
        }

        /// <summary>Makes a control and returns the one native control the host made with it.</summary>
        private static T Create<T>(Func<T> create, out IntPtr native)
        {
            // Single throws if the constructor created no native control or more than one, so this
            // also checks the count.
            HashSet<IntPtr> before = new HashSet<IntPtr>(Host.NativeControls);
            T control = create();
            native = Host.NativeControls.Single(c => !before.Contains(c));
            return control;
        }

        [Fact]
        public void PickersAnswerTheirNativeComboAndReleaseItWithTheirForm()
        {
            Form form = new Form();
            TrueColorPicker picker = Create(() => new TrueColorPicker(), out IntPtr combo);
            form.Controls.Add(picker);
            int selections = 0;
            picker.SelectionChanged += (s, e) => selections++;
            // A selection change raised on the native combo reaches SelectionChanged exactly once.
            Host.RaiseComboSelectionChanged(combo);
            Assert.Equal(1, selections);
            // GetCurrentItemColor returns the color the host holds for this combo's current item.
            Host.ComboItemColors[combo] = Color.Red.ToArgb();
            Assert.Equal(Color.Red.ToArgb(), picker.GetCurrentItemColor().ColorValue.ToArgb());

            OwnerDrawComboBox owner = Create(() => new OwnerDrawComboBox(), out IntPtr ownerCombo);
            form.Controls.Add(owner);
            var seen = new List<string>();
            // The handler sees index 2 and height 17 from the host, and the height it sets (21) is
            // what RaiseComboMeasureItem returns.
            owner.MeasureItem += (s, e) => { seen.Add("measure " + e.Index + " " + e.ItemHeight); e.ItemHeight = 21; };
            owner.DrawItem += (s, e) => seen.Add("draw " + e.Index + " " + e.Bounds.Width + " " + owner.IsInEdit(e.State));
            using (Bitmap bitmap = new Bitmap(40, 20))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The device context comes from a bitmap's Graphics and must be released before
                // that Graphics is disposed.
                IntPtr hdc = graphics.GetHdc();
                Assert.Equal(21, Host.RaiseComboMeasureItem(ownerCombo, hdc, 2, 17));
                // IsInEdit reads state 0x1000 as in edit and state 0x1 as not, and the bounds
                // width passes through unchanged.
                Host.RaiseComboDrawItem(ownerCombo, hdc, 3, new Rectangle(0, 0, 40, 20), 0x1000);
                Host.RaiseComboDrawItem(ownerCombo, hdc, 4, new Rectangle(0, 0, 30, 20), 0x1);
                graphics.ReleaseHdc(hdc);
            }
            Assert.Equal(new[] { "measure 2 17", "draw 3 40 True", "draw 4 30 False" }, seen);

            // Only the form is disposed, yet both native combos are released, because both
            // controls were added to it.
            form.Dispose();
            Assert.DoesNotContain(combo, Host.NativeControls);
            Assert.DoesNotContain(ownerCombo, Host.NativeControls);
            Assert.DoesNotContain(combo, Host.LiveBlocks);
            Assert.DoesNotContain(ownerCombo, Host.LiveBlocks);
        }

        [Fact]
        public void PreviewsAndSearchBoxCallTheirNativeControlInsideTheHost()
        {
            PreviewControl preview = Create(() => new PreviewControl(), out IntPtr previewNative);
            preview.Init();
            Assert.Equal(ErrorStatus.OK, preview.CreateModel());
            Assert.Equal(ErrorStatus.OK, preview.RefreshPreview());
            preview.ErasePreview();
            preview.ClearAll();
            // ControlCalls records each forwarded native call in the order it was made.
            Assert.Equal(new[] { "Init False", "CreateModel", "RefreshPreview", "ErasePreview", "ClearAll" }, Host.ControlCalls[previewNative]);

            TableStylePreview table = Create(() => new TableStylePreview(), out IntPtr tableNative);
            // The database wrapper below does not own this object, so the test frees it at the
            // end.
            IntPtr db = Host.NewObject("AcDbDatabase", 8);
            table.NumRows = 3;
            table.NumColumns = 2;
            table.Database = (Database)DisposableWrapper.Create(typeof(Database), db, false);
            Assert.True(table.EnablePreview(true));
            Assert.Equal(db, table.Database.UnmanagedObject);
            // The property setters reach the native control in the order they were set, and
            // EnablePreview(true) is passed as 1.
            Assert.Equal(new[] { "NumRows 3", "NumColumns 2", "Database", "EnablePreview 1" }, Host.ControlCalls[tableNative]);

            SearchBox search = Create(() => new SearchBox(), out IntPtr searchNative);
            Assert.True(search.IsEditEmpty);
            // IsEditEmpty reads the native text, so text set on the host side is seen at once, and
            // ClearEditor empties it again.
            Host.SetSearchBoxText(searchNative, "layer");
            Assert.False(search.IsEditEmpty);
            search.ClearEditor();
            Assert.True(search.IsEditEmpty);

            QuickStartLink link = Create(() => new QuickStartLink(), out IntPtr linkNative);
            // search and link are disposed twice, so a second Dispose must not throw.
            foreach (IDisposable control in new IDisposable[] { preview, table, search, link, search, link })
                control.Dispose();
            Assert.Empty(new[] { previewNative, tableNative, searchNative, linkNative }.Intersect(Host.NativeControls.Concat(Host.LiveBlocks)));
            Host.Free(db);
        }

        [Fact]
        public void PreviewsPaintTheirOwnAreaBlack()
        {
            // Each preview's Bounds sits at (60, 40), yet painting its 100 by 80 client rectangle
            // must turn all 8000 bitmap pixels black. This shows the paint uses client coordinates
            // and not the control's location. OnPaint is protected, so it is invoked by
            // reflection.
            foreach (Control preview in new Control[] { new PreviewControl(), new TableStylePreview() })
                using (Bitmap bitmap = new Bitmap(100, 80))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    preview.Bounds = new Rectangle(60, 40, 100, 80);
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(preview, new object[] { new PaintEventArgs(graphics, preview.ClientRectangle) });
                    preview.Dispose();
                    int black = 0;
                    for (int x = 0; x < 100; x++)
                        for (int y = 0; y < 80; y++)
                            if (bitmap.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                                black++;
                    Assert.Equal(8000, black);
                }
        }

        [Fact]
        public void OutsideTheHostControlsStayPlaceholders()
        {
            Host.Stop();
            try
            {
                // With the host stopped, the count of native controls must not change while the
                // six controls are built.
                int natives = Host.NativeControls.Count;
                var picker = new TrueColorPicker();
                var owner = new OwnerDrawComboBox();
                var preview = new PreviewControl();
                var table = new TableStylePreview();
                var search = new SearchBox();
                var group = new GroupControl();
                Assert.Equal(natives, Host.NativeControls.Count);
                preview.Init();
                Assert.Equal(ErrorStatus.NotApplicable, preview.CreateModel());
                Assert.Equal(ErrorStatus.NotApplicable, preview.RefreshPreview());
                Assert.Null(table.Database);
                Assert.Null(table.Table);
                Assert.False(table.EnablePreview(true));
                Assert.True(search.IsEditEmpty);
                search.ClearEditor();
                // Without a native control, the group reports a header height of 233 and Hidden as
                // true, and SetActive throws ObjectDisposedException.
                Assert.Equal(233, group.HeaderHeight);
                Assert.True(group.Hidden);
                Assert.Throws<ObjectDisposedException>(() => group.SetActive(true));
                // The placeholder controls can still be disposed without error.
                foreach (IDisposable control in new IDisposable[] { picker, owner, preview, table, search, group })
                    control.Dispose();
            }
            finally
            {
                Host.Start();
            }
        }

        [Fact]
        public void GroupControlUsesItsNativeControlAndKeepsTheLastValuesAfterRelease()
        {
            GroupControl group = Create(() => new GroupControl(), out IntPtr native);
            // The native group starts with a header height of 20, and each setter is read back
            // from the native side.
            Assert.Equal(20, group.HeaderHeight);
            group.HeaderHeight = 31;
            group.RestoredHeight = 120;
            group.Hidden = false;
            Assert.Equal(31, group.HeaderHeight);
            Assert.Equal(120, group.RestoredHeight);
            Assert.False(group.Hidden);
            Assert.False(group.Minimized);

            group.Dispose();
            Assert.DoesNotContain(native, Host.NativeControls);
            Assert.DoesNotContain(native, Host.LiveBlocks);
            // After release, the getters return the last values seen, while any setter throws
            // ObjectDisposedException.
            Assert.Equal(31, group.HeaderHeight);
            Assert.False(group.Hidden);
            Assert.Throws<ObjectDisposedException>(() => group.HeaderHeight = 5);
        }

        [Fact]
        public void GroupControlEventsReachTheirSubscribersByIndex()
        {
            GroupControl group = Create(() => new GroupControl(), out IntPtr native);
            var seen = new List<string>();
            group.HiddenChanged += (sender, hidden) => seen.Add("hidden " + hidden);
            group.ReSize += (sender, e) => seen.Add("resize");
            // FocusChanged passes the group itself as sender.
            group.FocusChanged += sender => seen.Add("focus " + (sender == group));
            // Six indexes produce five entries, so one index reaches none of these three events.
            // The order of the entries fixes which event each other index maps to.
            for (int index = 0; index <= 5; index++)
                Host.RaiseGroupControlEvent(native, index);
            Assert.Equal(new[] { "hidden False", "hidden True", "resize", "focus True", "resize" }, seen);
            group.Dispose();
        }

        [Fact]
        public void HeaderButtonClicksRunOnlyWhileEnabled()
        {
            GroupControl group = Create(() => new GroupControl(), out IntPtr native);
            var button = new GroupControlHeaderButton { ToolTip = "Pin" };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            // Adding the button makes the group its Parent, and the first button answers title
            // button id 1.
            group.AddHeaderButton(button);
            Assert.Same(group, button.Parent);
            Host.RaiseTitleButtonClick(native, 1);
            Assert.Equal(1, clicks);

            button.Enabled = false;
            // Disabling the button removes it from the host's list of enabled title buttons, and a
            // click on id 1 is then ignored.
            Assert.Empty(Host.EnabledTitleButtons[native]);
            Host.RaiseTitleButtonClick(native, 1);
            Assert.Equal(1, clicks);
            button.Enabled = true;
            Host.RaiseTitleButtonClick(native, 1);
            Assert.Equal(2, clicks);
            // A button added while disabled is left out of the enabled list, so only id 1 is
            // listed.
            group.AddHeaderButton(new GroupControlHeaderButton { ToolTip = "Lock", Enabled = false });
            Assert.Equal(new uint[] { 1 }, Host.EnabledTitleButtons[native]);
            group.Dispose();
        }
    }
}
