/*
 * Manages two managed events, ObjectModified and DictionaryModified, each tied to its own native
 * dictionary reactor pointer. Subscribing or unsubscribing throws unless the matching pointer is
 * set. The Fire methods raise an event only while its reactor is set and it has listeners. Dispose
 * releases the reactors through ReleaseReactors and suppresses finalization.
 */
using System;    

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.Internal.Reactors;  
    

namespace Autodesk.AutoCAD.Internal.Reactors
{
    public partial class DictionaryEventManager : IDisposable
    {
        /// <summary>
        /// 
        /// Overloaded Dispose function.
        /// 
        /// Clean up unmanaged objects in an explicit call of
        /// non-derived classes which implement IDisposable
        /// 
        /// </summary>         
        protected virtual void Dispose(bool bDisposing)
        {
            // ReleaseReactors runs only on an explicit Dispose; a call with false does nothing
            // here.
            if (bDisposing)
            {                
                ReleaseReactors();
            }
        }

        /// <summary>
        /// Explicit Dispose called by the user
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to finalize this object once the reactors were
            // released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raises the ObjectModified event when the object reactor is set.
        /// </summary>
        internal unsafe void FireObjectModifiedEvent()
        {
            // A null reactor pointer suppresses the event even if handlers are still attached.
            if (mpObjectReactor != null)
            {
                if (mDbObjectModifiedEvent != null)
                {
                    // Sends EventArgs.Empty, so listeners learn only that the object changed, not
                    // what changed.
                    mDbObjectModifiedEvent(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raises the DictionaryModified event when the dictionary reactor is set.
        /// </summary>
        internal unsafe void FireDictionaryModifiedEvent()
        {            
            // Same rule for the dictionary reactor and its handlers.
            if (mpDictionaryReactor != null)
            {
                if (mDbDictionaryModifiedEvent != null)
                {
                    mDbDictionaryModifiedEvent(this, System.EventArgs.Empty);
                }
            }
        }
         
        internal System.EventHandler addHandler(System.EventHandler internalhandler,
                    System.EventHandler handler)
        {
            // Delegate.Combine returns the other argument when one is null, so the first handler
            // added to an empty list becomes the whole list.
            return (System.EventHandler)System.Delegate.Combine(internalhandler, handler);
        }
        internal System.EventHandler removeHandler(System.EventHandler internalhandler,
                    System.EventHandler handler)
        {
            // Delegate.Remove drops the last matching occurrence. Removing a handler that isn't
            // present returns the list unchanged, and removing the only one yields null.
            return (System.EventHandler)System.Delegate.Remove(internalhandler, handler);
        }

        #region Public Properties

        public bool Enabled
        {
            get
            {
                return mbEnabled;
            }
        }

        public unsafe event System.EventHandler ObjectModified
        {
            add
            {
                if (mpObjectReactor == null)
                {
                    // Subscribing before the object reactor exists is an error, so callers must
                    // set up the reactor first.
                    throw new System.InvalidOperationException(
                        "Object Reactor is not initialized");
                }
                mDbObjectModifiedEvent = (System.EventHandler)System.Delegate.Combine(
                        mDbObjectModifiedEvent, value);
            }
            remove
            {
                if (mpObjectReactor == null)
                {
                    throw new System.InvalidOperationException(
                        "Object Reactor is not initialized");
                }
                // Removal is guarded the same way as adding and also throws while the reactor
                // pointer is null.
                mDbObjectModifiedEvent = (System.EventHandler)System.Delegate.Remove(
                        mDbObjectModifiedEvent, value);
            }
        }

        public unsafe event System.EventHandler DictionaryModified
        {
            add
            {
                if (mpDictionaryReactor == null)
                {
                    // The dictionary event follows the same rule with its own reactor pointer.
                    throw new System.InvalidOperationException(
                        "Dictionary Reactor is not initialized");
                }
                mDbDictionaryModifiedEvent = (System.EventHandler)System.Delegate.Combine(
                        mDbDictionaryModifiedEvent, value);
            }
            remove
            {
                if (mpDictionaryReactor == null)
                {
                    throw new System.InvalidOperationException(
                        "Dictionary Reactor is not initialized");
                }
                mDbDictionaryModifiedEvent = (System.EventHandler)System.Delegate.Remove(
                        mDbDictionaryModifiedEvent, value);
            }
        }
        #endregion

        #region Private Data Members
        private unsafe AcMgdDictionaryReactor *
        mpObjectReactor;
        
        private unsafe AcMgdDictionaryReactor *
        mpDictionaryReactor;
        
        private System.EventHandler mDbObjectModifiedEvent;
        /// <summary>
        /// Both backing delegates stay null until the first subscription; the Fire methods test for
        /// null before invoking.
        /// </summary>
        private System.EventHandler mDbDictionaryModifiedEvent;
        private bool
        mbEnabled;
        #endregion

    }
}
