/*
 * Two concrete pickers built on ComboBoxWrapper. Inside the host, each constructor allocates a
 * native block, runs the matching native constructor with the managed control passed in, and
 * stores the result in m_pCtrl; the base CreateParams then switches the window to the owner-draw
 * combo box. Outside the host no native object exists and m_pCtrl stays null. TrueColorPicker can
 * also read the current item's color back into a new managed Color through the native combo.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Internal
{
	#region TrueColorPicker

    public sealed unsafe class TrueColorPicker : ComboBoxWrapper
	{
        /// <summary>
        /// The same pointer is read as a TrueColorPickerImpl here and then cast to the native combo
        /// type for the calls below.
        /// </summary>
        TrueColorPickerImpl* imp() { return (TrueColorPickerImpl*)m_pCtrl; }

        public TrueColorPicker()
        {
            bool constructed = false;
            try
            {
                // Outside the host nothing native is created, and m_pCtrl keeps its null value.
                if (!InAcad)
                {
                    constructed = true;
                }
                else
                {
                    TrueColorPickerImpl* localPointer = (TrueColorPickerImpl*)Module1.@new(0x2a0);
                    bool implConstructed = false;
                    TrueColorPickerImpl* localPointerRet;
                    try
                    {
                        // A null block skips the native constructor and leaves m_pCtrl null, so
                        // CreateParams keeps the plain control settings.
                        if (localPointer != null)
                        {
                            localPointerRet = Module1.TrueColorPickerImpl_ctor(localPointer, this);
                            implConstructed = true;
                        }
                        else
                        {
                            localPointerRet = null;
                            implConstructed = true;
                        }
                    }
                    finally
                    {
                        // The flag is false here only when the native constructor threw. The
                        // allocated block is then released through DeleteNativeBlock and the
                        // exception continues.
                        if (!implConstructed)
                        {
                            Module1.___CxxCallUnwindDelDtor(&Module1.DeleteNativeBlock, localPointer);
                        }
                    }
                    m_pCtrl = (CWnd*)localPointerRet;
                    constructed = true;
                }
            }
            finally
            {
                // If anything above threw, the partly built control is disposed before the
                // exception leaves the constructor.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
    	}

        /// <summary>
        /// Creates an empty managed Color and hands its unmanaged AcCmColor to the native combo,
        /// which fills it with the current item's color. It relies on imp(), which is set only when
        /// the picker was built inside the host.
        /// </summary>
        public Autodesk.AutoCAD.Colors.Color GetCurrentItemColor()
        {
            Autodesk.AutoCAD.Colors.Color c = new Autodesk.AutoCAD.Colors.Color();
            AcCmColor* pCol = (AcCmColor*)c.UnmanagedObject.ToPointer();
            Module1.GetCurrentItemColor((CAcUiTrueColorComboBoxEx*)imp(), pCol);
            return c;
        }

    }
	#endregion TrueColorPicker

	#region LineWeightPicker

    public sealed unsafe class LineWeightPicker : ComboBoxWrapper
	{
		public LineWeightPicker()
		{
            bool constructed = false;
            try
            {
                if (!InAcad)
                {
                    constructed = true;
                }
                else
                {
                    // Uses the same allocation, construction and cleanup sequence as
                    // TrueColorPicker, with LineWeightPickerImpl as the native object.
                    LineWeightPickerImpl* localPointer = (LineWeightPickerImpl*)Module1.@new(0x180);
                    bool implConstructed = false;
                    LineWeightPickerImpl* localPointerRet;
                    try
                    {
                        if (localPointer != null)
                        {
                            localPointerRet = Module1.LineWeightPickerImpl_ctor(localPointer, this);
                            implConstructed = true;
                        }
                        else
                        {
                            localPointerRet = null;
                            implConstructed = true;
                        }
                    }
                    finally
                    {
                        if (!implConstructed)
                        {
                            Module1.___CxxCallUnwindDelDtor(&Module1.DeleteNativeBlock, localPointer);
                        }
                    }
                    m_pCtrl = (CWnd*)localPointerRet;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
       }
	}
	#endregion LineWeightPicker
}
