namespace Autodesk.AutoCAD.DatabaseServices;

public partial class BlockParameterPropertyDescriptorCollection
{
	/// <summary>
	/// The used length of the native array, read on every call.
	/// </summary>
	public unsafe int Count => GetImpObj()->records.logicalLength;

	/// <summary>
	/// A new descriptor over record index; the index is checked against Count.
	/// </summary>
	public BlockParameterPropertyDescriptor this[int index]
	{
		get
		{
			if (index < 0 || index >= Count)
			{
				throw new global::System.ArgumentOutOfRangeException(nameof(index));
			}
			return new BlockParameterPropertyDescriptor(this, index);
		}
	}

	internal BlockParameterPropertyDescriptorCollection(global::System.IntPtr unmanagedPointer, bool autoDelete)
		: base(unmanagedPointer, autoDelete)
	{
	}
}
