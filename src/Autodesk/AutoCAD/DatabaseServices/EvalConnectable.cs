/*
 * Wraps a native connectable evaluation node between EvalExpr and BlockElement. The constructor
 * forwards the pointer and auto-delete flag, and GetImpObj casts the pointer back.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbEvalConnectable.
/// <para>Managed class: EvalConnectable</para>
/// </summary>
[Wrapper("AcDbEvalConnectable")]
public class EvalConnectable : EvalExpr {
#pragma warning disable 12023
  internal unsafe AcDbEvalConnectable* GetImpObj() {
    return (AcDbEvalConnectable*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal EvalConnectable(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.EvalConnectable
} // Autodesk.AutoCAD.DatabaseServices
