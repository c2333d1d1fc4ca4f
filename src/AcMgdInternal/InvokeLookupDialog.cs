/*
 * Callback signature taking an ObjectId, with its bool result marshalled as one byte.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Runtime.InteropServices;

namespace AcMgdInternal
{
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool InvokeLookupDialog(ObjectId lookupActionId);
}
