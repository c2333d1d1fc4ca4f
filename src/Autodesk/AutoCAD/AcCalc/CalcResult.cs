/*
 * Wraps a native result object and exposes its text in two forms. Each property copies the native
 * string into a managed one and then frees the native buffer. Disposing the wrapper deletes the
 * native result.
 */
using Autodesk.AutoCAD.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.AcCalc
{
  [Wrapper("AcCalResult")]
  public class CalcResult : DisposableWrapper
  {
    internal unsafe AcCalResult* GetImpObj() => (AcCalResult*) this.UnmanagedObject.ToPointer();

    internal CalcResult(
      IntPtr unmanagedPointer,
      [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }

    public unsafe string ResultString
    {
      get
      {
        // The false argument is the only difference from DWGResultString, which leaves that
        // argument to the native call's default.
        char* str = NativeMethods.GetResultString(this.GetImpObj(), false);
        // The managed string must be built before the buffer is freed. A null pointer yields an
        // empty string rather than an exception.
        string stringUni = new string(str);
        if ((IntPtr) str != IntPtr.Zero)
          NativeMethods.Delete(str);
        return stringUni;
      }
    }

    public unsafe string DWGResultString
    {
      get
      {
        char* str = NativeMethods.GetResultString(this.GetImpObj());
        string stringUni = new string(str);
        if ((IntPtr) str != IntPtr.Zero)
          NativeMethods.Delete(str);
        return stringUni;
      }
    }

    protected override unsafe void DeleteUnmanagedObject() => NativeMethods.Delete(this.GetImpObj());
  }
}
