/*
 * Drives the managed property-inspector collection wrappers against native blocks made by Host and
 * checks the native side after each call. The assertions imply the arguments of NewCollectable: a
 * kind (1 for a category, 2 for a property, 0 for a plain item), a name, a weight and a category
 * id, where -1 means none. Assertions compare native pointers, so they check identity rather than
 * managed wrappers. Host.PropertiesOf reads the properties vector a category holds, and LiveBlocks
 * tells which native blocks are still allocated.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.PropertyInspector;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class PropertyInspectorTests
    {
        public PropertyInspectorTests()
        {
            Host.Start();
        }

        /// <summary>
        /// Wraps an existing native pointer; false is the autoDelete argument of
        /// DisposableWrapper.Create, so disposing the wrapper does not delete the native block.
        /// </summary>
        private static T Wrap<T>(IntPtr native) where T : DisposableWrapper
            => (T)DisposableWrapper.Create(typeof(T), native, false);

        private static CollectionVector VectorOf(params IntPtr[] items)
        {
            CollectionVector vector = Wrap<CollectionVector>(Host.NewCollectionVector());
            foreach (IntPtr item in items)
                vector.Add(Wrap<CollectableObject>(item));
            return vector;
        }

        /// <summary>
        /// Reads each item's native pointer in order, so the result can be compared with the
        /// pointers Host returned.
        /// </summary>
        private static IntPtr[] Items(CollectionVector vector)
            => Enumerable.Range(0, vector.Count()).Select(i => vector.Item(i).UnmanagedObject).ToArray();

        [Fact]
        public void AFlatCollectionIsNestedIntoCategoriesAndWrappedByKind()
        {
            IntPtr general = Host.NewCollectable(1, "General", 0, 1);
            IntPtr color = Host.NewCollectable(2, "Color", 0, 1);
            IntPtr layer = Host.NewCollectable(2, "Layer", 0, 1, dynamic: true);
            IntPtr note = Host.NewCollectable(0, "Note", 0, -1);
            CollectionVector vector = VectorOf(color, general, note, layer);

            // Properties whose category id names a category in the vector move into that
            // category's properties vector, and the rest keep their relative order: color,
            // general, note, layer becomes general, note.
            vector.NestCategories();

            Assert.Equal(new[] { general, note }, Items(vector));
            CategoryCollectable category = Assert.IsType<CategoryCollectable>(vector.Item(0));
            Assert.IsType<CollectableObject>(vector.Item(1));
            CollectionVector properties = Wrap<CollectionVector>(Host.PropertiesOf(general));
            Assert.Equal(new[] { color, layer }, Items(properties));
            Assert.IsType<PropertyCollectable>(properties.Item(0));

            properties.RemoveDynamicCollectables();
            Assert.Equal(new[] { color }, Items(properties));
            Assert.False(category.IsCollapsed());
            Assert.Equal(1, category.ToggleState());
            Assert.True(category.IsCollapsed());
            // Called on the category, this drops its whole properties vector so that none is left,
            // yet color's native block stays allocated.
            category.RemoveDynamicCollectables();
            Assert.Equal(IntPtr.Zero, Host.PropertiesOf(general));
            Assert.Contains(color, Host.LiveBlocks);
        }

        [Fact]
        public void EditsReachTheNativeVector()
        {
            IntPtr a = Host.NewCollectable(0, "a", 0, -1), b = Host.NewCollectable(0, "b", 0, -1);
            IntPtr c = Host.NewCollectable(0, "c", 0, -1), d = Host.NewCollectable(0, "d", 0, -1);
            CollectionVector vector = VectorOf(a);
            // Adding a vector appends its items, so the native vector goes a, then a,b,c, then
            // a,d,b,c (insert at 1), then d,b,c (remove 0), then d,b,a (set 2).
            vector.Add(VectorOf(b, c));
            vector.InsertAt(1, Wrap<CollectableObject>(d));
            vector.RemoveAt(0);
            vector.SetAt(2, Wrap<CollectableObject>(a));
            Assert.Equal(new[] { d, b, a }, Items(vector));

            vector.RemoveAll();
            Assert.Equal(0, vector.Count());
            // RemoveAll frees the items it held, since a no longer appears among the live blocks.
            Assert.DoesNotContain(a, Host.LiveBlocks);
        }

        [Fact]
        public void OnlyPropertiesNamingAPresentCategoryAreNested()
        {
            IntPtr first = Host.NewCollectable(1, "First", 0, 1);
            IntPtr second = Host.NewCollectable(1, "Second", 0, 2);
            IntPtr a = Host.NewCollectable(2, "A", 0, 2);
            IntPtr b = Host.NewCollectable(2, "B", 0, 2);
            IntPtr loose = Host.NewCollectable(2, "Loose", 0, -1);
            IntPtr orphan = Host.NewCollectable(2, "Orphan", 0, 9);
            IntPtr plain = Host.NewCollectable(0, "Plain", 0, 1);
            CollectionVector vector = VectorOf(a, b, first, loose, orphan, plain, second);

            vector.NestCategories();

            // Loose has no category, Orphan names id 9 that no category has, and Plain is not a
            // property, so all three stay at top level; First gets no properties vector at all
            // rather than an empty one.
            Assert.Equal(new[] { first, loose, orphan, plain, second }, Items(vector));
            Assert.Equal(IntPtr.Zero, Host.PropertiesOf(first));
            Assert.Equal(new[] { a, b }, Items(Wrap<CollectionVector>(Host.PropertiesOf(second))));
        }

        [Fact]
        public void SortingKeepsToItsInclusiveRangeAndTheOrderOfEqualItems()
        {
            IntPtr c = Host.NewCollectable(1, "c", 0, 1), p = Host.NewCollectable(2, "b", 0, -1);
            IntPtr q = Host.NewCollectable(2, "a", 0, -1), o = Host.NewCollectable(0, "d", 0, -1);
            IntPtr last = Host.NewCollectable(0, "0", -5, -1);
            CollectionVector vector = VectorOf(c, p, q, o, last);
            vector.Item(0).Weight = 5;
            ((PropertyCollectable)vector.Item(1)).weight = 3;
            ((PropertyCollectable)vector.Item(2)).weight = 5;
            vector.Item(3).Weight = 1;

            // The weights are 5, 3, 5 and 1 for c, p, q and o, and -5 for last. Sorting indices 0
            // to 3 inclusive gives o(1), p(3), c(5), q(5), with c still ahead of q, while last
            // stays in place despite having the lowest weight.
            vector.SortVectorByWeights(0, 3);
            Assert.Equal(new[] { o, p, c, q, last }, Items(vector));

            // Over indices 1 to 3 the result follows the names a, b, c of q, p, c, and o and last
            // are untouched.
            vector.Sort(1, 3);
            Assert.Equal(new[] { o, q, p, c, last }, Items(vector));
        }

        [Fact]
        public void SyncCopiesAllButTheExcludedFieldsAndUnitesOnlyWhenAsked()
        {
            IntPtr source = Host.NewCollectable(1, "Source", 0, 1), target = Host.NewCollectable(1, "Target", 0, 1);
            CollectionVector vector = VectorOf(Host.NewCollectable(2, "P", 0, 1), source, target);
            vector.NestCategories();
            // P nests under Source, so Target starts with no properties, and Source is collapsed
            // before the syncs.
            CategoryCollectable from = (CategoryCollectable)vector.Item(0), to = (CategoryCollectable)vector.Item(1);
            from.ToggleState();

            // Mask 4u keeps the collapsed state from being copied, and without the unite flag no
            // properties are merged.
            to.Sync(from, 4u);
            Assert.False(to.IsCollapsed());
            Assert.Equal(IntPtr.Zero, Host.PropertiesOf(target));
            to.Sync(from);
            Assert.True(to.IsCollapsed());
            // Uniting twice still leaves Target with exactly Source's properties, so the second
            // pass adds no duplicates.
            to.Sync(from, 0u, true);
            to.Sync(from, 0u, true);
            Assert.Equal(Items(Wrap<CollectionVector>(Host.PropertiesOf(source))), Items(Wrap<CollectionVector>(Host.PropertiesOf(target))));

            PropertyCollectable heavy = Wrap<PropertyCollectable>(Host.NewCollectable(2, "Heavy", 9, -1));
            PropertyCollectable light = Wrap<PropertyCollectable>(Host.NewCollectable(2, "Light", 1, -1));
            CollectionVector pair = VectorOf(heavy.UnmanagedObject, light.UnmanagedObject);
            // Mask 2u keeps the weight from being copied, so light (1) still sorts before heavy
            // (9); a plain Sync then gives light weight 9, so heavy at 8 sorts first.
            light.Sync(heavy, 2u);
            pair.SortVectorByWeights(0, 1);
            Assert.Equal(light.UnmanagedObject, pair.Item(0).UnmanagedObject);
            light.Sync(heavy);
            heavy.weight = 8;
            pair.SortVectorByWeights(0, 1);
            Assert.Equal(heavy.UnmanagedObject, pair.Item(0).UnmanagedObject);
        }

        [Fact]
        public void GetIUnknownFromObjectIdGivesTheAutomationObjectAndClosesTheObject()
        {
            IntPtr line = Host.NewObject("AcDbLine", 8);
            IntPtr unknown = ObjectPropertyManagerPropertyUtility.GetIUnknownFromObjectId(Host.AddToDatabase(line));
            try
            {
                var automation = Assert.IsType<Host.AutomationObject>(Marshal.GetObjectForIUnknown(unknown));
                Assert.Equal(line, automation.ObjectPointer);
            }
            finally
            {
                Marshal.Release(unknown);
            }
            // After the COM reference is released, the object that was opened to produce it is
            // closed again.
            Assert.Equal(0, Host.OpenCounts[line]);
            // An object that was never added to the database gives IntPtr.Zero rather than
            // throwing.
            Assert.Equal(IntPtr.Zero, ObjectPropertyManagerPropertyUtility.GetIUnknownFromObjectId(Host.IdOf(Host.NewObject("AcDbLine", 8))));
        }
    }
}
