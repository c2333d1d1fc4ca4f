/*
 * Wraps a native block parameter under BlockElement and is the shared base of the one-point and
 * two-point parameter wrappers. It defines only pointer casting and construction.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockParameter.
/// <para>Managed classes: Block1PointParameter,Block2PointParameter</para>
/// </summary>
[Wrapper("AcDbBlockParameter")]
public class BlockParameter : BlockElement {
#pragma warning disable 12023
  internal unsafe AcDbBlockParameter* GetImpObj() {
    return (AcDbBlockParameter*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockParameter(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockParameter
} // Autodesk.AutoCAD.DatabaseServices
