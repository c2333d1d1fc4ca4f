/*
 * Wraps a native flip parameter on top of Block2PointParameter. It also defines FlipState with the
 * values 0 and 1, alongside the usual typed pointer accessor and forwarding constructor.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockFlipParameter.
/// <para>Managed class: BlockFlipParameter</para>
/// </summary>
[Wrapper("AcDbBlockFlipParameter")]
public class BlockFlipParameter : Block2PointParameter {
#pragma warning disable 12023
  internal unsafe AcDbBlockFlipParameter* GetImpObj() {
    return (AcDbBlockFlipParameter*)UnmanagedObject.ToPointer();
  }
#pragma warning restore 12023
  protected internal BlockFlipParameter(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }

  /// <summary>
  /// NotFlipped is 0, so default(FlipState) is NotFlipped.
  /// </summary>
  public enum FlipState : int {
    Flipped = 1,
    NotFlipped = 0,
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockFlipParameter
} // Autodesk.AutoCAD.DatabaseServices
