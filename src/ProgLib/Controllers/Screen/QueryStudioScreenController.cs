/*
 * Runs a tabbed query studio: on its first appearance it opens two query tabs, each with empty
 * query, result and non-query session entries and the studio's database name, then selects the
 * first tab and saves its query text.
 */
using System.Runtime.CompilerServices;
using ProgLib.Model;

namespace ProgLib.Controllers.Screen
{
    public class QueryStudioScreenController : MultiTabScreenController<QueryScreenController>
    {
        private bool tabAdded;

        #region | Constructors |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QueryStudioScreenController()
        {
        }
        #endregion

        #region | Overrides |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterViewDidAppear()
        {
            base.AfterViewDidAppear();
            // tabAdded is set after the first appearance, so later appearances add no more tabs.
            if (!tabAdded)
                LoadExtraData();
            tabAdded = true;
        }
        #endregion

        #region | Public methods |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadExtraData()
        {
            AddQueryTab();
            AddQueryTab();
            SelectTab(TabPages[0]);
            ((QueryScreenController)ActiveTab.ScreenController).Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddQueryTab()
        {
            AddTab();
            // Relies on AddTab leaving the new tab active with its screen controller already
            // created.
            var tab = ActiveTab.ScreenController;
            tab.Session[BridgeSession.Key.QueryText.ToString()] = string.Empty;
            tab.Session[BridgeSession.Key.ResultText.ToString()] = string.Empty;
            tab.Session[BridgeSession.Key.IsNonQuery.ToString()] = string.Empty;
            // Each tab runs on the studio's database.
            tab.Session[BridgeSession.Key.DatabaseName.ToString()] = Session[BridgeSession.Key.DatabaseName.ToString()];
        }
        #endregion
    }
}
