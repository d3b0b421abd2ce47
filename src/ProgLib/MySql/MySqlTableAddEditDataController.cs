/*
 * Edits the columns of a MySQL table before it is created. LoadData sets up the column form and
 * the type list, then fetches "database_columns". HandleResult rebuilds the grid's rows from the
 * first dictionary of the answer, one row per key, with a name text field and a type drop-down for
 * each. AddRow appends a column in the same way, and EditRow opens the selected one in the
 * column's detail. The text fields, drop-downs and table rows of the screen data grow together,
 * one entry per column. ScriptTouched sends a Create with the table name and each column's name
 * and type.
 */
using System.Collections.Generic;
using System.Linq;
using ProgLib.Helpers;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Model;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using EvviVio.Model.Table;
using EvviVio.Model.Views;

namespace ProgLib.MySql
{
    public class MySqlTableAddEditDataController : TableDataController
    {
        /// <summary>
        /// A cast that throws InvalidCastException when the screen controller is of another kind.
        /// </summary>
        public MySqlTableAddEditScreenController TableAddEditScreenController => (MySqlTableAddEditScreenController)ScreenController;

        /// <summary>The screen's definition (a TableScreenData).</summary>
        new object Data => DataInfo;
        /// <summary>
        /// Null until LoadData builds it, which happens once; AddRow's dataTypes[0] needs LoadData
        /// to have run first.
        /// </summary>
        List<string> dataTypes;
        public override void LoadData(Parent parent)
        {
            if(dataTypes == null)
            {
                dataTypes = new List<string>
                {
                    Constants.COLUMN_VAR_CHAR,
                    Constants.COLUMN_TEXT,
                    Constants.COLUMN_INT,
                    Constants.COLUMN_FLOAT
                };
            }
            // A column's detail edits its name and picks its type among the drop-down's.
            TableAddEditScreenController.Screen.FormDefinition = new List<EvviVio.Model.Gui.EntryField>
            {
                new EvviVio.Model.Gui.EntryField { Header = Constants.COLUMN_NAME_COLUMN_HEADER, ModelField = "Name", EntryFieldType = EvviVio.Enumeration.EntryFieldType.Text, Editable = true },
                new EvviVio.Model.Gui.EntryField { Header = Constants.COLUMN_TYPE_COLUMN_HEADER, ModelField = "Type", EntryFieldType = EvviVio.Enumeration.EntryFieldType.Combo, Editable = true, SelectList = dataTypes.Cast<object>().ToList() }
            };
            // An edited table's name comes from the table chosen.
            if (parent?.Data is EvviVio.Model.Bridges.Table table)
                TableAddEditScreenController.TableName = table.Name;
            // Set on every load, whether or not a table was chosen.
            TableAddEditScreenController.AlreadyCreated = true;
            // Column rows are fetched as "mysql"/"FetchRows" with "databases.db"; HandleResult
            // turns the answer into the grid.
            SingleRequest request = new SingleRequest("database", "database_columns");
            BridgeRequest bridgeRequest = new BridgeRequest()
            {
                RequestType = RequestType.Single,
                MethodParameters = new List<object>() { "databases.db" },
                BridgeType = "mysql",
                BridgeMethod = "FetchRows",
                SingleRequest = request
            };
            MakeDatabaseCall(bridgeRequest, HandleResult);
        }
        /// <summary>The selected column opens in the column's detail.</summary>
        public override void EditRow()
        {
            // Nothing opens when no row is selected.
            var column = GridScreenController.GridView.SelectedItem<object>();
            if (column != null)
                GridScreenController.ShowDetail(column, typeof(MySqlColumnDetailScreenController));
        }

        /// <summary>
        /// A new column, named by its place and of the first type, goes in after the others and
        /// opens in the column's detail.
        /// </summary>
        public override void AddRow()
        {
            TableScreenData tableScreenData = (TableScreenData)Data;
            TableView tableView = (TableView)tableScreenData.GuidWithView[tableScreenData.AddEditButtonGroup.TableViewGuid];
            // Named after the row count; with three rows, the new column is "column4".
            string name = "column" + (tableView.TableRows.Count + 1);
            // Starts at the first type, COLUMN_VAR_CHAR, and offers the whole dataTypes list.
            DropDown dropDown = new DropDown() { Text = dataTypes[0], Choices = dataTypes };
            // The text field and drop-down are added in step with the row below, so the three
            // lists keep one entry per column.
            tableScreenData.AddEditTextFields.Add(new TextField() { FieldName = "Name", Text = name });
            tableScreenData.AddEditDropDowns.Add(dropDown);
            TableRow tableRow = new TableRow();
            // Uses the name and type headers that HandleResult set, so at least two headers must
            // exist. The type cell holds the DropDown object, not its text.
            tableRow.ColumnHeaderAndData[tableScreenData.AddEditButtonGroup.ColumnHeaders[0]] = name;
            tableRow.ColumnHeaderAndData[tableScreenData.AddEditButtonGroup.ColumnHeaders[1]] = dropDown;
            tableView.TableRows.Add(tableRow);
            // Rows is read after the grid reloads, and its last entry is taken as the new column.
            GridScreenController.LoadData();
            GridScreenController.ShowDetail(Rows[Rows.Count - 1], typeof(MySqlColumnDetailScreenController), push: false);
        }

        /// <summary>
        /// The table is created, with the grid's columns (a name and a type each), on the database
        /// of the tables grid it was opened from; done, the designer closes and that grid
        /// refreshes, else the error shows.
        /// </summary>
        public override void ScriptTouched()
        {
            // Parent.DataController comes from a weak reference and is null once that controller
            // has been collected.
            var tables = (TableDataController)TableAddEditScreenController.Parent.DataController;
            MakeDatabaseCall(new BridgeRequest()
            {
                RequestType = RequestType.Single,
                MethodParameters = new List<object>() { tables.SelectedParentItem.ParentName, TableAddEditScreenController.Table.Text }
                    .Concat(Rows.Cast<EvviVio.Model.Bridges.Column>().SelectMany(column => new object[] { column.Name, column.Type })).ToList(),
                BridgeType = "mysql",
                BridgeMethod = nameof(CommandType.Create),
                SingleRequest = new SingleRequest() { Id = "1" }
            }, bridgeResponse =>
            {
                // On an error the message is shown and the designer stays open.
                if (bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error)
                {
                    PlatformClient.Instance.ShowAlert(bridgeResponse.Data.ToString());
                    return;
                }
                // The pop and the tables grid's refresh are queued on the main thread, where UIKit
                // views must be changed.
                GridScreenController.BeginInvokeOnMainThread(() =>
                {
                    GridScreenController.NavigationController.PopViewController(true);
                    tables.RefreshTouched();
                });
            });
        }
        private void HandleResult(BridgeResponse bridgeResponse)
        {
            // A null response, or one with no single response, changes nothing.
            if (bridgeResponse != null && bridgeResponse.SingleResponse != null)
            {
                object resp = bridgeResponse.SingleResponse.Data;
                // Only a list of dictionaries is used; an answer of any other shape leaves the
                // grid as it was.
                if (resp != null && resp is List<Dictionary<string, object>> responses)
                {
                    TableScreenData tableScreenData = (TableScreenData)Data;
                    ButtonGroup buttonGroup = tableScreenData.AddEditButtonGroup;
                    // The fields are cleared so that the rebuilt lists stay one entry per column.
                    tableScreenData.AddEditTextFields.Clear();
                    tableScreenData.AddEditDropDowns.Clear();
                    // These are the two headers AddRow indexes as 0 and 1.
                    buttonGroup.ColumnHeaders = new List<string>
                    {
                        Constants.COLUMN_NAME_COLUMN_HEADER,
                        Constants.COLUMN_TYPE_COLUMN_HEADER
                    };
                    TableView tableView = buttonGroup.TableView;
                    tableView.TableRows = new List<TableRow>();
                    foreach (Dictionary<string, object> dictionary in responses)
                    {
                        // Each key is a column name and its value the type text; a dictionary with
                        // keys "id" and "title" gives two rows.
                        foreach (KeyValuePair<string, object> kp in dictionary)
                        {
                            string columnType = kp.Value.ToString();
                            TextField textField = new TextField()
                            {
                                FieldName = "Name",
                                Text = kp.Key
                            };
                            tableScreenData.AddEditTextFields.Add(textField);
                            DropDown dropDown = new DropDown()
                            {
                                Text = columnType,
                                Choices = dataTypes
                            };
                            tableScreenData.AddEditDropDowns.Add(dropDown);
                            TableRow tableRow = new TableRow();
                            tableRow.ColumnHeaderAndData[buttonGroup.ColumnHeaders[0]] = kp.Key;

                            tableRow.ColumnHeaderAndData[buttonGroup.ColumnHeaders[1]] = dropDown;
                            tableView.TableRows.Add(tableRow);
                        }
                        // Only the first dictionary becomes columns, and any later ones are
                        // skipped; an empty list leaves no rows.
                        break;
                    }
                    // The view stored under the button group's TableViewGuid, which AddRow reads,
                    // is given the rebuilt rows too.
                    TableView addNewRowView = (TableView)((TableScreenData)Data).GuidWithView[tableScreenData.AddEditButtonGroup.TableViewGuid];
                    addNewRowView.TableRows = tableView.TableRows;
                    TableAddEditScreenController.RequestReload = true;
                }
            }
        }
    }
}
