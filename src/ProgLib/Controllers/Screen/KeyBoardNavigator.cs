/*
 * Moves the keyboard between a screen's text fields with a Previous/Next/Done bar shown over the
 * keyboard. The screen is reached through a weak reference to ITextInput, which supplies the text
 * fields, their custom input keys, the view or add mode, ShowRow and Save. SetTextFields must run
 * once the fields exist, so that each one gets the bar and records itself as current when editing
 * begins. Previous and Next step over rows the mode disables or hides, scroll to the chosen row
 * and focus it; Done may save, then closes the keyboard.
 */
using System;
using UIKit;
using ProgLib.Controls;
using System.Collections.Generic;
using EvviVio.Enumeration;
using ProgLib.Controllers.Detail;

namespace ProgLib.Controllers.Screen
{
    public class KeyBoardNavigator : UITextFieldDelegate
    {

        private UIView currentField;
        private UIToolbar topbar;

        /// <summary>
        /// The screen is held weakly; once it is gone, TextInputDelegate throws a
        /// WeakReferenceException.
        /// </summary>
        private readonly WeakReference<ITextInput> textInputDelegateWeakReference;

        private readonly Boolean saveButton;

        private Dictionary<int, UIView> customInputViews;

		public KeyBoardNavigator (ITextInput textInputDelegate, Boolean saveButton)
		{
            this.SetupTopbar();

            this.saveButton = saveButton;
            this.textInputDelegateWeakReference = new WeakReference<ITextInput>(textInputDelegate);
            // Must come after the weak reference is set, since ShowRow reaches the screen through
            // it; the screen starts at row 0.
            this.ShowRow(0);
		}

        /// <summary>
        /// Gives each text field of the screen the navigator's bar over its keyboard and makes the
        /// field that begins editing the current one.
        /// </summary>
        public void SetTextFields()
        {
            // Only fields of the library's TextField type get the bar and handlers; other views
            // keep their place in the list, so indexes still match rows.
            var textFields = this.TextFields;
            for (int i = 0; i < textFields.Count; i++)
                if (textFields[i] is ProgLib.Controls.TextField)
                    this.SetTextFieldProperties(textFields[i], i);
        }

        private void SetTextFieldProperties(UIView view, int count)
        {
            ((ProgLib.Controls.TextField)view).InputAccessoryView = this.topbar;
            ((ProgLib.Controls.TextField)view).ShouldBeginEditing = textField =>
            {
                // Previous and Next start from this field.
                this.currentField = textField;
                return true;
            };
            ((ProgLib.Controls.TextField)view).ShouldReturn = textfield =>
            {
                // Return only closes the keyboard; it does not move on to the next field.
                textfield.ResignFirstResponder();
                return true;
            } ;
        }

        private List<UIView> TextFields
        {
            get
            {
                // A new copy is built from the screen's cells on each read, so the loops below see
                // the cells as they are at that moment.
                return new List<UIView>(this.TextInputDelegate.TextFields);
            }
        }

        public ITextInput TextInputDelegate
        {
            get
            {
                ITextInput textInputDelegate;
                if (!this.textInputDelegateWeakReference.TryGetTarget(out textInputDelegate))
                {
                    throw new WeakReferenceException(this.textInputDelegateWeakReference);
                }
                return textInputDelegate;
            }
        }

		private void SetupTopbar()
        {
            topbar = new UIToolbar(new CoreGraphics.CGRect(0, 0, 320, 50));
            topbar.BarStyle = UIBarStyle.Black;
            topbar.Translucent = true;
            topbar.BarTintColor = UIColor.FromRGB(245, 245, 245);
            topbar.UpdateConstraints();
            // Fills the bar's items; with no button passed, no button's view is updated.
            this.CustomButton(null);
        }

        private void CustomButton(ToolbarButton button)
        {
            // Item order is relied on: Previous at 0, Next at 2, Done at 4, with flexible spaces
            // between; each handler finds its own button by that index.
            this.topbar.Items = new UIBarButtonItem[] {
                new ToolbarButton(null, (b)=>{
                    this.NavigatePrevious(this.topbar.Items[0] as ToolbarButton);
                    // Afterwards currentField becomes whichever text field is first responder; if
                    // none is, it stays as it was.
                    SetCurrentField();
                }, ButtonType.Previous),
				new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
				new ToolbarButton(null, (b)=>{
					this.NavigateNext(this.topbar.Items[2] as ToolbarButton);
                    SetCurrentField();

				}, ButtonType.Next),
				new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
				new ToolbarButton(null, (b)=>{
					this.Done(this.topbar.Items[4] as ToolbarButton);
				}, ButtonType.Done)
			};

            this.topbar.UpdateConstraints();
            if(button!=null)
            button.CustomView.UpdateConstraints();
    	}

        private void SetCurrentField()
        {
            foreach (var item in this.TextFields)
            {
                if(item.IsFirstResponder)
                {
                    currentField = item;
                }
            }
        }

        private void Save(ToolbarButton button)
        {
            TextInputDelegate.Save();
        }

        /// <summary>
        /// Navigates to previous i.e. decrease from current index.
        /// </summary>
        private void NavigatePrevious(ToolbarButton button)
        {
            // Without a current field nothing moves and the bar is not rebuilt.
            if (currentField == null)
            {
                return;
            }
            int currentPosition = this.TextFields.IndexOf(this.currentField);

            // Example: fields 0 to 4, current 3, the key at 2 is "hideSet" in add mode: row 2 is
            // skipped and row 1 gets focus.
            int row = currentPosition - 1;
            while (row >= 0)
            {
                string key = null;
                // A row past the end of the key list has no key and is always taken.
                if(this.TextInputDelegate.CustomInputViews.Keys.Count > row)
                    key = this.TextInputDelegate.CustomInputViews.Keys[row];
                // A row is skipped only when its key is "disableSet" in view mode or "hideSet" in
                // add mode.
                if (key == null || (!(key == "disableSet" && this.TextInputDelegate.IsViewMode) && !(key == "hideSet" && this.TextInputDelegate.IsAddMode)))
                {
                    break;
                }
                row--;
            }
            // If every earlier row is skipped, or the current field is not in the list (IndexOf
            // gives -1, so row is -2), focus stays where it was.
            if (row >= 0)
            {
                this.ShowRow(row);
                this.TextFields[row].BecomeFirstResponder();
            }
            // The bar's items are built again whether or not focus moved.
            this.CustomButton(button);
        }

        /// <summary>
        /// Navigates to next i.e. increasing the selected index.
        /// </summary>
        private void NavigateNext(ToolbarButton button)
        {
            if (currentField == null)
            {
                return;
            }

            int currentPosition = this.TextFields.IndexOf(this.currentField);
            // A current field not in the list gives IndexOf -1, so the walk starts at row 0.
            int row = currentPosition + 1;
            while (row < this.TextFields.Count)
            {
                // Rows past the end of the key list count as having no key, as in NavigatePrevious.
                string key = this.TextInputDelegate.CustomInputViews.Keys.Count > row ? this.TextInputDelegate.CustomInputViews.Keys[row] : null;
                if (key == null || (!(key == "disableSet" && this.TextInputDelegate.IsViewMode) && !(key == "hideSet" && this.TextInputDelegate.IsAddMode)))
                {
                    break;
                }
                row++;
            }
            // Past the last field nothing is focused, so Next on the last field leaves focus in
            // place.
            if (row < this.TextFields.Count)
            {
                this.ShowRow(row);
                this.TextFields[row].BecomeFirstResponder();
            }
            this.CustomButton(button);
        }

        public void NavigateCurrentField()
        {
            // A current field that is null or not in the list passes -1.
            this.ShowRow(this.TextFields.IndexOf(this.currentField));
        }

        private void Done(ToolbarButton button)
        {
            // Saves through the screen only when it was built with saveButton set; the keyboard
            // closes either way.
            if (this.saveButton)
            {
                this.TextInputDelegate.Save();
            }
            this.currentField?.ResignFirstResponder();
        }

        private void ShowRow(nint row)
        {
            this.TextInputDelegate.ShowRow((int)row);
        }
	}
}
