/*
 * Event managers here connect managed events to native reactors, and each reactor holds a GC
 * handle back to its manager. The UCS, view, in-place editor and property filter managers make
 * their reactor through ReactorImpl.AddHandler when the first handler is added, and keep it after
 * handlers are removed. The visual style manager makes both its reactors when it is constructed.
 * The dictionary manager makes one reactor per watched id, and a flag on each chooses whether a
 * modification raises the object event or the dictionary event. Each release routine destroys its
 * reactors and nulls the fields, so a repeated call finds null and does nothing.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal.Reactors
{
    public partial class UcsEventManager
    {
        /// <summary>
        /// The native reactor is made the first time a handler is added.
        /// </summary>
        internal unsafe UcsEventHandler addHandler(UcsEventHandler internalhandler, UcsEventHandler handler)
            => ReactorImpl.AddHandler(ref m_pReactorImpl, this, internalhandler, handler);

        /// <summary>
        /// Only the delegate shrinks: the reactor made by addHandler stays registered, and removing
        /// the last handler returns null.
        /// </summary>
        internal UcsEventHandler removeHandler(UcsEventHandler internalhandler, UcsEventHandler handler)
            => (UcsEventHandler)Delegate.Remove(internalhandler, handler);
    }

    public partial class ViewFinalChangeEventManager
    {
        internal unsafe ViewFinalChangeEventHandler addHandler(ViewFinalChangeEventHandler internalhandler, ViewFinalChangeEventHandler handler)
            => ReactorImpl.AddHandler(ref m_reactorImpl, this, internalhandler, handler);

        internal ViewFinalChangeEventHandler removeHandler(ViewFinalChangeEventHandler internalhandler, ViewFinalChangeEventHandler handler)
            => (ViewFinalChangeEventHandler)Delegate.Remove(internalhandler, handler);
    }

    public partial class IPEEventManager
    {
        internal unsafe IPEEventHandler addHandler(IPEEventHandler internalhandler, IPEEventHandler handler)
            => ReactorImpl.AddHandler(ref m_reactorImpl, this, internalhandler, handler);

        internal IPEEventHandler removeHandler(IPEEventHandler internalhandler, IPEEventHandler handler)
            => (IPEEventHandler)Delegate.Remove(internalhandler, handler);
    }

    public partial class OPMObjectFilterEventManager
    {
        internal unsafe OPMObjectFilterEventHandler addHandler(OPMObjectFilterEventHandler internalhandler, OPMObjectFilterEventHandler handler)
            => ReactorImpl.AddHandler(ref m_reactorImpl, this, internalhandler, handler);

        internal OPMObjectFilterEventHandler removeHandler(OPMObjectFilterEventHandler internalhandler, OPMObjectFilterEventHandler handler)
            => (OPMObjectFilterEventHandler)Delegate.Remove(internalhandler, handler);

        internal void FireOPMObjectFilterChanged(Guid entityClsid, string entityName)
        {
            // Nothing is raised without a subscriber; entityName arrives null when the native
            // reactor passed no name.
            if (m_OPMObjectFilterChangedEvent != null)
                m_OPMObjectFilterChangedEvent(this, new OPMObjectFilterEventArgs(entityClsid, entityName));
        }
    }

    public partial class VisualStyleEventManager
    {
        /// <summary>
        /// Both native reactors are made with the manager, so handlers can be added at once.
        /// </summary>
        private unsafe VisualStyleEventManager()
        {
            // Each Create allocates a block, writes a GC handle to this manager into its first
            // eight bytes and registers the block with the host.
            mpVSObjectReactor = ReactorImpl.Create<AcVsESWObjectReactor>(this);
            mpVSDictionaryReactor = ReactorImpl.Create<AcVsESWDictionaryReactor>(this);
        }

        private unsafe void DestroyReactors()
        {
            ReactorImpl.Destroy(mpVSObjectReactor);
            mpVSObjectReactor = null;
            ReactorImpl.Destroy(mpVSDictionaryReactor);
            mpVSDictionaryReactor = null;
        }
    }

    public partial class DictionaryEventManager
    {
        /// <summary>
        /// A manager with no reactors: its events cannot be subscribed to.
        /// </summary>
        public DictionaryEventManager()
        {
        }

        /// <summary>
        /// Watches the object objectId and the dictionary dictionaryId through two native reactors.
        /// </summary>
        public unsafe DictionaryEventManager(ObjectId objectId, ObjectId dictionaryId)
        {
            mpObjectReactor = CreateReactor(objectId, false);
            mpDictionaryReactor = CreateReactor(dictionaryId, true);
        }

        private unsafe AcMgdDictionaryReactor* CreateReactor(ObjectId id, bool isDictionary)
        {
            AcMgdDictionaryReactor* reactor = ReactorImpl.Create<AcMgdDictionaryReactor>(this);
            // modified() reads this flag: 1 raises FireDictionaryModifiedEvent, 0 raises
            // FireObjectModifiedEvent.
            reactor->isDictionary = isDictionary ? (byte)1 : (byte)0;
            // The native id is rebuilt from the ObjectId's raw 64-bit value. acdbWatchObject then
            // ties this reactor to that object, on top of the host registration that Create
            // already made.
            AcDbObjectId watched = new AcDbObjectId { stub = id.OldIdPtr.ToInt64() };
            Module1.acdbWatchObject(&watched, reactor);
            return reactor;
        }

        private unsafe void ReleaseReactors()
        {
            // After the parameterless constructor both fields are null, and Destroy skips them.
            ReactorImpl.Destroy(mpObjectReactor);
            mpObjectReactor = null;
            ReactorImpl.Destroy(mpDictionaryReactor);
            mpDictionaryReactor = null;
        }
    }
}
