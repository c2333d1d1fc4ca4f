using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
    public partial class ObjectDiffEventArgs
    {
        /// <summary>
        /// The handle is read from the caller's 64-bit value when the args are built.
        /// </summary>
        internal unsafe ObjectDiffEventArgs(int drawingId, ulong* handle, int changeType)
        {
            m_drawingId = drawingId;
            m_Handle = new Handle((long)*handle);
            m_changeType = changeType;
        }
    }
}
