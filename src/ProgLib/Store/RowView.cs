using System;
using ProgLib.Controllers.Adapter;
using ProgLib.Controllers.Screen;

namespace ProgLib.Store
{
    /// <summary>
    /// The row layouts of a grid by name: "Standard" (or none) is the screen's row view, a list;
    /// the others (Mobile, Stacked, Tiles…) its alternate row view, tiles.
    /// </summary>
    public static class RowView
    {
        public static RowViewAdapter GetRowView(string name, GridScreenController gridScreenController)
        {
            Type type = string.IsNullOrEmpty(name) || name == "Standard"
                ? gridScreenController.Screen?.RowView ?? typeof(ListAdapter)
                : gridScreenController.Screen?.AlternateRowView ?? typeof(MetroAdapter);
            return (RowViewAdapter)Activator.CreateInstance(type, gridScreenController);
        }
    }
}
