/*
 * Carries workspace and ribbon notifications from native callers to managed subscribers through
 * the single CuiEventManager returned by Instance(). Each internal Fire method builds an argument
 * object from a workspace name and id, and invokes its event only when a handler is attached. The
 * ribbon-save notification is the one two-way path: it returns whatever XML the handlers left on
 * the WorkspaceEventArgs. The public parameterless argument constructors leave every property
 * null.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.Internal
{
	namespace Reactors
	{
		#region CuiLoadEventArgs
		public sealed class CuiLoadEventArgs : EventArgs
		{
			#region private variables
			private string msWorkspaceName;
			private string msWorkspaceId;

			#endregion
			#region Constructors

			/// <summary>
			/// Only internal code can fill in the name and id; the public constructor leaves both
			/// null.
			/// </summary>
			internal CuiLoadEventArgs(string sWorkspaceName, string sWorkspaceId)
			{
				msWorkspaceName = sWorkspaceName;
				msWorkspaceId = sWorkspaceId;
			}

			public CuiLoadEventArgs()
			{
			}

			#endregion

			#region Public Properties

            public String CurrentWorkspaceName { get { return msWorkspaceName; } }
            public String CurrentWorkspaceId { get { return msWorkspaceId; } }

			#endregion Public Properties
		}
		#endregion CuiEventArgs

		#region WorkspaceEventArgs
		/// <summary>
		/// Name and Id are fixed at construction. Xml is the only settable property and is how
		/// ribbon-save handlers pass data back to FireWorkspaceRibbonSave.
		/// </summary>
		public sealed class WorkspaceEventArgs : EventArgs
		{
			#region private variables
			private string msName;
			private string msID;
			private string msXml;

			#endregion
			#region Constructors

			internal WorkspaceEventArgs(string sName, string sID)
			{
				msName = sName;
				msID = sID;
			}

			public WorkspaceEventArgs()
			{
			}

			#endregion

			#region Public Properties

			public String Name { get { return msName; } }
			public String Id { get { return msID; } }
			public String Xml { get { return msXml; } set { msXml = value; } }

			#endregion Public Properties
		}
		#endregion WorkspaceEventArgs

		#region CuiEventManager
		public class CuiEventManager
		{
			#region private variables
			/// <summary>
			/// Created on the first Instance() call and reused afterwards. The private constructor
			/// leaves Instance() as the only source of a manager.
			/// </summary>
			static CuiEventManager m_this = null;

			WorkspaceRestoreEventHandler					m_WorkspaceRestoreEvent;
			WorkspaceRibbonSaveEventHandler					m_WorkspaceRibbonSaveEvent;
			WorkspaceRibbonSavedEventHandler				m_WorkspaceRibbonSavedEvent;
			LoadRibbonEventHandler							m_LoadRibbonEvent;

			#endregion
			#region Internal methods

			internal void FireWorkspaceRestore(string sName, string sID)
			{
				if( m_WorkspaceRestoreEvent != null )
				{
					WorkspaceEventArgs e = new WorkspaceEventArgs(sName, sID);
					m_WorkspaceRestoreEvent(this, e);
				}
			}

			/// <summary>
			/// Every attached handler runs in turn on the same args, so a later handler sees, and
			/// may overwrite, the Xml an earlier one set, and the last value is returned. For
			/// example, handlers that set "a" and then "b" yield "b". If no handler sets Xml, the
			/// result is null, just as it is when there are no handlers.
			/// </summary>
			internal string FireWorkspaceRibbonSave(string sName, string sID)
			{
				if( m_WorkspaceRibbonSaveEvent != null )
				{
					WorkspaceEventArgs e = new WorkspaceEventArgs(sName, sID);
					m_WorkspaceRibbonSaveEvent(this, e);
					return e.Xml;
				}
				return null;
			}

			internal void FireWorkspaceRibbonSaved(string sName, string sID)
			{
				if (m_WorkspaceRibbonSavedEvent != null)
				{
					WorkspaceEventArgs e = new WorkspaceEventArgs(sName, sID);
					m_WorkspaceRibbonSavedEvent(this, e);
				}
			}

			/// <summary>
			/// Uses CuiLoadEventArgs, which exposes the same two values as CurrentWorkspaceName and
			/// CurrentWorkspaceId.
			/// </summary>
			internal void FireLoadRibbon(string sName, string sID)
			{
				if (m_LoadRibbonEvent != null)
				{
					CuiLoadEventArgs e = new CuiLoadEventArgs(sName, sID);
					m_LoadRibbonEvent(this, e);
				}
			}

			#endregion
			#region Constructors
			private CuiEventManager()
			{
			}
			#endregion

			#region Workspace events

			/// <summary>
			/// The custom accessors keep the delegate in a private field so the Fire methods can
			/// test and invoke it. Removing a handler that is not present leaves the list
			/// unchanged, and removing the last one sets the field back to null.
			/// </summary>
			public event WorkspaceRestoreEventHandler WorkspaceRestore
			{
				add
				{
					m_WorkspaceRestoreEvent = (WorkspaceRestoreEventHandler)Delegate.Combine( m_WorkspaceRestoreEvent, value );
				}
				remove
				{
					m_WorkspaceRestoreEvent = (WorkspaceRestoreEventHandler)Delegate.Remove( m_WorkspaceRestoreEvent, value );
				}
			}
			public event WorkspaceRibbonSaveEventHandler WorkspaceRibbonSave
			{
				add
				{
					m_WorkspaceRibbonSaveEvent = (WorkspaceRibbonSaveEventHandler)Delegate.Combine( m_WorkspaceRibbonSaveEvent, value );
				}
				remove
				{
					m_WorkspaceRibbonSaveEvent = (WorkspaceRibbonSaveEventHandler)Delegate.Remove( m_WorkspaceRibbonSaveEvent, value );
				}
			}
			public event WorkspaceRibbonSavedEventHandler WorkspaceRibbonSaved
			{
				add
				{
					m_WorkspaceRibbonSavedEvent = (WorkspaceRibbonSavedEventHandler)Delegate.Combine(m_WorkspaceRibbonSavedEvent, value);
				}
				remove
				{
					m_WorkspaceRibbonSavedEvent = (WorkspaceRibbonSavedEventHandler)Delegate.Remove(m_WorkspaceRibbonSavedEvent, value);
				}
			}

			public event LoadRibbonEventHandler LoadRibbon
			{
				add
				{
					m_LoadRibbonEvent = (LoadRibbonEventHandler)Delegate.Combine(m_LoadRibbonEvent, value);
				}
				remove
				{
					m_LoadRibbonEvent = (LoadRibbonEventHandler)Delegate.Remove(m_LoadRibbonEvent, value);
				}
			}

			#endregion

			#region Manager-only methods

			/// <summary>
			/// Creates the single manager lazily on the first call and returns the same object
			/// afterwards.
			/// </summary>
			public static CuiEventManager Instance()
			{
				if (m_this == null) m_this = new CuiEventManager();
				return m_this;
			}

			#endregion
		}
		#endregion CuiEventManager
	}
}
