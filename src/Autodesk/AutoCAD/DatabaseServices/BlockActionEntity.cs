/*
 * Wraps a native block action entity, between BlockElementEntity and BlockLookupActionEntity. It
 * holds no state of its own and only forwards the pointer and auto-delete flag, and casts the
 * pointer back in GetImpObj.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockActionEntity.
/// <para>Managed classes: BlockLookupActionEntity</para>
/// </summary>
[Wrapper("AcDbBlockActionEntity")]
public class BlockActionEntity : BlockElementEntity {
#pragma warning disable 12023
   internal unsafe AcDbBlockActionEntity* GetImpObj() {
     return (AcDbBlockActionEntity*)UnmanagedObject.ToPointer();
   }
#pragma warning restore 12023
   protected internal BlockActionEntity(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockActionEntity
} // Autodesk.AutoCAD.DatabaseServices
