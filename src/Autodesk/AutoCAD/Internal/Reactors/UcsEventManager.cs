using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Internal.Reactors
{
    /// <summary>
    /// UcsEventArgs class to be passed as an argument to the UcsChanged and DynamicOriginUpdated events.
    /// </summary>
    public sealed class UcsEventArgs : EventArgs
    {
        private Matrix3d m_value;

        /// <summary>
        /// Carries the matrix. The public parameterless constructor leaves m_value at its default,
        /// all zeros.
        /// </summary>
        internal UcsEventArgs(Matrix3d value)
        {
            m_value = value;
        }

        /// <summary>
        /// UscEventArgs constructor
        /// </summary>
        public UcsEventArgs(){}

        /// <summary>
        /// Get the Matrix3d value
        /// </summary>
        public Matrix3d Matrix3dValue
        {
            get
            {
                return m_value;
            }
        }

    }

    /// <summary>
    /// Ucs Event manager class.
    /// Represents the UCS event mechanism.
    /// Events:
    /// UCS CHANGING, UCS CHANGED & UCS DynamicOriginUpdate
    /// </summary>    
    public partial class UcsEventManager
    {
        // Singleton implementation
        private static UcsEventManager m_sInstance = null;

        //Low level acEdUcs raeactor Impl
        private unsafe AcEdUcsReactorImpl *m_pReactorImpl = null;

        /// <summary>
        /// Get a handle to the UcsEventManager
        /// </summary>        
        public static UcsEventManager instance()
        {
            // Created on the first call and reused after that.
            if (null == m_sInstance)
            {
                m_sInstance = new UcsEventManager();
            }
            return m_sInstance;
        }

        /// <summary>
        /// UcsChanging Event handler notification delegate.
        /// Privided to support lagacy behavior
        /// </summary>
        public event UcsEventHandler UcsWillChange
        {
            add
            {
                m_ucsWillChangeEvent = addHandler(m_ucsWillChangeEvent, value);
            }
            remove
            {
                m_ucsWillChangeEvent = removeHandler(m_ucsWillChangeEvent, value);
            }
        }
        /// <summary>
        /// UcsChanged Event handler notification delegate
        /// </summary>
        public event UcsEventHandler UcsChanged
        {
            add
            {
                m_ucsChangedEvent = addHandler(m_ucsChangedEvent, value);
            }
            remove
            {
                m_ucsChangedEvent = removeHandler(m_ucsChangedEvent, value);
            }
        }

        /// <summary>
        /// DynamicOriginUpdate Event handler notification delegate
        /// </summary>
        public event UcsEventHandler DynamicOriginUpdate
        {
            add
            {
                m_ucsDynamicOriginEvent = addHandler(m_ucsDynamicOriginEvent, value);
            }
            remove
            {
                m_ucsDynamicOriginEvent = removeHandler(m_ucsDynamicOriginEvent, value);
            }
        }

        internal void triggerUcsChanged(Matrix3d ucs)
        {
            UcsEventArgs value = new UcsEventArgs(ucs);
            if (m_ucsChangedEvent != null)
                m_ucsChangedEvent(this, value);
        }

        internal void triggerUcsChangeWasDynamicOriginUpdate(Matrix3d ucs)
        {
            UcsEventArgs value = new UcsEventArgs(ucs);
            if (m_ucsDynamicOriginEvent != null)
                m_ucsDynamicOriginEvent(this, value);
        }
        
        // Private members
        private unsafe UcsEventManager()
        {
            //
            // We do not instantiate the low level acedUcsReactors for no reason.
            // We will do so when the Managed interface is really used
            //
            m_pReactorImpl = null;
        }
        /// <summary>
        /// Each event keeps its own chain, so a handler attached to one event never runs for the
        /// others.
        /// </summary>
        private UcsEventHandler m_ucsWillChangeEvent;
        private UcsEventHandler m_ucsChangedEvent;
        private UcsEventHandler m_ucsDynamicOriginEvent;
    }
}
