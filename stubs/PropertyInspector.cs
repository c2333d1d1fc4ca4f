// Stand-in for the host property inspector's native collectables and collection vectors, which
// the PropertyInspector wrappers reach. Vectors are growable pointer arrays in the host's heap.
using System;
using System.Collections.Generic;

internal static unsafe partial class AcPropertyInspectorManaged
{
	internal static int CCollectableObject_GetKind(CCollectableObject* item) => item->kind;

	internal static void CCollectableObject_put_Weight(CCollectableObject* item, int weight) => item->weight = weight;

	internal static void CCategoryCollectable_put_Weight(CCategoryCollectable* category, int weight) => category->collectable.weight = weight;

	internal static void CPropertyCollectable_put_Weight(CPropertyCollectable* property, int weight) => property->collectable.weight = weight;

	internal static int CCategoryCollectable_IsCollapsed(CCategoryCollectable* category) => category->collectable.collapsed;

	/// <summary>Collapses an expanded category or expands a collapsed one; returns the new state.</summary>
	internal static int CCategoryCollectable_ToggleState(CCategoryCollectable* category)
	{
		category->collectable.collapsed = category->collectable.collapsed != 0 ? (byte)0 : (byte)1;
		return category->collectable.collapsed;
	}

	/// <summary>Releases the category's vector of properties, deleting the properties when asked.</summary>
	internal static void CCategoryCollectable_RemoveDynamicCollectables(CCategoryCollectable* category, bool deleteProperty)
	{
		CCollectionVector* children = category->collectable.children;
		if (children == null)
			return;
		if (deleteProperty)
			CCollectionVector_RemoveAll(children);
		Release(children);
		category->collectable.children = null;
	}

	/// <summary>
	/// Copies the source's fields, except those in inequalityFlags (1 name, 2 weight, 4 state); a
	/// literal union adds the source's properties that the category does not hold yet.
	/// </summary>
	internal static void CCategoryCollectable_Sync(CCategoryCollectable* category, CCategoryCollectable* source, uint inequalityFlags, bool literalUnion)
	{
		Sync(&category->collectable, &source->collectable, inequalityFlags);
		if (literalUnion && source->collectable.children != null)
		{
			if (category->collectable.children == null)
				category->collectable.children = NewVector();
			CCollectionVector* children = category->collectable.children;
			for (int i = 0; i < source->collectable.children->count; i++)
				if (!Contains(children, source->collectable.children->items[i]))
					CCollectionVector_Add(children, source->collectable.children->items[i]);
		}
	}

	private static bool Contains(CCollectionVector* vector, CCollectableObject* item)
	{
		for (int i = 0; i < vector->count; i++)
			if (vector->items[i] == item)
				return true;
		return false;
	}

	internal static void CPropertyCollectable_Sync(CPropertyCollectable* property, CPropertyCollectable* source, uint inequalityFlags)
		=> Sync(&property->collectable, &source->collectable, inequalityFlags);

	private static void Sync(CCollectableObject* target, CCollectableObject* source, uint inequalityFlags)
	{
		if ((inequalityFlags & 1) == 0)
			target->name = source->name;
		if ((inequalityFlags & 2) == 0)
			target->weight = source->weight;
		if ((inequalityFlags & 4) == 0)
			target->collapsed = source->collapsed;
		target->categoryId = source->categoryId;
	}

	internal static CCollectionVector* NewVector() => (CCollectionVector*)Module1.@new((ulong)sizeof(CCollectionVector));

	private static void Release(CCollectionVector* vector)
	{
		if (vector->items != null)
			Module1.delete(vector->items);
		Module1.delete(vector);
	}

	internal static int CCollectionVector_Count(CCollectionVector* vector) => vector->count;

	internal static CCollectableObject* CCollectionVector_Item(CCollectionVector* vector, int index)
	{
		if (index < 0 || index >= vector->count)
			throw new IndexOutOfRangeException();
		return vector->items[index];
	}

	internal static void CCollectionVector_Add(CCollectionVector* vector, CCollectionVector* other)
	{
		int count = other->count;
		for (int i = 0; i < count; i++)
			CCollectionVector_InsertAt(vector, vector->count, other->items[i]);
	}

	internal static void CCollectionVector_Add(CCollectionVector* vector, CCollectableObject* item)
		=> CCollectionVector_InsertAt(vector, vector->count, item);

	internal static void CCollectionVector_InsertAt(CCollectionVector* vector, int index, CCollectableObject* item)
	{
		if (index < 0 || index > vector->count)
			throw new IndexOutOfRangeException();
		if (vector->count == vector->capacity)
		{
			int capacity = Math.Max(4, vector->capacity * 2);
			CCollectableObject** items = (CCollectableObject**)Module1.@new((ulong)(capacity * sizeof(void*)));
			for (int i = 0; i < vector->count; i++)
				items[i] = vector->items[i];
			if (vector->items != null)
				Module1.delete(vector->items);
			vector->items = items;
			vector->capacity = capacity;
		}
		for (int i = vector->count; i > index; i--)
			vector->items[i] = vector->items[i - 1];
		vector->items[index] = item;
		vector->count++;
	}

	internal static void CCollectionVector_SetAt(CCollectionVector* vector, int index, CCollectableObject* item)
	{
		if (index < 0 || index >= vector->count)
			throw new IndexOutOfRangeException();
		vector->items[index] = item;
	}

	internal static void CCollectionVector_RemoveAt(CCollectionVector* vector, int index)
	{
		if (index < 0 || index >= vector->count)
			throw new IndexOutOfRangeException();
		for (int i = index; i < vector->count - 1; i++)
			vector->items[i] = vector->items[i + 1];
		vector->count--;
	}

	/// <summary>Sorts items begin..finish (inclusive) by name, ordinal.</summary>
	internal static void CCollectionVector_Sort(CCollectionVector* vector, int begin, int finish)
		=> SortRange(vector, begin, finish, (a, b) => string.CompareOrdinal(new string(a->name), new string(b->name)));

	/// <summary>Sorts items begin..finish (inclusive) by weight, lightest first.</summary>
	internal static void CCollectionVector_SortVectorByWeights(CCollectionVector* vector, int begin, int finish)
		=> SortRange(vector, begin, finish, (a, b) => a->weight.CompareTo(b->weight));

	private delegate int Comparison(CCollectableObject* a, CCollectableObject* b);

	private static void SortRange(CCollectionVector* vector, int begin, int finish, Comparison compare)
	{
		// A stable insertion sort, so items that compare equal keep their order.
		for (int i = begin + 1; i <= finish && i < vector->count; i++)
		{
			CCollectableObject* item = vector->items[i];
			int j = i - 1;
			for (; j >= begin && compare(vector->items[j], item) > 0; j--)
				vector->items[j + 1] = vector->items[j];
			vector->items[j + 1] = item;
		}
	}

	/// <summary>Releases the child vectors of the categories, before the vector is destroyed.</summary>
	internal static void CCollectionVector_Cleanup(CCollectionVector* vector, bool zeroBased)
	{
		for (int i = 0; i < vector->count; i++)
			if (vector->items[i]->children != null)
				CCategoryCollectable_RemoveDynamicCollectables((CCategoryCollectable*)vector->items[i], false);
	}

	/// <summary>Deletes every collectable and empties the vector.</summary>
	internal static void CCollectionVector_RemoveAll(CCollectionVector* vector)
	{
		for (int i = 0; i < vector->count; i++)
			Module1.delete(vector->items[i]);
		vector->count = 0;
	}

	/// <summary>Destroys the inspector controls of the collectables.</summary>
	internal static void CCollectionVector_DestroyControls(CCollectionVector* vector, bool zeroBased)
	{
		for (int i = 0; i < vector->count; i++)
			vector->items[i]->control = 0;
	}

	/// <summary>
	/// Moves each property whose category id is not -1 into the vector of the category with that id.
	/// </summary>
	internal static void CCollectionVector_NestCategories(CCollectionVector* vector, bool zeroBased)
	{
		for (int i = 0; i < vector->count;)
		{
			CCollectableObject* item = vector->items[i];
			CCollectableObject* category = item->kind == 2 && item->categoryId != -1 ? FindCategory(vector, item->categoryId) : null;
			if (category == null)
			{
				i++;
				continue;
			}
			if (category->children == null)
				category->children = NewVector();
			CCollectionVector_Add(category->children, item);
			CCollectionVector_RemoveAt(vector, i);
		}
	}

	private static CCollectableObject* FindCategory(CCollectionVector* vector, int id)
	{
		for (int i = 0; i < vector->count; i++)
			if (vector->items[i]->kind == 1 && vector->items[i]->categoryId == id)
				return vector->items[i];
		return null;
	}

	/// <summary>Removes the collectables added through the inspector API (the dynamic ones).</summary>
	internal static void CCollectionVector_RemoveDynamicCollectables(CCollectionVector* vector)
	{
		for (int i = vector->count - 1; i >= 0; i--)
			if (vector->items[i]->dynamic != 0)
				CCollectionVector_RemoveAt(vector, i);
	}
}

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>
        /// Makes a native collectable of the kind (0 plain, 1 category, 2 property), its name kept
        /// in the same block; dynamic marks one added through the inspector API.
        /// </summary>
        public static IntPtr NewCollectable(int kind, string name, int weight, int categoryId, bool dynamic = false)
        {
            CCollectableObject* item = (CCollectableObject*)Alloc((ulong)(sizeof(CCollectableObject) + (name.Length + 1) * sizeof(char)));
            item->kind = kind;
            item->weight = weight;
            item->categoryId = categoryId;
            item->dynamic = dynamic ? (byte)1 : (byte)0;
            item->name = (char*)(item + 1);
            for (int i = 0; i < name.Length; i++)
                item->name[i] = name[i];
            return new IntPtr(item);
        }

        public static IntPtr NewCollectionVector() => new IntPtr(AcPropertyInspectorManaged.NewVector());

        /// <summary>The vector of properties a category holds; zero when it holds none.</summary>
        public static IntPtr PropertiesOf(IntPtr category) => new IntPtr(((CCollectableObject*)category)->children);
    }
}
