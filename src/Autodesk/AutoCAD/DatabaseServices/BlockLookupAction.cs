/*
 * Wraps a native lookup action and exposes the shape of its table: the input column count, the
 * output column count and the row count.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockLookupAction.
/// <para>Managed class: BlockLookupAction</para>
/// </summary>
[Wrapper("AcDbBlockLookupAction")]
public class BlockLookupAction : BlockAction {
#pragma warning disable 12023
  internal unsafe AcDbBlockLookupAction* GetImpObj() {
    return (AcDbBlockLookupAction*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockLookupAction(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
  /// <summary>
  /// Each read of these three properties calls into the native object. Nothing is cached, so the
  /// values reflect its current state.
  /// </summary>
  public unsafe int NumberOfInputColumns { get {
      return GetImpObj()->numberOfInputColumns();
    } }
  public unsafe int NumberOfOutputColumns { get {
      return GetImpObj()->numberOfOutputColumns();
    } }
  public unsafe int NumberOfRows { get {
      return GetImpObj()->numberOfRows();
    } }
} // Autodesk.AutoCAD.DatabaseServices.BlockLookupAction
} // Autodesk.AutoCAD.DatabaseServices
