#region Imports

using System.Windows.Forms;
using AcMgdInternal;

#endregion

    /// <summary>
    /// The CalcDialogCreator class is used to set func ptr for showModal method.
    /// This is a work around so as to create WinForms modal dialog box from ObjectARX code.
    /// </summary>
    public class CalcDialogCreator
    {
        /// <summary>
        /// Static, so there is one creator per process and the last SetCreatorFunc wins.
        /// GetCreatorFunc returns null until one is set.
        /// </summary>
        private static ShowModalFunc m_showModal = null;

        /// <summary>
        /// This function sets the function name to be used for ShowModal WinFormas API.
        /// </summary>
        public static void SetCreatorFunc(ShowModalFunc showModal)
        {
            m_showModal = showModal;
        }

        /// <summary>
        /// This function returns the function name specified by SetCreatorFun API.
        /// </summary>
        public static ShowModalFunc GetCreatorFunc()
        {
            return (m_showModal);
        }
    }
