/*
 * Wraps a native two-point block parameter and is the base of BlockFlipParameter. It adds nothing
 * beyond passing the pointer and auto-delete flag to BlockParameter and casting that pointer back
 * in GetImpObj.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlock2PtParameter.
/// <para>Managed classes: BlockFlipParameter</para>
/// </summary>
[Wrapper("AcDbBlock2PtParameter")]
public class Block2PointParameter : BlockParameter {
#pragma warning disable 12023
  internal unsafe AcDbBlock2PtParameter* GetImpObj() {
    return (AcDbBlock2PtParameter*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal Block2PointParameter(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.Block2PointParameter
} // Autodesk.AutoCAD.DatabaseServices
