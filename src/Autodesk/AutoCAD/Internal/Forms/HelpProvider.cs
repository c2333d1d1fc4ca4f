using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows;

namespace Autodesk.AutoCAD.Internal.Forms {
	/// <summary>
	/// This provider is the single point to access help. You can consider this
	/// as the help engine client for controls/components.
	/// </summary>
	public class HelpProvider {
		public const string HIDOK = "HIDOK";
		public const string HIDCANCEL = "HIDCANCEL";
		public const string HIDHELP = "HIDHELP";

		/// <summary>
		/// Keyed by the component object itself; a component can be added only once, since
		/// Dictionary.Add throws on a duplicate key.
		/// </summary>
		Dictionary<object, string> mControlHelpMap = new Dictionary<object,string>();
		string topic = "";
		string prefix;
		string helpFileName;
		private ControlToolTip mToolTip;
		ContentSource mWthContent;
		Rectangle mWthSeparator;
		TextBlock mWthTextBlock;
		StackPanel mWthStackPanel;
		/// <summary>
		/// Pack-style relative URI of the XAML resource whose keys are the help ids stored in the
		/// map.
		/// </summary>
		string contextHelpFileName = "/AcDialogToolTips;Component/DialogToolTips.xaml";

		public void Add(object comp, string id) {
			System.Windows.Forms.Control ctrl = comp as System.Windows.Forms.Control;
			if (ctrl != null) {
				ctrl.HelpRequested += new HelpEventHandler(ctrl_HelpRequested);
				// Only a control placed directly on a Form hides that form's help button.
				Form form = ctrl.Parent as Form;
				if (form != null) {
					form.HelpButton = false;
				}
			} else {
				// Non-control components are hooked by reflection, only when they expose a
				// HelpRequested event.
				EventInfo ei = comp.GetType().GetEvent("HelpRequested");
				if (ei != null) {
					ei.AddEventHandler(comp, new HelpEventHandler(ctrl_HelpRequested));
				}
			}

			// Build the reference string.
			//
			string prefixStr = HelpPrefix;
			// Prefix is joined only when it is exactly four characters; for example prefix "ABCD"
			// and id "OK" give "ABCD_OK".
			if (prefixStr != null && prefixStr.Length == 4) {
				id = prefixStr + "_" + id;
			}

			mControlHelpMap.Add(comp, id);
			// Registers the tooltip on the component and its child items so the NeedToolTip
			// handler can add context help.
			this.SetToolTip(comp);
		}

		public void SetToolTip(object comp) {
			this.ToolTip.SetToolTip(comp);
			this.ToolTip.SetToolTipForChildItems(comp);
		}

		public void SetToolTip(object comp, object content) {
			SetToolTip(comp, content, false);
		}

		public void SetToolTip(object comp, object content, bool includeChildItems) {
			this.ToolTip.SetToolTip(comp, content);
			if (includeChildItems) {
				this.ToolTip.SetToolTipForChildItems(comp);
			}
		}

		public void Remove(object comp) {
			mControlHelpMap.Remove(comp);
		}

		void ctrl_HelpRequested(object sender, HelpEventArgs hlpevent) {
			// Help opens only for registered senders, and it uses the shared HelpTopic rather than
			// the sender's own id.
			if (mControlHelpMap.ContainsKey(sender)) {
				DebugUtil.Assert(HelpTopic.Length != 0);
				InvokeHelp();
				hlpevent.Handled = true;
			}
		}

		// ALWAYS call this method to display help. Don't use Help.ShowHelp()
		// because this is the only way to use the CHM file from the resurgence. 
		public void InvokeHelp() {
			Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(HelpFileName, topic);
		}

		/// <summary> Calling InvokeHelp() with a param overrides the current help topic.</summary>
		public void InvokeHelp(string topicToDisplay) {
			Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(HelpFileName, topicToDisplay);
		}

		/// <summary>
		/// Specifies a help ID to be displayed, independent of a control
		/// currently displayed.
		/// </summary>
		public string HelpTopic {
			get { return topic; }
			set { topic = value; }
		}

		/// <summary>
		/// Represents the prefix prepended to the help ids of added controls.
		/// </summary>
		public string HelpPrefix {
			get {
				return prefix;
			}
			set {
				// Null here throws NullReferenceException rather than ArgumentOutOfRangeException.
				if (value.Length != 4) {
					throw new ArgumentOutOfRangeException();
				}
				prefix = value;
			}
		}
		/// <summary>
		///  Name of help file.
		/// </summary>
		public string HelpFileName {
			get {
				return helpFileName;
			}
			set {
				helpFileName = value;
			}
		}

		/// <summary>
		///  Name of a resource which contains the help content shown in tooltips.
		/// </summary>
		public string ContextHelpFileName {
			get {
				return contextHelpFileName;
			}
			set {
				contextHelpFileName = value;
			}
		}

		public ControlToolTip ToolTip {
			get {
				// Created lazily so the NeedToolTip handler is attached exactly once.
				if (mToolTip == null) {
					mToolTip = new ControlToolTip();
					mToolTip.NeedToolTip += ToolTip_NeedToolTip;
				}
				return mToolTip;
			}
		}

		void ToolTip_NeedToolTip(object sender, NeedToolTipEventArgs e) {
			object val = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("ToolTips");
			// Leaves the tooltip untouched unless the ToolTips system variable reads "1".
			if (null == val || val.ToString() != "1") {
				//don't need display tooltip
				return;
			}

			//show F1 help for tooltip
			if ( mWthContent == null ) {
				mWthContent = new ContentSource();
				mWthContent.Margin = new Thickness( 5.0 );
			} else {
				// The one content source is reused across tooltips, so stale content from the
				// previous item is cleared first.
				mWthContent.Content = null;
			}

			//use the owner item, or else the owner, to get its help-id
			string ctxId;
			// An item inside a control is looked up before the control that owns it.
			if (TryGetContextHelpId((e.OwnerItem != null) ? e.OwnerItem : e.Owner, out ctxId)) {
				try {
					mWthContent.UriSource = new Uri(this.ContextHelpFileName, UriKind.RelativeOrAbsolute);
					mWthContent.SourceKey = ctxId;
					mWthContent.LoadContent(true);
				} catch (Exception) {
					// A failed or missing resource load counts as having no context help, and the
					// plain tooltip is kept.
					mWthContent.Content = null;
				}
			}

			//if didn't get a F1 style help, show the real tooltip from OnNeedToolTip event handler
			if (mWthContent.Content == null) {
				string content = e.Content as string;
				if (content != null) {
					e.Content = FilterPrefix(content);
				}
				return;
			}

			//else construct a new panel which includes tooltip, separator and F1 help
			if (mWthStackPanel == null)
				InitWthStackPanel();

			if (e.Content is System.Windows.UIElement) {
				// Slot 0 of the panel holds the tooltip body; InitWthStackPanel puts mWthTextBlock
				// there first, and later calls swap it in place.
				mWthStackPanel.Children[0] = e.Content as System.Windows.UIElement;
				mWthTextBlock.Visibility = Visibility.Hidden;
				mWthSeparator.Visibility = Visibility.Hidden;
			} else if (e.Content == null || (e.Content as string) == "") {
				mWthStackPanel.Children[0] = mWthTextBlock;
				mWthTextBlock.Visibility = Visibility.Hidden;
				mWthSeparator.Visibility = Visibility.Hidden;
			} else {
				mWthTextBlock.Text = FilterPrefix(e.Content.ToString());
				mWthStackPanel.Children[0] = mWthTextBlock;
				mWthTextBlock.Visibility = Visibility.Visible;
				mWthSeparator.Visibility = Visibility.Visible;
			}

			// The combined panel takes the place of the caller's tooltip content.
			e.Content = mWthStackPanel;
		}

		/// <summary>
		/// Drops each '&amp;' and keeps the character after it, so "&amp;&amp;" gives "&amp;" and
		/// "&amp;Save" gives "Save"; a trailing '&amp;' is dropped.
		/// </summary>
		string FilterPrefix(string text) {
			if (text == null)
				return null;

			if (!text.Contains("&"))
				return text;

			StringBuilder sb = new StringBuilder();
			for (int i=0; i<text.Length; i++) {
				if (text[i] == '&')
					i++;

				if (i >= text.Length)
					break;

				sb.Append(text[i]);
			}

			return sb.ToString();
		}

		bool TryGetContextHelpId(object obj, out string contextId) {
			if (!mControlHelpMap.TryGetValue(obj, out contextId))
				return false;
			return true;
		}

		/// <summary>
		/// Builds the panel once; the order is heading, separator, context help, separator, F1 icon
		/// and text, and slot 0 is replaced later.
		/// </summary>
		void InitWthStackPanel() {
			mWthStackPanel = new StackPanel();

			mWthTextBlock = new TextBlock();
			mWthTextBlock.Margin = new Thickness(5.0, 5.0, 5.0, 0.0);
			mWthTextBlock.FontWeight = FontWeights.Bold;
			mWthSeparator = new Rectangle();
			mWthSeparator.Height = 1;
			mWthSeparator.Fill = new SolidColorBrush( System.Windows.Media.Colors.Gray );

			// Add a separator
			Rectangle separator = new Rectangle();
			separator.Height = 1;
			separator.Fill = new SolidColorBrush( System.Windows.Media.Colors.Gray );

			// Add a help icon
			BitmapImage bitmapImage = new BitmapImage();
			// A missing icon is ignored, so the F1 line may show text only.
			try {
				bitmapImage.BeginInit();
				bitmapImage.UriSource = new Uri("pack://application:,,,/AdWindows;Component/Resources/Images/helpicon_16x16.ico", UriKind.RelativeOrAbsolute);
				bitmapImage.EndInit();
			} catch { }

			Image image = new Image();
			image.Stretch = Stretch.None;
			image.VerticalAlignment = VerticalAlignment.Center;
			image.Source = bitmapImage;
			
			// Add the F1 help text
			TextBlock textBlock = new TextBlock();
			textBlock.FontWeight = FontWeights.Bold;

			ContentSource ctnHelp = new ContentSource();
			try {
				//this resource is in AdWindows assembly, use whole path to make it resolve from other assemblies
				ctnHelp.UriSource = new Uri("/AdWindows;Component/Resources/StringResource.xaml", UriKind.RelativeOrAbsolute);
				ctnHelp.SourceKey = "TTipF1Help";
				ctnHelp.LoadContent(true);
			} catch { }

			// The F1 caption stays empty when the string resource cannot be loaded.
			if (ctnHelp.Content != null) {
				textBlock.Text = ctnHelp.Content as string;
			}
			textBlock.VerticalAlignment = VerticalAlignment.Center;

			// Put image and text into horizontal stack panel
			StackPanel stackPanel = new StackPanel();
			stackPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;
			stackPanel.Margin = new Thickness( 5.0 );
			stackPanel.Children.Add( image );
			stackPanel.Children.Add( textBlock );

			mWthStackPanel.Children.Add( mWthTextBlock );
			mWthStackPanel.Children.Add( mWthSeparator );
			mWthStackPanel.Children.Add( mWthContent );
			mWthStackPanel.Children.Add( separator );
			mWthStackPanel.Children.Add( stackPanel );
		}
	}
}
