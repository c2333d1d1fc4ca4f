/*
 * Callback signature whose result and edit flag marshal as one-byte bools, returning a string
 * through savedBlkFile.
 */
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace AcMgdInternal
{
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool InvokePublishBlockTemplateDialog(StringCollection dwgList, string blkFile, [MarshalAs(UnmanagedType.U1)] bool bEdit, out string savedBlkFile);
}
