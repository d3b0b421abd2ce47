/*
 * Handles the MySQL tables screen. AddRow and EditRow find the Type of the table screen's add or
 * edit button and open the add-edit screen for the MySQL table key with that type. A tapped table
 * opens its rows in a new controller of this kind, paired with the MySQL detail screen. The script
 * touch runs the script, while the add, edit and delete touches are overridden with empty bodies.
 */
using System;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Instruments;
using ProgLib.Controllers.Screen;
using System.Collections.Generic;
using EvviVio.Model.Views;

namespace ProgLib.MySql
{
	public class MySqlBridgeDataController : TableDataController
	{

        public override void ScriptTouched()
        {
            RunScript();
        }
        public override void AddRow()
        {
            // Casts the stage's screen controller, which throws InvalidCastException when it is
            // not a TableScreenController.
            TableScreenController tableScreenController = (TableScreenController)Stage.ScreenController;
            Dictionary<Guid, View> viewWithGuid = tableScreenController.TableScreenData.GuidWithView;
            string type = String.Empty;
            // The type stays empty unless the added-button guid maps to a Button view. The empty
            // string is then passed on, so the method's ADD_TABLE_ROW_TYPE default is not used.
            if (viewWithGuid.ContainsKey(tableScreenController.AddedButtonGuid) && viewWithGuid[tableScreenController.AddedButtonGuid] is Button)
            {
                Button button = (Button)viewWithGuid[tableScreenController.AddedButtonGuid];
                type = button.Type;
            }
            ShowTableAddEditScreen(type);
        }

        public override void EditRow()
        {
            // Nothing opens when GetRowSelectedTable returns null.
            TableScreenController tableScreenController = GetRowSelectedTable();
            if (tableScreenController != null)
            {
                Dictionary<Guid, View> viewWithGuid = tableScreenController.TableScreenData.GuidWithView;
                string type = String.Empty;
                if (viewWithGuid.ContainsKey(tableScreenController.EditedButtonGuid) && viewWithGuid[tableScreenController.EditedButtonGuid] is Button)
                {
                    Button button = (Button)viewWithGuid[tableScreenController.EditedButtonGuid];
                    type = button.Type;
                }
                ShowTableAddEditScreen(type);
            }
        }

        /// <summary>A table's row opens its rows in the MySQL detail screen.</summary>
        public override void TapOnDisclosure(int index)
        {
            OpenTable(index, new MySqlBridgeDataController(), new MySqlDetailScreenController());
        }

        /// <summary>
        /// These three touch handlers have empty bodies.
        /// </summary>
        public override void AddTouched()
        {
        }
        public override void EditTouched()
        {
        }

        public override void DeleteTouched()
        {
        }

        /// <summary>
        /// The default applies only when the argument is omitted; both callers here pass a type.
        /// </summary>
        private void ShowTableAddEditScreen(string type = Constants.ADD_TABLE_ROW_TYPE)
        {
            ShowAddEditScreen(Constants.MYSQL_ADD_TO_TABLE_KEY, type);
        }
    }
}
