/*
 * Provides a list of LookupColumnDescriptor items kept in a managed ArrayList, plus an optional
 * native pointer array that is freed on disposal. Every read and edit touches only the managed
 * list; only DeleteUnmanagedObject uses the native array. A separate enumerator walks the
 * collection by position through the indexer and Count.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {
/// <summary>
/// Wraps the ObjectARX AcDbVoidPtrArray.
/// <para>Managed classes: LookupColumnDescriptorCollection</para>
/// </summary>
[Wrapper("AcDbVoidPtrArray")]
public class LookupColumnDescriptorCollection : DisposableWrapper,
                                                 ICollection {
  ArrayList mpItems = new ArrayList();
  /// <summary>
  /// Creates an empty list with no native array attached.
  /// </summary>
  public LookupColumnDescriptorCollection() { }
  protected internal LookupColumnDescriptorCollection(IntPtr unmanagedObjPtr, bool autoDelete)
    : base(unmanagedObjPtr, autoDelete) {
  }
#pragma warning disable 12023
  internal unsafe AcDbVoidPtrArray* GetImpObj() {
    return (AcDbVoidPtrArray*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023

#pragma warning disable 12025
  protected override unsafe void DeleteUnmanagedObject() {
#pragma warning restore 12025
    var pImp = GetImpObj();
    if (pImp != null)
    {
      // Reads the array's first pointer-sized field as its item buffer, and frees that buffer
      // before deleting the array itself.
      var pItems = (IntPtr*)*(IntPtr*)pImp;
      if (pItems != null)
        AcRxObject.freeMem((IntPtr)pItems);
      NativeMethods.Delete(pImp);
    }
  }

  /// <summary>
  /// size is the destination start index. With Count 3 and size 2, the items land in array[2],
  /// array[3] and array[4], so the array needs at least size + Count slots.
  /// </summary>
  public void CopyTo(LookupColumnDescriptor[] array, int size) {
    for (int i = 0; i < Count; ++i)
      array[i + size] = this[i];
  }

  public virtual void ICollectionCopyTo(Array array, int size) {
    for (int i = 0; i < Count; ++i)
      array.SetValue(this[i], i + size);
  }

  /// <summary>
  /// Forwards to the virtual ICollectionCopyTo, so a subclass can change the non-generic copy.
  /// </summary>
  void ICollection.CopyTo(Array array, int size) { ICollectionCopyTo(array, size); }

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

  //indexer  
  public LookupColumnDescriptor this[int index] {
    get
    {
      if ((index >= 0) && (index < Count))
        return ((LookupColumnDescriptor)mpItems[index]);
      throw new ArgumentOutOfRangeException();
    }
    set
    {
      // There is no range check here. ArrayList rejects an index equal to Count, so this setter
      // cannot append.
      mpItems[index] = value;
    }
  }

  public void RemoveAt(int index) { mpItems.RemoveAt(index); }
    
  public void Clear() { mpItems.Clear(); }
    
  public int Count { get { return mpItems.Count; } }

  public IEnumerator GetEnumerator() { return new LookupColumnDescriptorCollectionEnumerator(this); }

  public int Add(LookupColumnDescriptor value) { return mpItems.Add(value); }

  public void Insert(int index,LookupColumnDescriptor value) { mpItems.Insert(index, value); }

  public void Remove(LookupColumnDescriptor value) { mpItems.Remove(value); }
}
 // LookupColumnDescriptorCollection 
 
 internal sealed class LookupColumnDescriptorCollectionEnumerator : IEnumerator {
  private LookupColumnDescriptorCollection m_col;
  
  private int m_i;

  protected internal LookupColumnDescriptorCollectionEnumerator(LookupColumnDescriptorCollection collection)
  {
    m_col = collection;
    // Starts before the first item, so Current throws until MoveNext has run.
    m_i = -1;
  }

  public object Current
  {
    get
    {
      if ((m_i >= 0) && (m_i < m_col.Count)) {
        return(m_col[m_i]);
      }
      else
        throw new InvalidOperationException();
    }
  }

  public bool MoveNext()
  {
    ++m_i;
    // Reads Count live with no version check, so changes made during enumeration show up instead
    // of throwing.
    return(m_i < m_col.Count);
  }

  public void Reset()
  {
    m_i = -1;
  }

}
 // LookupColumnDescriptorCollectionEnumerator 
} // Autodesk.AutoCAD.DatabaseServices
