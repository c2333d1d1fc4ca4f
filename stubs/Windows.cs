// Stand-in for the host's UI library (its top-level Windows namespace): the tooltip
// service, the WPF content loader and the ribbon collection that HelpProvider and RibbonData use.
using System;
using System.Collections.Generic;

namespace Autodesk.Windows
{
    public class NeedToolTipEventArgs : EventArgs
    {
        public NeedToolTipEventArgs(object owner, object ownerItem, object content)
        {
            Owner = owner;
            OwnerItem = ownerItem;
            Content = content;
        }

        public object Owner { get; }
        public object OwnerItem { get; }
        public object Content { get; set; }
    }

    /// <summary>
    /// Keeps the tooltip content of each registered component; before a tooltip shows, NeedToolTip
    /// lets handlers replace it.
    /// </summary>
    public class ControlToolTip
    {
        private readonly Dictionary<object, object> m_contents = new Dictionary<object, object>();
        private readonly HashSet<object> m_withChildItems = new HashSet<object>();

        public event EventHandler<NeedToolTipEventArgs> NeedToolTip;

        public void SetToolTip(object component) => SetToolTip(component, null);

        public void SetToolTip(object component, object content) => m_contents[component] = content;

        public void SetToolTipForChildItems(object component) => m_withChildItems.Add(component);

        /// <summary>The host shows the tooltip of a registered component (or one of its items).</summary>
        public object Show(object owner, object ownerItem)
        {
            if (!m_contents.TryGetValue(owner, out object content) || (ownerItem != null && !m_withChildItems.Contains(owner)))
                return null;
            NeedToolTipEventArgs e = new NeedToolTipEventArgs(owner, ownerItem, content);
            NeedToolTip?.Invoke(this, e);
            return e.Content;
        }
    }

    /// <summary>A WPF element whose content is the resource SourceKey of the dictionary at UriSource.</summary>
    public class ContentSource : System.Windows.Controls.ContentControl
    {
        public Uri UriSource { get; set; }
        public string SourceKey { get; set; }

        public void LoadContent(bool reload)
        {
            if (reload || Content == null)
            {
                var dictionary = new System.Windows.ResourceDictionary { Source = UriSource };
                Content = dictionary[SourceKey];
            }
        }
    }

    public class RibbonPanelSourceCollection : System.Collections.ObjectModel.Collection<object>
    {
    }
}
