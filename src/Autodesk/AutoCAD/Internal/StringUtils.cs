/*
 * Declares an empty public class with no fields or methods, so it holds no state or behavior.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.Internal
{
    public class StringUtils
    {
    }
}
