using EvviVio.Instruments;
using EvviVio.Model.Screens;
using System.Linq;
using EvviVio.Messages;
using ProgLib.Extensions;
using ProgLib.Model;
using ProgLib.Instruments;


namespace ProgLib.SqlServer
{
    /// <summary>
    /// Screen data for the grid, with its own toolbar buttons.
    /// </summary>
    public class SqlServerBridgeScreenData : BridgeScreenData
    {
        private OrderedDictionary<string, string> scriptParameters;
        private string helpCommand;

        public SqlServerBridgeScreenData() : base()
        {
            // Flags are OR-ed together; Delete is not in this set.
            ShowButtons = ShowButtons.View | ShowButtons.Help |
                          ShowButtons.Query | ShowButtons.Add |
                          ShowButtons.Edit;
        }
			
        public OrderedDictionary<string, string> ScriptParameters { set => scriptParameters = value; }
        public string HelpCommand { set => helpCommand = value; }

        /// <summary>
        /// The screen's script: its help command (a script, unless the help set a query) with the
        /// script's parameters, on the open database.
        /// </summary>
        public RequestMessage ScriptMessage => new RequestMessage
        {
            Command = helpCommand ?? Command.ExecuteScript,
            Database = ProgSession.DatabaseName,
            Parameters = scriptParameters?.ToDictionary(pair => pair.Key, pair => pair.Value) ?? new System.Collections.Generic.Dictionary<string, string>()
        };

        /// <summary>The server's kind, as the table list names it.</summary>
        public string ServerType => Resources.sqlserver;

        /// <summary>Asks the sizes of the open database's tables.</summary>
        public RequestMessage SizeMessage => new RequestMessage { Command = Command.Size, Database = ProgSession.DatabaseName };
    }
}
