namespace Autodesk.AutoCAD.Internal
{
	public unsafe partial class COwnerDrawComboBoxWrapper
	{
		/// <summary>
		/// True inside the host application, where the native combo box is built; false in a
		/// designer.
		/// </summary>
		protected bool InAcad => Module1.InAcad();

		/// <summary>
		/// Frees the block's GC handle to this control, then destroys and frees the native combo
		/// box, once.
		/// </summary>
		private void MC_RealDispose()
		{
			if (m_pCtrl != null)
			{
				Module1.ComboBoxImpl_dtor(m_pCtrl);
				Module1.DisposeComboBox((CAdUiComboBox*)m_pCtrl);
				Module1.delete(m_pCtrl);
				m_pCtrl = null;
			}
		}
	}
}
