/*
 * Handles the toolbar and grid actions for a SQL Server database's table list. Script and Size
 * send the messages that SqlServerBridgeScreenData builds, and Help chooses between script and
 * query by Properties.Reload before the base handling. Edit and Delete build a "schema.table" name
 * from the first two columns of the selected row and use it as a job name, checked or dropped in
 * schema "dbo" through DynamicDependency. ShowAgentAction flips the pager button at once and flips
 * it back unless the reply reports success. Table editing goes through ScreenFactory and then a
 * push of the table add/edit screen.
 */
using System;
using ProgLib.Controllers.Data;
using ProgLib.Controls;
using ProgLib.Extensions;
using ProgLib.Model;
using EvviVio.Enumeration;
using ProgLib.Instruments;


namespace ProgLib.SqlServer
{
    public class SqlServerBridgeDataController : TableDataController
    {
        public override void ScriptTouched()
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;
            // The whole message is replaced by the screen's script message, and the reply is
            // parsed back into the same screen data.
            Delegate.Message = screen.ScriptMessage;

            Delegate.Apply(response => BridgeUtils.ParseScriptResponse(screen, response));
        }

        public override void SizeTouched()
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;
			
			Delegate.Message = screen.SizeMessage;
            // The size reply goes to a SizeCallbackDelegate together with this controller and the
            // screen data.
            Delegate.Apply(bridgeResponse => 
                new SizeCallbackDelegate(this, bridgeResponse, screen).ShowSizes());
        }

        public override void HelpTouched(ToolbarButton button)
        {
			SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;
			// The command is stored on the screen data, where ScriptMessage reads it for later
			// scripts: ExecuteScript when Reload is set, otherwise ExecuteQuery.
			screen.HelpCommand = screen.Properties.Reload ? Command.ExecuteScript : Command.ExecuteQuery;
			base.HelpTouched(button);
        }

        public void ShowAgentAction(ButtonType buttonType)
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;
            // Only StartAgent counts as starting; any other button type sends StopJob.
            bool startJob = buttonType == ButtonType.StartAgent;

            Delegate.Message.Command = startJob ? Command.StartJob : Command.StopJob;

            // The button flips before the bridge replies, and flips back when the reply is not a
            // success.
            if (startJob)
                screen.Properties.ButtonType = ButtonType.StopAgent;
            else
                screen.Properties.ButtonType = ButtonType.StartAgent;

            // The text comes from the new button type, so the pager shows the opposite action
            // while the job call runs.
            screen.Properties.ButtonText = screen.Properties.ButtonType.DisplayName();
            Pager.Button.Text = screen.Properties.ButtonText;

            Delegate.Apply(bridgeResponse =>
            {
                // The success alert checks Message, not Status. Any other reply ends with no
                // alert, the button showing the action again.
                if (bridgeResponse.Message.Equals(Settings.SUCCESS))
                {
                    string action = startJob ? Messages.Started : Messages.Stopped;
                    DialogFactory.CreateAlert().ShowMessage(string.Format(Messages.Completed, action));
                }
                else
                {
                    // A failed reply restores the button type that was pressed, along with its
                    // display text.
                    screen.Properties.ButtonType = buttonType;
                    screen.Properties.ButtonText = buttonType.DisplayName();
                    Pager.Button.Text = screen.Properties.ButtonText;
                }
            }, viewController);
        }

        public override void AddRow()
        {
			SqlServerBridgeScreenData screenData = (SqlServerBridgeScreenData)ScreenData;

			// The caption joins the Job and Table tab names with a slash.
			string caption = $"{Tabs.Job}/{Tabs.Table}";
			// The table list is shown for the screen's server, port and SQL Server type.
			DialogFactory.CreateTableList().ShowList(viewController, caption, screenData.Properties.Server, screenData.Properties.Port, screenData.ServerType);
        }

        /// <summary>A table's row opens the table's rows in the SQL Server detail screen.</summary>
        public override void TapOnDisclosure(int index)
        {
            OpenTable(new SqlServerDetailScreenController(), index);
        }

        public override void EditRow()
        {
            ShowTableAddEditScreen();
        }

        private void ShowTableAddEditScreen(string table = null)
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;

            // Unless a name is given (a new table's), the name is the first two grid columns joined
            // by a dot, e.g. "dbo" and "Orders" give "dbo.Orders". A null cell gives an empty part,
            // e.g. ".Orders". SelectedRow must then be valid and there must be at least two columns.
            if (table == null)
            {
                var schemaName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[0]]?.ToString();
                var tableName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[1]]?.ToString();
                table = $"{schemaName}.{tableName}";
            }

            // The factory callback hands the table name to the add/edit screen before the push
            // below shows it.
            new ScreenFactory().GetScreen(typeof(SqlServerTableAddEditScreenController).Name, screen.Theme + "_gridscreen",
                                          vc => ((SqlServerTableAddEditScreenController)vc).TableName = table);

            // The screen is pushed from this controller's own view controller.
            BridgeUtils.PushScreenController<SqlServerTableAddEditScreenController>(this.viewController);
        }

        public override void AddTouched()
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;
            DynamicDependency dialog = new DynamicDependency();
            // Add checks an empty job name. The editor opens, for a new table, only when the reply
            // Status is SUCCESS.
            dialog.Data = new DependencyModel { OldName = "", Schema = "dbo", Command = Command.CreateJob };

            // Add asks whether a job with an empty name exists.
            Delegate.Message.Command = Command.IsJobExist;
            Delegate.Message.Parameters = new System.Collections.Generic.Dictionary<string, string>
            {
                ["job_name"] = ""
            };

            var action = new Action<BridgeResponse>(bridgeResponse =>
            {
                // Errors are intercepted first; the Status check then decides on its own.
                BridgeUtils.InterceptErrorMessage(bridgeResponse);

                if (bridgeResponse.Status.Equals(Settings.SUCCESS))
                    ShowTableAddEditScreen(string.Empty);
            });

            // The empty lambda is passed as the dialog's third callback.
            dialog.DynamicDependencyList(screen.Properties, action, () => { });
        }

        public override void EditTouched()
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;

            // The same "schema.table" name as ShowTableAddEditScreen builds, e.g. "dbo" and
            // "Orders" give "dbo.Orders"; it serves as the job name to check.
            var schemaName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[0]]?.ToString();
            var tableName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[1]]?.ToString();
			string table = $"{schemaName}.{tableName}";

			DynamicDependency dialog = new DynamicDependency();
			dialog.Data = new DependencyModel { OldName = table, Schema = "dbo", Command = Command.CreateJob };

            Delegate.Message.Command = Command.IsJobExist;
            Delegate.Message.Parameters = new System.Collections.Generic.Dictionary<string, string>
            {
                ["job_name"] = table
            };

            var action = new Action<BridgeResponse>(bridgeResponse =>
            {
                BridgeUtils.InterceptErrorMessage(bridgeResponse);
                // Unlike Add, Edit opens the editor whatever the reply status, deriving the name
                // again from the selected row.
                ShowTableAddEditScreen();
            });

            dialog.DynamicDependencyList(screen.Properties, action, () => { });
        }

        public override void DeleteTouched()
        {
            SqlServerBridgeScreenData screen = (SqlServerBridgeScreenData)ScreenData;

            var schemaName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[0]]?.ToString();
            var tableName = screen.DataTable.Rows[screen.SelectedRow][screen.ColumnNames[1]]?.ToString();
            string table = $"{schemaName}.{tableName}";

            // The drop runs only from this handler, which the confirmation alert receives.
            EventHandler handler = delegate
            {
                DynamicDependency dialog = new DynamicDependency();
				dialog.Data = new DependencyModel { OldName = table, Schema = "dbo", Command = Command.DropJob };
                dialog.DependencyDelegate(screen.Properties, bridgeResponse =>
                {
                    // Reply errors are intercepted before the screen is requested again with no
                    // data.
                    BridgeUtils.InterceptErrorMessage(bridgeResponse);
                    this.RequestScreen(null);
                }, () => { });
            };

            // The alert names the table; the drop waits for the alert to call the handler.
            DialogFactory.CreateAlert().ShowAlert(Messages.DeleteConnection, table, Theme.ThemeScheme,
                                                  EventHandlers.Negative, handler);
        }
    }
}
