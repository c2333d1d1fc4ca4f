using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Internal
{
  /// <summary>
  /// The native group control: the host's group control, followed by a GC handle to the managed
  /// GroupControl that its notifications go to.
  /// </summary>
  internal unsafe struct AcMgGroupControl
  {
    public CAdUiGroupCtrl ctrl;
    public long owner;

    public void OnGroupControlEvent(GroupControlEventIndex index)
    {
      ((GroupControl) GCHandle.FromIntPtr(new IntPtr(this.owner)).Target).FireGroupControlEvent(index);
    }
  }

  public partial class GroupControl
  {
    /// <summary>
    /// Inside the host the native group control is created with the managed control; elsewhere
    /// the control keeps its cached values.
    /// </summary>
    public unsafe GroupControl()
    {
      if (Module1.InAcad())
      {
        AcMgGroupControl* control = (AcMgGroupControl*) Module1.@new((ulong) sizeof(AcMgGroupControl));
        control->owner = GCHandle.ToIntPtr(GCHandle.Alloc(this)).ToInt64();
        NativeMethods.CreateGroupControl(control);
        this.m_pControl = control;
      }
    }

    public event HiddenChangedEventHandler HiddenChanged
    {
      add => this.m_pHiddenChangedEvent = (HiddenChangedEventHandler) Delegate.Combine(this.m_pHiddenChangedEvent, value);
      remove => this.m_pHiddenChangedEvent = (HiddenChangedEventHandler) Delegate.Remove(this.m_pHiddenChangedEvent, value);
    }

    public event GroupControlEventHandler ReSize
    {
      add => this.m_pReSizeEvent = (GroupControlEventHandler) Delegate.Combine(this.m_pReSizeEvent, value);
      remove => this.m_pReSizeEvent = (GroupControlEventHandler) Delegate.Remove(this.m_pReSizeEvent, value);
    }

    public event FocusChangedEventHandler FocusChanged
    {
      add => this.m_pFocusChangedEvent = (FocusChangedEventHandler) Delegate.Combine(this.m_pFocusChangedEvent, value);
      remove => this.m_pFocusChangedEvent = (FocusChangedEventHandler) Delegate.Remove(this.m_pFocusChangedEvent, value);
    }

    /// <summary>
    /// Adds the button to the native control's title bar, which calls the button back through its
    /// callback address and knows it by the returned cookie. A button disabled before it is added
    /// is added disabled.
    /// </summary>
    public unsafe void AddHeaderButton(GroupControlHeaderButton button)
    {
      button.Cookie = NativeMethods.AddTitleButton(this.GetImpObj(), button.GetBitmap(), button.ToolTip, button.GetCallbackAddress());
      button.Parent = this;
      if (!button.Enabled)
        button.Enabled = false;
    }

    /// <summary>
    /// Destroys the native control and frees its handle and block, once; the cached values stay.
    /// </summary>
    private unsafe void ReleaseControl()
    {
      AcMgGroupControl* control = this.m_pControl;
      if (control != null)
      {
        this.m_pControl = null;
        Module1.DisposeAcMgGroupControl(control);
        Module1.FreeGcHandle((GroupControlHolder*) &control->owner);
        Module1.delete(control);
      }
    }
  }
}
