/*
 * Exposes BlockList and AttributeList as read-only properties that return the stored ArrayList
 * references themselves, not copies.
 */
using System.Collections;

using Microsoft.VisualC;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Internal
{
	#region DxLegacyBinaryTemplate

	public class DxLegacyBinaryTemplate
	{
		#region private variables

		private System.Collections.ArrayList blockList;
		private System.Collections.ArrayList attributeList;
		private bool m_bLoadedAcDxNotify;

		#endregion
		#region Public Properties

		public ArrayList BlockList
		{
			get
			{
				// Stays null until something assigns the field; nothing in this class does.
				return blockList;
			}
		}

		public ArrayList AttributeList
		{
			get
			{
				// Like BlockList, this hands back the stored reference, so a caller's edits land
				// in this object's list.
				return attributeList;
			}
		}
		#endregion
	}
	#endregion DxLegacyBinaryTemplate
}
