/*
 * Callback signature returning a CalcResult from two strings and a flag marshalled as one byte.
 */
using Autodesk.AutoCAD.AcCalc;
using System.Runtime.InteropServices;

namespace AcMgdInternal
{
	public delegate CalcResult ShowModalFunc(string sStatusRegion, string sCurrentValue, [MarshalAs(UnmanagedType.U1)] bool bIsApplyable);
}
