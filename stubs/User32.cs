// Stand-in for Windows' user32.dll, which Mono lacks: the calls ExListView makes. Its
// acmgdinternal.dll.config maps user32.dll to libuser32.so (built from stubs/user32/user32.c),
// whose exports hand each call to Dispatch, installed when the library loads. Windows are the
// WinForms controls Mono holds, and every answer is read from (or written to) their state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace StandIn
{
    public static unsafe class User32
    {
        public const int LVM_GETHEADER = 0x101F;
        private const int LVM_HITTEST = 0x1012, LVM_SETCOLUMNORDERARRAY = 0x103A, LVM_GETCOLUMNORDERARRAY = 0x103B, LVM_SETCOLUMN = 0x1060;
        private const int HDM_HITTEST = 0x1206, HDM_GETITEMRECT = 0x1207, HDM_SETIMAGELIST = 0x1208;
        private const int LVCF_FMT = 0x1, LVCF_IMAGE = 0x10, LVCFMT_JUSTIFYMASK = 0x3;
        private const int HHT_NOWHERE = 0x1, HHT_ONHEADER = 0x2, GWL_STYLE = -16;
        private const long WS_VISIBLE = 0x10000000, WS_DISABLED = 0x08000000, WS_VSCROLL = 0x00200000, WS_HSCROLL = 0x00100000;

        /// <summary>The calls, in the order of the enum in user32.c.</summary>
        private enum Call
        {
            SendMessage, PostMessage, GetMessagePos, ChildWindowFromPoint, GetClassName, ScreenToClient,
            GetKeyState, RegisterWindowMessage, GetWindowLong,
        }

#pragma warning disable 0649 // filled in by the caller
        private struct HitTestInfo
        {
            public int X, Y, Flags, Item;
        }

        private struct LvColumn
        {
            public int Mask, Fmt, Cx;
            public IntPtr Text;
            public int TextMax, SubItem, Image, Order;
        }
#pragma warning restore 0649

        private delegate IntPtr Handler(Call call, IntPtr hWnd, IntPtr a, IntPtr b, IntPtr c);

        private static readonly Handler s_handler = Dispatch;
        private static readonly Dictionary<string, int> s_messages = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<IntPtr, IntPtr> s_headerImageLists = new Dictionary<IntPtr, IntPtr>();
        private static readonly Dictionary<string, string> s_classNames = new Dictionary<string, string>
        {
            { "HeaderControl", "SysHeader32" }, { "ListView", "SysListView32" }, { "TextBoxBase", "Edit" }, { "ScrollBar", "ScrollBar" },
        };
        // Mono keeps a control's own parts (a list view's header and scroll bars) apart from Controls.
        private static readonly MethodInfo s_allControls =
            typeof(Control.ControlCollection).GetMethod("GetAllControls", BindingFlags.Instance | BindingFlags.NonPublic);

        [DllImport("user32.dll")]
        private static extern void User32StandInInstall(Handler handler);

        [ModuleInitializer]
        internal static void Install()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                User32StandInInstall(s_handler);
        }

        private static IntPtr Dispatch(Call call, IntPtr hWnd, IntPtr a, IntPtr b, IntPtr c)
        {
            switch (call)
            {
                case Call.SendMessage:
                    return SendMessage(hWnd, a.ToInt32(), b, c);
                case Call.PostMessage:
                    return new IntPtr(PostMessage(hWnd, a.ToInt32(), b, c) ? 1 : 0);
                case Call.GetMessagePos:
                    Point cursor = Control.MousePosition;
                    // Real GetMessagePos gives the cursor position at the time of the last message
                    // retrieved; here it is the current mouse position.
                    return new IntPtr((cursor.X & 0xFFFF) | (cursor.Y & 0xFFFF) << 16);
                case Call.ChildWindowFromPoint:
                    return ChildWindowFromPoint(hWnd, new Point(a.ToInt32(), b.ToInt32()));
                case Call.GetClassName:
                    return new IntPtr(GetClassName(hWnd, (byte*)a, b.ToInt32()));
                case Call.ScreenToClient:
                    Control window = Control.FromHandle(hWnd);
                    if (window == null)
                        return IntPtr.Zero;
                    Point* point = (Point*)a;
                    *point = window.PointToClient(*point);
                    return new IntPtr(1);
                case Call.GetKeyState:
                    // Only Shift and Control keys are answered, and only as down (0x8000) or not.
                    // Real GetKeyState covers every virtual key and also sets the low toggle bit.
                    return new IntPtr((Control.ModifierKeys & ModifierOf(a.ToInt32())) != 0 ? unchecked((short)0x8000) : 0);
                case Call.RegisterWindowMessage:
                    string name = Marshal.PtrToStringAnsi(a);
                    if (!s_messages.TryGetValue(name, out int message))
                        s_messages[name] = message = 0xC000 + s_messages.Count;
                    return new IntPtr(message);
                case Call.GetWindowLong:
                    // Only GWL_STYLE is answered, with just the visible, disabled and scroll-bar
                    // bits; any other index gives 0.
                    return new IntPtr(a.ToInt32() == GWL_STYLE ? Style(Control.FromHandle(hWnd)) : 0);
            }
            return IntPtr.Zero;
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Control window = Control.FromHandle(hWnd);
            bool isHeader = window != null && ClassName(window) == "SysHeader32";
            ListView list = (isHeader ? window.Parent : window) as ListView;
            if (list == null)
                return IntPtr.Zero;
            int* values = (int*)lParam;
            int count = list.Columns.Count;
            switch (msg)
            {
                case LVM_GETHEADER:
                    foreach (Control child in Children(list))
                        if (ClassName(child) == "SysHeader32")
                            return child.Handle;
                    return IntPtr.Zero;

                case LVM_GETCOLUMNORDERARRAY:
                    if (wParam.ToInt32() != count)
                        return IntPtr.Zero;
                    foreach (ColumnHeader column in list.Columns)
                        values[column.DisplayIndex] = column.Index;
                    return new IntPtr(1);

                case LVM_SETCOLUMNORDERARRAY:
                    if (wParam.ToInt32() != count)
                        return IntPtr.Zero;
                    for (int i = 0; i < count; i++)
                        if (values[i] < 0 || values[i] >= count)
                            return IntPtr.Zero;
                    for (int i = 0; i < count; i++)
                        list.Columns[values[i]].DisplayIndex = i;
                    return new IntPtr(1);

                case LVM_SETCOLUMN:
                    if (wParam.ToInt32() < 0 || wParam.ToInt32() >= count)
                        return IntPtr.Zero;
                    LvColumn* set = (LvColumn*)lParam;
                    ColumnHeader target = list.Columns[wParam.ToInt32()];
                    if ((set->Mask & LVCF_FMT) != 0)
                        target.TextAlign = (set->Fmt & LVCFMT_JUSTIFYMASK) == 1 ? HorizontalAlignment.Right
                            : (set->Fmt & LVCFMT_JUSTIFYMASK) == 2 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
                    if ((set->Mask & LVCF_IMAGE) != 0)
                        target.ImageIndex = set->Image;
                    return new IntPtr(1);

                case LVM_HITTEST:
                    ListViewHitTestInfo info = list.HitTest(values[0], values[1]);
                    HitTestInfo* itemHit = (HitTestInfo*)lParam;
                    itemHit->Flags = (int)info.Location;
                    itemHit->Item = info.Item != null ? info.Item.Index : -1;
                    return new IntPtr(itemHit->Item);

                case HDM_GETITEMRECT:
                    if (!isHeader || wParam.ToInt32() < 0 || wParam.ToInt32() >= count)
                        return IntPtr.Zero;
                    Rectangle rect = ColumnRect(list, window, wParam.ToInt32());
                    values[0] = rect.Left;
                    values[1] = rect.Top;
                    values[2] = rect.Right;
                    values[3] = rect.Bottom;
                    return new IntPtr(1);

                case HDM_HITTEST:
                    if (!isHeader)
                        return IntPtr.Zero;
                    HitTestInfo* headerHit = (HitTestInfo*)lParam;
                    // Only nowhere and on-header are reported, never the divider or outside flags
                    // that a real header gives.
                    headerHit->Flags = HHT_NOWHERE;
                    headerHit->Item = -1;
                    for (int i = 0; i < count; i++)
                        if (ColumnRect(list, window, i).Contains(headerHit->X, headerHit->Y))
                        {
                            headerHit->Flags = HHT_ONHEADER;
                            headerHit->Item = i;
                        }
                    return new IntPtr(headerHit->Item);

                case HDM_SETIMAGELIST:
                    if (!isHeader)
                        return IntPtr.Zero;
                    s_headerImageLists.TryGetValue(hWnd, out IntPtr previous);
                    s_headerImageLists[hWnd] = lParam;
                    // The image list is only recorded so that the previous one can be returned;
                    // the header never draws its images.
                    return previous;
            }
            // Messages not listed above return 0 and never reach the control's window procedure,
            // unlike user32's SendMessage.
            return IntPtr.Zero;
        }

        /// <summary>Delivers the message to the window's WndProc from its thread's message loop.</summary>
        private static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Control window = Control.FromHandle(hWnd);
            if (window == null)
                return false;
            window.BeginInvoke((MethodInvoker)delegate
            {
                if (!window.IsHandleCreated)
                    return;
                Message m = Message.Create(hWnd, msg, wParam, lParam);
                window.WindowTarget.OnMessage(ref m);
            });
            return true;
        }

        private static IntPtr ChildWindowFromPoint(IntPtr hWndParent, Point point)
        {
            Control parent = Control.FromHandle(hWndParent);
            if (parent == null || !parent.ClientRectangle.Contains(point))
                return IntPtr.Zero;
            foreach (Control child in Children(parent))
                if (child.Bounds.Contains(point))
                    return child.Handle;
            return hWndParent;
        }

        private static int GetClassName(IntPtr hWnd, byte* buffer, int max)
        {
            Control window = Control.FromHandle(hWnd);
            if (window == null || max <= 0)
                return 0;
            byte[] name = Encoding.UTF8.GetBytes(ClassName(window));
            int length = Math.Min(name.Length, max - 1);
            Marshal.Copy(name, 0, (IntPtr)buffer, length);
            buffer[length] = 0;
            return length;
        }

        private static string ClassName(Control window)
        {
            for (Type type = window.GetType(); type != null; type = type.BaseType)
                if (s_classNames.TryGetValue(type.Name, out string name))
                    return name;
            // Controls outside the class map report their .NET type name rather than a Win32 class
            // name.
            return window.GetType().Name;
        }

        private static Control[] Children(Control parent) => (Control[])s_allControls.Invoke(parent.Controls, null);

        /// <summary>
        /// A column's rectangle in its header: the columns laid out in display order, shifted by the
        /// list's horizontal scroll (Mono scrolls the header's content, not the header).
        /// </summary>
        private static Rectangle ColumnRect(ListView list, Control header, int index)
        {
            ColumnHeader column = list.Columns[index];
            int left = 0;
            foreach (ColumnHeader other in list.Columns)
                if (other.DisplayIndex < column.DisplayIndex)
                    left += other.Width;
            foreach (Control child in Children(list))
                if (child.Visible && child is HScrollBar)
                    left -= ((HScrollBar)child).Value;
            return new Rectangle(left, 0, column.Width, header.Height);
        }

        private static Keys ModifierOf(int virtualKey)
        {
            switch (virtualKey)
            {
                case 0x10: case 0xA0: case 0xA1:
                    return Keys.Shift;
                case 0x11: case 0xA2: case 0xA3:
                    return Keys.Control;
            }
            return Keys.None;
        }

        private static long Style(Control window)
        {
            if (window == null)
                return 0;
            long style = (window.Visible ? WS_VISIBLE : 0) | (window.Enabled ? 0 : WS_DISABLED);
            foreach (Control child in Children(window))
                if (child.Visible && child is ScrollBar)
                    style |= child is VScrollBar ? WS_VSCROLL : WS_HSCROLL;
            return style;
        }
    }
}
