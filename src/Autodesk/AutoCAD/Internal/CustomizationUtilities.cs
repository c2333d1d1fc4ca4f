/*
 * Declares a sealed class whose only constructor is private, so code outside the class cannot
 * create one; it has no other members.
 */
using System.Resources;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using System.Windows.Forms;
using System.Windows.Automation;


using System.Web;

namespace Autodesk.AutoCAD.Internal
{
	#region CustomizationUtilities

	public sealed class CustomizationUtilities
	{
		#region private constructor
		unsafe CustomizationUtilities()
		{
		}
		#endregion private constructor
	}
	#endregion CustomizationUtilities
}
