/*
 * Wraps a native one-point block parameter. The constructor hands the native pointer and
 * auto-delete flag up the chain to BlockParameter, and GetImpObj reinterprets that same pointer as
 * the native type.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlock1PtParameter.
/// <para>Managed classes: BlockLookupParameter</para>
/// </summary>
[Wrapper("AcDbBlock1PtParameter")]
public class Block1PointParameter : BlockParameter {
#pragma warning disable 12023
  internal unsafe AcDbBlock1PtParameter* GetImpObj() {
    return (AcDbBlock1PtParameter*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal Block1PointParameter(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.Block1PointParameter
} // Autodesk.AutoCAD.DatabaseServices
