/*
 * Wraps the native global-variable services object and stores one managed callback for
 * global-variable modifications.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc
{
  public sealed partial class CalcGlobalVariableServices : DisposableWrapper
  {
    internal unsafe CAcCalcGlobalVarServicesForManaged* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (CAcCalcGlobalVarServicesForManaged*)(this.UnmanagedObject.ToPointer());
        }
      }
    }

    #region Constructors/Deconstructors
    /// <summary>
    /// Ownership of the native object follows autoDelete, unlike the collection and variable
    /// wrappers, which always pass false.
    /// </summary>
    internal CalcGlobalVariableServices
    (
      IntPtr unmanagedPointer
      , bool autoDelete
    ) : base(unmanagedPointer, autoDelete)
    {
    }

    private OnGlobalVariableModifiedHandler m_GlobalVariableModifiedEvent;

    #endregion

    #region Public Properties

    /// <summary>
    /// A plain property rather than an event: assigning replaces any previous handler, and null
    /// clears it.
    /// </summary>
    public OnGlobalVariableModifiedHandler GlobalVariableModifiedEvent
    {
      get
      {
        return m_GlobalVariableModifiedEvent;
      }
      set
      {
        m_GlobalVariableModifiedEvent = value;
      }
    }

    #endregion
  }
}
