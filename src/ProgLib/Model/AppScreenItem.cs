using System;
using System.Collections.Generic;

namespace ProgLib.Model
{
    /// <summary>
    /// One entry of the screen registry (BaseScreenController.AppScreen): the screen controller's
    /// type and the names of the screens it shows.
    /// </summary>
    public class AppScreenItem
    {
        public AppScreenItem(Type screenController, params string[] screens)
        {
            ScreenController = screenController;
            Screens = new List<string>(screens);
        }

        public Type ScreenController { get; }

        public List<string> Screens { get; }
    }
}
