using System;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.DatabaseServices;
using static Module1;

namespace Autodesk.AutoCAD.Internal.Reactors
{
    /// <summary>
    /// EventArgs for mText and textString events
    /// </summary>
    public sealed class IPEEventArgs : System.EventArgs
    {
        /// <summary>
        /// Members are listed out of numeric order. The numbers, not the order, identify each
        /// status; e.g. TableCell is 3 and Quit is 0.
        /// </summary>
        public enum IPEExitStatus : int
        {
            MTextCreated  = 1,
            Quit = 0,
            TextStringCreated = 4,
            TextCreated = 2,
            TableCell = 3,
            MTextEdited = 5,
            ExtraTextCreated = 6
        };

        /// <summary>
        /// The parameterless constructor leaves Quit (0) and a null entity.
        /// </summary>
        private IPEExitStatus m_exitStatus;
        private Entity m_entity;

        internal IPEEventArgs(IPEExitStatus exitStatus, Entity ent)
        {
            m_exitStatus = exitStatus;
            m_entity     = ent;
        }

        /// <summary>
        /// Cxor for the IPEEventArgs class.
        /// </summary>
        public IPEEventArgs()
        {

        }
        /// <summary>
        /// Get mTextEvent status codes.
        /// </summary>
        public IPEExitStatus ExitStatus
        {
            get
            {
                return m_exitStatus;
            }            
        }

        /// <summary>
        /// Get the mText or textString entity invovled in the event.
        /// Will be null for Quit and TextCreated event types.
        /// </summary>
        public Entity Entity
        {
            get
            {
                return m_entity;
            }
        }
    }

    /// <summary>
    /// IPE Event Manager 
    /// This corresponds to the editorIPEReactor from AutoCAD
    /// </summary>
    public partial class IPEEventManager
    {
        // Singleton implementation
        private static IPEEventManager m_this = null;

        // the managed interface
        private unsafe AcEdIPEReactorImpl *m_reactorImpl = null;

        /// <summary>
        /// The reactor is left null by construction.
        /// </summary>
        private unsafe IPEEventManager()
        {
            m_reactorImpl = null;
        }
        internal void FireIPEWillStart()
        {
            IPEEventArgs         exitArgs;
            exitArgs = new IPEEventArgs(
                    IPEEventArgs.IPEExitStatus.Quit, null);
            if (m_IPEWillStartEvent != null)
                m_IPEWillStartEvent(this,exitArgs);
        }

        internal void FireIPEEnded(IPEEventArgs.IPEExitStatus exitStatus, Entity ent)
        {
            IPEEventArgs        exitArgs;
            // Status and entity are passed through unchanged from the caller.
            exitArgs = new IPEEventArgs(exitStatus, ent);
            if (m_IPEEndedEvent != null)
                m_IPEEndedEvent(this, exitArgs);
        }

        /// <summary>
        /// Return the unique reactor object.
        /// </summary>
        public static IPEEventManager Instance()
        {
            // Created on the first call and reused after that.
            if (m_this == null) 
            {
                m_this = new IPEEventManager();
            }

            return (m_this);
        }

        /// <summary>
        /// IPEWillStart Event notification delegate.
        /// </summary>
        public event IPEEventHandler IPEWillStart
        {
            add
            {
                // The start and end events keep separate chains.
                m_IPEWillStartEvent = addHandler(m_IPEWillStartEvent, value);
            }
            remove
            {
                m_IPEWillStartEvent = removeHandler(m_IPEWillStartEvent, value);
            }

        }
        /// <summary>
        /// IPEEnded event notification delegate
        /// </summary>
        public event IPEEventHandler IPEEnded
        {
            add
            {
                m_IPEEndedEvent = addHandler(m_IPEEndedEvent, value);
            }
            remove
            {
                m_IPEEndedEvent = removeHandler(m_IPEEndedEvent, value);
            }

        }

        /// <summary>
        /// Invokes the ActEdSetIPEMacroMode ARX call to set the IN PLACE EDITING mode to macro mode.
        /// </summary>        
        public void invokeSetIPEMacroMode(int iMode)
        {
            // iMode is forwarded unchanged, with no range check here.
            acedSetIPEMacroMode(iMode);
        }

        private IPEEventHandler m_IPEWillStartEvent;
        private IPEEventHandler m_IPEEndedEvent;
    }

    /// <summary>
    /// Event Handler for the OPMObjectFilterEventArgs
    /// </summary>
    public sealed class OPMObjectFilterEventArgs : System.EventArgs
    {
        /// <summary>
        /// The parameterless constructor leaves Guid.Empty and a null name.
        /// </summary>
        private System.Guid m_entityClsid;
        private string m_entityName;

        /// <summary>
        /// Values are stored as given; a null name stays null.
        /// </summary>
        internal OPMObjectFilterEventArgs(System.Guid entityClsid, string entityName)
        {
            m_entityClsid = entityClsid;
            m_entityName  = entityName;
        }

        /// <summary>
        /// Constructor for the OPMObjectFilterEventArgs class.
        /// </summary>
        public OPMObjectFilterEventArgs()
        {
            
        }
        /// <summary>
        /// OPM Object Filter event mechanism offers to placed only additional 
        /// objects (entity types) whose custom object property APIs are 
        /// able to handle.
        /// This accessor offers the current setting for the OPM filter -
        /// which is the CLSID of the object that can be placed in the 
        /// OPM and has an implemntation of the ICustomObjProApi and
        /// ICustomObjProSimple.
        /// </summary>
        public System.Guid EntityCLSID
        {
            get
            {
                return m_entityClsid;
            }
        }
        /// <summary>
        /// OPM Object Filter event mechanism offers to placed only additional object types
        /// In addition, for certain commands it would require only entities of a,b, c or only,
        /// like in a block command.
        /// In that case, they are specified by unique CLSIDs. For entities whose CLSID is 
        /// not in the registry - one can imagine entities not expected to be part of the 
        /// newly aqcuired OPM.
        /// This accessor offers the current setting for the OPM filter - which
        /// could be empty.
        /// </summary>
        public string EntityName
        {
            get
            {
                return m_entityName;
            }
        }        
    }
    
    /// <summary>
    /// OPM Object Filter event manager is in fact the low level AcOPMObjectFilterReactor
    /// </summary>
    public partial class OPMObjectFilterEventManager
    {
        // Singleton implementation
        private static OPMObjectFilterEventManager m_this = null;

        // the managed interface
        private unsafe AcEdOPMObjectFilterReactorImpl *m_reactorImpl = null;

        /// <summary>
        /// The reactor is left null by construction.
        /// </summary>
        private unsafe OPMObjectFilterEventManager()
        {
            m_reactorImpl = null;
        }

        /// <summary>
        /// Return the unique reactor object.
        /// </summary>
        public static OPMObjectFilterEventManager Instance()
        {
            // Created on the first call and reused after that.
            if (m_this == null) 
            {
                m_this = new OPMObjectFilterEventManager();                
            }

            return (m_this);
        }

        /// <summary>
        /// OPM Object Filter event notification delegate.
        /// Recipient will be notified if OPM state changed.
        /// Attributes queried from the OPMObjectFilterEventArgs
        /// object reflect only the current state.
        /// </summary>
        public event OPMObjectFilterEventHandler OPMObjectFilterChanged
        {
            add
            {
                m_OPMObjectFilterChangedEvent = addHandler(m_OPMObjectFilterChangedEvent, value);
            }
            remove
            {
                m_OPMObjectFilterChangedEvent = removeHandler(m_OPMObjectFilterChangedEvent, value);
            }

        }

        /// <summary>
        /// Updated only through the event's add and remove accessors.
        /// </summary>
        private OPMObjectFilterEventHandler m_OPMObjectFilterChangedEvent;
    }
}
