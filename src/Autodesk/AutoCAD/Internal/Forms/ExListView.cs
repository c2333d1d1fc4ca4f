/*
 * Extends the WinForms ListView with header-click sorting marked by an arrow image, a
 * column-header right-click event and menu, in-place editing of header labels and cells through
 * one shared TextBox, and an after-check event raised once a new check state is in place. WndProc
 * routes raw Win32 messages (header notifications, reflected custom draw, mouse, scroll, size and
 * two registered messages) to these features. OnColumnClick, ToggleSortOrder, the Sorting and
 * SortColumn setters and ListItemComparer share m_sortColumn and m_sortOrder. An edit runs
 * EditColumnLabel or EditCell, then a Show method, then m_textbox_done, whose hide is deferred
 * through a posted message.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Internal.Forms
{
    /// <summary>
    /// Derived class from .Net list view control with	few	features as listed below
    /// </summary>
    /// <remarks>
    /// Features supported:
    /// 1) Supports handling column header 'Right Click' event.
    /// 2) Extends column information to incorporate 'Drop Down List Info' and so on.
    /// 3) Column header editing through <see cref="Autodesk.AutoCAD.Internal.Forms.ExListView.EditColumnLabel"/>
    /// method supplemented with <see cref="System.Windows.Forms.ListView.BeforeLabelEdit"/>
    /// <see cref="System.Windows.Forms.ListView.AfterLabelEdit"/> events.
    /// 4) Column sorting support containing image of sorted state - Ascending/Descending.
    /// 5) New events <see cref="Autodesk.AutoCAD.Internal.Forms.ExListView.BeforeCellEdit"/>
    /// <see cref="Autodesk.AutoCAD.Internal.Forms.ExListView.AfterCellEdit"/> to handle cell editing.
    /// 6) New property <see cref="Autodesk.AutoCAD.Internal.Forms.ExListView.DoubleClickActivation"/>
    /// to control the behavior of list view item activation. Due to certain bugs in .Net
    /// the behavior of <see cref="System.Windows.Forms.ListView.Activation"/> property is wrong.
    /// 7) New event <see cref="Autodesk.AutoCAD.Internal.Forms.ExListView.AfterItemCheck"/> to invoke
    /// event handler by posting the same as a window message, only when the item's check state is actually changed.
    /// <see cref="System.Windows.Forms.ListView.ItemCheck"/>/<see cref="System.Windows.Forms.ListView.ItemCheck"/>
    /// events are being fired directly from within <see cref="System.Windows.Forms.ListView.WndProc"/> and hence even
    /// interacting with WIN API calls from event handlers would result in unexpected flicker and other side effects.
    /// </remarks>
    public class ExListView : ListView
    {
        #region WIN API declarations
        #region Messages,Styles,Codes and constants
        // messages
        protected const int    NM_RCLICK          = -5;
        /// <summary>
        /// Win32 message ids matched against Message.Msg in WndProc; the VK_* values are
        /// virtual-key codes that HandleMousePick reads through GetKeyState.
        /// </summary>
        protected const int    WM_PAINT           = 0x000F;
        protected const int    WM_KEYDOWN         = 0x0100;
        protected const int    WM_NOTIFY          = 0x004E;
        protected const int    WM_LBUTTONDOWN     = 0x0201;
        protected const int    WM_LBUTTONUP       = 0x0202;
        protected const int    VK_LSHIFT          = 0xA0;
        protected const int    VK_RSHIFT          = 0xA1;
        protected const int    VK_LCONTROL        = 0xA2;
        protected const int    VK_RCONTROL        = 0xA3;
        protected const int    WM_ERASEBKGND      = 0x0014;
        protected const int    CDDS_PREPAINT      = 1;
        protected const int    CDDS_ITEM          = 65536;
        protected const int    CDDS_SUBITEM       = 131072;
        /// <summary>
        /// Custom-draw stage flags combine by OR: an item stage is CDDS_ITEM | CDDS_PREPAINT =
        /// 65536 + 1 = 65537, and a subitem stage adds CDDS_SUBITEM, giving 131072 + 65536 + 1 =
        /// 196609.
        /// </summary>
        protected const int    CDDS_ITEMPREPAINT  = 65537;
        protected const int    CDDS_SUBITEMPREPAINT  = 196609;
        /// <summary>
        /// Replies written to m.Result by NotifyListCustomDraw; both notify requests are 32, which
        /// asks for item callbacks at prepaint and subitem callbacks at item prepaint.
        /// </summary>
        protected const int    CDRF_NOTIFYITEMDRAW = 32;
        protected const int    CDRF_DODEFAULT      = 0;
        protected const int    CDRF_NOTIFYSUBITEMDRAW = 32;
        
        protected const int    WM_USER      = 0x400;    
        protected const int    WM_REFLECT   = WM_USER + 0x1C00;    
        protected const int    OCM__BASE    = WM_USER + 0x1C00;    
        /// <summary>
        /// OCM__BASE + 0x4E = 0x2000 + 0x4E = 0x204E, the id under which WinForms reflects a
        /// WM_NOTIFY back to the control that sent it; WndProc reads custom-draw notifications from
        /// it.
        /// </summary>
        protected const int    OCM_NOTIFY   = OCM__BASE + 0x4E;    
        
        protected const int    NM_FIRST         = 0;
        /// <summary>
        /// Works out to -12 and is compared with NMHDR.code in the reflected-notify branch.
        /// </summary>
        protected const int    NM_CUSTOMDRAW    = NM_FIRST - 12;
        
        protected const int    HDN_FIRST         = -300;
        protected const int    HDN_DIVIDERDBLCLICKA         = HDN_FIRST-5;
        /// <summary>
        /// Header divider double-click codes: -305 for the ANSI form and -325 for the wide form;
        /// WndProc handles only the wide one.
        /// </summary>
        protected const int    HDN_DIVIDERDBLCLICKW         = HDN_FIRST-25;

        protected const int    SB_HORZ     = 0;
        protected const int    SB_VERT     = 1;
        
        // windows styles and codes
        protected const int    GWL_WNDPROC         = (-4);
        protected const int    GWL_HINSTANCE       = (-6);
        protected const int    GWL_HWNDPARENT      = (-8);
        /// <summary>
        /// GWL_STYLE (-16) is the index the scroll-bar visibility properties pass to GetWindowLong.
        /// </summary>
        protected const int    GWL_STYLE           = (-16);
        protected const int    GWL_EXSTYLE         = (-20);
        protected const int    GWL_USERDATA        = (-21);
        protected const int    GWL_ID              = (-12);
        
        protected const int    DWL_MSGRESULT       = 0;
        protected const int    DWL_DLGPROC         = 4;
        protected const int    DWL_USER            = 8;

        /// <summary>
        /// Style bits tested against the window style; declared long so the AND with
        /// GetWindowLong's long result needs no cast.
        /// </summary>
        protected const long   WS_VSCROLL          = 0x00200000L;
        protected const long   WS_HSCROLL          = 0x00100000L;
        protected const int    WM_HSCROLL          = 0x0114;
        protected const int    WM_VSCROLL          = 0x0115;
        /// <summary>
        /// WM_SIZE, WM_HSCROLL and WM_VSCROLL each close an open editor in WndProc, since the cell
        /// under it can move.
        /// </summary>
        protected const int    WM_SIZE             = 0x0005;

        // Real (.Net) ListView notification undocumented
        private const int HDN_BEGINDRAG            = HDN_FIRST - 10;
        /// <summary>
        /// Header begin-drag (-310) and item-changing codes (-300 ANSI, -320 wide); any of them
        /// arriving as WM_NOTIFY closes the editor when a header item starts to be dragged or is
        /// about to change.
        /// </summary>
        private const int HDN_ITEMCHANGINGA        = HDN_FIRST - 0;
        private const int HDN_ITEMCHANGINGW        = HDN_FIRST - 20;

        /// <summary>
        /// WndProc ignores a divider double-click on a column 4 pixels wide or less, so a column
        /// shrunk to hide it stays hidden.
        /// </summary>
        protected const int    MIN_VISIBLE_WIDTH   = 4;
        
        /// <summary>
        /// Ids of the two registered messages; static so every instance shares them, and 0 until
        /// the first constructor registers them. The same name yields the same id within a session.
        /// </summary>
        protected static int WM_AFTER_ITEM_CHECK = 0;
        protected static int WM_HIDE_CH_TEXTBOX  = 0;
        #endregion
        #region Structure decl
        // structures
        protected struct POINT
        {
           public int x;
           public int y;

           /// <summary>
           /// Copies a managed Point into the Win32 layout used by hit tests and
           /// ChildWindowFromPoint.
           /// </summary>
           public POINT(System.Drawing.Point p)
           {
               x = p.X;
               y = p.Y;
           }

        }

        /// <summary>
        /// Win32 RECT: right and bottom are exclusive edges, so width is right - left, as
        /// GetColumnHeaderRect computes.
        /// </summary>
        public struct RECT
        {
           public int left, top, right, bottom;
        }

        /// <summary>
        /// Common header at the start of every WM_NOTIFY payload; field order matters because it is
        /// read with Marshal.PtrToStructure.
        /// </summary>
        protected struct NMHDR
        {
           public IntPtr hwndFrom;
           public int idFrom;
           public int code;
        }

        /// <summary>
        /// Header-control notification payload; WndProc reads iItem from it as the column for
        /// divider double-clicks.
        /// </summary>
        protected struct NMHEADER
        {
            public NMHDR hdr;
            public int   iItem;
            public int    iButton;
            public IntPtr pitem;
        }
        
        /// <summary>
        /// In/out block for HDM_HITTEST: pt goes in, in header client coordinates, and iItem comes
        /// back.
        /// </summary>
        protected struct HD_HITTESTINFO
        {
            public POINT pt;
            public int flags;
            public int iItem;
        }
        
        /// <summary>
        /// Custom-draw payload read from a reflected NM_CUSTOMDRAW; dwDrawStage selects the branch
        /// in NotifyListCustomDraw.
        /// </summary>
        protected struct NMCUSTOMDRAW
        {
            public   NMHDR  hdr;
            public   int    dwDrawStage;
            public   IntPtr hdc;
            public   RECT   rc;
            public   int    dwItemSpec;  // this is control specific, but it's how to specify an item.  valid only with CDDS_ITEM bit set
            public   int    uItemState;
            public   IntPtr lItemlParam;
        }
        
        /// <summary>
        /// List-view extension of NMCUSTOMDRAW; iSubItem is only read at the subitem prepaint
        /// stage.
        /// </summary>
        protected struct NMLVCUSTOMDRAW
        {
            public   NMCUSTOMDRAW nmcd;
            public   uint        clrText;
            public   uint        clrTextBk;

            // to get item number, use: NMCUSTOMDRAW.dwItemSpec
            public   int         iSubItem;
         }
        
        /// <summary>
        /// Column descriptor for LVM_SETCOLUMN; SetColumnSortImage sets mask to format and image,
        /// so the control reads only fmt and iImage.
        /// </summary>
        protected struct LVCOLUMN 
        {
            public int      mask;
            public int      fmt;
            public int      cx;
            public IntPtr   pszText;
            public int      cchTextMax;
            public int      iSubItem;
            public int      iImage;
            public int      iOrder;
        }

        /// <summary>
        /// Block for LVM_HITTEST: pt in list client coordinates goes in, and the message result is
        /// the hit item index.
        /// </summary>
        protected struct LVHITTESTINFO {
            public POINT pt;
            public int flags;
            public int iItem;
            public int iSubItem;
        };
        #endregion

        protected static int LVM_FIRST                      = 0x1000;
        /// <summary>
        /// 0x1000 + 31 = 0x101F, which returns the handle of the header child window or zero.
        /// </summary>
        protected static int LVM_GETHEADER                  = (LVM_FIRST + 31);
        protected static int LVM_SETCOLUMNORDERARRAY        = (LVM_FIRST + 58);
        protected static int LVM_GETCOLUMNORDERARRAY        = (LVM_FIRST + 59);
        /// <summary>
        /// 0x1000 + 96 = 0x1060, the wide-character set-column message; the text pointer is always
        /// zero here, so only format and image change.
        /// </summary>
        protected static int LVM_SETCOLUMN                  = (LVM_FIRST + 96);
        protected static int LVM_HITTEST                    = (LVM_FIRST + 18);
        protected static int LVM_SCROLL                     = (LVM_FIRST + 20);

        protected static int LVCF_FMT                       = 0x0001;
        protected static int LVCF_IMAGE                     = 0x0010;
        protected static int LVCFMT_IMAGE                   = 0x0800;
        protected static int LVCFMT_BITMAP_ON_RIGHT         = 0x1000;
        protected static int LVCFMT_RIGHT                   = 1;
        /// <summary>
        /// Mask for the two low justification bits; HorizontalAlignment values Left 0, Right 1 and
        /// Center 2 line up with these bits, which SetColumnSortImage relies on.
        /// </summary>
        protected static int LVCFMT_JUSTIFYMASK             = 3;
        protected static int LVCFMT_COL_HAS_IMAGES          = 0x8000;

        protected static int LVSIL_NORMAL                     = 0;
        protected static int LVSIL_SMALL                      = 1;
        protected static int LVSIL_STATE                      = 2;

        /// <summary>
        /// HDM_FIRST is 0x1200, so hit test is 0x1206, get item rect 0x1207, set image list 0x1208
        /// and set bitmap margin 0x1214.
        /// </summary>
        protected static int HDM_FIRST                       = 4608;
        protected static int HDM_HITTEST                     = HDM_FIRST + 6;
        protected static int HDM_GETITEMRECT                 = HDM_FIRST + 7;
        protected static int HDM_SETIMAGELIST                = HDM_FIRST + 8;
        protected static int HDM_SETBITMAPMARGIN             = HDM_FIRST + 20;

        
        // PInvokes
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        protected static extern IntPtr SendMessage(
            IntPtr     hWnd,           // handle to destination window
            int        msg,            // message
            IntPtr    wParam,          // first message parameter
            IntPtr    lParam           // second message parameter
        );

        /// <summary>
        /// SendMessage overload with a ref struct, so the header hit-test block is marshaled in and
        /// its results copied back.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        protected static extern int SendMessageHitTest(
            IntPtr     hWnd,           // handle to destination window
            int        msg,            // message
            IntPtr    wParam,          // first message parameter
            ref HD_HITTESTINFO  hti    // test infor
        );

        /// <summary>
        /// SendMessage overload taking an LVCOLUMN by reference; a true result means the column was
        /// updated.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        protected static extern bool SendMessageSetColumn(
            IntPtr   hWnd,            // handle to destination window
            int      msg,             // message
            IntPtr   wParam,          // column index (0 based)
            ref LVCOLUMN lvc          // LVCOLUMN structure
        );

        /// <summary>
        /// SendMessage overload for HDM_GETITEMRECT; wparam is the header item index and the
        /// rectangle comes back in header client coordinates.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        protected static extern bool SendMessageGetItemRect(
            IntPtr   hWnd,            // handle to destination window
            int      msg,             // message
            int      wparam,          // item index (0 based) 
            ref RECT rect             // RECT structure
        );

        /// <summary>
        /// Returns the Win32 window class name of h; GetColumnHeaderFromPoint compares it with the
        /// header class name.
        /// </summary>
        protected static string  GetClassName(IntPtr h)
        {
            StringBuilder cname = new StringBuilder(512);
            ExListView.GetClassName(h, cname, cname.MaxCapacity);
            return cname.ToString();
        }

        /// <summary>
        /// SendMessage overload for LVM_HITTEST; the int result is the item index, or -1 when the
        /// point hits no item.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        protected static extern int SendMessageItemHitTest(
            IntPtr hWnd,
            int    msg,
            IntPtr wParam,
            ref LVHITTESTINFO hti
        );

        /// <summary>
        /// Queues the message and returns at once; used so after-check and hide logic run only
        /// after the current message has finished processing.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        protected static extern bool PostMessage(
            IntPtr hWnd,        // handle to destination window 
            int    msg,         // message
            IntPtr wParam,      // first message parameter
            IntPtr lParam       // second message parameter
        );

        /// <summary>
        /// Screen position of the cursor when the last message was retrieved, packed as x in the
        /// low word and y in the high word.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint = "GetMessagePos")]
        private static extern uint api_GetMessagePos();

        protected static Point GetMessagePos()
        {
            uint xy = api_GetMessagePos();
            // Casting each word to short sign-extends it, so a monitor left of the primary gives
            // negative x: low word 0xFFF6 becomes -10, not 65526.
            return new Point((short)LOWORD(xy), (short)HIWORD(xy));
        }
        /// <summary>
        /// LOWORD masks the low 16 bits and HIWORD shifts the high 16 bits down; neither
        /// sign-extends on its own.
        /// </summary>
        protected static int LOWORD(uint val) { return ((int)val) & 0xFFFF; }
        protected static int HIWORD(uint val) { return (int)(val >> 16); }
		
		/// <summary>
		/// Returns the child containing Point (parent client coordinates), the parent itself when
		/// no child contains it, or zero when the point lies outside the parent.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern IntPtr ChildWindowFromPoint(
			 IntPtr hWndParent, // handle to parent window  
			 POINT Point // client coordinates 
		);

		/// <summary>
		/// Raw import behind the string-returning GetClassName wrapper above.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		private static extern int GetClassName(IntPtr hWnd, 
			   System.Text.StringBuilder lpString, int nMaxCount);

		
		/// <summary>
		/// Converts lpPoint in place from screen to hWnd client coordinates.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern bool ScreenToClient(IntPtr hWnd, 
			 ref POINT lpPoint);

		/// <summary>
		/// The high bit of the returned short is set while the key is down, hence the (short) cast
		/// and &lt; 0 test in HandleMousePick.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern int GetKeyState(int nVirtKey);	

		/// <summary>
		/// Returns an id in 0xC000 to 0xFFFF that is the same for every caller passing the same
		/// string.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern int RegisterWindowMessage(string lpString);

		[DllImport("user32.dll")]
		protected static extern IntPtr GetScrollPos(IntPtr hwnd, int n);

		/// <summary>
		/// The style read here feeds the two scroll-bar visibility properties.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern long GetWindowLong(IntPtr hwnd, int nIndex);

        #endregion

        #region Public Events and Delegates

        /// <summary>
        /// Handler type for the cell edit events, carrying row, column, label and a cancel flag.
        /// </summary>
        public delegate void CellEditEventHandler(object sender, ListViewCellEditEventArgs ea);

        /// <summary>
        /// Raised by OnColumnRightClick after LastRightClickedColumn is updated and before the
        /// header context menu is shown.
        /// </summary>
        public event ColumnClickEventHandler ColumnRightClick;

        /// <summary>
        /// Raised by EditColumnLabel before the editor appears; a handler may set CancelEdit to
        /// stop the edit or change Label to seed the editor's text.
        /// </summary>
        public event LabelEditEventHandler BeforeColumnLabelEdit;

        /// <summary>
        /// Raised by m_textbox_done; Label is null if the text was unchanged or the edit was
        /// escaped. Setting CancelEdit keeps the editor open; otherwise a non-null Label becomes
        /// the header text.
        /// </summary>
        public event LabelEditEventHandler AfterColumnLabelEdit;

        // This event is raised when the textbox is about to being hidden
        public event LabelEditEventHandler HideColumnLabelEdit;

        /// <summary>
        /// Cell counterpart of BeforeColumnLabelEdit, raised by EditCell with the cell's current
        /// text.
        /// </summary>
        public event CellEditEventHandler  BeforeCellEdit;

        /// <summary>
        /// Cell counterpart of AfterColumnLabelEdit; a non-null Label left uncancelled is written
        /// to the subitem.
        /// </summary>
        public event CellEditEventHandler  AfterCellEdit;

        // This event is raised when the textbox is about to being hidden
        public event CellEditEventHandler  HideCellEdit;

        /// <summary>
        /// Raised from WndProc when the posted after-check message arrives, so Items[Index].Checked
        /// already equals NewValue.
        /// </summary>
        public event ItemCheckEventHandler AfterItemCheck;
        #endregion

        #region Public Methods

        /// <summary>
        /// Activates by double click/single click.
        /// </summary>
        public bool DoubleClickActivation
        {
            get
            {
                return _doubleClickActivation;
            }
            set
            {
                _doubleClickActivation = value;
            }
        }

        /// <summary>
        /// The column which has been right clicked most recently.
        /// Usually this will be passed as an argument through the invocation
        /// of ex list view ColumnRightClickEvent.
        /// Note - PRE-SETTING THIS PROPERTY IS OF NO MEANING WHATSOEVER.
        /// </summary>
        public virtual int LastRightClickedColumn
        {
            // Starts at -1 and is written at the start of OnColumnRightClick, before any handler
            // runs.
            get
            {
                return m_lastRightClickedColumn;
            }
            set
            {
                m_lastRightClickedColumn = value;
            }
        }

        #endregion
        
        #region Construction/Destruction
        /// <summary>
        /// Wraps base.Columns, builds the two arrow images, and registers the two window messages
        /// on first construction of any instance.
        /// </summary>
        public ExListView()
		{
            m_columns = new ExColumnHeaderCollection(this, base.Columns);
            // Runs before the handle exists, so the arrow size comes from FontHeight of the font
            // in effect now; a later font change does not resize the images.
            InitImageList();

            // The zero check keeps registration to the first instance; later instances reuse the
            // static ids.
            if(WM_AFTER_ITEM_CHECK == 0)
            {
                    WM_AFTER_ITEM_CHECK = RegisterWindowMessage("AcMgdShared_WM_AFTER_ITEM_CHECK");
            }

            if (WM_HIDE_CH_TEXTBOX == 0)
            {
                WM_HIDE_CH_TEXTBOX = RegisterWindowMessage("AcMgdShared_WM_HIDE_CH_TEXTBOX");
            }
		}

        /// <summary>
        /// Disposes the lazily created edit box and the arrow image list, both created by this
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if ( disposing )
            {
                if ( m_textbox != null )
                {
                    m_textbox.Dispose(); 
                    m_textbox = null;
                }
                if ( m_imageList != null )
                {
                    m_imageList.Dispose();
                    m_imageList = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region List view specific overrides (Columns, Sorting)

        /// <summary>
        /// Declared without override, so this hides ListView.Columns: code holding the control as
        /// ExListView gets the wrapper, while code typed as ListView gets the base collection. Both
        /// reach the same underlying headers.
        /// </summary>
        public virtual ExColumnHeaderCollection Columns
        {
            get 
            { 
                return m_columns; 
            }
        }

        /// <summary>
        /// Sort comparer installed by Sort; it reads SortColumn and Sorting from the list on every
        /// call, so it follows later clicks without being replaced.
        /// </summary>
        private class ListItemComparer : IComparer
        {
            private ExListView m_lv;

            public ListItemComparer(ExListView lv)
            {
                DebugUtil.Assert(lv != null);
                m_lv = lv;
            }
        
            /// <summary>
            /// Compares the two items' texts in the sort column with string.CompareTo, which is
            /// culture-sensitive, and negates the result when the list's Sorting is Descending.
            /// </summary>
            public int Compare(object x, object y)
            {
                ListViewItem itemX = x as ListViewItem;
                ListViewItem itemY = y as ListViewItem;

                string s1 = GetListViewItemText(itemX, m_lv.SortColumn);
                string s2 = GetListViewItemText(itemY, m_lv.SortColumn);

                int rc;

                /*
                    If the we releative the comparison between two checkbox items
                    post the check-status outcome
                */
               if ((m_lv.SortColumn == 0) && s1.Length == 0 && s2.Length == 0 )
               {
                   // Column 0 with both texts empty compares check state instead: an unchecked
                   // item sorts before a checked one when ascending, and after it when descending.
                   if(itemX.Checked == itemY.Checked)
                       rc = 0;
                   else if(itemX.Checked)
                       rc = 1;
                   else
                       rc = -1;
               }
               else
                    rc = s1.CompareTo(s2);

                // m_lv.Sorting is this class's property backed by m_sortOrder, not base.Sorting,
                // which stays None while column sorting is on.
                if (m_lv.Sorting != SortOrder.Descending)
                    return rc;
                else
                    return -rc;
            }
        }

        /// <summary>
        /// A column click while the editor is visible returns before base.OnColumnClick, so
        /// ColumnClick handlers are not raised either.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e) 
        {
            // can't sort while we're editing...
            if ( m_textbox != null && m_textbox.Visible )
                return; 

            // Raises ColumnClick before the toggle, so handlers still see the previous SortColumn
            // and Sorting.
            base.OnColumnClick(e);

            if (m_sortOnColumnClick)
            {
                // The toggle updates state and header arrows; Sort then reorders the items.
                ToggleSortOrder(e.Column);
                Sort();
            }
            else
            {
                // With column sorting off, a click only forgets the sort column.
                m_sortColumn = -1;
            }
        }

        public virtual bool SortOnColumnClick
        {
            get 
            { 
                return m_sortOnColumnClick; 
            }
            set
            {
                // If turning it off, remove the image
                m_sortOnColumnClick = value;
                // Turning column sorting off clears the arrow image and sets Sorting to None while
                // m_sortColumn still points at the old column. Only then is the column reset, so
                // the image is cleared on the right header, and the list's own comparer dropped.
                if (!m_sortOnColumnClick)
                {
                    SetColumnSortImage(m_sortColumn, SortOrder.None);
                    Sorting = SortOrder.None;
                    m_sortColumn = -1;
                    if (ListViewItemSorter is ListItemComparer)
                        ListViewItemSorter = null;
                }
                return;
            }
        }

        public virtual int SortColumn
        {
            get
            {
                return m_sortColumn;
            }
            set
            {
                // Header images are updated while m_sortColumn still holds the old index, so the
                // old arrow is cleared before the new index is stored. Setting -1 clears the arrow
                // without drawing a new one.
                UpdateColumnSortImage(m_sortColumn, value);
                m_sortColumn = value;
                return;
            }
        }

        public virtual SortOrder Sorting
        {
            get 
            { 
                return m_sortOrder; 
            }
            set
            {
                // While column sorting is on, the base control is held at None so it does not
                // order items on its own; only m_sortOrder carries the order.
                if (m_sortOnColumnClick)
                {
                    // ignore Sorting property if we're doing our own column sort
                    if (base.Sorting != SortOrder.None)
                        base.Sorting = SortOrder.None;
                }
                else
                {
                    // With column sorting off, the order is handed to the base control, which
                    // applies it itself.
                    base.Sorting = value;
                }
                m_sortOrder = value;

                // reset the image if we're changing sort order
                if (m_sortColumn >= 0)
                    UpdateColumnSortImage(m_sortColumn, m_sortColumn);

                return;
            }
        }

        // can be changed in subclass to get image in different place...
        protected virtual void UpdateColumnSortImage(int oldIndex, int newIndex)
        {
            // Moving to another column first strips the arrow from the old one; the same index
            // skips this, so the arrow is just redrawn for the new order.
            if (newIndex != oldIndex)
                SetColumnSortImage(oldIndex, SortOrder.None);

            if (newIndex < 0)
                return;

            // Draws the arrow for the current m_sortOrder, so Sorting must be set before this for
            // the arrow to match.
            SetColumnSortImage(newIndex, Sorting);
            // m_filteredColumns tracks the sorted column for erase painting and custom draw:
            // moving from 2 to 3 turns [2] into [3]. ArrayList.Remove and Contains compare boxed
            // ints by value.
            m_filteredColumns.Remove(oldIndex);
            if (!m_filteredColumns.Contains(newIndex))
            {
                m_filteredColumns.Add(newIndex);
			}
        }

        /// <summary>
        /// Clicks cycle: a new column, or any order other than Ascending, starts Ascending; a
        /// second click on the same column gives Descending, and a third Ascending again.
        /// </summary>
        protected virtual void ToggleSortOrder(int index)
        {
            if ((Sorting != SortOrder.Ascending) || (m_sortColumn != index))
                Sorting = SortOrder.Ascending;
            else
                Sorting = SortOrder.Descending;

            // Sorting is set first, while m_sortColumn is still the old column; SortColumn then
            // moves the arrow, so it lands on the new column with the new order.
            SortColumn = index;
        }

        /// <summary>
        /// Hides ListView.Sort. Without column sorting it defers to the base; with no sort column
        /// it does nothing; with a sorter already set it re-sorts through it; otherwise it installs
        /// ListItemComparer.
        /// </summary>
        public virtual void Sort() 
        {
            if ( false == m_sortOnColumnClick )
            {
                base.Sort();
                return;
            }

            if ( m_sortColumn < 0 )
            {
                return;
            }

            // we need to let the user turn off sorting through Sorting
            // and listItemSorter so   we will overload Sort and only do our sort if the
            // user sort type is none or custom use the built-in.
            if ( this.ListViewItemSorter != null )
            {
                // find out the user's method
                base.Sort();
                return;
            }

            // Assigning ListViewItemSorter makes WinForms sort at once, so this line performs the
            // first sort; later calls take the branch above.
            ListViewItemSorter = new ListItemComparer(this);
        }
        
        protected static string GetListViewItemText(ListViewItem lvi, int colIndex)
        {
            // Column 0 maps to the item's own Text; for other columns an item with too few
            // subitems makes the SubItems indexer throw ArgumentOutOfRangeException.
            if (0 == colIndex)
                return lvi.Text;
            else
                return lvi.SubItems[colIndex].Text;
        }
        #endregion
        #region Sorting support (images in header)
        
        protected virtual void InitImageList()
        {
            // Builds the images only once per instance; nothing in this class clears the flag.
            if (m_imageListInitialized)
                return;

            m_imageListInitialized = true;

            int margin = 0;
            // Arrow size follows the font: FontHeight 13 gives side 7, edge 7 (margin 0) and half
            // 3, on a 12 by 7 bitmap with 5 spare pixels to the right.
            int side = (FontHeight/2+1);
            int edge = side - (margin * 2);
            int half = edge/2;
            if (m_imageList == null)
            {
                m_imageList = new ImageList();
            }
            m_imageList.ImageSize = new Size(side+5, side);
            Brush brush = Brushes.SlateGray;

            Bitmap bmp = new Bitmap(side+5, side);
            Graphics g = Graphics.FromImage(bmp);

            // ascending/up arrows
            try
            {
                Point[] arrow = new Point[3];
                // Up arrow with apex (3,0) and base corners (7,7) and (0,7) for the size traced
                // above.
                arrow[0] = new Point(half+margin, margin);
                arrow[1] = new Point(edge+margin, edge+margin);
                arrow[2] = new Point(margin, edge+margin);
                g.FillPolygon(brush, arrow);
            }
            finally
            {
                g.Dispose();
            }

            // The ascending image is added first, so its index is 0 on a fresh list.
            m_imageList.Images.Add(bmp);
            m_imageIndexAscending = m_imageList.Images.Count-1;
            
            // descending/down arrows
            bmp = new Bitmap(side+5, side);
            Graphics g2 = Graphics.FromImage(bmp);
            try
            {
                Point[] inverseArrow = new Point[3];
                // Down arrow inset one pixel at the base: apex (3,7), corners (6,1) and (0,1) for
                // FontHeight 13.
                inverseArrow[0] = new Point(half+margin, edge+margin);
                inverseArrow[1] = new Point(edge+margin-1, margin+1);
                inverseArrow[2] = new Point(margin, margin+1);
                g2.FillPolygon(brush, inverseArrow);
            }
            finally
            {
                g2.Dispose();
            }

            m_imageList.Images.Add(bmp);
            // The descending image follows at index 1, matching the field's initial value.
            m_imageIndexDescending = m_imageList.Images.Count-1;
        }

        /// <summary>
        /// Puts the arrow for order on the given header, or removes it for None. Reading Handle
        /// creates the window if needed, and the image list and a 2-pixel bitmap margin are sent to
        /// the header on every call.
        /// </summary>
        protected virtual void SetColumnSortImage(int columnIndex, SortOrder order)
        {
            IntPtr hwndHeader = SendMessage(Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            if (hwndHeader == IntPtr.Zero)
            {
                return;
            }

            SendMessage(hwndHeader, HDM_SETBITMAPMARGIN, new IntPtr(2), IntPtr.Zero);

           SendMessage(hwndHeader, HDM_SETIMAGELIST, IntPtr.Zero, m_imageList.Handle);

            LVCOLUMN lvd = new LVCOLUMN();
            lvd.mask = LVCF_FMT | LVCF_IMAGE;
            // The format bits put the image to the right of the header text and keep the column's
            // justification. An iImage of -1 with SortOrder.None removes the arrow.
            lvd.fmt = LVCFMT_IMAGE | LVCFMT_BITMAP_ON_RIGHT;
            // Keeps the column's alignment: a centred column has TextAlign 2, and 2 & 3 = 2, the
            // centre format bit. An index out of range adds no alignment bits.
            if (columnIndex >= 0 && columnIndex < base.Columns.Count)
                lvd.fmt |= (int)base.Columns[columnIndex].TextAlign & LVCFMT_JUSTIFYMASK;
            switch ( order )
            {
	            case SortOrder.None :
                    lvd.iImage = -1;
                    break;
            	
	            case SortOrder.Ascending:
                    lvd.iImage = m_imageIndexAscending;
	                break;
            	
	            case SortOrder.Descending:
                    lvd.iImage = m_imageIndexDescending;
	                break;
            	
	            default:
		            DebugUtil.Assert(false, "unknown sort order");
                    return;
            }
            // Fields outside the mask are zeroed; the control ignores them.
            lvd.cchTextMax = 0;
            lvd.cx = 0;
            lvd.iOrder = 0;
            lvd.iSubItem = 0;
            lvd.pszText = IntPtr.Zero;

            IntPtr wparam = new IntPtr(columnIndex);
            // Sent to the list view, not the header, with the column index as wparam.
            SendMessageSetColumn(Handle, LVM_SETCOLUMN, wparam, ref lvd);
        }

        /// <summary>
        /// Pixel width needed by the header text, measured without GDI+ padding and wrapping at
        /// 500, plus the arrow image width and 10: a 12-pixel arrow adds 22.
        /// </summary>
        private float GetColumnHeaderWidth(int columnIndex)
        {
            float numWidth = 0;

            Graphics g2 = Graphics.FromHwnd(Handle);
            try
            {
                string s = m_columns[columnIndex].Text;
                StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
                SizeF resultSize2 = g2.MeasureString(s, this.Font, 500, fmt);
                numWidth = resultSize2.Width;

                // add the width of the up/down arrow
                if (null != m_imageList)
                    numWidth += m_imageList.ImageSize.Width + 10;
            }
            finally
            {
                g2.Dispose();
            }

            return numWidth;
        }

        /// <summary>
        /// Widest text in the column across all items, starting from the header width when
        /// bIncludeHeader is set, plus 10: a widest string of 83.4 pixels returns (int)83.4 + 10 =
        /// 93. Every item is measured, so the cost grows with Items.Count.
        /// </summary>
        public virtual int GetMaxCellWidth(int columnIndex, bool bIncludeHeader)
        {
            float numWidth = 0;

            Graphics g = Graphics.FromHwnd(Handle);
            try
            {
                if (bIncludeHeader)
                {
                    numWidth = GetColumnHeaderWidth(columnIndex);
                }
                StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
                foreach ( ListViewItem lvi in Items )
                {
                    String s = GetListViewItemText(lvi,columnIndex);
                    SizeF resultSize2 = g.MeasureString(s, this.Font, 500, fmt);
                    if (resultSize2.Width > numWidth)
                        numWidth = resultSize2.Width;
                }
            }
            finally
            {
                g.Dispose();
            }

            // pad the max size
            return ((int)numWidth + 10);
        }

        /// <summary>
        /// Asks the control for the column order, where element i is the index of the column shown
        /// at position i. The array is pinned so the control can write into it; zero columns give
        /// an empty array and a failed message gives null.
        /// </summary>
        public virtual int[] GetColumnIndicesInDisplayOrder()
        {
            int count = Columns.Count;
            if (count == 0 )
                return new int[0];

            // A default GCHandle is unallocated, so the finally block frees only if Alloc ran.
            GCHandle gch = new GCHandle();
            int[] indices;

            try
            {
                indices = new int[count];
                gch = GCHandle.Alloc(indices, GCHandleType.Pinned);

                // Get the address of the array...
                IntPtr ptr = Marshal.UnsafeAddrOfPinnedArrayElement(indices, 0);

                IntPtr number = new IntPtr(count);
                // Returns non-zero on success
                IntPtr ret = SendMessage(Handle, LVM_GETCOLUMNORDERARRAY, number, ptr);

                // if LVM_GETCOLUMNORDERARRAY returns false, we'll never notice that we mess up...
                DebugUtil.Assert(ret != IntPtr.Zero);
                // The return inside try still runs the finally block, so the pin is released on
                // this path too.
                if ( ret == IntPtr.Zero )
                    return null;
            }
            finally
            {
                if (gch.IsAllocated)
                    gch.Free();
            }

            return indices;
        }

        /// <summary>
        /// Sets the column order from indices, read as display position to column index. The count
        /// sent is Columns.Count, so the array needs at least that many entries.
        /// </summary>
        public virtual void SetColumnIndicesInDisplayOrder(int[] indices)
        {
            int count = Columns.Count;
            if (count == 0 )
                return;

            GCHandle gch = new GCHandle();

            try
            {
                // Pinned for the duration of the message so the control reads from a fixed
                // address.
                gch = GCHandle.Alloc(indices, GCHandleType.Pinned);

                // Get the address of the array...
                IntPtr ptr = Marshal.UnsafeAddrOfPinnedArrayElement(indices, 0);

                IntPtr number = new IntPtr(count);
                // Returns non-zero on success
                IntPtr ret = SendMessage(Handle, LVM_SETCOLUMNORDERARRAY, number, ptr);

                // if LVM_SETCOLUMNORDERARRAY returns false, we'll never notice that we mess up...
                DebugUtil.Assert(ret != IntPtr.Zero);
                if ( ret == IntPtr.Zero )
                    return;
            }
            finally
            {
                if (gch.IsAllocated)
                    gch.Free();
            }
        }
	
        /// <summary>
        /// Maps the display order onto headers: indices {2, 0, 1} give column 2 first, then 0, then
        /// 1.
        /// </summary>
        public virtual ExColumnHeader[] GetColumnHeadersInDisplayOrder()
        {
            int[] indices = GetColumnIndicesInDisplayOrder();
            int count = indices.Length;
            ExColumnHeader[] headers = new ExColumnHeader[count];

            for (int i = 0; i < count; i++)
            {
                headers[i] = m_columns[indices[i]];
            }
            return headers;
        }
        #endregion

        #region Column header editing support
        /// <summary>
        /// Closes the editor without raising the after-edit events, so typed text is dropped; the
        /// hide events still fire.
        /// </summary>
        public virtual void EndEditBox()
        {
            HideColumnLabelEditTextbox();
        }

        /// <summary>
        /// Shown by OnColumnRightClick at the cursor after ColumnRightClick handlers return; null
        /// means no menu.
        /// </summary>
        public virtual ContextMenu HeaderContextMenu
        {
            get 
            { 
                return m_headerContextMenu; 
            }
            set 
            { 
                m_headerContextMenu = value; 
            }
        }

        /// <summary>
        /// Records the column, raises ColumnRightClick, then shows the header menu. GetMessagePos
        /// gives the cursor as of the notification message, converted to client coordinates for
        /// ContextMenu.Show.
        /// </summary>
        protected virtual void OnColumnRightClick(ColumnClickEventArgs ea)
        {
            try
            {
                m_lastRightClickedColumn = ea.Column;
               // Is a reference to the parent. If not disabled show a context menu.
                if (ColumnRightClick != null)
                {
                    Delegate[] delegates = ColumnRightClick.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        ColumnRightClick(this, ea);
                }
                if (m_headerContextMenu != null)
                {
                    m_headerContextMenu.Show(this, PointToClient(GetMessagePos()));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so this posts a message when NewValue
        /// differs from Checked, and WndProc raises AfterItemCheck once it is applied. Example:
        /// item 3 unchecked and clicked gives NewValue Checked, so (3, 1) is posted.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            // The base call comes first so ItemCheck handlers can change NewValue before it is
            // compared and posted.
            base.OnItemCheck( ice );
            
            // An empty list or an index past the end posts nothing.
            if(Items == null || Items.Count == 0 || ice.Index >= Items.Count)
                return;

            bool bNewValue = (ice.NewValue == CheckState.Checked);
            if (bNewValue != Items[ice.Index].Checked)
                PostMessage(Handle,WM_AFTER_ITEM_CHECK,new IntPtr(ice.Index),
                            new IntPtr(bNewValue?1:0));
        }

        // Returns the 0-based index of the column the user has clicked or -1.
		protected virtual int GetColumnHeaderFromPoint(Point lvClientPoint)
		{

			// the child window, if any, that contains pt.
			IntPtr hWnd = ChildWindowFromPoint(
				this.Handle, // handle to parent window  
				new POINT(lvClientPoint)); // client coordinates

			// IntPtr.Zero returned if the input point was not in the coordinates of a child window
			if ( hWnd == IntPtr.Zero )
				return -1;

			// Check to see the child window is_a ColumnHeader(SysHeader32), message purposes only.
			string cname =  GetClassName(hWnd);
			// ChildWindowFromPoint returns the list view itself for points outside any child, and
			// that class name fails this test too, so only points on the header give a column.
			if ( cname.CompareTo("SysHeader32") != 0 )
				return -1;

			// Convert the client coordinates into screen coordinates
			Point p = this.PointToScreen(lvClientPoint);
			// The point is moved through screen coordinates because the header's origin need not
			// match the list view's.
			POINT pt = new POINT(p);

			// Convert the cursor screen coordinates into client window coordinates
			ScreenToClient(hWnd, ref pt);

			HD_HITTESTINFO hd = new HD_HITTESTINFO();
			hd.pt = pt;        
			// HDM_HITTEST returns the hit header index or -1; iItem holds the same index.
			if ( SendMessageHitTest(hWnd, HDM_HITTEST, IntPtr.Zero, ref hd) < 0 )
				return -1;

			return hd.iItem;
		}

        // returns true if rectangle was set; false on error
        protected virtual bool GetColumnHeaderRect(int index, out Rectangle rect)
        {
            // The rectangle stays empty on every failure path, so callers that ignore the result
            // get a zero-size rectangle.
            rect = new Rectangle();
            if (index < 0)
            {
                return false;
            }
            IntPtr hwndHeader = SendMessage(Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            if (hwndHeader == IntPtr.Zero)
            {
                return false;
            }

            bool fGotRect;
            RECT rc = new RECT();
            // wparam is 0-based index of item for HDM_GETITEMRECT
            fGotRect = SendMessageGetItemRect(hwndHeader,HDM_GETITEMRECT,index,ref rc);
			// The coordinates are header client coordinates; the editor code places the TextBox
			// with them as list-view coordinates.
			if ( !fGotRect )
				return false;

			rect.X = rc.left;
			rect.Y = rc.top;
			// RECT holds edges and Rectangle holds size: left 100 and right 180 give Width 80.
			rect.Width = rc.right - rc.left;
            rect.Height = rc.bottom - rc.top;
            return true;
        }

        /// <summary>
        /// The two registered ids are static fields, not constants, so they cannot be case labels
        /// and are tested with if before the switch.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_AFTER_ITEM_CHECK)
            {
                // wParam carries the item index and lParam 1 or 0 for the posted check state.
                int itemNo = m.WParam.ToInt32();
                bool bNewState = m.LParam.ToInt32() != 0;

                // Validate the item
                if (Items != null && itemNo < Items.Count)
                {
                    bool bOldState = Items[itemNo].Checked;

                    // Raises only if the item now holds the posted state; if the check was
                    // reverted before the message arrived, nothing fires.
                    if(bOldState == bNewState)
                    {
                        if (null != AfterItemCheck)
                        {
                            Delegate[] delegates = AfterItemCheck.GetInvocationList();
                            if (null != delegates && delegates.Length > 0)
                            {
                                CheckState newState, oldState;

                                newState = (bNewState)?CheckState.Checked:
                                                       CheckState.Unchecked;

                                // The check has landed, so before it the item held the other state.
                                oldState = (bOldState)?CheckState.Unchecked:
                                                       CheckState.Checked;

                                ItemCheckEventArgs checkArgs = new ItemCheckEventArgs(itemNo,
			                                                              newState,
			                                                              oldState);
                                AfterItemCheck(this, checkArgs);
                            }
                        }


                    }
                }
                // Own message: returned without reaching the base class.
                return;
            }

            if (m.Msg == WM_HIDE_CH_TEXTBOX)
            {
                // Deferred hide posted by m_textbox_done after a committed edit.
                HideColumnLabelEditTextbox();
                return;
            }

            switch (m.Msg) 
            {  
                case WM_SIZE:
                case WM_HSCROLL:
                case WM_VSCROLL:
                    // Size and scroll changes can move headers and rows, so the editor is closed
                    // without committing.
                    HideColumnLabelEditTextbox();
                    break;

                case WM_NOTIFY:
                    // The header sends WM_NOTIFY to the list view, its parent; a begin-drag or
                    // item-changing code closes the editor.
                    NMHDR nmhdr = (NMHDR) Marshal.PtrToStructure(m.LParam, typeof(NMHDR));
                    if (nmhdr.code == HDN_BEGINDRAG || nmhdr.code == HDN_ITEMCHANGINGA || nmhdr.code == HDN_ITEMCHANGINGW) 
                    {
                        HideColumnLabelEditTextbox();
                    }

                    // Handle Right Clicks - We care about the right clicks on the list view control.
                    NMHEADER nmhd = (NMHEADER)m.GetLParam(typeof(NMHEADER));
                    // A right click on the header: the column comes from a hit test at the cursor
                    // as of this message, and points between or past columns (-1) are ignored.
                    if (nmhd.hdr.code == NM_RCLICK )
                    {
                            Point p = GetMessagePos();
                            int column = GetColumnHeaderFromPoint(PointToClient(p));
                            if ( column >= 0 )
                            {
                                 ColumnClickEventArgs ea = new ColumnClickEventArgs( column );
                                OnColumnRightClick(ea);
                            }
                    }
                    else if (nmhd.hdr.code == HDN_DIVIDERDBLCLICKW)
                    {
                        // ignore double-0 widths, which are used to hide columns...
                        ExColumnHeader ch = m_columns[nmhd.iItem];
                        // Columns 4 pixels wide or less return without reaching the base, so the
                        // double-click does not auto-size them; wider ones are auto-sized by the
                        // base first.
                        if ( ch.Width > MIN_VISIBLE_WIDTH )
                        {
                            base.WndProc(ref m);
                            // recalc our item width to get the membership correct...
                            ch = m_columns[nmhd.iItem];
                            // Then widened to fit header text plus arrow: 48.6 pixels of text with
                            // a 12-pixel arrow gives (int)(48.6 + 22) + 10 = 80, applied when
                            // auto-sizing left it narrower.
                            int newWidth = (int)GetColumnHeaderWidth(nmhd.iItem) + 10;

                            if (newWidth > ch.Width)
                            {
                                m_columns[nmhd.iItem].Width = newWidth;
                                // The base has already handled this message, so returning here
                                // keeps it from being passed on again.
                                return;
                            }
                            break;
                        }
                        return;
                    }
                    break;                
                
                case WM_LBUTTONDOWN:
                    // Both button messages may get their x rewritten by HandleMousePick before the
                    // base class sees them.
                    m.LParam = HandleMousePick(m.LParam);
                    break;
                
                case WM_LBUTTONUP:
                    m.LParam = HandleMousePick(m.LParam);
                    break;

                case WM_ERASEBKGND:
                    // In Details view each column in m_filteredColumns has its header rectangle
                    // filled with purple on the erase DC from WParam, before the base handler
                    // runs. A failed rectangle lookup leaves an empty rectangle, so nothing is
                    // drawn for it.
                    if (View == View.Details)
                    {
                        foreach ( Object o in m_filteredColumns )
                        {
                            int colIndex = (int)o;
                            Rectangle rect;
                            GetColumnHeaderRect(colIndex,out rect);
                            using (Graphics g = Graphics.FromHdc(m.WParam))
                            using (SolidBrush brush = new SolidBrush(Color.Purple))
                                g.FillRectangle( brush, rect );
                       }
                    }
                    break;

                case OCM_NOTIFY:
                    // Reflected notification from the list view itself; only custom draw is
                    // handled.
                    NMHDR nmhdr2 = (NMHDR) m.GetLParam(typeof(NMHDR));
                    switch (nmhdr2.code)
                    {
                        case NM_CUSTOMDRAW:
                            // Handle the custom draw notification and exit
                            if(NotifyListCustomDraw(ref m))
                                return;
                            break;
                    }
                    break;
            }

            // Call the base
            base.WndProc(ref m);
        }

        /// <summary>
        /// Filters the notification forwarded by the parent to the control.
        /// also formats the background of the filtered column headers
        /// </summary>
        private bool NotifyListCustomDraw(ref Message m)
        {
            // CDRF_DODEFAULT is the reply for any stage not handled below and for notifications
            // from other windows.
            m.Result = (IntPtr)CDRF_DODEFAULT;

            // Take a reference for the NMCUSTOMDRAW structure
            NMCUSTOMDRAW cd = (NMCUSTOMDRAW)m.GetLParam(typeof(NMCUSTOMDRAW));
            IntPtr x = Handle;
            
            // filter the notification at control level
            if (cd.hdr.hwndFrom != Handle)
                return false;
            
            // Stages chain: prepaint asks for item callbacks, each item prepaint asks for subitem
            // callbacks, and only the subitem stage changes colours.
            switch (cd.dwDrawStage)
            {
                // Pre-paint notification.  In response to this, we will ask for 
                // item-specific notifications
                case CDDS_PREPAINT:
                    // Ask for item-specific notifications
                    m.Result = (IntPtr)(CDRF_NOTIFYITEMDRAW);
                    break;

                // Prepaint notification for an item. In response to this, we 
                // will ask for subitem notifications.
                case CDDS_ITEMPREPAINT:
                    m.Result = (IntPtr)(CDRF_NOTIFYSUBITEMDRAW);
                    break;

                // Prepaint notification for a subitem.  In response to this we 
                // will alter the background color depending upon the column and 
                // whether it is selected.
                case CDDS_SUBITEMPREPAINT:
                    // Re-read with the list-view layout to reach iSubItem.
                    NMLVCUSTOMDRAW lvcd = (NMLVCUSTOMDRAW)m.GetLParam(typeof(NMLVCUSTOMDRAW));
                    // cursely guard against out of range index
                    if ( cd.dwItemSpec < Items.Count )
                    {
                        // look for our item based the index of the item...
                        ListViewItem li = Items[cd.dwItemSpec];
                            // We've found the item, so alter the background color.
                        if (lvcd.iSubItem == 0)
                        {
                            // Only subitem 0 sets the item's BackColor: WhiteSmoke while column 0
                            // is in m_filteredColumns, otherwise the list's BackColor. Sorting by
                            // column 2 therefore returns each row to the list colour as it is
                            // drawn.
                            li.BackColor = m_filteredColumns.Contains(lvcd.iSubItem) ? Color.WhiteSmoke : BackColor;
                        }
                    }
                    break;

                default:
                    break;
            }
            // False on every path, so WndProc still passes the message to the base class, with
            // m.Result already set here.
            return false;
        }
        #region AI_WndProc Interop

        /// <summary>
        /// Item index under pnt, in client coordinates, or -1 when no item is hit.
        /// </summary>
        public int GetItemFromPoint(Point pnt)
        {
            LVHITTESTINFO loInfo = new LVHITTESTINFO();

            loInfo.pt.x = pnt.X;
            loInfo.pt.y = pnt.Y;

            return SendMessageItemHitTest(Handle, LVM_HITTEST, IntPtr.Zero, ref loInfo);
        }

        /// <summary>
        /// With more than one column and Shift or Control held, replaces the click's x with the
        /// width of column 0 and keeps y: a click at (250, 40) with column 0 120 pixels wide
        /// becomes (120, 40).
        /// </summary>
        private IntPtr HandleMousePick(IntPtr lparam)
        {
			// A list with one column or none is passed through unchanged.
			if ( m_columns.Count <= 1 )
				return lparam;

            if ((short)GetKeyState(VK_LSHIFT) < 0 || (short)GetKeyState(VK_RSHIFT) < 0 ||
                (short)GetKeyState(VK_LCONTROL) < 0 || (short)GetKeyState(VK_RCONTROL) < 0)
            {
                int     lParam;
                lParam = lparam.ToInt32();
                int x = LOWORD((uint)lParam);
                // y is taken from the high word and shifted back, so it sits in bits 16 to 31
                // ready to OR with the new x.
                int y = (HIWORD((uint)lParam) & 0xFFFF) << 16;

                lParam = m_columns[0].Width | y;

                lparam = new IntPtr(lParam);
            }
            return lparam;
        }

        #endregion


        /// <summary>
        /// Starts a header label edit: closes any open editor, raises BeforeColumnLabelEdit, stores
        /// the current text, then shows the editor with the handler's Label. A negative index or a
        /// header with no rectangle ends it silently.
        /// </summary>
        public virtual void EditColumnLabel(int index)
        {
            // make sure the last one is gone
            HideColumnLabelEditTextbox();

            Rectangle rect;
            if (!GetColumnHeaderRect(index, out rect))
            {
                return;
            }

            // Label starts as the current header text, so a handler that leaves it alone seeds the
            // editor with that text.
            LabelEditEventArgs lea = new LabelEditEventArgs(index, m_columns[index].Text);
            OnBeforeColumnLabelEdit(lea);
            if (lea.CancelEdit)
            {
                return;
            }

            // remember for comparison later...
            m_originalText = m_columns[index].Text;

            // do the editing at the location we got from the header
            ShowColumnLabelEditTextbox(index, lea.Label);
        }

        /// <summary>
        /// Starts a cell edit at (rowIndex, colIndex) when that column allows it; the flow mirrors
        /// EditColumnLabel, with BeforeCellEdit in place of the header event.
        /// </summary>
        public virtual void EditCell(int rowIndex, int colIndex)
        {
            // make sure the last one is gone
            HideColumnLabelEditTextbox();

            ExColumnHeader header = Columns[colIndex];
            if ( !header.AllowCellEdit )
                return;

            Rectangle    headerRect;
            if ( !GetColumnHeaderRect(colIndex, out headerRect) )
                return;

            // SubItems[0] mirrors the item's own Text, so column 0 edits the item label.
            string sDefault =  Items[rowIndex].SubItems[colIndex].Text;
            ListViewCellEditEventArgs lea = new ListViewCellEditEventArgs(rowIndex, colIndex, sDefault);

            OnBeforeCellEdit( lea );
            if ( lea.CancelEdit )
                return;

            // remember for comparison later...
            m_originalText = sDefault;

            // do the editing at the location we got from the header
            ShowCellEditTextbox(rowIndex, colIndex, lea.Label);
        }


        /// <summary>
        /// Raises BeforeColumnLabelEdit; a cancel also closes any visible editor.
        /// </summary>
        protected virtual void OnBeforeColumnLabelEdit(LabelEditEventArgs ea)
        {
            try
            {
                if (BeforeColumnLabelEdit != null)
                {
                    Delegate[] delegates = BeforeColumnLabelEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        BeforeColumnLabelEdit(this, ea);
                    if ( ea.CancelEdit )
                        HideColumnLabelEditTextbox();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Raises AfterColumnLabelEdit; m_textbox_done reads CancelEdit and Label from the same
        /// args afterwards.
        /// </summary>
        protected virtual void OnAfterColumnLabelEdit(LabelEditEventArgs ea)
        {
            try
            {
                if (AfterColumnLabelEdit != null)
                {
                    Delegate[] delegates = AfterColumnLabelEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        AfterColumnLabelEdit(this, ea);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Raised from HideColumnLabelEditTextbox with a null label.
        /// </summary>
        protected virtual void OnHideColumnLabelEdit(LabelEditEventArgs ea)
        {
            try
            {
                if (HideColumnLabelEdit != null)
                {
                    Delegate[] delegates = HideColumnLabelEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        HideColumnLabelEdit(this, ea);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Replaces the native item-label editor once any column allows cell editing: it locates
        /// the cell under the cursor, starts EditCell there and cancels the base edit. With no
        /// editable column the base behaviour runs unchanged.
        /// </summary>
        protected override void OnBeforeLabelEdit(LabelEditEventArgs e) 
        {
            // check whether any columns have editable cells...
            bool haveEditableCells = false;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].AllowCellEdit)
                {
                    haveEditableCells = true;
                    break;
                }
            }

            if (!haveEditableCells)
            {
                // do the base class behavior, since we don't handle cell editing
                base.OnBeforeLabelEdit(e);
                return;
            }

            // get labeledit coordinates
            Point    pnt = PointToClient(GetMessagePos());

            // The item is hit-tested 4 pixels right of the cursor; then y is moved to 2, inside
            // the header strip, to find the column at that x. Cursor (130, 85) tests the item at
            // (134, 85) and the column at (134, 2).
            pnt.X += 4;
            int item = GetItemFromPoint( pnt );
            pnt.Y = 2;
            int h = GetColumnHeaderFromPoint( pnt );
            // EditCell runs only when both hit tests succeed; the base edit below is cancelled
            // either way.
            if ( h >= 0 && item >= 0 )
                EditCell(item, h);

            // cancel base-class editing
            e.CancelEdit = true;
        }

        /// <summary>
        /// Raises HideCellEdit; a cancel calls HideColumnLabelEditTextbox again, which returns at
        /// once because the box is already invisible.
        /// </summary>
        protected virtual void OnHideCellEdit(ListViewCellEditEventArgs ea)
        {
            try
            {
                if (HideCellEdit != null)
                {
                    Delegate[] delegates = HideCellEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        HideCellEdit(this, ea);
                    if ( ea.CancelEdit )
                        HideColumnLabelEditTextbox();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Raises BeforeCellEdit; a cancel also closes any visible editor.
        /// </summary>
        protected virtual void OnBeforeCellEdit(ListViewCellEditEventArgs ea)
        {
            try
            {
                if ( BeforeCellEdit != null )
                {
                    Delegate[] delegates = BeforeCellEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        BeforeCellEdit(this,ea);
                    if ( ea.CancelEdit )
                        HideColumnLabelEditTextbox();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Raises AfterCellEdit; m_textbox_done reads CancelEdit and Label from the same args
        /// afterwards.
        /// </summary>
        protected virtual void OnAfterCellEdit(ListViewCellEditEventArgs ea)
        {
            try
            {
                if ( AfterCellEdit != null )
                {
                    Delegate[] delegates = AfterCellEdit.GetInvocationList();
                    if (null != delegates && delegates.Length > 0)
                        AfterCellEdit(this, ea);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Creates the editor on first use as a hidden child of the list, so its Bounds are list
        /// client coordinates; the handlers are attached once, at creation.
        /// </summary>
        private void InitTextBox()
        {
			if ( null == m_textbox )
			{
				// create on demand
				m_textbox = new System.Windows.Forms.TextBox();
				m_textbox.Visible = false;
				m_textbox.Parent = this;
                m_textbox.KeyDown += new KeyEventHandler(m_textbox_KeyDown);
                m_textbox.Validating += new CancelEventHandler(m_textbox_Validating);
                m_textbox.Validated += new EventHandler(m_textbox_Validated);
			}
        }

        /// <summary>
        /// Places the editor over the header at colIndex. The Tag Point(-1, colIndex) marks a
        /// header edit; later code tells it from a cell edit by the -1 row.
        /// </summary>
        private bool ShowColumnLabelEditTextbox(int colIndex, string sDefault)
        {
            InitTextBox();
			// find our location
		    Rectangle headerRect;
            if (!GetColumnHeaderRect(colIndex, out headerRect))
            {
				HideColumnLabelEditTextbox();
                return false;
            }
            // store enough info for validating so that we can fire the appropriate event
			m_textbox.Tag = new Point(-1, colIndex);
			m_textbox.Bounds = headerRect;
			m_textbox.Text = sDefault;
			m_textbox.Enabled = true;
			m_textbox.Visible = true;
			m_textbox.BringToFront();
			m_textbox.Focus();
			m_textbox.SelectAll();

            // The form's Accept and Cancel buttons are held and cleared so Enter and Escape reach
            // the editor's KeyDown instead of the dialog; HideColumnLabelEditTextbox restores
            // them.
            Form myForm = FindForm();
            if (myForm != null)
            {
                m_holdAcceptButton = myForm.AcceptButton;
                m_holdCancelButton = myForm.CancelButton;
                myForm.AcceptButton = null;
                myForm.CancelButton = null;
            }
            return true;
        }		

        /// <summary>
        /// The box takes the column's x and width and the row's y and height: column (100, 0, 80,
        /// 20) and row (0, 45, 400, 17) give (100, 45, 80, 17). The Tag holds (row, column).
        /// </summary>
        private bool ShowCellEditTextbox(int rowIndex, int colIndex, string sDefault)
        {
            // find our location
            Rectangle rowRect = this.GetItemRect(rowIndex);
            Rectangle colRect;
            if (!GetColumnHeaderRect(colIndex, out colRect))
            {
		        HideColumnLabelEditTextbox();
                return false;
            }

            // intersect them to get the box we need
            Rectangle bounds = new Rectangle(colRect.X, rowRect.Y, colRect.Width, rowRect.Height); 

            InitTextBox();
            // store enough info for validating so that we can fire the appropriate event
	        m_textbox.Tag = new Point(rowIndex, colIndex);
            m_textbox.Bounds = bounds;
            m_textbox.Text = sDefault;
            m_textbox.Enabled = true;
            m_textbox.Visible = true;
            m_textbox.BringToFront();
            m_textbox.Focus();
            m_textbox.SelectAll();

            // Same Accept/Cancel handling as the header editor.
            Form myForm = FindForm();
            if (myForm != null)
            {
                m_holdAcceptButton = myForm.AcceptButton;
                m_holdCancelButton = myForm.CancelButton;
                myForm.AcceptButton = null;
                myForm.CancelButton = null;
            }
            return true;
        }
        
        /// <summary>
        /// Does nothing unless the editor is visible, so repeated calls raise the hide event once
        /// per edit. Nothing is committed here.
        /// </summary>
        private void HideColumnLabelEditTextbox()
        {
            if (null == m_textbox || !m_textbox.Visible)
                return;

            // Disabled before hiding: the Validating handler acts only while the box is enabled,
            // so the focus change caused by hiding does not commit.
            m_textbox.Enabled = false;
            m_textbox.Visible = false;
            m_textbox.CausesValidation = true;
            m_textbox.SendToBack();
            m_textbox.Width = 0;
            m_textbox.Height = 0;

            Form myForm = FindForm();
            if (myForm != null)
            {
                // Restores the buttons held by the Show methods.
                myForm.AcceptButton = m_holdAcceptButton;
                myForm.CancelButton = m_holdCancelButton;
            }
            m_originalText = null;

            Point cell = (Point)m_textbox.Tag;
            int rowIndex = cell.X, columnIndex = cell.Y;
            DebugUtil.Assert(columnIndex >= 0);

            // Row -1 means a header edit; the matching hide event gets a null label.
            if (rowIndex == -1)
            {
                LabelEditEventArgs largs = new LabelEditEventArgs(columnIndex,null);
                OnHideColumnLabelEdit(largs);
            }
            else
	        {
                ListViewCellEditEventArgs largs = new ListViewCellEditEventArgs(rowIndex, columnIndex, null);
                OnHideCellEdit(largs);
            }
        }

        /// <summary>
        /// Leaving the box while enabled commits like Enter. If it is still enabled afterwards, the
        /// after-edit handler cancelled, so validation is cancelled and focus returns to the box.
        /// </summary>
        private void m_textbox_Validating(object sender, CancelEventArgs e)
        {
            if ( m_textbox.Enabled )
                m_textbox_done(false);
            if ( m_textbox.Enabled )
            {
                e.Cancel = true;
                m_textbox.Focus();
            }
        }

        private void m_textbox_Validated(object sender, System.EventArgs e)
        {
            DebugUtil.Assert(!m_textbox.Enabled);
        }

        private void m_textbox_KeyDown(object sender, KeyEventArgs e) 
        {
            // Enter commits and Escape abandons; other keys go to the TextBox as usual.
            if ( e.KeyCode == Keys.Return ) 
            {
                m_textbox_done(false);
            } 
            else if ( e.KeyCode == Keys.Escape ) 
            {
                m_textbox_done(true);
            }
        }

        /// <summary>
        /// Finishes an edit: works out the new value, raises the after-edit event, applies its
        /// Label, then either posts the hide or reopens the box when the handler cancels.
        /// </summary>
        private void m_textbox_done(bool cancel)
        {
            DebugUtil.Assert(null != m_textbox);

            Point cell = (Point)m_textbox.Tag;
            int rowIndex = cell.X, columnIndex = cell.Y;
            DebugUtil.Assert(columnIndex >= 0);
            if ( columnIndex < 0)
            {
                HideColumnLabelEditTextbox();
                return;
            }

            string newValue = null;
            // Only a changed, uncancelled text is reported: original "Width" left as "Width" gives
            // null, "Depth" gives "Depth", and Escape always gives null.
            if ( !cancel && m_originalText.CompareTo(m_textbox.Text) != 0 )
            {
                newValue = m_textbox.Text;
            }

            bool wasEnabled = m_textbox.Enabled;
            // Disabled before the event so a focus change inside a handler cannot re-enter through
            // Validating and commit twice.
            m_textbox.Enabled = false;
            bool eaCancel = false;

            if (rowIndex == -1)
            {
                LabelEditEventArgs largs = new LabelEditEventArgs(columnIndex, newValue);
                OnAfterColumnLabelEdit(largs);

                eaCancel = largs.CancelEdit;
                // A handler may rewrite Label; a null Label leaves the header text alone.
                if ( !eaCancel && largs.Label != null )
                {
                    // Item holds the column index for header edits.
                    m_columns[largs.Item].Text = largs.Label;
                }
            }
            else
            {
                ListViewCellEditEventArgs largs = new ListViewCellEditEventArgs(rowIndex, columnIndex, newValue);
                OnAfterCellEdit(largs);

                eaCancel = largs.CancelEdit;
                if ( !eaCancel && largs.Label != null )
                {
                    ListViewItem li = Items[rowIndex];
                    li.SubItems[columnIndex].Text = largs.Label;
                }
            }
            if ( !eaCancel )
            {
                // If we do hide something here we will get a flashing cursor
                // so delay the actual hide by sending a message
                PostMessage( Handle, WM_HIDE_CH_TEXTBOX,
                             IntPtr.Zero, IntPtr.Zero );
            }
            else
            {
                // After a handler cancel the editor stays open; it is re-enabled and refocused
                // only if it was enabled on entry.
                if ( wasEnabled )
                {
                    m_textbox.Enabled = true;
                    m_textbox.Focus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Property can be used to identify whether list view has a vertical scroll bar.
        /// </summary>
        public bool IsVerticalScrollBarVisible
        {
            get
            {
                // Tests the style bit, which reflects whether the window currently shows that
                // scroll bar.
                return((GetWindowLong(Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
            }
        }

        /// <summary>
        /// Property can be used to identify whether list view has a horizontal scroll bar.
        /// </summary>
        public bool IsHorizontalScrollBarVisible
        {
            get
            {
                return((GetWindowLong(Handle, GWL_STYLE) & WS_HSCROLL) == WS_HSCROLL);
            }
        }

        #region Protected Members
		/// <summary>
		/// Wrapper returned by Columns; forwards to base.Columns.
		/// </summary>
		protected ExColumnHeaderCollection					m_columns;
        /// <summary>
        /// Order used by ListItemComparer; starts at None, the enum's zero value.
        /// </summary>
        protected SortOrder                                 m_sortOrder;
		/// <summary>
		/// Column sorting is on by default, so base.Sorting is held at None.
		/// </summary>
		protected bool										m_sortOnColumnClick = true;
        /// <summary>
        /// -1 means no sort column; OnColumnClick and SortOnColumnClick reset it to this.
        /// </summary>
        protected int                                       m_sortColumn = -1;
        protected int                                       m_lastRightClickedColumn = -1;
        /// <summary>
        /// Boxed column indices kept by UpdateColumnSortImage and read by erase painting and custom
        /// draw.
        /// </summary>
        protected ArrayList                                 m_filteredColumns = new ArrayList();
        protected ContextMenu                               m_headerContextMenu;
        protected ImageList                                 m_imageList;
        protected int                                       m_imageIndexAscending;
        /// <summary>
        /// Indices into m_imageList, set to 0 and 1 by InitImageList.
        /// </summary>
        protected int                                       m_imageIndexDescending = 1;
        private bool                                        m_imageListInitialized = false;
	    protected System.Windows.Forms.TextBox	            m_textbox; // edit box for column header editing
        /// <summary>
        /// Form buttons set aside while the editor is shown and restored on hide.
        /// </summary>
        private IButtonControl                              m_holdAcceptButton, m_holdCancelButton;
        /// <summary>
        /// Text when the edit began, compared in m_textbox_done; null outside an edit.
        /// </summary>
        private string                                      m_originalText;
        #endregion
        #region Fields
        private bool _doubleClickActivation;

        #endregion
        /// <summary>
        /// Column collection that forwards each member to the wrapped collection, normally the
        /// list's own base.Columns; its Add and Insert members refuse headers that are not
        /// ExColumnHeader. Members declared without override hide the base ones, so which runs
        /// depends on the static type of the reference.
        /// </summary>
        public class ExColumnHeaderCollection : ListView.ColumnHeaderCollection
        {
            private ListView.ColumnHeaderCollection	m_columns;

            public ExColumnHeaderCollection(ExListView owner, ListView.ColumnHeaderCollection columns) 
                : base(owner)
            {
                m_columns = columns;
            }
        
            /// <summary>
            /// Wraps a new collection over owner instead of an existing one.
            /// </summary>
            public ExColumnHeaderCollection(ExListView owner) 
                : base(owner)
            {
                m_columns = new System.Windows.Forms.ListView.ColumnHeaderCollection(owner);
            }

            public virtual int Add(ExColumnHeader value)
            {
                return m_columns.Add(value);
            }

            /// <summary>
            /// Rejects plain headers with ArgumentException before anything is added.
            /// </summary>
            public override int Add(ColumnHeader value)
            {
                if ( value is ExColumnHeader == false )
                    throw new System.ArgumentException("Object is not an ExColumnHeader");
                return m_columns.Add(value);
            }

            public override ColumnHeader Add(string str, int width, HorizontalAlignment textAlign)
            {
                ExColumnHeader ch = new ExColumnHeader();
                ch.Text = str;
                ch.Width = width;
                ch.TextAlign = textAlign;
                // Overload resolution picks Add(ExColumnHeader), so the type check in the
                // ColumnHeader overload is not needed; the header is returned through the typed
                // indexer.
                int index = Add(ch);
                return this[index];
            }

            public virtual void Insert(int index, ExColumnHeader val)
            {
                m_columns.Insert(index, val);
            }
            
            /// <summary>
            /// Checked insert; a plain header throws ArgumentException.
            /// </summary>
            public virtual void Insert(int index, ColumnHeader val)
            {
                if ( val is ExColumnHeader == false )
                    throw new System.ArgumentException("Object is not an ExColumnHeader");
                m_columns.Insert(index, val);
            }

            public virtual void Insert(int index, string str, int width, HorizontalAlignment textAlign)
            {
                ExColumnHeader ch = new ExColumnHeader();
                ch.Text = str;
                ch.Width = width;
                ch.TextAlign = textAlign;
                m_columns.Insert(index, ch);
            }

		    public virtual void AddRange(ExColumnHeader[] values)
            {
                m_columns.AddRange(values);
		    }

		    /// <summary>
		    /// Adds one at a time through the checked Add, so a plain header in the middle throws
		    /// after earlier ones are in: [ex, plain, ex] leaves only the first.
		    /// </summary>
		    public override void AddRange(ColumnHeader[] values)
            {
			    foreach(ColumnHeader item in values)
			    {
				    Add(item);
			    }
		    }

            /// <summary>
            /// Returns null through as when the stored header is not an ExColumnHeader.
            /// </summary>
            public virtual ExColumnHeader this[int index]
            {
                get 
                {
                    return m_columns[index] as ExColumnHeader;
                }
            }

            public virtual int Count
            {
                get {return m_columns.Count;}
            }

            public virtual bool IsReadOnly
            {
                get { return m_columns.IsReadOnly; }
            }

            public override void Clear()
            {
                m_columns.Clear();
            }

            public bool Contains(ColumnHeader value)
            {
                return m_columns.Contains(value);
            }

		    public virtual System.Collections.IEnumerator GetEnumerator()
            {
                return m_columns.GetEnumerator();	    
		    }

            public int IndexOf(ColumnHeader value)
            {
                return m_columns.IndexOf(value);
            }
            
            public override void Remove(ColumnHeader column)
            {
                m_columns.Remove(column);
            }

            public override void RemoveAt(int index)
            {
                m_columns.RemoveAt(index);
            }
        }
    }
}
