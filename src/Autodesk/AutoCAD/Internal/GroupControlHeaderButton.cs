/*
 * Models a clickable button on a GroupControl title bar. A Cdecl delegate built in the constructor
 * gives native code a function pointer that lands in ButtonCallback, which raises Click only while
 * the button is enabled. The parent and cookie tie the button to its control's title button, so
 * that Enabled can be pushed to the native side.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Internal
{
  public class GroupControlHeaderButton : IDisposable
  {
    private EventHandler m_pClickHandler = null;
    private uint m_nCookie = 0;
    private string m_sToolTip = null;
    private Bitmap m_pBitmap = null;
    private unsafe CBitmap* m_pBMPHolder = null;
    /// <summary>
    /// The delegate is kept in a field so it stays reachable while native code may hold the pointer
    /// from GetCallbackAddress; Marshal.GetFunctionPointerForDelegate does not keep it alive.
    /// </summary>
    private Delegate m_invoker = null;
    private bool m_bEnabled = true;
    private bool m_bInitialized = true;
    private GroupControl m_pParent = null;

    /// <summary>
    /// The invoker behind GetCallbackAddress routes the native button's call to ButtonCallback.
    /// </summary>
    public unsafe GroupControlHeaderButton() => this.m_invoker = new InvokeHandler(this.ButtonCallback);

    private unsafe void ReleaseResources()
    {
      this.m_pClickHandler = null;
      this.m_sToolTip = null;
      this.m_pBitmap = null;
      this.m_pBMPHolder = null;
    }

    public Bitmap Bitmap
    {
      get => this.m_pBitmap;
    }

    public string ToolTip
    {
      get => this.m_sToolTip;
      set => this.m_sToolTip = value;
    }

    /// <summary>
    /// Setting it also enables or disables the button on its group control's title bar.
    /// </summary>
    public unsafe bool Enabled
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_bEnabled;
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // The cookie is copied to a local so that its address can be passed. m_bEnabled changes
        // whether or not there is a parent and whatever the native call returns.
        uint cookie = this.m_nCookie;
        if (this.m_pParent != null)
          this.m_pParent.EnableTitleButton(&cookie, value);
        this.m_bEnabled = value;
      }
    }

    public GroupControl Parent
    {
      get => this.m_pParent;
      internal set
      {
        // A parent is meant to be set only once, and this check runs only in debug builds.
        Debug.Assert(this.m_pParent == null);
        this.m_pParent = value;
      }
    }

    public event EventHandler Click
    {
      add => this.m_pClickHandler = (EventHandler) Delegate.Combine(this.m_pClickHandler, value);
      remove => this.m_pClickHandler = (EventHandler) Delegate.Remove(this.m_pClickHandler, value);
    }

    internal uint Cookie
    {
      get => this.m_nCookie;
      set => this.m_nCookie = value;
    }

    internal unsafe CBitmap* GetBitmap() => this.m_pBMPHolder;

    internal unsafe void ButtonCallback(CWnd* pWnd)
    {
      if (this.m_pClickHandler != null && this.m_bEnabled)
        this.m_pClickHandler(this, EventArgs.Empty);
    }

    internal unsafe void* GetCallbackAddress() => Marshal.GetFunctionPointerForDelegate(this.m_invoker).ToPointer();

    protected virtual void Dispose(bool disposing)
    {
      // Clears the handler, tooltip, bitmap and bitmap-holder references whatever the disposing
      // flag is.
      this.ReleaseResources();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void InvokeHandler(CWnd* pWnd);
  }
}
