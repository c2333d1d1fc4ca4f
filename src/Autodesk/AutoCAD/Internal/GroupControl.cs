/*
 * Wraps a native group control in a Windows Forms Control. While a native control is attached,
 * property getters refresh cached fields from it; otherwise they return the last cached values.
 * Setters go through GetImpObj, which throws ObjectDisposedException when no control is attached.
 * FireGroupControlEvent turns native event indices into calls to the managed handlers. Disposal
 * releases the native control before the base Control is disposed.
 */
using Autodesk.AutoCAD.Runtime;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal
{
  [Wrapper("AdUiGroupCtrl")]
  public partial class GroupControl : Control
  {
    private string msTitle = null;
    private HiddenChangedEventHandler m_pHiddenChangedEvent = null;
    private GroupControlEventHandler m_pReSizeEvent = null;
    private FocusChangedEventHandler m_pFocusChangedEvent = null;
    private unsafe AcMgGroupControl* m_pControl = null;
    /// <summary>
    /// These are the cached values that getters return before any native control is attached: not
    /// minimized, hidden, header height 233 and restored height 100.
    /// </summary>
    private bool mbMinimized = false;
    private bool mbHidden = true;
    private int mHeaderHeight = 233;
    private int mRestoreHeight = 100;

    private void Cleanup() => this.ReleaseControl();

    public unsafe int HeaderHeight
    {
      get
      {
        if (this.m_pControl != null)
          this.mHeaderHeight = NativeMethods.GetHeaderHeight((CAdUiGroupCtrl*) this.GetImpObj());
        return this.mHeaderHeight;
      }
      // The setter does not update mHeaderHeight; while a control is attached, the next get reads
      // the native value anyway.
      set => NativeMethods.SetHeaderHeight((CAdUiGroupCtrl*) this.GetImpObj(), value);
    }

    public unsafe bool Hidden
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (this.m_pControl != null)
          this.mbHidden = NativeMethods.GetHidden((CAdUiGroupCtrl*) this.GetImpObj());
        return this.mbHidden;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set => NativeMethods.SetHidden((CAdUiGroupCtrl*) this.GetImpObj(), value);
    }

    public unsafe bool Minimized
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (this.m_pControl != null)
          this.mbMinimized = NativeMethods.GetMinimized((CAdUiGroupCtrl*) this.GetImpObj());
        return this.mbMinimized;
      }
    }

    public unsafe int RestoredHeight
    {
      get
      {
        if (this.m_pControl != null)
          this.mRestoreHeight = NativeMethods.GetRestoredHeight(this.GetImpObj());
        return this.mRestoreHeight;
      }
      set => NativeMethods.SetRestoredHeight(this.GetImpObj(), value);
    }

    public string Title
    {
      // There is only a getter here, and msTitle starts out null.
      get => this.msTitle;
    }

    public unsafe void SetActive([MarshalAs(UnmanagedType.U1)] bool bActive) => NativeMethods.SetActive((CAdUiGroupCtrl*) this.GetImpObj(), bActive);

    internal void FireGroupControlEvent(GroupControlEventIndex index)
    {
      // Show and Hide both raise the hidden-changed handler, with false and true. ChevronClick and
      // Resize both raise the resize handler, and TitleButtonClick raises nothing. An unknown
      // index only triggers Debug.Assert, which is inactive in release builds.
      switch (index)
      {
        case GroupControlEventIndex.Show:
          if (this.m_pHiddenChangedEvent != null)
            this.m_pHiddenChangedEvent(this, false);
          break;
        case GroupControlEventIndex.Hide:
          if (this.m_pHiddenChangedEvent != null)
            this.m_pHiddenChangedEvent(this, true);
          break;
        case GroupControlEventIndex.ChevronClick:
          if (this.m_pReSizeEvent != null)
            this.m_pReSizeEvent(this, EventArgs.Empty);
          break;
        case GroupControlEventIndex.TitleButtonClick:
          break;
        case GroupControlEventIndex.FocusChange:
          if (this.m_pFocusChangedEvent != null)
            this.m_pFocusChangedEvent(this);
          break;
        case GroupControlEventIndex.Resize:
          if (this.m_pReSizeEvent != null)
            this.m_pReSizeEvent(this, EventArgs.Empty);
          break;
        default:
          Debug.Assert(false, "Invalid Event Index.");
          break;
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe bool EnableTitleButton(uint* dwCookie, [MarshalAs(UnmanagedType.U1)] bool bEnable) => this.m_pControl != null && NativeMethods.EnableTitleButton(this.m_pControl, dwCookie, bEnable);

    /// <summary>
    /// Calls the empty virtual OnUpdateTitleBar, so only subclasses that override it react.
    /// </summary>
    internal void UpdateTitleBar() => this.OnUpdateTitleBar();

    private unsafe AcMgGroupControl* GetImpObj()
    {
      AcMgGroupControl* control = this.m_pControl;
      // A null control pointer throws ObjectDisposedException here instead of being passed to
      // native code.
      return control != null ? control : throw new ObjectDisposedException("GroupControl");
    }

    protected override unsafe CreateParams CreateParams
    {
      get
      {
        CreateParams createParams = base.CreateParams;
        // The window class and style values change only while a native control is attached;
        // otherwise the base Control's parameters are kept.
        if (this.m_pControl != null)
        {
          createParams.ClassName = "STATIC";
          createParams.Style = 1342177280;
          createParams.ExStyle = 65536;
        }
        return createParams;
      }
    }

    protected virtual void OnUpdateTitleBar()
    {
    }

    protected override void Dispose(bool disposing)
    {
      // Both branches release the native control, since Cleanup just calls ReleaseControl. The
      // try/finally makes the base Dispose run even if the release throws.
      if (disposing)
      {
        try
        {
          this.Cleanup();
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
          this.ReleaseControl();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}
