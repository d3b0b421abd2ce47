/*
 * Oracle bridge screen settings that show the View, Help, Query, Add and Edit buttons.
 */
using  EvviVio.Model.Screens;

namespace ProgLib.Oracle
{
public class OracleBridgeScreenData : BridgeScreenData
{
public OracleBridgeScreenData() : base()
{
       ShowButtons = ShowButtons.View | ShowButtons.Help |
					 ShowButtons.Query | ShowButtons.Add |
	                 ShowButtons.Edit;
}
}
}
