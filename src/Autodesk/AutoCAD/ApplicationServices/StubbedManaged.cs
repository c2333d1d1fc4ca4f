/*
 * Declares two managed types that hold no per-instance data. MlinesMgdServices cannot be
 * constructed from outside. It fetches a native services pointer once into a static field and
 * carries two numbered enums for multiline commands and errors. ScaleListHelpers is an empty class
 * that anyone can construct.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD;
namespace Autodesk.AutoCAD.ApplicationServices {
    public class MlinesMgdServices {
        /// <summary>
        /// Filled once by the static initializer, before the class is first used, and shared by
        /// every caller in the process.
        /// </summary>
        private static unsafe global::MlinesCoreServices* m_pServices = Module1.getMlinesCoreServices();

        private MlinesMgdServices() {
        }

        /// <summary>
        /// Real codes run without gaps from Cancel at 0 to WeldAll at 12, so MaxCommandCode sits
        /// one past the last real code and can serve as an exclusive upper bound.
        /// </summary>
        public enum CommandCode {
            MaxCommandCode = 13, // Maximum number of commands
            WeldAll = 12,
            CutAll = 11,
            CutSingle = 10,
            DelVertex = 9,
            AddVertex = 8,
            CornerJoint = 7,
            MergedTee = 6,
            OpenTee = 5,
            ClosedTee = 4,
            MergedCross = 3,
            OpenCross = 2,
            ClosedCross = 1,
            Cancel = 0,
        }

        /// <summary>
        /// Ok is 0 and the real errors run from 1 to 10, so MaxErrorCode sits one past StyleInUse
        /// and works as an exclusive bound.
        /// </summary>
        public enum MLError {
            MaxErrorCode = 11,
            StyleInUse = 10,
            CouldNotReadFile = 9,
            CouldNotOpenFile = 8,
            InvalidStyle = 7,
            InvalidOffset = 6,
            InvalidAngle = 5,
            InvalidDescription = 4,
            InvalidName = 3,
            MaxLinesReached = 2,
            GeneralError = 1, // General error
            Ok = 0,
        }
    }

    public class ScaleListHelpers {
        public ScaleListHelpers() {
        }
    }
}
