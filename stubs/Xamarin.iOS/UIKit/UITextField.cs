// Stand-in for UIKit.UITextField (Xamarin.iOS): a one-line text input, its text and the caret or
// selection in it; Appearance holds the defaults set for every text field. Becoming and resigning
// the first responder begins and ends the editing, which the field tells its delegate through the
// delegate's exported "textFieldDidBeginEditing:" and "textFieldDidEndEditing:".
using System;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UITextField : UIControl
	{
		public static new UITextFieldAppearance Appearance { get; } = new UITextFieldAppearance ();

		public class UITextFieldAppearance : UIViewAppearance
		{
			public virtual UIFont Font { get; set; }

			public virtual UIColor TextColor { get; set; }
		}

		string text = string.Empty;
		int selectionStart, selectionLength;

		public UITextField ()
		{
		}

		public UITextField (CGRect frame) : base (frame)
		{
		}

		/// <summary>Setting the text puts the caret at its end.</summary>
		public virtual string Text {
			get { return text; }
			set {
				text = value ?? string.Empty;
				selectionStart = text.Length;
				selectionLength = 0;
			}
		}

		public virtual NSObject WeakDelegate { get; set; }

		public virtual UIColor TextColor { get; set; }

		/// <summary>The view at the field's right end.</summary>
		public virtual UIView RightView { get; set; }

		public virtual UIReturnKeyType ReturnKeyType { get; set; }

		public virtual UITextRange SelectedTextRange {
			get { return new UITextRange (new UITextPosition (selectionStart), new UITextPosition (selectionStart + selectionLength)); }
		}

		/// <summary>The text takes the place of the selection, and the caret goes after it.</summary>
		public virtual void InsertText (string text)
		{
			this.text = this.text.Substring (0, selectionStart) + text + this.text.Substring (selectionStart + selectionLength);
			selectionStart += text.Length;
			selectionLength = 0;
		}

		public override bool BecomeFirstResponder ()
		{
			if (!IsFirstResponder && ShouldBeginEditing != null && !ShouldBeginEditing (this))
				return false;
			bool began = !IsFirstResponder;
			base.BecomeFirstResponder ();
			if (began)
				TellDelegate ("textFieldDidBeginEditing:");
			return true;
		}

		public override bool ResignFirstResponder ()
		{
			bool ended = IsFirstResponder;
			base.ResignFirstResponder ();
			if (ended)
				TellDelegate ("textFieldDidEndEditing:");
			return true;
		}

		void TellDelegate (string selector)
		{
			MethodInfo method = WeakDelegate?.GetType ().GetMethods ()
				.FirstOrDefault (m => m.GetCustomAttribute<ExportAttribute> ()?.Selector == selector);
			method?.Invoke (WeakDelegate, new object[] { this });
		}

		public event EventHandler EditingChanged;

		public event EventHandler EditingDidEnd;

		/// <summary>Asked before the field begins editing, and when Return is pressed.</summary>
		public virtual UITextFieldCondition ShouldBeginEditing { get; set; }

		public virtual UITextFieldCondition ShouldReturn { get; set; }

		/// <summary>The text changed, or the editing ended, as the user's typing tells.</summary>
		public override void SendActionForControlEvents (UIControlEvent events)
		{
			base.SendActionForControlEvents (events);
			if (events.HasFlag (UIControlEvent.EditingChanged))
				EditingChanged?.Invoke (this, EventArgs.Empty);
			if (events.HasFlag (UIControlEvent.EditingDidEnd))
				EditingDidEnd?.Invoke (this, EventArgs.Empty);
		}
	}
}
