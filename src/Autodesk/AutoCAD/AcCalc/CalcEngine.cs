/*
 * Gives managed code the calculator engine: GetEngine wraps the native engine pointer, and the
 * class holds a global-variable services object and a global-variable collection beside it.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;


namespace Autodesk.AutoCAD.AcCalc
{
  [Wrapper("AcCalEvaluator")]
  public partial class CalcEngine : DisposableWrapper
  {
    internal unsafe AcCalEvaluator* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (AcCalEvaluator*)(this.UnmanagedObject.ToPointer());
        }
      }
    }
    public unsafe static CalcEngine GetEngine()
    {
      unsafe
      {
        unsafe
        {
          IntPtr pEngine = (IntPtr)AcCalCalcEngineWrapper.__managedGetEngine();
          // autoDelete is false and DeleteUnmanagedObject is empty, so disposing this wrapper
          // never frees the native engine; each call returns a fresh wrapper.
          return new CalcEngine(pEngine, false);
        }
      }
    }
    private CalcGlobalVariableServices m_GlobalVariableServices;


    public CalcGlobalVariableServices GlobalVariableServices
    {
      get
      {
        return m_GlobalVariableServices;
      }

      set
      {
        m_GlobalVariableServices = value;
      }
    }

    private CalcGlobalVariableBag m_GlobalVariableBag;
    public CalcGlobalVariableBag GlobalVariableCollection
    {
      get
      {
        return m_GlobalVariableBag;
      }
    }


    protected override void DeleteUnmanagedObject
(
  /* Signature can not be changed */
)
    {

    }

  }
}
