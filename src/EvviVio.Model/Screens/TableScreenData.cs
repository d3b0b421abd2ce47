using System;
using System.Collections.Generic;
using EvviVio.Model.Views;

namespace EvviVio.Model.Screens
{
    /// <summary>
    /// The definition of a table's add/edit screen: its controls by Guid, the group over its table
    /// of columns, and a text field and a drop-down for each column.
    /// </summary>
    public class TableScreenData : BridgeScreenData
    {
        public Dictionary<Guid, View> GuidWithView { get; } = new Dictionary<Guid, View>();
        public ButtonGroup AddEditButtonGroup { get; set; } = new ButtonGroup();
        public List<TextField> AddEditTextFields { get; } = new List<TextField>();
        public List<DropDown> AddEditDropDowns { get; } = new List<DropDown>();

        /// <summary>The group's table view is the screen's control of the new rows.</summary>
        public TableScreenData()
        {
            var tableView = new TableView();
            AddEditButtonGroup.TableViewGuid = tableView.Guid;
            GuidWithView[tableView.Guid] = tableView;
        }
    }
}
