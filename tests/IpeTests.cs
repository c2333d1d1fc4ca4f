/*
 * Tests the in-place editor state wrappers over raw blocks from Host.Alloc. Host.LiveBlocks counts
 * the live allocations, so the blocks each Clone allocates and each Dispose frees can be measured.
 * Wrappers made by Wrap leave their block with the host, while clones own their copies. The file
 * also checks that UpdateUI is forwarded and that state flags are read and written as the int at
 * offset 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class IpeTests
    {
        public IpeTests()
        {
            Host.Start();
        }

        /// <summary>The host hands its native states to managed UI through the [Wrapper] classes.</summary>
        private static T Wrap<T>(IntPtr native) where T : DisposableWrapper
            => (T)DisposableWrapper.Create(typeof(T), native, false);

        [Fact]
        public void HostUpdateUIReachesSubscribersWithForceUpdate()
        {
            var seen = new List<bool>();
            UpdateUIEventHandler handler = (sender, e) =>
            {
                // The sender must be the event manager itself.
                Assert.Same(IPEWrapper.IPEEventManager, sender);
                seen.Add(e.ForceUpdate);
            };
            IPEWrapper.IPEEventManager.UpdateUI += handler;
            Host.RaiseIPEUpdateUI(true);
            Host.RaiseIPEUpdateUI(false);
            IPEWrapper.IPEEventManager.UpdateUI -= handler;
            // Once the handler is removed, this third raise is not recorded.
            Host.RaiseIPEUpdateUI(true);

            Assert.Equal(new[] { true, false }, seen);
        }

        [Fact]
        public void ClonesOwnTheirCopiesAndDisposeFreesThem()
        {
            // An editor state (undo byte, then its character and paragraph state pointers).
            IntPtr state = Host.Alloc(24), chars = Host.Alloc(24), para = Host.Alloc(24);
            // Offsets 8 and 16 of the state hold the character and paragraph state pointers.
            Marshal.WriteIntPtr(state, 8, chars);
            Marshal.WriteIntPtr(state, 16, para);
            IntPtr dimension = Host.NewObject("AcDbRotatedDimension", 8), dimState = Host.Alloc(8);
            int live = Host.LiveBlocks.Count;

            var original = Wrap<IPEStateWrapper>(state);
            // Clone copies the state together with both sub-states, which is three new live
            // blocks. The copy's character pointer differs from the original's, and the flag set
            // on the copy leaves the original unchanged.
            var copy = (IPEStateWrapper)original.Clone();
            copy.UndoAvailable = true;
            Assert.False(original.UndoAvailable);
            Assert.NotEqual(chars, Marshal.ReadIntPtr(copy.UnmanagedObject, 8));
            Assert.Equal(live + 3, Host.LiveBlocks.Count);
            // Disposing the copy frees all three of its blocks.
            copy.Dispose();
            Assert.Equal(live, Host.LiveBlocks.Count);

            // The host's wrapper does not own the state; once disposed, its copy fails and frees
            // the buffer it took.
            original.Dispose();
            Assert.Contains(state, Host.LiveBlocks);
            // The count stays at its baseline, so the failed copy leaves no block behind.
            Assert.ThrowsAny<System.Exception>(() => original.Clone());
            Assert.Equal(live, Host.LiveBlocks.Count);

            // The dimension state's copy shares the host's dimension and frees only itself.
            var dimWrapper = Wrap<IPEDimensionStateWrapper>(dimState);
            // The Dimension setter writes the dimension pointer at offset 0 of the state.
            dimWrapper.Dimension = (Dimension)RXObject.Create(dimension, false);
            Assert.Equal(dimension, Marshal.ReadIntPtr(dimState));
            var dimCopy = (IPEDimensionStateWrapper)dimWrapper.Clone();
            // The clone copies only its own block and keeps the same dimension pointer. Each read
            // of Dimension returns a new wrapper over that pointer.
            Dimension read = dimCopy.Dimension;
            Assert.Equal(dimension, read.UnmanagedObject);
            Assert.NotSame(read, dimCopy.Dimension);
            read.Dispose();
            dimCopy.Dispose();
            Assert.Equal(live, Host.LiveBlocks.Count);

            // The test wrappers never owned these blocks, so the test frees them itself.
            foreach (IntPtr block in new[] { state, chars, para, dimension, dimState })
                Host.Free(block);
        }

        [Fact]
        public void FlagsAreTheIntAtOffsetZeroAndKeepUnnamedBits()
        {
            IntPtr chars = Host.Alloc(24), para = Host.Alloc(24);
            var charState = Wrap<IPECharStateWrapper>(chars);
            charState.Flags = IPECharFlags.BoldFlag | IPECharFlags.ColorFlag;
            // Bold together with Color is stored as 0x41.
            Assert.Equal(0x41, Marshal.ReadInt32(chars));
            Marshal.WriteInt32(chars, 0x1001);
            // Bits with no flag name, such as 0x1000, survive the read as a cast value.
            Assert.Equal((IPECharFlags)0x1001, charState.Flags);

            Marshal.WriteInt32(para, 0x1FF);
            var paraState = Wrap<IPEParagraphStateWrapper>(para);
            Assert.Equal((IPEParagraphFlags)0x1FF, paraState.Flags);
            paraState.Flags = IPEParagraphFlags.AlignmentFlag;
            // Setting the flags replaces the whole int, so 0x1FF becomes 0x40.
            Assert.Equal(0x40, Marshal.ReadInt32(para));

            Host.Free(chars);
            Host.Free(para);
        }
    }
}
