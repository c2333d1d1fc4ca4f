using System;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// ObjectDiffEvent args to be passed on to the ObjectDiff events.
    /// </summary>
    public partial class ObjectDiffEventArgs : System.EventArgs
    {          
        /// <summary>
        /// Set only through a constructor; the parameterless state leaves a default Handle and zero
        /// ids.
        /// </summary>
        Handle      m_Handle;
        int      m_drawingId;
        int      m_changeType;
                
        /// <summary>
        /// Return Object Handle that is different.
        /// </summary>
        public Handle ObjHandle
        {
            get
            {
                return m_Handle;
            }            
        }
        /// <summary>
        /// Return the current drawing id - it can be used
        /// to decide which copy of the drawing raised the event.
        /// </summary>
        public int DrawingId
        {
            // Lets a handler tell which of the compared drawings raised the event.
            get
            {
                return m_drawingId;
            }
        }
        /// <summary>
        /// Return ChangeType for that object Handle
        /// </summary>
        public int ChangeType
        {
            // A raw int with no enum; its meaning is defined by the caller that raises the event.
            get
            {
                return m_changeType;
            }
        }
    }

    /// <summary>
    /// Drawing Compare class exposing notifications for 
    /// Drawing Differeces.
    /// </summary>
    public class DrawingCompare
    {
        /// <summary>
        /// Call this in the handle event when clients register for
        /// a notfication -DiffDetected.
        /// </summary>
        /// <param name="drawingId"></param>
        /// <param name="handle"></param>
        /// <param name="changeType"></param>
        public unsafe void OnDiffDetected(int drawingId, ulong * handle, int changeType)
        {
            // The handle pointer goes straight into the args constructor, so it must stay valid
            // until that constructor returns.
            ObjectDiffEventArgs value = new ObjectDiffEventArgs(
            drawingId,
            handle, changeType);
            if (m_ObjectDiffEvent != null)
                m_ObjectDiffEvent(this, value);
        }

        /// <summary>
        /// Event for the clients to register with.
        /// </summary>
        public event ObjectDiffEventHandler ObjectDiffEvent
        {
            add
            {
                // + on delegates is Delegate.Combine. Subtracting a handler that was never added
                // leaves the chain unchanged, and removing the last handler leaves null.
                m_ObjectDiffEvent = m_ObjectDiffEvent + value;
            }
            remove
            {
                m_ObjectDiffEvent = m_ObjectDiffEvent - value;
            }
        }

        /// <summary>
        /// A public field, so callers can also assign or invoke it directly without going through
        /// the event accessors.
        /// </summary>
        public ObjectDiffEventHandler m_ObjectDiffEvent;
    }
}
