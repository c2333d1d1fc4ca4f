/*
 * Wraps the native calculator host-services object and keeps three managed callbacks for it: one
 * for written strings, and one each for the prologue and epilogue of interactive functions.
 * CalcContext creates this wrapper from its own native pointer.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc
{
  public sealed partial class CalcHostServices : DisposableWrapper
  {
    internal unsafe CAcCalcHostServicesForManaged* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (CAcCalcHostServicesForManaged*)(this.UnmanagedObject.ToPointer());
        }
      }
    }

    #region Constructors/Deconstructors
    internal CalcHostServices
    (
      IntPtr unmanagedPointer
      , bool autoDelete
    ) : base(unmanagedPointer, autoDelete)
    {
    }

    private OnWriteStringEventHandler m_WriteStringEvent;
    private OnInteractiveFunctionPrologEventHandler m_FuncPrologEvent;
    private OnInteractiveFunctionEpilogEventHandler m_FuncEpilogEvent;

    #endregion

    #region Public Properties

    /// <summary>
    /// All three callbacks are plain properties, not events, so each assignment replaces the
    /// previous delegate; combine delegates before assigning to keep several listeners.
    /// </summary>
    public OnWriteStringEventHandler WriteStringEvent
    {
      get
      {
        return m_WriteStringEvent;
      }
      set
      {
        m_WriteStringEvent = value;
      }
    }

    public OnInteractiveFunctionPrologEventHandler
    FuncPrologEvent
    {
      get
      {
        return m_FuncPrologEvent;
      }
      set
      {
        m_FuncPrologEvent = value;
      }
    }

    public OnInteractiveFunctionEpilogEventHandler
    FuncEpilogEvent
    {
      get
      {
        return m_FuncEpilogEvent;
      }
      set
      {
        m_FuncEpilogEvent = value;
      }
    }


    #endregion
  }
}
