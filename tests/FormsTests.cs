/*
 * Drives ExListView and InPlaceEditControl inside a real form that is shown and run on the test
 * thread's message loop. Send hands a message straight to a control's WindowTarget, and Pump then
 * runs DoEvents several times so that work posted during handling, such as AfterItemCheck, lands
 * before the asserts. ShowList builds the same three-column, three-row list for each test on the
 * shared form, which Dispose releases after every test. Header clicks are simulated as left-button
 * down and up at a given x on the native header found through LVM_GETHEADER.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal.Forms;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class FormsTests : IDisposable
    {
        /// <summary>
        /// Standard Win32 message numbers for a key press and for left-button down and up.
        /// </summary>
        private const int WM_KEYDOWN = 0x100, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;
        /// <summary>
        /// The form sits at the screen origin, which places the cursor offset set in the
        /// constructor outside it.
        /// </summary>
        private readonly Form m_form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, Width = 400, Height = 300 };

        public FormsTests()
        {
            Host.Start();
            // The real pointer is kept off the form, so that its motion cannot reach the list.
            Cursor.Position = new Point(m_form.Right + 100, m_form.Bottom + 100);
        }

        public void Dispose() => m_form.Dispose();

        /// <summary>
        /// Valid decides whether IpeIsValidText accepts the text. IpeUpdateText records every
        /// committed text and always accepts it.
        /// </summary>
        private class Updater : IInPlaceEditUpdater
        {
            public bool Valid;
            public readonly List<string> Updates = new List<string>();

            public bool IpeIsValidText(InPlaceEditControl caller, string stringval) => Valid;

            public bool IpeUpdateText(InPlaceEditControl caller, string stringval)
            {
                Updates.Add(stringval);
                return true;
            }
        }

        /// <summary>
        /// Several DoEvents rounds with short sleeps let messages posted while earlier ones were
        /// handled run before the test asserts.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void Send(Control target, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Reading Handle creates the window if it is missing, and OnMessage runs the control's
            // message handling at once, without the Windows queue.
            Message m = Message.Create(target.Handle, msg, wParam, lParam);
            target.WindowTarget.OnMessage(ref m);
            Pump();
        }

        private static void Press(Control target, Keys key) => Send(target, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);

        /// <summary>A left click on the list's header, x pixels from its left edge.</summary>
        private static void ClickHeader(ExListView list, int x)
        {
            Control header = Control.FromHandle(User32.SendMessage(list.Handle, User32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero));
            // lParam packs y into the high word and x into the low word. For x = 50 it is (5 <<
            // 16) | 50 = 327730, and wParam 1 is the left-button flag.
            Send(header, WM_LBUTTONDOWN, (IntPtr)1, (IntPtr)(5 << 16 | x));
            Send(header, WM_LBUTTONUP, IntPtr.Zero, (IntPtr)(5 << 16 | x));
        }

        /// <summary>Columns: check boxes (0..40), Name (40..140, cells editable), Value (140..220, right-aligned).</summary>
        private ExListView ShowList()
        {
            var list = new ExListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true };
            list.Columns.Add("", 40, HorizontalAlignment.Left);
            list.Columns.Add(new ExColumnHeader { Text = "Name", Width = 100, AllowCellEdit = true });
            list.Columns.Add(new ExColumnHeader { Text = "Value", Width = 80, TextAlign = HorizontalAlignment.Right });
            // Name cells are b, c, a and Value cells are 2, 1, 3, with rows 0 and 2 checked.
            list.Items.Add(new ListViewItem(new[] { "", "b", "2" }) { Checked = true });
            list.Items.Add(new ListViewItem(new[] { "", "c", "1" }));
            list.Items.Add(new ListViewItem(new[] { "", "a", "3" }) { Checked = true });
            m_form.Controls.Add(list);
            m_form.Show();
            Pump();
            return list;
        }

        private static string Cells(ExListView list, int column)
            => string.Join(",", list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text));

        /// <summary>
        /// Single asserts that the list holds one TextBox, shared by cell edits and column-label
        /// edits.
        /// </summary>
        private static TextBox EditBox(ExListView list) => list.Controls.OfType<TextBox>().Single();

        [Fact]
        public void ListSortsOnHeaderClicksAndRenamesAColumnInAForm()
        {
            ExListView list = ShowList();
            // Adding a plain ColumnHeader throws ArgumentException.
            Assert.Throws<ArgumentException>(() => list.Columns.Add(new ColumnHeader()));

            // x = 50 lies in Name (40..140). The first click sorts ascending and the second
            // descending.
            ClickHeader(list, 50);
            Assert.Equal("a,b,c", Cells(list, 1));
            ClickHeader(list, 50);
            Assert.Equal("c,b,a", Cells(list, 1));
            Assert.Equal(SortOrder.Descending, list.Sorting);
            // For column 1, passing true gives a larger width than passing false.
            Assert.True(list.GetMaxCellWidth(1, true) > list.GetMaxCellWidth(1, false));

            list.SetColumnIndicesInDisplayOrder(new[] { 2, 0, 1 });
            Assert.Equal(new[] { 2, 0, 1 }, list.GetColumnIndicesInDisplayOrder());
            Assert.Equal(new[] { "Value", "", "Name" }, list.GetColumnHeadersInDisplayOrder().Select(c => c.Text));
            // After reordering, Value spans 0..80, the check boxes 80..120 and Name 120..220. x =
            // 50 now hits Value, so clicks follow display order and sort column index 2.
            ClickHeader(list, 50);
            Assert.Equal(2, list.SortColumn);
            Assert.Equal(HorizontalAlignment.Right, list.Columns[2].TextAlign);

            list.EditColumnLabel(1);
            TextBox box = EditBox(list);
            Assert.True(box.Visible);
            // The label editor covers Name's displayed span, x 120 to 220.
            Assert.Equal(new Rectangle(120, 0, 100, box.Height), box.Bounds);
            Assert.Equal("Name", box.SelectedText);
            box.Text = "Title";
            Press(box, Keys.Return);
            Assert.Equal("Title", list.Columns[1].Text);
            Assert.False(box.Visible);
        }

        [Fact]
        public void CheckBoxColumnSortsByCheckStateAndTurningSortingOffResetsIt()
        {
            ExListView list = ShowList();
            // x = 10 hits the check-box column. Ascending puts unchecked rows first, and
            // descending puts checked rows first.
            ClickHeader(list, 10);
            Assert.Equal(new[] { false, true, true }, list.Items.Cast<ListViewItem>().Select(item => item.Checked));
            ClickHeader(list, 10);
            Assert.Equal(new[] { true, true, false }, list.Items.Cast<ListViewItem>().Select(item => item.Checked));

            // Turning click sorting off resets SortColumn to -1 and Sorting to None, after which
            // header clicks sort nothing.
            list.SortOnColumnClick = false;
            Assert.Equal(-1, list.SortColumn);
            Assert.Equal(SortOrder.None, list.Sorting);
            ClickHeader(list, 50);
            Assert.Equal(-1, list.SortColumn);
            list.Items.Add(new ListViewItem(new[] { "", "d", "4" }));
            list.Sort();
            // Sort with no sort column keeps the order the last check-box sort left (b, a, c) and
            // only appends d.
            Assert.Equal("b,a,c,d", Cells(list, 1));
        }

        [Fact]
        public void CellAndLabelEditsCommitOnEnterAndCancelOnEscape()
        {
            ExListView list = ShowList();
            var events = new List<string>();
            list.BeforeCellEdit += (s, e) => events.Add($"before {e.Item},{e.SubItem} {e.Label}");
            list.AfterCellEdit += (s, e) => events.Add($"after {e.Item},{e.SubItem} {e.Label ?? "null"}");
            list.HideCellEdit += (s, e) => events.Add($"hide {e.Item},{e.SubItem}");
            list.AfterColumnLabelEdit += (s, e) => e.CancelEdit = e.Label == "bad";

            // Column 2 does not allow cell edits, so EditCell raises no events.
            list.EditCell(0, 2);
            Assert.Empty(events);

            list.EditCell(0, 1);
            TextBox box = EditBox(list);
            Assert.True(box.Visible);
            box.Text = "x";
            // Escape leaves the cell unchanged, raises AfterCellEdit with a null label and then
            // hides the box.
            Press(box, Keys.Escape);
            Assert.Equal("b", list.Items[0].SubItems[1].Text);
            Assert.False(box.Visible);

            list.EditCell(0, 1);
            box.Text = "z";
            // Return writes the new text and raises AfterCellEdit with it. Both edits raise
            // before, after and hide in that order.
            Press(box, Keys.Return);
            Assert.Equal("z", list.Items[0].SubItems[1].Text);
            Assert.Equal(new[] { "before 0,1 b", "after 0,1 null", "hide 0,1", "before 0,1 b", "after 0,1 z", "hide 0,1" }, events);

            // An AfterColumnLabelEdit handler that cancels keeps the box open over the header.
            list.EditColumnLabel(2);
            box.Text = "bad";
            Press(box, Keys.Return);
            Assert.True(box.Visible);
            Assert.Equal("Value", list.Columns[2].Text);
        }

        [Fact]
        public void AfterItemCheckIsRaisedOnceTheCheckHasLanded()
        {
            ExListView list = ShowList();
            var checks = new List<string>();
            // The handler reads Checked as true, so the event fires only after the new state is
            // set.
            list.AfterItemCheck += (s, e) => checks.Add($"{e.Index} {e.NewValue} {list.Items[e.Index].Checked}");

            list.Items[1].Checked = true;
            // The event arrives only after the message loop runs.
            Assert.Empty(checks);
            Pump();
            Assert.Equal(new[] { "1 Checked True" }, checks);

            // Setting Checked to the value it already holds raises nothing more.
            list.Items[1].Checked = true;
            Pump();
            Assert.Single(checks);
        }

        [Fact]
        public void InPlaceEditControlCommitsOnlyChangedTextTheUpdaterAccepts()
        {
            var updater = new Updater();
            var edit = new InPlaceEditControl(updater);
            var other = new Button { Top = 100 };
            m_form.Controls.Add(edit);
            m_form.Controls.Add(other);
            m_form.Show();

            // BeginEdit shows the editor over the given rectangle with all of its text selected.
            edit.BeginEdit(new Rectangle(10, 10, 100, 16), "abc");
            Assert.True(edit.Visible);
            Assert.Equal("abc", edit.SelectedText);
            // Return with unchanged text hides the editor without calling the updater.
            Press(edit, Keys.Return);
            Assert.False(edit.Visible);

            edit.BeginEdit(new Rectangle(10, 10, 100, 16), "abc");
            // Carriage returns and line feeds are stripped from the text as it is set.
            edit.Text = "x\r\ny";
            Assert.Equal("xy", edit.Text);
            // While the updater rejects the text, Return keeps the editor open and selects the
            // text again.
            Press(edit, Keys.Return);
            Assert.True(edit.Visible);
            Assert.Equal("xy", edit.SelectedText);
            updater.Valid = true;
            // Once the text is valid, Return commits it through IpeUpdateText exactly once and
            // hides the editor.
            Press(edit, Keys.Return);
            Assert.False(edit.Visible);
            Assert.Equal(new[] { "xy" }, updater.Updates);

            edit.BeginEdit(new Rectangle(10, 10, 100, 16), "abc");
            edit.Text = "q";
            // Escape hides the editor without committing.
            Press(edit, Keys.Escape);
            Assert.False(edit.Visible);
            edit.BeginEdit(new Rectangle(10, 10, 100, 16), "abc");
            edit.Text = "q";
            // Moving focus to another control also hides the editor without committing, so Updates
            // still holds only "xy".
            other.Focus();
            Pump();
            Assert.False(edit.Visible);
            Assert.Equal(new[] { "xy" }, updater.Updates);
        }
    }
}
