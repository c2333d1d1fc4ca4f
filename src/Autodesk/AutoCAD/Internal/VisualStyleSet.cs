using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD;
namespace Autodesk.AutoCAD.Internal {
    /// <summary>
    /// Managed view of a native visual style set. The node and model pointers are not read or
    /// written by any member of this class.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.Wrapper("AcVisualStyleSet")]
    public class VisualStyleSet : Autodesk.AutoCAD.Runtime.RXObject {
        private unsafe AcGsNode* m_pGsNode;
        private unsafe AcGsModel* m_pModel;

        internal unsafe AcVisualStyleSet* GetImpObj() {
          return ((AcVisualStyleSet*) (UnmanagedObject.ToPointer()));
        }

        internal VisualStyleSet(System.IntPtr unmanagedPointer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }

        /// <summary>
        /// Clears the set in place through the native object; this wrapper keeps no copy that would
        /// need updating.
        /// </summary>
        public unsafe void RemoveAll() {
            AcVisualStyleSet* unmanagedThis_ = this.GetImpObj();
            Module1.RemoveAllVisualStyles(unmanagedThis_);
        }
    }
}
