/*
 * Handles the toolbar and grid actions for an Oracle database's table list. Most actions first
 * look up the open database's schema through BridgeUtils.Schema and then act inside its callback.
 * There they build a TableColumnModel from the session's database name, that schema and the
 * screen's TableName. Edit and Delete turn the selected row of the screen's DataTable, with the
 * column labels appended, into a TableColumn. Adding a row first tests the connection against
 * "master", then shows either the create-query operation or a login.
 */
using System;
using System.Linq;
using ProgLib.Controllers.Data;
using ProgLib.Controls;
using ProgLib.Extensions;
using ProgLib.Model;
using EvviVio.Model.Bridges;
using ProgLib.Instruments;


namespace ProgLib.Oracle
{
    public class OracleBridgeDataController : TableDataController
    {
        public override void ScriptTouched()
        {
            // Script replies only pass through InterceptErrorMessage; nothing else is done with
            // them.
            Delegate.Apply(bridgeResponse => BridgeUtils.InterceptErrorMessage(bridgeResponse));
        }

        /// <summary>A table's row opens the table's rows in the Oracle detail screen.</summary>
        public override void TapOnDisclosure(int index)
        {
            OpenTable(new OracleDetailScreenController(), index);
        }

        public override void AddRow()
        {
            ShowTableAddEditScreen();
        }

        public override void EditRow()
        {
            // Editing a row goes to the help action, with no toolbar button given.
            HelpTouched(null);
        }

        public override void AddTouched()
        {
            var screen = (OracleBridgeScreenData)ScreenData;
            var db = ProgSession.DatabaseName;
			var table = screen.TableName;

            // The column editor opens only once the schema lookup has replied; for Add, its
            // predicate holds only for null data.
            BridgeUtils.Schema(Delegate, viewController, db, (schema) =>
            {
                BridgeUtils.ShowTableColumnEditScreen
				(
					data => data == null, 
                    viewController,
					new TableColumnModel { Database = db, Schema = schema, Table = table }
				);
            });
        }

        public override void EditTouched()
        {
			var screen = (OracleBridgeScreenData)ScreenData;
			var db = ProgSession.DatabaseName;
			var table = screen.TableName;
			var column = screen.ColumnLabels;

			// The selected row's values, followed by the column labels, are converted into a
			// TableColumn, so SelectedRow must index an existing row of DataTable.
			var tableColumn = screen.DataTable.Rows[screen.SelectedRow].Values
			                        .Append(column).ConvertToModel(new TableColumn());

            BridgeUtils.Schema(Delegate, viewController, db, (schema) =>
            {
                // For Edit, the predicate holds for data equal to the column read from the
                // selected row.
                BridgeUtils.ShowTableColumnEditScreen
                (
					data => data.Equals(tableColumn),
                    viewController,
					new TableColumnModel 
                    {
                        Database = db,
						Schema = schema, 
						Table = table,
						TableColumn = tableColumn
                    }
				);
            });
        }

        public override void DeleteTouched()
        {
			string db = ProgSession.DatabaseName;
			var screen = (OracleBridgeScreenData)ScreenData;
			var table = screen.TableName;
			var column = screen.ColumnLabels;
			var dataModel = screen.DataTable.Rows[screen.SelectedRow].Values.Append(column);
			var tableColumn = dataModel.ConvertToModel(new TableColumn());

			BridgeUtils.Schema(Delegate, viewController, db, (schema) => 
            {
				// The drop uses the same kind of model Edit builds, column included, and runs only
				// after the schema arrives.
				BridgeUtils.DropTableColumn
				(
					Delegate, viewController,
					new TableColumnModel
					{
						Database = db, 
						Schema = schema, 
						Table = table,
						TableColumn = tableColumn
					}
				);
			});
        }

		private void ShowTableAddEditScreen()
		{
			OracleBridgeScreenData screen = (OracleBridgeScreenData)ScreenData;
			var db = ProgSession.DatabaseName;

			BridgeUtils.Schema(Delegate, viewController, db, (schema) =>
			{
				// Used only on the error path, where the login is shown with this
				// create-connection request naming the screen's server.
				OcraInstance instance = new OcraInstance
				{
					ActionMessage = $"Create connection from {screen.Properties.Server}",
					ActionCmd = Command.CreateConnection,
                    data = new TableColumnModel
                    {
                        Database = db,
                        Schema = schema,
                        Table = screen.TableName,
                        ActionMessage = Messages.Action.Script.Equals(screen.Properties.Action) ?
                        Messages.Action.Generate : Messages.Action.Refresh
                    }
				};

				// Wraps the login call so the error handler below can run it after a failed
				// connection test.
				var handler = new Action(() =>
				{
					((OcraModel)ProgSession.LookupValues).ShowLogin(Delegate,viewController, instance);
				});

                // Shown when the connection test succeeds. ActionMessage is Generate for the
                // Script action, otherwise Refresh.
                var operation = new OcraInstance
                {
                    ActionMessage = screen.Properties.Action,
                    ActionCmd = Command.LoadTableCreateQuery,
                    data = new TableColumnModel
                    {
                        Database = db,
                        Schema = schema,
                        Table = screen.TableName,
                        ActionMessage = Messages.Action.Script.Equals(screen.Properties.Action) ?
                        Messages.Action.Generate : Messages.Action.Refresh
                    }
                };

				// The test is set up on the shared Delegate.Message before Apply sends it: the
				// screen's connection string, the "master" database and the TestConnection
				// command.
				Delegate.Message.Parameters["connection_string"] = screen.Properties.ConnectionString;

				Delegate.Message.Database = "master";
				Delegate.Message.Command = Command.TestConnection;

				Delegate.Apply(bridgeResponse => 
				{
					// A reply whose Data has no entries takes the alert branch; a reply with any
					// data shows the load-create-query operation built above.
					if (bridgeResponse.Data.Count == 0)
						DialogFactory.CreateAlert().ShowMessage(bridgeResponse.Data[Messages.Action.Message]);
					else
                        ((OcraModel)ProgSession.LookupValues).ShowOperation(Delegate, viewController, operation);
				}, errorHandler: bridgeResponse =>
				{
					// Any error reply from the connection test leads to the login, which carries
					// the create-connection request.
					handler();
				});
			});
		}

		public override void DependencyTouched()
        {
			string table = ((OracleBridgeScreenData)ScreenData).TableName;
			// The dialog exists before the schema lookup; its data and the list request wait for
			// the schema callback.
			DynamicDependency dialog = new DynamicDependency();
			// Dependency and reference lookups use the open database's schema.
			BridgeUtils.Schema(Delegate, viewController, ProgSession.DatabaseName, (schema) =>
			{
				dialog.Data = new DependencyModel { OldName = table, Schema = schema, Command = Command.ViewDependency };
				dialog.DependencyList(ScreenData.Properties);
			});
        }

        public override void ReferenceTouched()
        {
			string table = ((OracleBridgeScreenData)ScreenData).TableName;
			DynamicDependency dialog = new DynamicDependency();
			BridgeUtils.Schema(Delegate, viewController, ProgSession.DatabaseName, (schema) =>
			{
				dialog.Data = new DependencyModel { OldName = table, Schema = schema, Command = Command.ViewReference };
				dialog.DependencyList(ScreenData.Properties);
			});
        }
    }
}
