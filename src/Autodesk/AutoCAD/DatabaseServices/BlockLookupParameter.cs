/*
 * Wraps a native lookup parameter as a one-point parameter. Both members only reinterpret or pass
 * along the pointer given at construction; the class keeps no state of its own.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockLookupParameter.
/// <para>Managed class: BlockLookupParameter</para>
/// </summary>
[Wrapper("AcDbBlockLookupParameter")]
public class BlockLookupParameter : Block1PointParameter {
#pragma warning disable 12023
  internal unsafe AcDbBlockLookupParameter* GetImpObj() {
    return (AcDbBlockLookupParameter*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockLookupParameter(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockLookupParameter
} // Autodesk.AutoCAD.DatabaseServices
