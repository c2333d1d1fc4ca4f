using System;

namespace Autodesk.AutoCAD.AcCalc
{
  public partial class CalcEngine
  {
    /// <summary>
    /// Wraps the engine and the engine's own global variable collection, which the bag never
    /// frees, and the global variable services the engine calls back through.
    /// </summary>
    internal unsafe CalcEngine(IntPtr unmanagedPointer, bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
      m_GlobalVariableServices = CAcCalcGlobalVarServicesForManaged.Of(GetImpObj());
      m_GlobalVariableBag = new CalcGlobalVariableBag((IntPtr)CalcExport.__extInvokeGetGlobalVarCollection(GetImpObj()), false);
    }
  }

  public partial class GlobalVariable
  {
    internal GlobalVariable(IntPtr unmanagedPointer)
      : this(unmanagedPointer, false)
    {
    }
  }
}
