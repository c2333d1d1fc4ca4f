/*
 * Checks that LayerUtilities' static members reach the Host. These cover lineweight conversion,
 * layer regen requests, the three filter flags, dialog owners, marking layers as used, the command
 * flag, multi-document activation and the rule for focusing the main window. The constructor
 * clears the focused window and the message log so that each test sees only its own messages.
 * NewObject creates native objects wrapped without ownership.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class LayerTests
    {
        public LayerTests()
        {
            Host.Start();
            Host.FocusedWindow = IntPtr.Zero;
            Host.Messages.Clear();
        }

        private static T NewObject<T>(string nativeClass) where T : DisposableWrapper
            => (T)DisposableWrapper.Create(typeof(T), Host.NewObject(nativeClass, 8), false);

        [Fact]
        public void LayerServicesReachTheHost()
        {
            // LineWeight050 converts to 2 pixels.
            Assert.Equal(2, LayerUtilities.LineWeightToPixel(LineWeight.LineWeight050));

            ObjectId layer = Host.AddToDatabase(Host.NewObject("AcDbLayerTableRecord", 8));
            LayerUtilities.RegenLayers(new[] { layer }, 1);
            // RegenLayers records the ids' OldIdPtr values and the regen type 1 as the newest
            // LayerRegens entry, and RegenPending then reads 1.
            Assert.Equal(new[] { layer.OldIdPtr }, Host.LayerRegens[Host.LayerRegens.Count - 1].Layers);
            Assert.Equal(1, Host.LayerRegens[Host.LayerRegens.Count - 1].Type);
            Assert.Equal(1, LayerUtilities.RegenPending);

            LayerUtilities.InvertLayerFilter = LayerUtilities.ApplyLayerFilterToToolbar = LayerUtilities.UseCurrentLayerFilter = true;
            Assert.True(Host.InvertLayerFilter && Host.ApplyLayerFilterToToolbar && Host.UseCurrentLayerFilter);
            // Flags changed on the host side read back false, so the getters go to the host each
            // time.
            Host.InvertLayerFilter = Host.ApplyLayerFilterToToolbar = Host.UseCurrentLayerFilter = false;
            Assert.False(LayerUtilities.InvertLayerFilter || LayerUtilities.ApplyLayerFilterToToolbar || LayerUtilities.UseCurrentLayerFilter);

            LayerUtilities.ShowLayerStateManagerDialog();
            LayerUtilities.ShowLayerStateSaveDialog();
            // Both layer-state dialogs are opened with the main window as owner.
            Assert.Equal(Host.MainWindow, Host.DialogOwners["LayerStateManager"]);
            Assert.Equal(Host.MainWindow, Host.DialogOwners["LayerStateSave"]);

            LayerTable table = NewObject<LayerTable>("AcDbLayerTable");
            LayerTableRecord record = NewObject<LayerTableRecord>("AcDbLayerTableRecord");
            // The host maps this table to its records, and SetAllLayersUsed marks each of them as
            // used.
            Host.LayerTables[table.UnmanagedObject] = new System.Collections.Generic.List<IntPtr> { record.UnmanagedObject };
            LayerUtilities.SetAllLayersUsed(table);
            Assert.Contains(record.UnmanagedObject, Host.UsedLayers);
            LayerTableRecord other = NewObject<LayerTableRecord>("AcDbLayerTableRecord");
            LayerUtilities.SetLayerUsed(other);
            Assert.Contains(other.UnmanagedObject, Host.UsedLayers);

            LayerUtilities.SetNotDefaultCommand(true);
            Assert.True(Host.NotDefaultCommand);
            Host.MultiDocumentActivation = false;
            Assert.False(LayerUtilities.IsMultiDocumentActivationEnabled);
            // Activation is set back to true after the check.
            Host.MultiDocumentActivation = true;
        }

        [Fact]
        public void SetAllLayersUsedRaisesTheHostsFailure()
        {
            LayerTable unknown = NewObject<LayerTable>("AcDbLayerTable");
            // The host holds no records for this table, so the call throws with
            // ErrorStatus.InvalidInput.
            var e = Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => LayerUtilities.SetAllLayersUsed(unknown));
            Assert.Equal(ErrorStatus.InvalidInput, e.ErrorStatus);
        }

        [Fact]
        public void FocusStaysWithoutAManagedFocusedWindow()
        {
            // No message is sent when there is no focused window, nor when the focused handle
            // belongs to no managed control.
            LayerUtilities.FocusMainFrameIfPossible();
            Host.FocusedWindow = Host.NewObject("HWND", 8);
            LayerUtilities.FocusMainFrameIfPossible();
            Assert.Empty(Host.Messages);
        }

        [Fact]
        public void FocusGoesToTheMainWindowOnlyWithTheMouseOutsideTheForm()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(300, 200) })
            {
                Panel panel = new Panel { Dock = DockStyle.Fill };
                TextBox box = new TextBox();
                panel.Controls.Add(box);
                form.Controls.Add(panel);
                form.Show();
                // Focusing the box makes the focused window a managed control inside the form.
                box.Focus();
                Application.DoEvents();
                Rectangle client = form.RectangleToScreen(form.ClientRectangle);

                Cursor.Position = new Point(client.X + 10, client.Y + 10);
                // With the cursor inside the form's client area, focus stays and no message is
                // sent.
                LayerUtilities.FocusMainFrameIfPossible();
                Assert.Empty(Host.Messages);

                Cursor.Position = new Point(client.Right + 10, client.Y + 10);
                LayerUtilities.FocusMainFrameIfPossible();
                // With the cursor outside the form, the main window receives one message, 7, with
                // both parameters zero.
                Assert.Equal((Host.MainWindow, 7u, 0L, 0L), Assert.Single(Host.Messages));
            }
        }
    }
}
