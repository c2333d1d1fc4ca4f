/*
 * A base WinForms control for native-backed wrappers. It holds the native window pointer that
 * subclasses set, draws placeholder text in OnPaint, and sends both disposal paths through
 * MC_RealDispose before disposing the base Control.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;

public partial class ControlWrapper : Control
{
    /// <summary>
    /// Null after construction; subclasses set it inside the host, and CreateParams overrides test
    /// it.
    /// </summary>
    unsafe private protected CWnd *m_pCtrl;

    unsafe private protected ControlWrapper()
    {
        m_pCtrl = null;
    }

    void MC_Dispose()
    {
        MC_RealDispose();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush( this.ForeColor );
        try
        {
            e.Graphics.DrawString("No WYSWYG in designer", Font, drawBrush, 0.0f, 0.0f);
        }
        finally
        {
            if (drawBrush != null) drawBrush.Dispose();
        }
    }

    /// <summary>
    /// The base Control is disposed in finally, with the same flag, even if the native cleanup
    /// throws.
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
                MC_RealDispose();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
