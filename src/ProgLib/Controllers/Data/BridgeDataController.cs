/*
 * Shows bridges in a six-column grid whose two date columns are formatted. Tapping a row leads to
 * GetToken, which picks a status text, sends a RemoteQuery for the event and then runs the
 * purchase check. The purchase check uses the pending Message and the Settings whose
 * comma-separated items include "7". It either opens a menu to pick one of those settings or goes
 * straight to PurchaseCheck with the single or last match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Instruments;
using ProgLib.Model;
using SmartFormat;
using AppController = ProgLib.ProgLibApplication;

namespace ProgLib.Controllers.Data
{
    public class BridgeDataController : ServerDataController
    {
        /// <summary>What a report does.</summary>
        public enum Action { Print }

        /// <summary>The report waiting for its purchase check.</summary>
        public class ReportMessage
        {
            public Action Action { get; set; }
        }

        /// <summary>
        /// While this is null, PurchaseCheck returns at once.
        /// </summary>
        public ReportMessage Message { get; set; }

        /// <summary>The report settings, each a name and its items parted by commas.</summary>
        public List<(string Name, string Value)> Settings { get; set; } = new List<(string Name, string Value)>();

        static readonly SmartFormatter Sformatter = Smart.Default;

        public override List<string> ColumnHeaders
        {
            get
            {
                return new List<string> { "Name", "Last Edit Date", "Last Access Date", "Active", "Grid", "Chart" };
            }
        }

        /// <summary>
        /// A new map is built on each read. Each value is taken as a nullable DateTime and shown in
        /// the app's date format, and null shows as an empty string.
        /// </summary>
        public override Dictionary<string, Func<object, string>> FormatColumns
        {
            get
            {
                return new Dictionary<string, Func<object, string>>
                {
                    { "LastEDate", (d) => { return ((DateTime?)d)?.ToString(AppController.DateTimeFormatString)??string.Empty; } },
                    { "LastAccDate", (d) => { return ((DateTime?)d)?.ToString(AppController.DateTimeFormatString)??string.Empty; } }
                };
            }
        }

        /// <summary>
        /// Six widths, one for each of the six column names by position.
        /// </summary>
        public override List<int> ColumnWidths { get { return new List<int> { 5, 4, 4, 1, 1, 1 }; } }

        public override void AddRow()
        {
        }

        public override List<string> ColumnNames
        {
            get
            {
                return new List<string> { "Name", "LastEDate", "LastAccDate", "Active", "Grid", "Chart" };
            }
        }

        public override void LoadData(ProgLib.Model.Parent parent)
        {
        }

        public override void GetToken(object data)
        {
            // Splitting on commas makes the test an exact match per item: "1,7" matches, "17" does
            // not.
            var sendMail = from setting in Settings let items = setting.Value.Split(',') where items.Contains("7") select new { setting.Name, setting.Value };
            var isSendMail = sendMail.Any();

            ScreenController.ProgressHud.StatusText = isSendMail ? "Preparing report" : "Loading data";

            var errorResponse = ServerService(new RemoteQuery() { MC = LoadedParent.Event.ChdId }) as ErrorResponse;
            PurchaseCheck();
        }

		void PurchaseCheck()
		{
			if (Message == null)
				return;
			var text = "";
			switch (Message.Action)
			{
				case Action.Print:
					text = "Print List";
					break;
				default:
					break;
			}

			// The "{1}" placeholder takes the second argument, the child's name. For a Print
			// message and child "Sales", name becomes "Print List of Sales".
			var childName = Sformatter.Format("{1}", this, LoadedParent.Child.Name);
			var name = string.Format("{0} of {1}", text, childName);
			var settingName = string.Empty;

			var settings = new List<string>();
			foreach (var setting in Settings)
			{
				var items = setting.Value.Split(',');
				if (items.Contains("7"))
				{
					settings.Add(setting.Name);
					// Keeps the Value, not the Name, of the last matching setting.
					settingName = setting.Value;
				}
			}

			// With two or more matches the user chooses one from a flyout menu. Each item's action
			// stores the chosen name and shows a delay warning for the SendSlow setting.
			if (settings.Count > 1)
			{
				var menuItems = new Dictionary<string, object>();
				foreach (var set in settings)
				{
					menuItems.Add(set, new { text = set, method = new Action<object>(a => { settingName = a.ToString(); if(settingName.Equals(Setting.SendSlow.GetDescription())) SendMessage(new AlertCommand("Warning","The report will be sent with a delay. Please wait")); }) });
				}

				OpenFlyoutMenu(menuItems);
			}
			else
				PurchaseCheck(0, name, settingName);
		}
    }
}
