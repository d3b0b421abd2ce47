/*
 * Shows a Menu's items as a selectable list with their texts, icons and a help line, and forwards
 * a tapped row to a sub-selection.
 */
using System.Collections.Generic;using System.Linq;
using ProgLib.Enumeration;using ProgLib.Mediator;using ProgLib.Model;using ProgLib.Controllers.Screen;
namespace ProgLib.Controllers.Data;

public class SelectDataController : BaseMetroDataController
{/// <summary>The menu's items the rows are of.</summary>
    public List<MenuItem> MenuItems { get; set; }
    private SelectScreenController SelectScreenController => (SelectScreenController)ScreenController;
    public override void LoadData(Parent parent)
    {if (parent is Menu)
        {MenuItems = ((Menu)parent).Items != null && BrideDexLib.Utils.ObjectUtil.ObjectToBool(((Menu)parent).Items.Count) ? ((Menu)parent).Items : null;
            ScreenController.ViewController.Items = MenuItems;
            ScreenController.ViewController.Data = MenuItems != null ? MenuItems.Select((item) => item.Text).ToList() : null;
            if (MenuItems != null)
            {var imageData = MenuItems.Select((item) => item.IconData).ToList();
                // Images are set only when at least one item has icon data.
                if (imageData.Exists((item) => item != null))
                    ScreenController.ViewController.ImageData = imageData;}
            ScreenController.ViewController.HelpString = ((Menu)parent).Key + " " + ((Menu)parent).SelectionHelp + AppConstants.PERIOD;
            ScreenController.ViewController.ShowLoadingPulse = MenuItems == null;}}
    /// <summary>
    /// The tapped index goes straight to MediatorFactory.ShowSubSelection.
    /// </summary>
    public override void TapOnDisclosure(int index)
    {MediatorFactory.ShowSubSelection(index);}
}
