/*
 * Base for combo boxes backed by a native control. Inside the host, the constructor gives the
 * control a Window-colored background and turns off the standard-click and user-paint styles. Once
 * a subclass has stored a native pointer in m_pCtrl, the window is created as a COMBOBOX with
 * owner-draw list styles. Because CreateParams is read when the handle is created, the subclass
 * must set m_pCtrl before that happens.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Internal
{
    public unsafe class ComboBoxWrapper : ControlWrapper
    {
        internal ComboBoxWrapper()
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
                    Color window = Color.FromKnownColor(KnownColor.Window);
                    base.BackColor = window;
                    base.SetStyle(ControlStyles.StandardClick | ControlStyles.UserPaint, false);
                    constructed = true;
                }
            }
            finally
            {
                // If anything threw before the flag was set, the control is disposed before the
                // exception propagates.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // With no native pointer (outside the host, or after a null allocation), the base
                // control's parameters are used unchanged.
                if( m_pCtrl != null )
                {
                    createParams.ClassName = "COMBOBOX";
                    // WS_CHILD | WS_VISIBLE | WS_VSCROLL | CBS_DROPDOWNLIST | CBS_OWNERDRAWFIXED | CBS_HASSTRINGS
                    createParams.Style = 0x50200213;
                    // WS_EX_NOPARENTNOTIFY
                    createParams.ExStyle = 0x4;
                }

                return createParams;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Messages 0x2B and 0x2C have their WParam cleared to zero before the base handler
            // runs. All other messages pass through untouched.
            if (m.Msg == 0x2B || m.Msg == 0x2C)
                m.WParam = IntPtr.Zero;

            base.WndProc(ref m);
        }

        ///////////////////////////////////////
        // Events

        public event EventHandler SelectionChanged;

        protected void raise_SelectionChanged(object value0, EventArgs value1)
        {
            // Copying the event into a local means the null test and the call use the same
            // delegate.
            EventHandler selectionChanged = SelectionChanged;
            if (selectionChanged != null)
                selectionChanged(value0, value1);
        }

        /// <summary>
        /// The internal entry point for raising SelectionChanged, with this control as sender and
        /// empty args.
        /// </summary>
        internal void RaiseEvent_SelectionChanged()
        {
            this.raise_SelectionChanged(this, new EventArgs());
        }
    }
}
