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
	internal unsafe global::NativeObjectK* GetImpObj()
	{
		return (global::NativeObjectK*)base.UnmanagedObject.ToPointer();
	}

	/// <summary>
	/// The second argument is used as the starting offset in the target array, but the loop runs
	/// over array.Length, not over Count, so every slot of the array must fit and each index must
	/// be valid for this collection.
	/// </summary>
	public virtual void ICollectionCopyTo(global::System.Array array, int size)
	{
		int i = 0;
		if (i < array.Length)
		{
			do
			{
				array.SetValue(this[i], i + size);
			}
			while (++i < array.Length);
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
	/// The loop runs over array.Length, so every index 0 through array.Length-1 must be valid for
	/// the collection and i+size must stay within the array.
	/// </summary>
	public virtual void CopyTo(global::Autodesk.AutoCAD.DatabaseServices.BlockParameterPropertyDescriptor[] array, int size)
	{
		int i = 0;
		if (i < array.Length)
		{
			do
			{
				array[i + size] = this[i];
			}
			while (++i < array.Length);
		}
	}
}
