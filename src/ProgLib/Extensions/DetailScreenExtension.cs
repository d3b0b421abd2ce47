using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using ProgLib.Controllers.Screen;
using ProgLib.Controllers.View;
using UIKit;

namespace EvviVio.Extensions
{
	/// <summary>
	/// A detail screen's cells and their inputs, and the keyboard's coming and going.
	/// </summary>
	public static class DetailScreenExtension
	{
		public static List<DetailScreenCell> DetailScreenCells(this DetailScreenController detailScreenController)
		{
			return detailScreenController.TableView.VisibleCells.OfType<DetailScreenCell>().ToList();
		}

		/// <summary>The cells' inputs that take text, in the cells' order.</summary>
		public static List<UIView> ToTextFields(this List<DetailScreenCell> cells)
		{
			return cells.SelectMany(c => c.ContentView.Subviews.Where(v => v is UITextField || v is UITextView)).ToList();
		}

		/// <summary>Each text input's field name and the type of its input.</summary>
		public static EvviVio.Instruments.OrderedDictionary<string, Type> MapKeyToCellType(this List<DetailScreenCell> cells)
		{
			var map = new EvviVio.Instruments.OrderedDictionary<string, Type>();
			foreach (var cell in cells)
				foreach (var input in cell.ContentView.Subviews.Where(v => v is UITextField || v is UITextView))
					map.Add(cell.EntryField.ModelField, input.GetType());
			return map;
		}

		public static void UnFocusAll(this List<DetailScreenCell> cells)
		{
			foreach (var input in cells.ToTextFields())
				input.ResignFirstResponder();
		}

		public static NSObject KeyboardWillShow(this UIView view, Action<NSNotification> action)
		{
			return NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.WillShowNotification, action);
		}

		public static NSObject KeyboardWillHide(this UIView view, Action<NSNotification> action)
		{
			return NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.WillHideNotification, action);
		}
	}
}
