using EvviVio.Instruments;
using EvviVio.Model.Screens;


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
    }
}
