/*
 * Wraps a native block element below EvalConnectable, adding only a typed pointer accessor and a
 * forwarding constructor.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockElement.
/// <para>Managed classes: BlockParameter,BlockAction</para>
/// </summary>
[Wrapper("AcDbBlockElement")]
public class BlockElement : EvalConnectable {
#pragma warning disable 12023
  /// <summary>
  /// This hides the base class's GetImpObj rather than overriding it, so the pointer type returned
  /// follows the reference's static type.
  /// </summary>
  internal unsafe AcDbBlockElement* GetImpObj() {
    return (AcDbBlockElement*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockElement(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockElement
} // Autodesk.AutoCAD.DatabaseServices
