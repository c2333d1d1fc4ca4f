using System.Collections;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using System;

namespace Autodesk.AutoCAD.DatabaseServices;

[global::Autodesk.AutoCAD.Runtime.Wrapper("AcDbBlkParamPropDescArray")]
public partial class BlockParameterPropertyDescriptorCollection : global::Autodesk.AutoCAD.Runtime.DisposableWrapper, global::System.Collections.ICollection
{
	/// <summary>
	/// The returned pointer is valid only while this wrapper is not disposed.
	/// </summary>
	internal unsafe global::AcDbBlkParamPropDescArray* GetImpObj()
	{
		return (global::AcDbBlkParamPropDescArray*)base.UnmanagedObject.ToPointer();
	}

	/// <summary>
	/// The second argument is used as the starting offset in the target array; Count items are
	/// copied, so the array must hold Count slots from that offset.
	/// </summary>
	public virtual void ICollectionCopyTo(global::System.Array array, int size)
	{
		int i = 0;
		if (i < Count)
		{
			do
			{
				array.SetValue(this[i], i + size);
			}
			while (++i < Count);
		}
	}

	void global::System.Collections.ICollection.CopyTo(global::System.Array array, int size)
	{
		ICollectionCopyTo(array, size);
	}

	public virtual object SyncRoot
	{
		get
		{
			return this;
		}
	}

	public virtual bool IsSynchronized
	{
		get
		{
			return false;
		}
	}

	public global::System.Collections.IEnumerator GetEnumerator()
	{
		return new global::Autodesk.AutoCAD.DatabaseServices.BlockParameterPropertyDescriptorCollectionEnumerator(this);
	}

	/// <summary>
	/// The loop runs over Count, so i+size must stay within the array for every item.
	/// </summary>
	public virtual void CopyTo(global::Autodesk.AutoCAD.DatabaseServices.BlockParameterPropertyDescriptor[] array, int size)
	{
		int i = 0;
		if (i < Count)
		{
			do
			{
				array[i + size] = this[i];
			}
			while (++i < Count);
		}
	}
}
