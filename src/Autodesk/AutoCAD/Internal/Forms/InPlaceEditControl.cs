/*
 * A single-line text box that edits a value in place over a given rectangle. BeginEdit positions,
 * fills and shows it, and it filters application messages while visible. StopEdit either commits
 * the text through an IInPlaceEditUpdater or cancels, then hides the box. Enter or a click outside
 * commits; Escape or losing focus cancels.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms {
/// <summary>
/// StopEdit calls IpeIsValidText to decide whether editing may end, and only then calls
/// IpeUpdateText to apply the text.
/// </summary>
public interface IInPlaceEditUpdater {

	bool IpeIsValidText (InPlaceEditControl caller, string stringval);
	bool IpeUpdateText (InPlaceEditControl caller, string stringval);

}


public class InPlaceEditControl : TextBox, IMessageFilter {

	private IInPlaceEditUpdater updater_ ;
	private string originalText_ ;
	/// <summary>
	/// Tracks registration as a message filter, so showing and hiding add and remove it once each.
	/// </summary>
	private bool messageFilterActive_ ;


	public InPlaceEditControl (IInPlaceEditUpdater updater ) {
		updater_ = updater ;

		// With both set, Return reaches the box instead of a form's accept button, so OnKeyDown
		// can commit on Enter.
		AcceptsReturn = true ;
		Multiline = true ;
		messageFilterActive_ = false ;

		this.Hide ();
	}

	public string OriginalText {
		get { return originalText_ ; }
		set { originalText_ = value ; }
	}

	protected override void OnVisibleChanged (System.EventArgs e) {
		if (this.Visible) {
			if (!messageFilterActive_) {
				System.Windows.Forms.Application.AddMessageFilter (this) ;
				messageFilterActive_ = true ;
			}
		}
		else {
			if (messageFilterActive_) {
				System.Windows.Forms.Application.RemoveMessageFilter (this) ;
				messageFilterActive_ = false ;
			}
		}
		base.OnVisibleChanged (e);
	}


	public bool PreFilterMessage (ref System.Windows.Forms.Message m) {
		if (m.Msg == 0x20a /*WM_MOUSEWHEEL*/) {
			// prevent hosting control scrolling 
			return true ;
		} 
		else if (m.Msg == 0x201 /*WM_LBUTTONDOWN*/ ||
			m.Msg == 0x204 /*WM_RBUTTONDOWN*/ ||
			m.Msg == 0x207 /*WM_MBUTTONDOWN*/ ||
			m.Msg == 0x20b /*WM_XBUTTONDOWN*/ ||

			m.Msg == 0xa1 /*WM_NCLBUTTONDOWN*/ ||
			m.Msg == 0xa4 /*WM_NCRBUTTONDOWN*/ ||
			m.Msg == 0xa7/*WM_NCMBUTTONDOWN*/ ||
			m.Msg == 0xab/*WM_NCXBUTTONDOWN*/ ) {

				// stop editing if a button event occurs outside of our client area
				Point p = this.PointToClient (System.Windows.Forms.Control.MousePosition) ;
				// Client coordinates outside 0..Width-1 or 0..Height-1 mean the click fell off the
				// box. With Width 100, X = 100 already counts as outside.
				if (p.X < 0 || p.Y < 0 || 
					p.X >= base.Bounds.Width || p.Y >= base.Bounds.Height ) {

						// prevent losing input focus if we can't end editing
						if ( !StopEdit (true) ) {
							return true ;
						}
				}
		}

		// true : prevents the filtered message from reaching a control or the filter chain
		return false ;
	}

	protected override void OnKeyUp(KeyEventArgs e) { 
		if (e.KeyCode == Keys.Escape) {
			// Cancel editing.
			StopEdit (false) ;
			e.Handled = true ;
		} 
		else {
			base.OnKeyUp (e) ;
		}
	}

	protected override void OnKeyPress(KeyPressEventArgs e) { 
		if (e.KeyChar == '\r') {
			// Prevent CR.
		} 
		else {
			base.OnKeyPress (e) ;
		}
	}

	protected override void OnKeyDown(KeyEventArgs e) { 
		if (e.KeyCode == Keys.Escape) {
			// Cancel editing.
			StopEdit (false);
			e.Handled = true ;
		} 
		else if (e.KeyCode == Keys.Return) {
			StopEdit (true);
			e.Handled = true ;
		} 
		else {
			base.OnKeyDown(e);
		}
	}

	protected override void OnTextChanged (System.EventArgs e) {
		// Strips line breaks, for example from pasted text, so the value stays on one line despite
		// Multiline.
		this.Text = this.Text.Replace ("\r", "") ;
		this.Text = this.Text.Replace ("\n", "") ;

		base.OnTextChanged (e) ;
	}


	protected override void OnLostFocus (System.EventArgs e) {
		if (this.Visible) {
			// Once StopEdit has hidden the box, Visible is false, so no second cancel runs here.
			StopEdit (false) ;
		}

		base.OnLostFocus (e) ;
	}


	public void BeginEdit (System.Drawing.Rectangle rect, string text) {
		this.Location = new System.Drawing.Point (rect.X, rect.Y) ;
		this.Size = new System.Drawing.Size (rect.Width, rect.Height + 4) ;
		this.Text = text ;

		// Kept so StopEdit can skip validation when the text is unchanged.
		OriginalText = text ;

		this.SelectAll () ;
		this.Show () ;
		this.Focus () ;
	}


	public bool StopEdit (bool bUpdate) {
		bool bStopIt = true ;

		// Unchanged text, or a cancel, closes the box without calling the updater.
		if ( bUpdate && string.Compare(OriginalText, this.Text) != 0 ) {
			bStopIt = updater_.IpeIsValidText (this, this.Text) ;
			if ( bStopIt ) {
				updater_.IpeUpdateText (this, this.Text) ;
			}
			else {
				// Invalid text stays selected, the box stays open, and StopEdit returns false.
				this.SelectAll () ;
			}
		}

		// close textbox only if valid text OR canceling
		if ( bStopIt ) {
			this.Hide () ;
			this.Parent.Focus () ;
		}

		return bStopIt ;
	}
}


} // end of namespace Forms
