/*
 * Handles taps on the rows of a detail screen's table. How a tap is handled depends on the tapped
 * entry field's type. Combo fields open a list or a popup menu, check boxes toggle between "1" and
 * "0", and colour fields open a two-button menu that leads to a text prompt. Chosen values go back
 * into the entry field, the label in the cell and the controller through Set or SetValue. The
 * delegate reaches its controller through a weak reference, so it does not keep the screen alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using ProgLib.Generic;
using ProgLib.Helpers;
using ProgLib.Utility;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Model.Gui;

namespace ProgLib.Controllers.Screen
{
	public class DetailScreenDelegate : UITableViewDelegate
	{
		private readonly WeakReference<DetailScreenController> detailScreenControllerWeakReference;

		public DetailScreenDelegate(DetailScreenController callingScreenController)
		{
			detailScreenControllerWeakReference = new WeakReference<DetailScreenController>(callingScreenController);
		}

		public DetailScreenController CallingScreenController
		{
			get
			{
				DetailScreenController detailScreenController;
				detailScreenControllerWeakReference.TryGetTarget(out detailScreenController);
				return detailScreenController;
			}
		}
     
		/// <summary>
		/// Only editable fields and Memo fields react. Every tap is deselected at the end, whatever
		/// the field type.
		/// </summary>
		public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
		{
            var row = (int)indexPath.Row;
            // The row number is used directly as the entry fields index, with everything in section
            // 0.
            var field = CallingScreenController.EntryFields[row];
            // The cell's value label is assumed to be the first subview of its content view. The
            // text-entry paths below make the same assumption.
            var label = tableView.CellAt(NSIndexPath.Create(0, row)).ContentView.Subviews[0] as UILabel;

			if (field.Editable || field.EntryFieldType == EntryFieldType.Memo)
			{
                //make app focus on value
                foreach (var item in tableView.VisibleCells)
                {
                    var valueLabel = item.ContentView.Subviews[0] as UILabel;

                    // Only cells whose first label has a nonzero tag lose their highlight. The
                    // tapped cell is then marked gainsboro, so the row being edited stands out.
                    if(valueLabel.Tag != 0)
                    {
                        item.BackgroundColor = UIColor.Clear;
                    }
                }

                tableView.CellAt(NSIndexPath.Create(0, row)).BackgroundColor = ColorHelper.GetColor("gainsboro");

                if (field.EntryFieldType == EntryFieldType.Combo)
				{
					// A field with a list source hands its current value to its SelectAction. Any
					// other combo field picks from a popup menu built from the field.
					if (ModifierUtility.HasListSource(field))
					{
						ShowList(row);
					}
					else
					{
						ShowListMenu(row);
					}
				}
                else if(field.EntryFieldType == EntryFieldType.CheckBox)
                {
                    // The check box flips between "1" and "0". Any value other than "1", including
                    // an empty one, becomes "1". The label, the field and the controller (if it is
                    // still alive) all get the new value.
                    if (field.Value == "1")
                    {
                        label.Text = "0";
                        field.Value = "0";
                        detailScreenControllerWeakReference.TryGetTarget(out DetailScreenController dController);
                        if (dController != null)
                        {
                            dController.Set(field.ModelField, field.Value);
                        }
                    }
                    else
                    {
                        label.Text = "1";
                        field.Value = "1";
                        detailScreenControllerWeakReference.TryGetTarget(out DetailScreenController dController);
                        if (dController != null)
                        {
                            dController.Set(field.ModelField, field.Value);
                        }
                    }
                }
				else if (field.EntryFieldType == EntryFieldType.ColorPicker)
				{
					// The picker menu opens only when the model field's name contains "Color".
					if (field.ModelField.Contains("Color"))
					{
						ShowColorPicker(row);
					}
				}
				else if (field.EntryFieldType == EntryFieldType.Memo)
				{
					// A Memo field gets at least three rows. A field that already has more keeps
					// its count.
					if (field.Rows < 3)
					{
						field.Rows = 3;
					}
				}
			}
			tableView.DeselectRow(indexPath, false);
		}

		public override void RowDeselected(UITableView tableView, NSIndexPath indexPath)
		{
		}

		public void ShowList(int row)
        {
            var field = CallingScreenController.EntryFields[row];
            // SelectAction is invoked directly here and is expected to be set. The popup path
            // below checks it for null.
            field.SelectAction(field.Value);
            // The table is reloaded so the new value shows.
            CallingScreenController.TableView.ReloadData();
        }

        public void ShowListMenu(int row)
		{
			
			var field = CallingScreenController.EntryFields[row];
            
            var label = CallingScreenController.TableView.CellAt(NSIndexPath.Create(0, row)).ContentView.Subviews[0] as UILabel;
            // The menu needs at least one item, because its first item also serves as the title.
            var menu = ModifierUtility
				.GetPopupMenu(field)
				.Select(menuItem => menuItem.Menu)
				.ToList();

            Action<int, List<string>> tapAction = (index, menus) =>
				{

					// The choice is written to the label, the field, the controller and the entry fields.
					label.Text = menus[index];
					field.Value = menus[index];
					CallingScreenController.Set(field.ModelField, field.Value);
					SetValue(field.ModelField, menus[index]);
					field.SelectAction?.Invoke(field.Value);
				};
            // Each popup item captures its own index, so a tap on the third item calls tapAction
            // with 2 and writes menu[2].
            var popupMenu = new VerticalMenuScreenController(menu.Select((item, index) => new PopupItem { Menu = item, CallBack = popupItem => tapAction(index, menu) }).ToList())
            {
                Title = menu[0],
                ModalPresentationStyle = UIModalPresentationStyle.Popover
            };
			CallingScreenController.PresentViewController(popupMenu, true, null);
		}

        public void ShowColorPicker(int row)
		{
            var buttons = new List<string>
                {
                    ApplicationHelper.TextHelper.Format(1786),
                    ApplicationHelper.TextHelper.Format(1762)
                };
            // Index 0 is the first button in the list, and any other index is the second.
            Action<int, List<string>> tapAction = (index, menus) =>
                 {
                     // The first button opens the text prompt and the second the colour selector;
                     // the menu has closed itself either way.
                     if (index == 0)
                     {
                         ShowLargeText(row);
                     }
                     else
                     {
                         ShowColorSelector(row);
                     }
                 };
            var popupMenu = new VerticalMenuScreenController(buttons.Select((item, index) => new PopupItem { Menu = item, CallBack = popupItem => tapAction(index, buttons) }).ToList())
            {
				Title = ApplicationHelper.TextHelper.Format(1785),
                ModalPresentationStyle = UIModalPresentationStyle.Popover
            };
            CallingScreenController.PresentViewController(popupMenu, true, null);
        }

		public void ShowColorSelector(int row)
		{
        }

		/// <summary>
		/// Shows the large text.
		/// </summary>
		/// <param name="row">The row.</param>
		private void ShowLargeText(int row)
		{
			var field = CallingScreenController.EntryFields[row];
			var label = CallingScreenController.TableView.CellAt(NSIndexPath.Create(0, row)).ContentView.Subviews[0] as UILabel;

            // The alert is titled with the field's model field name and has an empty message. The
            // text view added later supplies the visible content.
            var alert = UIAlertController.Create(field.ModelField, String.Empty, UIAlertControllerStyle.Alert);
			var textView = new UITextView();

            if (field.ModelField.Contains("Color"))
			{
				// Colour fields show the label text with a leading "#".
				textView.Text = "#" + label.Text.Trim();
			}
			else
			{
				textView.Text = label.Text.Trim();
			}

            // Only Text fields get the default keyboard. Every other type, including colour
            // fields, gets numbers and punctuation.
            if(field.EntryFieldType == EntryFieldType.Text)
			{
				textView.KeyboardType = UIKeyboardType.Default;
			}
            else
			{
				textView.KeyboardType = UIKeyboardType.NumbersAndPunctuation;
			}
            // Handle the text change here.
			textView.Changed += (sender, arg) =>
			{
				var tv = (UITextView)sender;

				if (field.ModelField.Contains("Color"))
				{
					// A colour is previewed only once the text is exactly seven characters long,
					// such as "#" plus six. A colour field whose name contains "Text" tints the
					// label's text, and any other colour field tints its background. When GetColor
					// throws, the error is only logged, and typing goes on.
					if (tv.Text.Length == 7)
					{
						try
                        {
                            if (field.ModelField.Contains("Text"))
                            {
                                label.TextColor = ColorHelper.GetColor(tv.Text);
                            }
                            else
                            {
                                label.BackgroundColor = ColorHelper.GetColor(tv.Text);
                            }
						}
						catch (Exception ex)
						{
							Console.WriteLine("DetailScreenDelegate.ShowLargeText() " + ex.Message);
						}
					}
				}
				// The field takes every edit as it is typed, before the alert's button is pressed.
				field.Value = tv.Text;
			};
            // Measured with the 22-point font the text view takes; Y is twice the label's Y minus
            // 30.
            var resizeFrame = textView.Text.StringSize(UIFont.SystemFontOfSize(22), MeasurementType.UiKit);
			// The frame is sized to the text as measured at 22 points. For example, a label at y
			// 40 puts the text view at y 50, 30 points in from the left.
			textView.Frame = new CoreGraphics.CGRect(30, label.Frame.Y * 2 - 30, resizeFrame.Width, resizeFrame.Height);
			textView.Font = UIFont.SystemFontOfSize(22);

			// The text view is added, the action is attached and the alert is presented on the
			// main thread.
			InvokeOnMainThread(() =>
            {
                alert.View.AddSubview(textView);

                alert.AddAction(UIAlertAction.Create(ApplicationHelper.TextHelper.Format(4),
                                                     UIAlertActionStyle.Default, obj =>
                                                     {
                                                         // Either field type writes the final text to the
                                                         // label and, through SetValue, to the entry field
                                                         // with this model field.
                                                         label.Text = textView.Text;
                                                         if (field.EntryFieldType == EntryFieldType.Text)
                                                         {
                                                             SetValue(field.ModelField, textView.Text);
                                                         }
                                                         else
                                                         {
                                                             SetValue(field.ModelField, textView.Text);
                                                         }
                                                     }));

				this.CallingScreenController.PresentViewController(alert, true, null);
			});
		}

        private void SetValue(string modelField, object value)
		{
            // Updates the first entry field whose ModelField matches. At least one must match, or
            // First throws.
            CallingScreenController.EntryFields.Where(field => field.ModelField == modelField).First().Value = value.ToString();
		}
	}
}
