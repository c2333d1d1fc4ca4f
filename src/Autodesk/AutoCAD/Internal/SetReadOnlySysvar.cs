using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Methods that set READONLY sysvars. USE WITH CARE - Restricted usage
    /// 
    /// DON'T USE IF YOU REALLY DON'T HAVE TO.
    /// </summary>    
    [Wrapper("")]
    public partial class SetReadOnlySysvar
    {
        /// <summary>
        /// Sets the LayerManagerState sysvar
        /// 0 = LAYMANAGER Closed
        /// 1 = Butterfly Pin, AutoHide OFF
        /// 2 = LAYMANAGER Docked
        /// 3 = Push Pin, AutoHide ON
        /// </summary>
        public static void SetLayerManagerState(int eState)
        {

            // The cast to short drops the high bits, so out-of-range values wrap; e.g. 65536
            // becomes 0. Only 0 to 3 are documented states.
            LayerManagerSetState((short)eState);
        }
    }
}
