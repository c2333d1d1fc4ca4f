/*
 * Wraps a native evaluation graph directly on DBObject, apart from the EvalExpr chain. It has only
 * a typed pointer accessor and a forwarding constructor.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbEvalGraph.
/// <para>Managed class: EvalGraph</para>
/// </summary>
[Wrapper("AcDbEvalGraph")]
public class EvalGraph : DBObject {
#pragma warning disable 12023
  internal unsafe AcDbEvalGraph* GetImpObj() {
    return (AcDbEvalGraph*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal EvalGraph(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.EvalGraph
} // Autodesk.AutoCAD.DatabaseServices
