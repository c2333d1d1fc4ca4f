using System;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
    public sealed partial class LayerUtilities
    {
        ///<summary>Regens the specified layers</summary>
        public static unsafe void RegenLayers(ObjectId[] layers, int regenPending, int regenType)
        {
            // The ids are handed to the host as their raw 64-bit values.
            long[] ids = new long[layers.Length];
            for (int i = 0; i < layers.Length; i++)
                ids[i] = layers[i].OldIdPtr.ToInt64();
            fixed (long* pIds = ids)
            {
                AcedLayerUtilities.acedRegenLayers((AcDbObjectId*)pIds, ids.Length, regenPending, regenType);
            }
        }
    }

    public sealed partial class TableUtilities
    {
        /// <summary>
        /// Returns the names of the table style's cell styles and their count.
        /// </summary>
        public static unsafe string[] GetCellStyles(TableStyle tableStyle, out int count, [MarshalAs(UnmanagedType.U1)] bool includeShared, [MarshalAs(UnmanagedType.U1)] bool includeHidden)
        {
            IntPtr value = tableStyle.UnmanagedObject;
            char** names;
            count = AcedTableUtilities.GetCellStyles((AcDbObject*)value.ToPointer(), &names, includeShared, includeHidden);
            string[] result = new string[count];
            for (int i = 0; i < count; i++)
                result[i] = new string(names[i]);
            AcRxObject.freeMem((IntPtr)names);
            return result;
        }
    }

    public partial class SearchBox
    {
        /// <summary>
        /// Inside the host the native search box is created with the control.
        /// </summary>
        public unsafe SearchBox()
        {
            if (this.InAcad)
                this.m_pCtrl = Module1.NewNativeControl<CAdUiSearchBox>();
        }

        /// <summary>
        /// True inside the host application, where the native search box exists; false in a
        /// designer.
        /// </summary>
        protected bool InAcad => Module1.InAcad();

        /// <summary>
        /// Releases the native search box, once.
        /// </summary>
        private unsafe void UnregisterControl()
        {
            if (m_pCtrl != null)
            {
                Module1.DisposeSearchBox(m_pCtrl);
                Module1.delete(m_pCtrl);
                m_pCtrl = null;
            }
        }
    }
}

namespace Autodesk.AutoCAD.PropertyInspector
{
    public partial class CollectableObject
    {
        /// <summary>
        /// The sort weight of the collectable, pushed straight into the native object.
        /// </summary>
        public virtual unsafe int Weight
        {
            set
            {
                AcPropertyInspectorManaged.CCollectableObject_put_Weight(GetImpObj(), value);
            }
        }
    }
}
