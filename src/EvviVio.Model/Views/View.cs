using System;
using System.Collections.Generic;
using EvviVio.Model.Table;

namespace EvviVio.Model.Views
{
    /// <summary>
    /// A control of a screen's definition, found by its Guid in the screen's GuidWithView.
    /// </summary>
    public class View
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
    }

    /// <summary>A button; its Type names what it adds or edits.</summary>
    public class Button : View
    {
        public string Type { get; set; }
    }

    /// <summary>A text field: the field it edits and its text.</summary>
    public class TextField : View
    {
        public string FieldName { get; set; }
        public string Text { get; set; }
    }

    /// <summary>A drop-down: its text and the choices it offers.</summary>
    public class DropDown : View
    {
        public string Text { get; set; }
        public List<string> Choices { get; set; }
    }

    /// <summary>A table of rows.</summary>
    public class TableView : View
    {
        public List<TableRow> TableRows { get; set; } = new List<TableRow>();
    }

    /// <summary>
    /// A group of buttons over a table: the table's column headers, the table and the Guid of the
    /// table view the screen shows.
    /// </summary>
    public class ButtonGroup : View
    {
        public List<string> ColumnHeaders { get; set; } = new List<string>();
        public TableView TableView { get; set; } = new TableView();
        public Guid TableViewGuid { get; set; }
    }
}
