using System;
using System.Collections.Generic;
using System.Linq;
using UIKit;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
	/// <summary>
	/// Makes a screen by its controller's name, its view loaded, and lets the caller set it up;
	/// the screen made last of each kind is kept until it is shown (BridgeUtils.PushScreenController).
	/// </summary>
	public class ScreenFactory
	{
		static readonly Dictionary<Type, UIViewController> made = new Dictionary<Type, UIViewController>();

		/// <summary>
		/// The theme's nib (theme + "_gridscreen") is not used: the screen loads its
		/// own. A screen's data controller waits for the set-up and then loads the screen's data.
		/// </summary>
		public UIViewController GetScreen(string screenName, string nibName, Action<UIViewController> setUp)
		{
			var type = typeof(ScreenFactory).Assembly.GetTypes().Single(t => t.Name == screenName);
			var screen = (UIViewController)Activator.CreateInstance(type);
			var dataScreen = screen as BaseScreenController;
			if (dataScreen?.Screen?.DataController != null)
				dataScreen.DataController = (BaseDataController)Activator.CreateInstance(dataScreen.Screen.DataController);
			if (dataScreen != null)
				dataScreen.DataController.Rows = new List<object>();
			_ = screen.View;
			setUp(screen);
			dataScreen?.DataController.LoadData(dataScreen.Parent);
			lock (made)
				made[type] = screen;
			return screen;
		}

		/// <summary>The screen of the kind made last and not yet shown; none when there is none.</summary>
		public static T Take<T>() where T : UIViewController
		{
			lock (made)
			{
				if (!made.Remove(typeof(T), out var screen))
					return null;
				return (T)screen;
			}
		}
	}

	/// <summary>The handlers an alert's buttons take.</summary>
	public static class EventHandlers
	{
		/// <summary>The negative button only closes the alert.</summary>
		public static readonly EventHandler Negative = delegate { };
	}

	/// <summary>The symbols a column's type is written with.</summary>
	public static class StringSymbol
	{
		public const string ROUND_BRACE = "(";
	}
}
