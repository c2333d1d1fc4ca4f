/*
 * Holds a static pointer to the native view-transition services, fetched from Module1 when the
 * type initializes; the private constructor blocks instances.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    #region AcViewTransitionServices

    public class MgdAcViewTransitions
    {
        #region private variables

        static unsafe AcViewTransitionServices* m_pServices = Module1.getAcViewTransitionServices();

        #endregion

        private MgdAcViewTransitions()
        {
        }
    }
    #endregion
}
