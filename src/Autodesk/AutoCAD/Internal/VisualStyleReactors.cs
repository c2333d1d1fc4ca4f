/*
 * Two singleton managers relay native notifications to managed handlers. VisualStyleEventManager
 * ties each of its two events to a native reactor pointer: while that pointer is null, add and
 * remove leave the handler list as it is, so a subscription made then is not kept. Its addHandler
 * and removeHandler overloads apply the same rule to caller-supplied delegates. Disposing it with
 * disposing true calls DestroyReactors. ApplicationEventManager raises main-window moved and sized
 * events, with empty EventArgs, when its internal Fire methods are called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
	namespace Reactors
	{
		#region VisualStyleEventManager
		public partial class VisualStyleEventManager : IDisposable
		{
			#region private variables

			private static VisualStyleEventManager mThis;
			/// <summary>
			/// These native reactors back the object and dictionary events. A null pointer disables
			/// subscribing to the matching event.
			/// </summary>
			private unsafe AcVsESWObjectReactor * mpVSObjectReactor;
			private unsafe AcVsESWDictionaryReactor * mpVSDictionaryReactor;
            /// <summary>
            /// Handlers of these types receive only the manager, with no event args.
            /// </summary>
            private VsESWObjectEventHandler mVisualStyleObjectEvent;
            private VsESWDictionaryEventHandler mVisualStyleDictionaryEvent;
			#endregion

			#region internal methods

			/// <summary>
			/// Calls the object-event handlers with this manager as the only argument. It does
			/// nothing when none are stored, which includes the case where subscribing was blocked
			/// by a null reactor.
			/// </summary>
			internal void FireVisualStyleObjectEvent()
			{
				if( mVisualStyleObjectEvent != null ) mVisualStyleObjectEvent(this);
			}

			internal void FireVisualStyleDictionaryEvent()
			{
				if( mVisualStyleDictionaryEvent != null ) mVisualStyleDictionaryEvent(this);
			}
			#endregion

			#region VisualStyle events

			public unsafe event VsESWObjectEventHandler VisualStyleObjectEvent
			{
				add
				{
					// The pointer is checked at the moment of subscribing. A handler added while
					// it is null is not stored, and setting the pointer later does not bring that
					// handler back.
					mVisualStyleObjectEvent = (null == mpVSObjectReactor ? mVisualStyleObjectEvent : (VsESWObjectEventHandler)Delegate.Combine( mVisualStyleObjectEvent, value ) );
				}
				remove
				{
					// Removal follows the same rule, so a handler added while the reactor existed
					// stays attached if the pointer is null when it is removed.
					mVisualStyleObjectEvent = (null == mpVSObjectReactor ? mVisualStyleObjectEvent : (VsESWObjectEventHandler)Delegate.Remove( mVisualStyleObjectEvent, value ) );
				}
			}

			public unsafe event VsESWDictionaryEventHandler VisualStyleDictionaryEvent
			{
				add
				{
					mVisualStyleDictionaryEvent = (null == mpVSDictionaryReactor ? mVisualStyleDictionaryEvent : (VsESWDictionaryEventHandler)Delegate.Combine( mVisualStyleDictionaryEvent, value ) );
				}
				remove
				{
					mVisualStyleDictionaryEvent = (null == mpVSDictionaryReactor ? mVisualStyleDictionaryEvent : (VsESWDictionaryEventHandler)Delegate.Remove( mVisualStyleDictionaryEvent, value ) );
				}
			}

			#endregion
			
			#region Manager-only methods

			/// <summary>
			/// Returns a combined delegate without touching any field, so the caller must store the
			/// result. When the dictionary reactor is null, the first argument comes back
			/// unchanged. The overload is chosen by delegate type, and each overload checks its own
			/// reactor.
			/// </summary>
			internal unsafe VsESWDictionaryEventHandler addHandler(
				VsESWDictionaryEventHandler internalhandler,
				VsESWDictionaryEventHandler handler )
			{
				return (null == mpVSDictionaryReactor ? internalhandler : (VsESWDictionaryEventHandler)Delegate.Combine( internalhandler, handler ));
			}

			internal unsafe VsESWObjectEventHandler addHandler(
				VsESWObjectEventHandler internalhandler,
				VsESWObjectEventHandler handler )
			{
				return (null == mpVSObjectReactor ? internalhandler : (VsESWObjectEventHandler)Delegate.Combine( internalhandler, handler ));
			}

			internal unsafe VsESWDictionaryEventHandler removeHandler(
				VsESWDictionaryEventHandler internalhandler,
				VsESWDictionaryEventHandler handler )
			{
				return (null == mpVSDictionaryReactor ? internalhandler : (VsESWDictionaryEventHandler)Delegate.Remove( internalhandler, handler ));
			}

			/// <summary>
			/// Mirrors the add overloads. When the last handler is removed, Delegate.Remove returns
			/// null.
			/// </summary>
			internal unsafe VsESWObjectEventHandler removeHandler(
				VsESWObjectEventHandler internalhandler,
				VsESWObjectEventHandler handler )
			{
				return (null == mpVSObjectReactor ? internalhandler : (VsESWObjectEventHandler)Delegate.Remove( internalhandler, handler ));
			}

			/// <summary>
			/// Creates the manager on the first call and returns the same object afterwards.
			/// </summary>
			public static VisualStyleEventManager Instance()
			{
				if (null == mThis)
				{
					mThis = new VisualStyleEventManager();
				}
				return mThis;
			}
			#endregion

			#region Dispose code

			#region IDisposable Members

			/// <summary>
			/// Only the disposing path destroys the reactors; a call with false does nothing here.
			/// </summary>
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					DestroyReactors();
				}
			}

			/// <summary>
			/// Runs the disposing cleanup, then tells the runtime not to finalize this object.
			/// </summary>
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			#endregion
			#endregion
		}
		#endregion VisualStyleEventManager

		#region ApplicationEventManager

		public class ApplicationEventManager
		{
			#region private variables

			private static ApplicationEventManager m_this = null;
			private ApplicationMainWindowMovedEventHandler m_ApplicationMainWindowMovedEvent;
			private ApplicationMainWindowSizedEventHandler m_ApplicationMainWindowSizedEvent;

			#endregion
			#region Constructors
			private ApplicationEventManager()
			{
			}

			#endregion

			#region Events

			public event ApplicationMainWindowMovedEventHandler ApplicationMainWindowMoved
			{
				add
				{
					m_ApplicationMainWindowMovedEvent = (ApplicationMainWindowMovedEventHandler)Delegate.Combine( m_ApplicationMainWindowMovedEvent, value );
				}
				remove
				{
					m_ApplicationMainWindowMovedEvent = (ApplicationMainWindowMovedEventHandler)Delegate.Remove( m_ApplicationMainWindowMovedEvent, value );
				}
			}
			public event ApplicationMainWindowSizedEventHandler ApplicationMainWindowSized
			{
				add
				{
					m_ApplicationMainWindowSizedEvent = (ApplicationMainWindowSizedEventHandler)Delegate.Combine( m_ApplicationMainWindowSizedEvent, value );
				}
				remove
				{
					m_ApplicationMainWindowSizedEvent = (ApplicationMainWindowSizedEventHandler)Delegate.Remove( m_ApplicationMainWindowSizedEvent, value );
				}
			}

			#endregion

			#region Manager-only methods

			/// <summary>
			/// Builds EventArgs only when handlers exist. The sender passed to handlers is the
			/// manager, not the window.
			/// </summary>
			internal void FireApplicationMainWindowMoved()
			{
				if( m_ApplicationMainWindowMovedEvent != null )
				{
					EventArgs e = new EventArgs();
					m_ApplicationMainWindowMovedEvent( this, e );
				}
			}

			internal void FireApplicationMainWindowSized()
			{
				if( m_ApplicationMainWindowSizedEvent != null )
				{
					EventArgs e = new EventArgs();
					m_ApplicationMainWindowSizedEvent( this, e );
				}
			}

			/// <summary>
			/// Creates the manager on the first call and returns the same object afterwards.
			/// </summary>
			public static ApplicationEventManager Instance()
			{
				if( m_this == null ) m_this = new ApplicationEventManager();
				return m_this;
			}

			#endregion
		}
		#endregion ApplicationEventManager
	}
}
