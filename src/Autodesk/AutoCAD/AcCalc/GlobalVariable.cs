/*
 * Exposes the name of one native calculator global variable without owning it: the constructor
 * passes false for autoDelete and DeleteUnmanagedObject does nothing.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc
{
  [Wrapper("AcCalGlobalVar")]
  public partial class GlobalVariable : DisposableWrapper
  {
    internal unsafe AcCalGlobalVar* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (AcCalGlobalVar*)(this.UnmanagedObject.ToPointer());
        }
      }
    }

    #region Constructors/Deconstructors
    internal GlobalVariable
    (
      IntPtr unmanagedPointer
      , bool autoDelete
    ) : base(unmanagedPointer, false)
    {
    }
    protected override void DeleteUnmanagedObject
    (
      /* Signature can not be changed */
    )
    {

    }
    #endregion


    #region Public Properties
    public unsafe string Name
    {
      get
      {
        unsafe
        {
          // Reinterprets the native variable pointer as AdString* for the exported getter and
          // copies the returned characters into a new managed string on every read.
          return new String(AcCalGlobalVarUsingManaged.__extInvokeGetName((AdString*)GetImpObj()));
        }
      }
    }
    #endregion

  }
}
