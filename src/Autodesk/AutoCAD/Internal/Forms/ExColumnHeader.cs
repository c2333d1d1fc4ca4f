/*
 * A list-view column header that carries a per-column cell-editing flag and exposes its owner as
 * an ExListView.
 */
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms {
#region ExColumnHeader
public class ExColumnHeader : ColumnHeader {
	protected object m_tag;
	protected bool m_allowCellEdit;
	public bool AllowCellEdit {
		get { return m_allowCellEdit; }
		set { m_allowCellEdit = value; }
	}
	public virtual ExListView ListView {
		get {
			DebugUtil.Assert(base.ListView is ExListView);
			// This is null when the owner is not an ExListView.
			return base.ListView as ExListView;
		}
	}
}
#endregion


} // end of namespace Forms
