/*
 * Declares an empty public class whose only member is a constructor that does nothing.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.Internal
{
    public class BlockThumbnailHelper
    {
        public BlockThumbnailHelper()
        {
        }
    }
}
