/*
 * Roots the entity-side block wrappers in Entity. It adds only a typed native-pointer accessor and
 * a constructor that forwards the pointer and auto-delete flag.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices {

/// <summary>
/// Wraps the ObjectARX AcDbBlockElementEntity.
/// <para>Managed classes: BlockActionEntity</para>
/// </summary>
[Wrapper("AcDbBlockElementEntity")]
public class BlockElementEntity : Entity {
#pragma warning disable 12023
   internal unsafe AcDbBlockElementEntity* GetImpObj() {
     return (AcDbBlockElementEntity*)UnmanagedObject.ToPointer();
   }
#pragma warning restore 12023
   protected internal BlockElementEntity(IntPtr unmanagedObjPtr, bool autoDelete) 
    : base(unmanagedObjPtr, autoDelete) {
  }
} // Autodesk.AutoCAD.DatabaseServices.BlockElementEntity
} // Autodesk.AutoCAD.DatabaseServices
