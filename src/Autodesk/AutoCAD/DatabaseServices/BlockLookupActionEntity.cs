/*
 * Wraps a native lookup action entity at the end of the Entity, BlockElementEntity,
 * BlockActionEntity chain. It adds only the typed pointer accessor and the forwarding constructor.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockLookupActionEntity.
/// <para>Managed class: BlockLookupActionEntity</para>
/// </summary>
[Wrapper("AcDbBlockLookupActionEntity")]
public class BlockLookupActionEntity : BlockActionEntity {
#pragma warning disable 12023
   internal unsafe AcDbBlockLookupActionEntity* GetImpObj() {
     return (AcDbBlockLookupActionEntity*)UnmanagedObject.ToPointer();
   }
#pragma warning restore 12023
   protected internal BlockLookupActionEntity(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockLookupActionEntity
} // Autodesk.AutoCAD.DatabaseServices
