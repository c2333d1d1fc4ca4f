using Autodesk.AutoCAD.PropertyInspector;

internal static unsafe partial class AcPropertyInspectorManaged
{
	/// <summary>
	/// Wraps a native collectable, without owning it, in the managed class of its kind: a
	/// category, a property, or the plain collectable. Null stays null.
	/// </summary>
	internal static CollectableObject WrapCollectableObject(CCollectableObject* item)
	{
		if (item == null)
		{
			return null;
		}
		global::System.IntPtr pointer = new global::System.IntPtr(item);
		switch (CCollectableObject_GetKind(item))
		{
			case 1:
				return new CategoryCollectable(pointer, false);
			case 2:
				return new PropertyCollectable(pointer, false);
			default:
				return new CollectableObject(pointer, false);
		}
	}
}
