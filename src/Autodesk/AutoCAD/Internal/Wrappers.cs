/*
 * An owner-draw combo box layered on the WinForms ComboBox. COwnerDrawComboBoxWrapper holds the
 * native control pointer, applies host styling in its constructor, draws placeholder text in
 * OnPaint, and exposes MeasureItem and DrawItem events that native code raises through the
 * internal RaiseEvent methods. OwnerDrawComboBox creates the native OwnerDrawComboBoxImpl inside
 * the host, stores it in m_pCtrl, and adds edit-state and theme queries answered by Module1. Both
 * disposal paths call MC_RealDispose before disposing the base ComboBox.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal.Reactors;
using System.Windows;
using System.Drawing;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Internal
{
	#region Owner Draw ComboBox
	public unsafe partial class COwnerDrawComboBoxWrapper : System.Windows.Forms.ComboBox
	{
        /// <summary>
        /// Null until a subclass constructor stores the native control; OwnerDrawComboBox reads it
        /// back through imp().
        /// </summary>
        private protected CWnd *m_pCtrl;

		internal COwnerDrawComboBoxWrapper()
		{
			m_pCtrl = null;
			bool constructed = false;
			try
			{
				// Outside the host the control keeps its ComboBox defaults and m_pCtrl stays null.
				if (!InAcad)
				{
					constructed = true;
				}
				else
				{
					Color window = Color.FromKnownColor(KnownColor.Window);
					this.BackColor = window;
					this.SetStyle(ControlStyles.StandardClick | ControlStyles.UserPaint, false);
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

		/// <summary>
		/// The disposing-path wrapper; both Dispose branches end up in MC_RealDispose.
		/// </summary>
		private void MC_Dispose()
		{
			this.MC_RealDispose();
		}

		// Override OnPaint to display dummy text in the Windows Forms designer
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{		
			// The brush is disposed in finally, so a DrawString that throws does not leave the
			// brush undisposed.
			System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush(ForeColor);
			try
			{
				e.Graphics.DrawString("No WYSWYG in designer", this.Font, drawBrush, 0.0f, 0.0f);
			}
			finally
			{
				if (drawBrush != null) drawBrush.Dispose();
			}
		}

		#region Event-related Methods and Delegates
		public event MeasureItemEventHandler MeasureItem;
		public event DrawItemEventHandler DrawItem;

        protected void raise_MeasureItem(object value0, MeasureItemEventArgs value1)
        {
            // Reading the event into a local means the null test and the call use the same
            // delegate.
            MeasureItemEventHandler measureItem = MeasureItem;
            if (measureItem != null)
            {
                measureItem.Invoke(value0, value1);
            }
        }

        protected void raise_DrawItem(object value0, DrawItemEventArgs value1)
        {
            DrawItemEventHandler drawItem = DrawItem;
            if (drawItem != null)
            {
                drawItem.Invoke(value0, value1);
            }
        }

		/// <summary>
		/// Called from the native side to raise MeasureItem; subscribers may change the item height
		/// on the args they receive, and the height they leave is returned to the native side.
		/// </summary>
		internal int RaiseEvent_MeasureItem(Graphics graphics, int index, int itemHeight)
		{
			MeasureItemEventArgs e = new MeasureItemEventArgs(graphics, index, itemHeight);
			this.raise_MeasureItem(this, e);
			return e.ItemHeight;
		}

		/// <summary>
		/// Wraps the native draw parameters and returns nothing. Unlike MeasureItem, changes that
		/// handlers make to the args are not passed back.
		/// </summary>
		internal void RaiseEvent_DrawItem(Graphics graphics, Font font, Rectangle rect, int index, DrawItemState state)
		{
			this.raise_DrawItem(this, new DrawItemEventArgs(graphics, font, rect, index, state));
		}		
		#endregion

		#region Dispose
		/// <summary>
		/// Both branches call MC_RealDispose inside try and dispose the base ComboBox in finally,
		/// so the base is disposed even if native cleanup throws. Only the flag passed to the base
		/// differs between the branches.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.MC_Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.MC_RealDispose();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
	
	public unsafe class OwnerDrawComboBox : COwnerDrawComboBoxWrapper
	{
        /// <summary>
        /// Reinterprets the shared m_pCtrl as the OwnerDrawComboBoxImpl this class stored. It is
        /// non-null only when the constructor ran inside the host and the allocation succeeded.
        /// </summary>
        OwnerDrawComboBoxImpl* imp() { return (OwnerDrawComboBoxImpl*)m_pCtrl; }
    
		public OwnerDrawComboBox()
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
                    // OwnerDrawComboBoxImpl_ctor constructs the returned block in place, with this
                    // control passed in. A null block skips construction and leaves m_pCtrl null.
                    OwnerDrawComboBoxImpl* localPointer = (OwnerDrawComboBoxImpl*)Module1.@new(0xf0);
                    bool implConstructed = false;
                    OwnerDrawComboBoxImpl* localPointerRet;
                    try
                    {
                        if (localPointer != null)
                        {
                            localPointerRet = Module1.OwnerDrawComboBoxImpl_ctor(localPointer, this);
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
                        // The flag is false here only when the native constructor threw. The block
                        // is then freed through DeleteNativeBlock and the exception continues.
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

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsInEdit(DrawItemState state)
		{
            // Converts the DrawItemState flags to their integer value and passes them to the
            // native check as an unsigned value. The result depends only on the state, not on this
            // control.
            return Module1.IsInEdit((uint)(int)state);
		}

		public bool VistaTheme
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
            {
				// Asks Module1 on every read; no value is cached.
				return Module1.VistaTheme();
			}
		}
	}
	#endregion
}
