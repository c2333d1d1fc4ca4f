using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.AcCalc
{
  /// <summary>
  /// The native host services of a calculator context. The first eight bytes hold a GC handle to
  /// the managed CalcHostServices; the engine calls these methods, and they run its slots.
  /// </summary>
  internal unsafe struct CAcCalcHostServicesForManaged
  {
    public long manager;

    /// <summary>
    /// The context's services, made and handed to the context on first use, so every wrapper of
    /// one context shares them.
    /// </summary>
    internal static CalcHostServices Of(AcCalcContext* context)
    {
      CAcCalcHostServicesForManaged* services = CalcExport.__extInvokeGetHostServices(context);
      if (services == null)
      {
        services = (CAcCalcHostServicesForManaged*)New(sizeof(CAcCalcHostServicesForManaged), native => new CalcHostServices(native, false));
        CalcExport.__extInvokeSetHostServices(context, services);
      }
      return (CalcHostServices)ReactorImpl.Manager(services);
    }

    /// <summary>
    /// A native block of size bytes whose first eight bytes hold a GC handle to the wrapper made
    /// over it.
    /// </summary>
    internal static void* New(int size, Func<IntPtr, object> wrap)
    {
      void* native = Module1.@new((ulong)size);
      *(long*)native = GCHandle.ToIntPtr(GCHandle.Alloc(wrap(new IntPtr(native)))).ToInt64();
      return native;
    }

    private CalcHostServices Managed()
    {
      fixed (CAcCalcHostServicesForManaged* self = &this) return (CalcHostServices)ReactorImpl.Manager(self);
    }

    public void writeString(char* text)
    {
      Managed().WriteStringEvent?.Invoke(new IOStringEventArgs(new string(text)));
    }

    public void funcProlog(char* name, AcCalResult* result)
    {
      Managed().FuncPrologEvent?.Invoke(new FuncPrologEpilogEventArgs(new string(name), new CalcResult(new IntPtr(result), false)));
    }

    public void funcEpilog(char* name, AcCalResult* result)
    {
      Managed().FuncEpilogEvent?.Invoke(new FuncPrologEpilogEventArgs(new string(name), new CalcResult(new IntPtr(result), false)));
    }

    public void setHostState(bool state)
    {
      fixed (CAcCalcHostServicesForManaged* self = &this) Module1.SetCalcHostState(self, state);
    }
  }

  /// <summary>
  /// The native global variable services of the engine, holding a GC handle to the managed
  /// CalcGlobalVariableServices in the first eight bytes.
  /// </summary>
  internal unsafe struct CAcCalcGlobalVarServicesForManaged
  {
    public long manager;

    /// <summary>
    /// The engine's services, made and handed to the engine on first use, so every CalcEngine
    /// wrapper shares them.
    /// </summary>
    internal static CalcGlobalVariableServices Of(AcCalEvaluator* engine)
    {
      CAcCalcGlobalVarServicesForManaged* services = CalcExport.__extInvokeGetGlobalVarServices(engine);
      if (services == null)
      {
        services = (CAcCalcGlobalVarServicesForManaged*)CAcCalcHostServicesForManaged.New(sizeof(CAcCalcGlobalVarServicesForManaged), native => new CalcGlobalVariableServices(native, false));
        CalcExport.__extInvokeSetGlobalVarServices(engine, services);
      }
      return (CalcGlobalVariableServices)ReactorImpl.Manager(services);
    }

    /// <summary>
    /// The engine defined the variable name (isNewVariable) or changed its real value.
    /// </summary>
    public void globalVariableModified(char* name, double value, bool isNewVariable)
    {
      CalcValueType variableValue = new CalcValueType { Type = ValueTypeEnum.RealType, R = value };
      fixed (CAcCalcGlobalVarServicesForManaged* self = &this)
        ((CalcGlobalVariableServices)ReactorImpl.Manager(self)).GlobalVariableModifiedEvent?.Invoke(new GlobalVariableEventArgs(new string(name), variableValue, isNewVariable));
    }
  }
}
