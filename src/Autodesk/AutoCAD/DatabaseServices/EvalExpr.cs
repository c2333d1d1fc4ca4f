/*
 * Wraps a native evaluation expression directly on DBObject. The block parameter and action
 * wrappers descend from it through EvalConnectable.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbEvalExpr.
/// <para>Managed classes: EvalConnectable</para>
/// </summary>
[Wrapper("AcDbEvalExpr")]
public class EvalExpr : DBObject {
#pragma warning disable 12023
  internal unsafe AcDbEvalExpr* GetImpObj() {
    return (AcDbEvalExpr*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal EvalExpr(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.EvalExpr
} // Autodesk.AutoCAD.DatabaseServices
