using System;
using EvviVio.Model.Database;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Holds a ThemeColor callback fixed at construction and exposed read-only through
    /// ColorSelected.
    /// </summary>
    public class ColorScreenController : MainGridScreenController
    {
        #region Readonly
        /// <summary>
		/// The color selected.
		/// </summary>
		private readonly Action<ThemeColor> colorSelected;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScreenController"/> class.
        /// </summary>
        /// <param name="colorSelected">Color selected.</param>
        public ColorScreenController(Action<ThemeColor> colorSelected)
        {
            // Stored as given; this constructor does not check for null.
            this.colorSelected = colorSelected;
        }
        #endregion
        #region Computed Properties
        /// <summary>
        /// Gets the color selected.
        /// </summary>
        /// <value>The color selected.</value>
        public Action<ThemeColor> ColorSelected => colorSelected;

        /// <summary>
        /// The tapped colour goes to the callback.
        /// </summary>
        public override void tapOnDisclosure(int index)
        {
            ColorSelected(GridView.ItemAt<ThemeColor>(index));
        }

        #endregion
    }
}
