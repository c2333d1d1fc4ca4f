/*
 * Offers one lazily created instance with two services. The first checks, through two native
 * calls, whether the CIP is running. The second is a lookup that turns a fixed set of nineteen
 * ACCIP macro identifiers into the short names used for them. The lookup is a chain of exact
 * comparisons, so supporting another identifier means adding another branch.
 */
using System;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Class that wraps the internal CipUtils class
    /// </summary>
    public class CipUtils
    {
        // Singleton instance
        private static CipUtils m_sInstance = null;

        /// <summary>
        /// Private so that Instance is the only way to obtain an object.
        /// </summary>
        private CipUtils()
        {
        }

        /// <summary>
        /// Returns the CipUtils object.
        /// </summary>
        public static CipUtils Instance()
        {
            // Created on the first call and returned unchanged on every later call.
            if (null == m_sInstance)
            {
                m_sInstance = new CipUtils();
            }
            return m_sInstance;
        }

        /// <summary>
        /// Queries the utility to determine whether the CIP is currently up and running.
        /// </summary>
        public unsafe bool IsOperational()
        {
            unsafe
            {
                // Fetches the native CIP handle first and passes it straight to the operational
                // query; the result is whatever that query reports.
                return Autodesk.AutoCAD.Internal.Constants.UnmanagedMethods.AcCipUtilsAccipOperational(
                    Autodesk.AutoCAD.Internal.Constants.UnmanagedMethods.AcCipUtilsGetAccip());
            }
        }

        /// <summary>
        /// Get the macro for the specified macro string
        /// </summary>
        /// <param name="macro">macro string</param>
        /// <returns>returns macro</returns>
        public string getMacroString(string macro)
        {
            // CompareTo compares under the current culture, so a match means culture-equal strings
            // rather than an ordinal match, and a null macro throws NullReferenceException. The
            // seven SHOWMOTION identifiers map to COMMON.ACAM_SM_ names. The twelve QUICKVIEW ones
            // map to names starting with W, S or A for waypoint, state and attribute. Any other
            // input, including an empty string, yields an empty string.
            if (0 == macro.CompareTo("ACCIP_WAYPOINT_SHOWMOTION_CLICKED"))
                return "COMMON.ACAM_SM_CLICKED";
            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_SHOWMOTION_TARGET_SHOT"))
                return "COMMON.ACAM_SM_TARGET_SHOT";
            else if (0 == macro.CompareTo("ACCIP_STATE_SHOWMOTION_CLICKED"))
                return "COMMON.ACAM_SM_CLICKED_STATE";
            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_SHOWMOTION_PART"))
                return "COMMON.ACAM_SM_PART";
            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_SHOWMOTION_MODE"))
                return "COMMON.ACAM_SM_MODE";
            else if (0 == macro.CompareTo("ACCIP_STATE_SHOWMOTION_OPENED"))
                return "COMMON.ACAM_SM_OPENED_STATE";
            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_SHOWMOTION_OPENED"))
                return "COMMON.ACAM_SM_OPENED";

            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_QUICKVIEW_DRAWING_OPENED"))
                return "WQuickViewDrawingOpened";
            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_QUICKVIEW_LAYOUT_OPENED"))
                return "WQuickViewLayoutOpened";
            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_QUICKVIEW_CLICKED"))
                return "WQuickViewClicked";
            else if (0 == macro.CompareTo("ACCIP_WAYPOINT_QUICKVIEW_SCROLL"))
                return "WQuickViewScroll";

            else if (0 == macro.CompareTo("ACCIP_STATE_QUICKVIEW_DRAWING_OPENED"))
                return "SQuickViewDrawingOpened";
            else if (0 == macro.CompareTo("ACCIP_STATE_QUICKVIEW_LAYOUT_OPENED"))
                return "SQuickViewLayoutOpened";
            else if (0 == macro.CompareTo("ACCIP_STATE_QUICKVIEW_CLICKED"))
                return "SQuickViewClicked";
            else if (0 == macro.CompareTo("ACCIP_STATE_QUICKVIEW_SCROLL"))
                return "SQuickViewScroll";

            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_QUICKVIEW_OPENED_MODE"))
                return "AQuickViewOpenedMode";
            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_QUICKVIEW_CLICKED"))
                return "AQuickViewClickedItem";
            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_QUICKVIEW_OPENED_WINDOW_STATE"))
                return "AQuickViewOpenedWindowState";
            else if (0 == macro.CompareTo("ACCIP_ATTRIBUTE_QUICKVIEW_SCROLL_MODE"))
                return "AQuickViewScrollMode";
            else
                return "";
        }
    }
}
