/*
 * Tests the library's block wrappers against the test host. Each test builds native objects
 * through Host, wraps them with RXObject.Create or DisposableWrapper.Create, and asserts on what
 * the wrappers read, write, hold and free. The tests cover which wrapper class is chosen for each
 * native class, properties kept in native memory, members of both descriptor collections,
 * out-of-range indexes, and the dialog procedure hooks. Registered procedures are static state
 * shared between tests, so each test that sets one resets it to null. The last test reruns the
 * lookup dialog in a second AppDomain that cannot find AcAeNet.dll and reads its answer and trace
 * back through domain data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AcMgdInternal;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class BlockTests
    {
        /// <summary>
        /// xUnit makes a new instance for every fact, so the host is started before each test.
        /// </summary>
        public BlockTests()
        {
            Host.Start();
        }

        [Fact]
        public void NativeBlockObjectsComeBackAsTheirWrappers()
        {
            // Assert.IsType wants the exact type, so each native class must match its own
            // [Wrapper] name. A class whose lookup only succeeded through a parent class would get
            // the parent's wrapper and fail.
            var classes = new Dictionary<string, Type>
            {
                { "AcDbEvalGraph", typeof(EvalGraph) }, { "AcDbEvalExpr", typeof(EvalExpr) },
                { "AcDbEvalConnectable", typeof(EvalConnectable) }, { "AcDbBlockElement", typeof(BlockElement) },
                { "AcDbBlockParameter", typeof(BlockParameter) }, { "AcDbBlock1PtParameter", typeof(Block1PointParameter) },
                { "AcDbBlock2PtParameter", typeof(Block2PointParameter) }, { "AcDbBlockFlipParameter", typeof(BlockFlipParameter) },
                { "AcDbBlockLookupParameter", typeof(BlockLookupParameter) }, { "AcDbBlockAction", typeof(BlockAction) },
                { "AcDbBlockLookupAction", typeof(BlockLookupAction) }, { "AcDbBlockElementEntity", typeof(BlockElementEntity) },
                { "AcDbBlockActionEntity", typeof(BlockActionEntity) }, { "AcDbBlockLookupActionEntity", typeof(BlockLookupActionEntity) },
                { "AcDbLookupColumnDesc", typeof(LookupColumnDescriptor) },
            };
            foreach (KeyValuePair<string, Type> entry in classes)
            {
                IntPtr native = Host.NewObject(entry.Key, 32);
                // The wrapper does not own the block (autoDelete false), so the test frees it
                // itself.
                RXObject wrapper = RXObject.Create(native, false);
                Assert.IsType(entry.Value, wrapper);
                Assert.Equal(native, wrapper.UnmanagedObject);
                Host.Free(native);
            }
        }

        [Fact]
        public void LookupActionCountsAreReadFromTheNativeActionEachTime()
        {
            IntPtr native = Host.NewLookupAction();
            Host.SetLookupTable(native, 2, 1, 5);
            var action = (BlockLookupAction)RXObject.Create(native, false);
            Assert.Equal((2, 1, 5), (action.NumberOfInputColumns, action.NumberOfOutputColumns, action.NumberOfRows));
            // The table changes after the wrapper exists, so the new counts show that each
            // property read goes back to native memory.
            Host.SetLookupTable(native, 3, 2, 7);
            Assert.Equal((3, 2, 7), (action.NumberOfInputColumns, action.NumberOfOutputColumns, action.NumberOfRows));
            Host.Free(native);
        }

        [Fact]
        public void LookupColumnsAreWrittenToTheNativeDescriptorsAndCollected()
        {
            IntPtr native = Host.NewLookupColumnDesc();
            // This wrapper owns the descriptor; disposing it at the end must free the native
            // block.
            var column = (LookupColumnDescriptor)RXObject.Create(native, true);
            column.ConnectableId = 42;
            column.PropertyType = 1;
            column.PropertyUnits = UnitsType.Distance;
            column.IsOutputColumn = true;
            column.IsInvertible = true;
            // A second, non-owning wrapper over the same pointer reads the values back, so the
            // setters must have written native memory rather than wrapper fields.
            var same = (LookupColumnDescriptor)RXObject.Create(native, false);
            Assert.Equal((42u, (short)1, UnitsType.Distance, true, true),
                (same.ConnectableId, same.PropertyType, same.PropertyUnits, same.IsOutputColumn, same.IsInvertible));

            IntPtr array = Host.NewPointerArray(2);
            // The first pointer-sized word of the array block is its items buffer. It is kept so
            // the test can check that it is freed too.
            IntPtr items = Marshal.ReadIntPtr(array);
            var columns = (LookupColumnDescriptorCollection)DisposableWrapper.Create(typeof(LookupColumnDescriptorCollection), array, true);
            columns.Add(column);
            // After Add(column) and then Insert(0, same), the order is [same, column], so column
            // is at index 1.
            columns.Insert(0, same);
            Assert.Same(column, columns[1]);
            var copy = new LookupColumnDescriptor[3];
            // Copying at offset 1 into three slots gives [null, same, column].
            columns.CopyTo(copy, 1);
            Assert.Equal(new[] { null, same, column }, copy);
            var seen = new List<object>();
            foreach (object item in columns)
                seen.Add(item);
            Assert.Equal(new object[] { same, column }, seen);
            // Removing same leaves [column]; RemoveAt(0) empties the collection, and Clear then
            // removes the re-added column.
            columns.Remove(same);
            Assert.Same(column, columns[0]);
            columns.RemoveAt(0);
            columns.Add(column);
            columns.Clear();
            Assert.Empty(columns);

            // The collection owns the array, and the first wrapper owns the descriptor, so after
            // both disposals none of the three blocks may remain live.
            columns.Dispose();
            column.Dispose();
            Assert.DoesNotContain(array, Host.LiveBlocks);
            Assert.DoesNotContain(items, Host.LiveBlocks);
            Assert.DoesNotContain(native, Host.LiveBlocks);
        }

        [Fact]
        public void PropertyDescriptorsReadTheNativeRecords()
        {
            // Two records. The first has a value set of six mixed values, including an int array
            // and a null; the second has an empty value set.
            IntPtr native = Host.NewPropertyDescriptors(
                ("Distance", "Distance1", "Stretch", new object[] { 1.5, 2, (short)3, "wide", new[] { 1.0, 2.0, 3.0 }, null }),
                ("Angle", "Angle1", "Rotation", new object[0]));
            var descriptors = (BlockParameterPropertyDescriptorCollection)DisposableWrapper.Create(typeof(BlockParameterPropertyDescriptorCollection), native, false);
            Assert.Equal(2, descriptors.Count);
            BlockParameterPropertyDescriptor angle = descriptors[1];
            Assert.Equal(("Angle", "Angle1", "Rotation"), (angle.PropertyName, angle.ConnectionName, angle.PropertyDescription));
            Assert.Empty(angle.ValueSetValues);
            Assert.Equal(new object[] { 1.5, 2, (short)3, "wide", new[] { 1.0, 2.0, 3.0 }, null }, (object[])descriptors[0].ValueSetValues);

            var names = new List<string>();
            foreach (BlockParameterPropertyDescriptor descriptor in descriptors)
                names.Add(descriptor.PropertyName);
            Assert.Equal(new[] { "Distance", "Angle" }, names);
            // The typed copy of two items at offset 1 into four slots leaves slots 0 and 3 null.
            // The ICollection copy puts "Angle" at index 2.
            var copy = new BlockParameterPropertyDescriptor[4];
            descriptors.CopyTo(copy, 1);
            var objects = new object[3];
            ((ICollection)descriptors).CopyTo(objects, 1);
            Assert.Equal(new[] { null, "Distance", "Angle", null }, copy.Select(d => d?.PropertyName));
            Assert.Equal("Angle", ((BlockParameterPropertyDescriptor)objects[2]).PropertyName);
        }

        [Fact]
        public void IndexesOutsideTheCollectionsThrow()
        {
            // A collection built without a native array is empty, so index 0 is as far out of
            // range as -1.
            var columns = new LookupColumnDescriptorCollection();
            Assert.Throws<ArgumentOutOfRangeException>(() => columns[0]);
            Assert.Throws<ArgumentOutOfRangeException>(() => columns[-1]);
            var descriptors = (BlockParameterPropertyDescriptorCollection)DisposableWrapper.Create(typeof(BlockParameterPropertyDescriptorCollection),
                Host.NewPropertyDescriptors(("Angle", "Angle1", "Rotation", new object[0])), false);
            // With one record, index 1 equals Count and is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => descriptors[1]);
        }

        [Fact]
        public void DialogHooksCallTheRegisteredProcedures()
        {
            ObjectId id = Host.AddToDatabase(Host.NewLookupAction());
            ObjectId asked = ObjectId.Null;
            AcAeNetServices.SetInvokeLookupDialogProc(actionId => { asked = actionId; return true; });
            Assert.True(Host.RaiseInvokeLookupDialog(id));
            Assert.Equal(id, asked);
            // Resetting matters because LookupDialogIsFalseWithoutItsProcedureOrModule expects no
            // procedure to be registered.
            AcAeNetServices.SetInvokeLookupDialogProc(null);

            var first = new InvokePublishBlockTemplateDialog(Publish);
            var second = new InvokePublishBlockTemplateDialog(Publish);
            AcPublishServices.SetInvokePublishBlockTemplateDialogProc(first);
            // The second registration replaces the first; Assert.Same checks that the getter
            // returns that exact delegate instance.
            AcPublishServices.SetInvokePublishBlockTemplateDialogProc(second);
            Assert.Same(second, AcPublishServices.GetInvokePublishBlockTemplateDialogProc());
            AcPublishServices.SetInvokePublishBlockTemplateDialogProc(null);
        }

        /// <summary>
        /// Matches the publish-dialog delegate and reports the block file it was given as the saved
        /// file.
        /// </summary>
        private static bool Publish(StringCollection dwgList, string blkFile, bool edit, out string savedBlkFile)
        {
            savedBlkFile = blkFile;
            return true;
        }

        [Fact]
        public void LookupDialogIsFalseWithoutItsProcedureOrModule()
        {
            // No lookup procedure is registered here, so the answer must be false.
            Assert.False(Host.RaiseInvokeLookupDialog(Host.AddToDatabase(Host.NewLookupAction())));

            // A loaded module stays loaded, so its absence is played in a domain whose base
            // directory holds everything else.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Every DLL except AcAeNet.dll is copied into the new directory. The new domain probes
            // only there, so loading that module fails.
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                if (Path.GetFileName(file) != "AcAeNet.dll")
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            AppDomain domain = AppDomain.CreateDomain("WithoutAcAeNet", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                // The callback is a static method that captures nothing, so it can run in the
                // other domain. Its results come back only as domain data.
                domain.DoCallBack(AskForLookupDialog);
                Assert.False((bool)domain.GetData("answer"));
                // The trace must show that the failed module load was reported.
                Assert.Contains("InvokeLookupDialog, LoadManagedDll", (string)domain.GetData("trace"));
            }
            finally
            {
                // The domain is unloaded before the directory is deleted, so it no longer holds
                // the copied assemblies.
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        private static void AskForLookupDialog()
        {
            var log = new StringWriter();
            // The listener is added inside the new domain, so it catches the traces written there.
            Trace.Listeners.Add(new TextWriterTraceListener(log));
            // A procedure is registered that would answer true, so a false answer can come only
            // from the missing module.
            AcAeNetServices.SetInvokeLookupDialogProc(actionId => true);
            AppDomain.CurrentDomain.SetData("answer", Host.RaiseInvokeLookupDialog(ObjectId.Null));
            // Flushing first makes sure the writer holds every traced line before it is read.
            Trace.Flush();
            AppDomain.CurrentDomain.SetData("trace", log.ToString());
        }
    }
}
