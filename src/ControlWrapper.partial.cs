public partial class ControlWrapper
{
    /// <summary>
    /// True inside the host application, where the native control is built; false in a designer.
    /// </summary>
    protected bool InAcad => Module1.InAcad();

    /// <summary>
    /// Destroys and frees the native control, once, through the destructor of its kind; the
    /// pickers' blocks also hold a GC handle to this control.
    /// </summary>
    unsafe void MC_RealDispose()
    {
        if (m_pCtrl != null)
        {
            if (this is Autodesk.AutoCAD.Internal.ComboBoxWrapper)
                Module1.ComboBoxImpl_dtor(m_pCtrl);
            if (this is Autodesk.AutoCAD.Internal.TrueColorPicker)
                Module1.DisposeTrueColorComboBox((CAcUiTrueColorComboBoxEx*)m_pCtrl);
            else if (this is Autodesk.AutoCAD.Internal.LineWeightPicker)
                Module1.DisposeLineWeightComboBox((CAcUiLineWeightComboBox*)m_pCtrl);
            else if (this is Autodesk.AutoCAD.Internal.QuickStartLink)
                Module1.DisposeQuickStartLink((CAdUiQuickStartLink*)m_pCtrl);
            else
                Module1.DestroyNativeWindow(m_pCtrl);
            Module1.delete(m_pCtrl);
            m_pCtrl = null;
        }
    }
}
