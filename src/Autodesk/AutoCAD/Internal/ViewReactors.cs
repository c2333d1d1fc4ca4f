/*
 * Publishes view and viewport notifications to managed code through the single
 * ViewFinalChangeEventManager returned by Instance(). Three events are backed by private delegate
 * fields that are updated through addHandler and removeHandler. Each internal Fire method wraps a
 * coordinate pair in a ViewChangeEventArgs and raises its event if anyone has subscribed. The
 * final-change and cycle notifications carry the fixed pairs (-1, 0) and (-2, 0) in UsedX and
 * UsedY, while the viewport-changed notification passes the caller's x and y straight through.
 */
using System;

namespace Autodesk.AutoCAD.Internal
{
    namespace Reactors
    {
        public sealed class ViewChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Only internal code can set the pair; the public constructor leaves both values at 0.
            /// </summary>
            internal ViewChangeEventArgs(int mX, int mY)
            {
                m_x = mX;
                m_y = mY;
            }

            public ViewChangeEventArgs() { }

            public int UsedX { get { return m_x; } }
            public int UsedY { get { return m_y; } }

            private int m_x;
            private int m_y;
        }

        public partial class ViewFinalChangeEventManager
        {
            // Events.

            public event ViewFinalChangeEventHandler SendViewFinalChange
            {
                // Subscribing stores whatever addHandler returns, and unsubscribing stores
                // whatever removeHandler returns. All three events follow this pattern.
                add
                {
                    m_SendViewFinalChangeEvent = addHandler(
                       m_SendViewFinalChangeEvent, value
                    );
                }
                remove
                {
                    m_SendViewFinalChangeEvent = removeHandler(
                       m_SendViewFinalChangeEvent, value
                    );
                }
            }

            public event ViewFinalChangeEventHandler SendViewportChanged
            {
                add
                {
                    m_SendViewportChangedEvent = addHandler(
                       m_SendViewportChangedEvent, value
                    );
                }
                remove
                {
                    m_SendViewportChangedEvent = removeHandler(
                       m_SendViewportChangedEvent, value
                    );
                }
            }

            public event ViewFinalChangeEventHandler SendViewportCycled
            {
                add
                {
                    m_SendViewportCycledEvent = addHandler(
                       m_SendViewportCycledEvent, value
                    );
                }
                remove
                {
                    m_SendViewportCycledEvent = removeHandler(
                       m_SendViewportCycledEvent, value
                    );
                }
            }
            // Internal manager-only methods.

            static ViewFinalChangeEventManager m_this = null;

            unsafe AcEdViewFinalChangeReactorImpl* m_reactorImpl;

            private ViewFinalChangeEventHandler m_SendViewFinalChangeEvent;
            private ViewFinalChangeEventHandler m_SendViewportChangedEvent;
            private ViewFinalChangeEventHandler m_SendViewportCycledEvent;

            private unsafe ViewFinalChangeEventManager()
            {
                m_reactorImpl = null;
            }

            internal void FireSendViewFinalChange()
            {
                // The args are built even when no handler is attached. Subscribers always receive
                // UsedX -1 and UsedY 0.
                ViewChangeEventArgs e = new ViewChangeEventArgs(-1, 0);
                if (m_SendViewFinalChangeEvent != null)
                    m_SendViewFinalChangeEvent(this, e);
            }

            /// <summary>
            /// This is the only event whose args carry caller-supplied values; x and y reach
            /// subscribers unchanged as UsedX and UsedY.
            /// </summary>
            internal void FireSendViewportChanged(int x, int y)
            {
                ViewChangeEventArgs e = new ViewChangeEventArgs(x, y);
                if (m_SendViewportChangedEvent != null)
                    m_SendViewportChangedEvent(this, e);
            }

            internal void FireSendViewportCycled()
            {
                // Sends UsedX -2 and UsedY 0, which differ from the -1 of FireSendViewFinalChange,
                // so a handler shared by both events can tell them apart by UsedX.
                ViewChangeEventArgs e = new ViewChangeEventArgs(-2, 0);
                if (m_SendViewportCycledEvent != null)
                    m_SendViewportCycledEvent(this, e);
            }

            /// <summary>
            /// Creates the manager on the first call and returns the same object on every later
            /// call.
            /// </summary>
            public static ViewFinalChangeEventManager Instance()
            {
                if (m_this == null)
                    m_this = new ViewFinalChangeEventManager();
                return m_this;
            }
        }
    }
}
