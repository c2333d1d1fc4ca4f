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
        {
            if (m_pReactorImpl == null)
                m_pReactorImpl = ReactorImpl.Create<AcEdUcsReactorImpl>(this);
            return (UcsEventHandler)Delegate.Combine(internalhandler, handler);
        }

        internal UcsEventHandler removeHandler(UcsEventHandler internalhandler, UcsEventHandler handler)
        {
            return (UcsEventHandler)Delegate.Remove(internalhandler, handler);
        }
    }

    public partial class ViewFinalChangeEventManager
    {
        internal unsafe ViewFinalChangeEventHandler addHandler(ViewFinalChangeEventHandler internalhandler, ViewFinalChangeEventHandler handler)
        {
            if (m_reactorImpl == null)
                m_reactorImpl = ReactorImpl.Create<AcEdViewFinalChangeReactorImpl>(this);
            return (ViewFinalChangeEventHandler)Delegate.Combine(internalhandler, handler);
        }

        internal ViewFinalChangeEventHandler removeHandler(ViewFinalChangeEventHandler internalhandler, ViewFinalChangeEventHandler handler)
        {
            return (ViewFinalChangeEventHandler)Delegate.Remove(internalhandler, handler);
        }
    }

    public partial class IPEEventManager
    {
        internal unsafe IPEEventHandler addHandler(IPEEventHandler internalhandler, IPEEventHandler handler)
        {
            if (m_reactorImpl == null)
                m_reactorImpl = ReactorImpl.Create<AcEdIPEReactorImpl>(this);
            return (IPEEventHandler)Delegate.Combine(internalhandler, handler);
        }

        internal IPEEventHandler removeHandler(IPEEventHandler internalhandler, IPEEventHandler handler)
        {
            return (IPEEventHandler)Delegate.Remove(internalhandler, handler);
        }
    }

    public partial class OPMObjectFilterEventManager
    {
        internal unsafe OPMObjectFilterEventHandler addHandler(OPMObjectFilterEventHandler internalhandler, OPMObjectFilterEventHandler handler)
        {
            if (m_reactorImpl == null)
                m_reactorImpl = ReactorImpl.Create<AcEdOPMObjectFilterReactorImpl>(this);
            return (OPMObjectFilterEventHandler)Delegate.Combine(internalhandler, handler);
        }

        internal OPMObjectFilterEventHandler removeHandler(OPMObjectFilterEventHandler internalhandler, OPMObjectFilterEventHandler handler)
        {
            return (OPMObjectFilterEventHandler)Delegate.Remove(internalhandler, handler);
        }

        internal void FireOPMObjectFilterChanged(Guid entityClsid, string entityName)
        {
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
            reactor->isDictionary = isDictionary ? (byte)1 : (byte)0;
            AcDbObjectId watched = new AcDbObjectId { stub = id.OldIdPtr.ToInt64() };
            Module1.acdbWatchObject(&watched, reactor);
            return reactor;
        }

        private unsafe void ReleaseReactors()
        {
            ReactorImpl.Destroy(mpObjectReactor);
            mpObjectReactor = null;
            ReactorImpl.Destroy(mpDictionaryReactor);
            mpDictionaryReactor = null;
        }
    }
}
