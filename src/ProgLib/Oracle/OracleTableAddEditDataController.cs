/*
 * Loads and edits the columns of one Oracle table for the table add/edit screen. LoadData asks the
 * bridge for the table named in the screen's text field and keeps the reply in tableData and the
 * screen's DataTable under three fixed headings. It then tells the screen to show them. AddRow and
 * EditRow prepare the column add/edit screen through ScreenFactory and push it, setting the table
 * screen's Action to Add or Modify. EditRow also hands over tableData, so it relies on LoadData
 * having replied. ScriptTouched offers a type picker and asks the bridge about the picked type's
 * size.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Controls;
using ProgLib.Extensions;
using ProgLib.Instruments;
using ProgLib.Model;

namespace ProgLib.Oracle
{
    public class OracleTableAddEditDataController : TableDataController
    {
        /// <summary>
        /// The type names the picker offers, in display order.
        /// </summary>
        private List<string> dataTypes = new List<string>(){ "bigint","bit","date","datetime","decimal","float","int","money",
                                                             "numeric","real","smallint","smalldatetime","text","time","tinyint",
                                                             "varchar","char","binary","image","timestamp","uniqueidentifier",
                                                             "xml","varbinary" };

        public OracleTableAddEditScreenController TableAddEditScreenController => (OracleTableAddEditScreenController)viewController;

        public override void LoadData(Parent parent)
        {
            Delegate.Message.Command = Command.LoadTableAddEdit;
            // The table name is read from the screen's text field when the request is built.
            Delegate.Message.Parameters.Add("table", TableAddEditScreenController.Table.Text);
			Delegate.Apply(bridgeResponse =>
			               {
			                   BridgeUtils.InterceptErrorMessage(bridgeResponse);

			                   // DataTable and the column layout are set before the screen's
			                   // LoadData, because the screen's Load returns early while DataTable
			                   // is null.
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
            GridScreenController.ShowDetail(GridScreenController.GridView.ItemAt<object>(index), typeof(OracleColumnDetailScreenController));
        }

        public override void EditRow()
        {
            // The callback sets the table name and the loaded data on the column screen before it
            // is pushed.
            new ScreenFactory().GetScreen(typeof(OracleColumnAddEditScreenController).Name,
                                          tableData.Theme + "_gridscreen", vc => 
                                          {    ((OracleColumnAddEditScreenController)vc).TableName = TableAddEditScreenController.Table.Text;
                                               ((OracleColumnAddEditScreenController)vc).EditTableData = tableData;
                                          });

            // Action is set on the table screen before the push, Modify here and Add in AddRow.
            TableAddEditScreenController.Action = Label.Modify;
            BridgeUtils.PushScreenController<OracleColumnAddEditScreenController>(TableAddEditScreenController);
        }

        public override void AddRow()
        {
            new ScreenFactory().GetScreen(typeof(OracleColumnAddEditScreenController).Name,
								          tableData.Theme + "_gridscreen",
								          vc => ((OracleColumnAddEditScreenController)vc).TableName = TableAddEditScreenController.Table.Text);

			TableAddEditScreenController.Action = Label.Add;
			BridgeUtils.PushScreenController<OracleColumnAddEditScreenController>(TableAddEditScreenController);
        }

        public override void ScriptTouched()
        {
			OptionView optionView = new OptionView();
			optionView.View = TableAddEditScreenController.TableView;
			optionView.DropDownItems = dataTypes;
			optionView.ColumnTitle = Label.Type;

			// The command is set when the picker opens; a later pick changes only the parameters.
			Delegate.Message.Command = Command.TypeSize;

			optionView.Apply
			(
				item =>
				{
					// An item containing StringSymbol.ROUND_BRACE is cut at its first comma and
					// the left part is kept; any other item is sent whole.
					var columnType = ((string)item).Contains(StringSymbol.ROUND_BRACE) ? ((string)item).Split(',')[0] : item;

					// Parameters is replaced, not extended, so "type" is the only parameter sent.
					Delegate.Message.Parameters = new Dictionary<string, string>().Append
					(
						new KeyValuePair<string, string>("type", (string)columnType)
					);

					// Once the reply arrives, a column's screen gets the whole picked item (UpdateTypeSize);
					// the table's own screen has no column to size.
					Delegate.Apply(bridgeResponse => 
                    {
						// Reply errors are intercepted before any column screen is updated.
						BridgeUtils.InterceptErrorMessage(bridgeResponse);
						(TableAddEditScreenController as OracleColumnAddEditScreenController)?.UpdateTypeSize((string)item);
					});
				}
			);
        }
    }
}
