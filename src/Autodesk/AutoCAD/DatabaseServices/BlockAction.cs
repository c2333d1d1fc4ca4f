/*
 * Wraps a native block action as a BlockElement. GetImpObj casts the wrapped UnmanagedObject to
 * the native action type, and the constructor only forwards its arguments to the base.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockAction.
/// <para>Managed class: BlockAction</para>
/// </summary>
[Wrapper("AcDbBlockAction")]
public class BlockAction : BlockElement {
#pragma warning disable 12023
  internal unsafe AcDbBlockAction* GetImpObj() {
    return (AcDbBlockAction*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockAction(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockAction
} // Autodesk.AutoCAD.DatabaseServices
