namespace Autodesk.AutoCAD.Internal
{
	public unsafe partial class COwnerDrawComboBoxWrapper
	{
		/// <summary>
		/// True inside the host application, where the native combo box is built; false in a
		/// designer.
		/// </summary>
		protected bool InAcad => AcedLayerUtilities.adsw_acadMainWnd() != null;

		/// <summary>
		/// Destroys and frees the native combo box, once.
		/// </summary>
		private void MC_RealDispose()
		{
			if (m_pCtrl != null)
			{
				Module1.DestroyNativeWindow(m_pCtrl);
				Module1.delete(m_pCtrl);
				m_pCtrl = null;
			}
		}
	}
}
