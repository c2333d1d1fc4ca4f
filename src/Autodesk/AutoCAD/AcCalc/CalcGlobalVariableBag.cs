/*
 * Walks the native global-variable collection by acting as its own enumerator. MoveNext, Reset and
 * Current forward to the native cursor, and GetEnumerator hands back the bag itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc
{
  [Wrapper("AcCalGlobalVarCollection")]
  public class CalcGlobalVariableBag : DisposableWrapper, IEnumerable, IEnumerator
  {
    internal unsafe AcCalGlobalVarCollection* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (AcCalGlobalVarCollection*)(this.UnmanagedObject.ToPointer());
        }
      }
    }

    #region Constructors/Deconstructors
    /// <summary>
    /// The base always gets false for autoDelete, whatever the caller passes, and
    /// DeleteUnmanagedObject is empty, so the bag never frees the native collection.
    /// </summary>
    internal CalcGlobalVariableBag
    (
      IntPtr unmanagedPointer
      , bool autoDelete
    ) : base(unmanagedPointer, false)
    {
    }

    #endregion

    #region IEnumerator Members

    public virtual IEnumerator GetEnumerator()
    {
      // Does not call Reset, so a new enumeration starts wherever the shared native cursor
      // currently sits.
      return this;
    }

    public virtual unsafe object Current
    {
      get
      {
        // Builds a new non-owning GlobalVariable wrapper on every read.
        return new GlobalVariable((IntPtr)CalcExport.__extInvokeGetCurrentVar(GetImpObj()));
      }
    }

    public virtual unsafe bool MoveNext()
    {
      return CalcExport.__extInvokeMoveNext(GetImpObj());
    }

    public virtual unsafe void Reset()
    {
      CalcExport.__extInvokeReset(GetImpObj());
    }

    #endregion

    protected override void DeleteUnmanagedObject
    (
      /* Signature can not be changed */
    )
    {

    }

  }
}
