using System;

namespace Autodesk.AutoCAD.Internal {
    public sealed partial class IPESettingsWrapper {
        public object Clone() {
            return CopyFromUnmanagedObject(UnmanagedObject);
        }
    }

    public sealed partial class IPECharStateWrapper {
        public object Clone() {
            return CopyFromUnmanagedObject(UnmanagedObject);
        }
    }

    public sealed partial class IPEStateWrapper {
        public object Clone() {
            return CopyFromUnmanagedObject(UnmanagedObject);
        }
    }

    public sealed partial class IPEParagraphStateWrapper {
        /// <summary>
        /// No copy helper exists for the paragraph state, so the struct is copied by value into a
        /// new block that the returned wrapper owns.
        /// </summary>
        public unsafe object Clone() {
            IPEParaState* copy = (IPEParaState*) Module1.@new((ulong) sizeof(IPEParaState));
            *copy = *GetImpObj();
            return new IPEParagraphStateWrapper(new IntPtr(copy), true);
        }
    }

    public sealed partial class IPEDimensionStateWrapper {
        /// <summary>
        /// Copies the state by value; the copy points at the same native dimension.
        /// </summary>
        public unsafe object Clone() {
            IPEDimState* copy = (IPEDimState*) Module1.@new((ulong) sizeof(IPEDimState));
            *copy = *GetImpObj();
            return new IPEDimensionStateWrapper(new IntPtr(copy), true);
        }
    }

    public partial class Utils {
        /// <summary>
        /// Returns the entity after entId in the drawing (the first one for a null id), or a null
        /// id at the end; skipSubEntities steps over the attributes and vertices of a complex
        /// entity.
        /// </summary>
        public static unsafe Autodesk.AutoCAD.DatabaseServices.ObjectId EntNext(Autodesk.AutoCAD.DatabaseServices.ObjectId entId, bool skipSubEntities) {
            AcDbObjectId ent = new AcDbObjectId { stub = entId.OldIdPtr.ToInt64() };
            AcDbObjectId next = new AcDbObjectId();
            Module1.acdbEntNext(&ent, &next, skipSubEntities);
            return new Autodesk.AutoCAD.DatabaseServices.ObjectId(new IntPtr(next.stub));
        }
    }
}
