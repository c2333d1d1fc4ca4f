public partial class ControlWrapper
{
    /// <summary>
    /// True inside the host application, where the native control is built; false in a designer.
    /// </summary>
    protected unsafe bool InAcad => AcedLayerUtilities.adsw_acadMainWnd() != null;

    /// <summary>
    /// Destroys and frees the native control, once.
    /// </summary>
    unsafe void MC_RealDispose()
    {
        if (m_pCtrl != null)
        {
            Module1.DestroyNativeWindow(m_pCtrl);
            Module1.delete(m_pCtrl);
            m_pCtrl = null;
        }
    }
}
