/*
 * Base for popups tied to a screen controller. The controller is held weakly, so ScreenController
 * returns null once that screen is gone; subclasses supply DismissPopup.
 */
using System;
using CoreGraphics;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	public abstract class Popup
	{
		readonly WeakReference<BaseScreenController> screenControllerWeakReference;
        

		protected Popup(BaseScreenController screenController)
		{
			screenControllerWeakReference = new WeakReference<BaseScreenController>(screenController);
		}

		public BaseScreenController ScreenController
			=> screenControllerWeakReference.TryGetTarget(out var target) ? target : null;
        
		public abstract void DismissPopup();

		/// <summary>The size of the popup a file is shown in.</summary>
		public static CGSize DisplayFile => new CGSize(600, 400);
	}
}
