/*
 * Loads and edits the columns of one SQL Server table for its add/edit screen. LoadData sends the
 * session database and the screen's TableName, keeps the reply in tableData and the screen's
 * DataTable under three fixed headings, and then tells the screen to show them. AddRow and EditRow
 * prepare TableColumnAddEditScreenController through ScreenFactory, set the table screen's Action
 * to Add or Modify, and push the column screen. EditRow also passes tableData, so it relies on
 * LoadData having replied. ScriptTouched lets the user pick a type and asks the bridge about its
 * size.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Controls;
using ProgLib.Extensions;
using ProgLib.Instruments;
using ProgLib.Model;


namespace ProgLib.SqlServer
{
    public class SqlServerTableAddEditDataController : TableDataController
    {
        /// <summary>
        /// The type names the picker offers, in display order; this list also includes "sysname".
        /// </summary>
        private List<string> dataTypes = new List<string>(){ "bigint","bit","date","datetime","decimal","float","int","money",
                                                             "numeric","real","smallint","smalldatetime","text","time","tinyint",
                                                             "varchar","char","binary","image","timestamp","uniqueidentifier",
                                                             "xml","varbinary","sysname" };

        public SqlServerTableAddEditScreenController TableAddEditScreenController => (SqlServerTableAddEditScreenController)viewController;

        public override void LoadData(Parent parent)
        {
            // The session's database name is set on the message with the command, before the table
            // name is added as a parameter.
            Delegate.Message.Database = ProgSession.DatabaseName;
            Delegate.Message.Command = Command.LoadTableAddEdit;
            Delegate.Message.Parameters.Add("table", TableAddEditScreenController.TableName);

            Delegate.Apply(bridgeResponse =>
                           {
                               BridgeUtils.InterceptErrorMessage(bridgeResponse);

                               // DataTable and the column layout are filled in before the screen's
                               // LoadData, so the screen shows this reply.
                               tableData = Delegate.ReadTable(bridgeResponse);
                               BridgeUtils.AddScrollView(tableData);
                               TableAddEditScreenController.ScreenData.DataTable = tableData;
                               // Three columns: name and type at 100 px each, and nullability at
                               // 50 px.
                               TableAddEditScreenController.ScreenData.ColumnNames = new List<string>() { Label.Column, "Type", "Null" };
                               TableAddEditScreenController.ScreenData.ColumnWidths = new List<int>() { TableColumnWidth._100px, TableColumnWidth._100px, TableColumnWidth._50px };
                               TableAddEditScreenController.LoadData();
                           }, TableAddEditScreenController);
        }

        /// <summary>A column's row opens the column's detail screen.</summary>
        public override void TapOnDisclosure(int index)
        {
            GridScreenController.ShowDetail(GridScreenController.GridView.ItemAt<object>(index), typeof(SqlServerColumnDetailScreenController));
        }

        public override void EditRow()
        {
            // The callback gives the column screen the table name and the loaded data before it is
            // pushed.
            new ScreenFactory().GetScreen(typeof(TableColumnAddEditScreenController).Name,
                                          tableData.Theme + "_gridscreen", vc => 
                                          {    ((TableColumnAddEditScreenController)vc).TableName = TableAddEditScreenController.TableName;
                                               ((TableColumnAddEditScreenController)vc).EditTableData = tableData;
                                          });

            // Action is set on the table screen before the push: Modify here, Add in AddRow.
            TableAddEditScreenController.Action = Label.Modify;
            BridgeUtils.PushScreenController<TableColumnAddEditScreenController>(TableAddEditScreenController);
        }

        public override void AddRow()
        {
            new ScreenFactory().GetScreen(typeof(TableColumnAddEditScreenController).Name,
								          tableData.Theme + "_gridscreen",
								          vc => ((TableColumnAddEditScreenController)vc).TableName = TableAddEditScreenController.TableName);

			TableAddEditScreenController.Action = Label.Add;
			BridgeUtils.PushScreenController<TableColumnAddEditScreenController>(TableAddEditScreenController);
        }

        public override void ScriptTouched()
        {
            OptionView optionView = new OptionView();
            optionView.View = TableAddEditScreenController.TableView;
            optionView.DropDownItems = dataTypes;
            optionView.ColumnTitle = Label.Type;

            // The command is set when the picker opens; a pick changes only the parameters.
            Delegate.Message.Command = Command.TypeSize;

            optionView.Apply
            (
                item =>
                {
                    // An item containing StringSymbol.ROUND_BRACE is cut at its first comma and
                    // the left part is kept; any other item is sent whole.
                    var columnType = ((string)item).Contains(StringSymbol.ROUND_BRACE) ? ((string)item).Split(',')[0] : item;

                    // Parameters is replaced, so "type" is the only parameter sent.
                    Delegate.Message.Parameters = new Dictionary<string, string>().Append
                    (
                        new KeyValuePair<string, string>("type", (string)columnType)
                    );

                    // After the reply, the full picked item, not the trimmed type, goes to a
                    // column's screen (UpdateTypeSize); the table's own screen has no column to size.
                    Delegate.Apply(bridgeResponse => 
                    {
                        // Reply errors are intercepted before a column screen gets the picked
                        // item.
                        BridgeUtils.InterceptErrorMessage(bridgeResponse);
                        (TableAddEditScreenController as TableColumnAddEditScreenController)?.UpdateTypeSize((string)item);
                    });
                }
            );
        }
    }
}
