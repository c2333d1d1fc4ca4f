/*
 * Carries the row, column, proposed label and a cancel flag for the list view's cell edit events,
 * with each field writable so handlers can change the label or cancel.
 */
using System;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public class ListViewCellEditEventArgs : EventArgs
    {
        private int m_item;
        private int m_subItem;
        private string m_label;
        private bool m_bCancel;

        public int Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public int SubItem
        {
            get { return m_subItem; }
            set { m_subItem = value; }
        }

        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        public bool CancelEdit
        {
            get { return m_bCancel; }
            set { m_bCancel = value; }
        }

        /// <summary>
        /// CancelEdit starts false; Label is null when no text change is reported.
        /// </summary>
        public ListViewCellEditEventArgs(int item, int subItem, string label)
        {
            m_item = item;
            m_subItem = subItem;
            m_label = label;
            m_bCancel = false;
        }
    }
}
