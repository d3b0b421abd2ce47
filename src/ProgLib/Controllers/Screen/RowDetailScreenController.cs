using System.Runtime.CompilerServices;
using ProgLib.Controllers.Detail;
using ProgLib.Extensions;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Model;

namespace ProgLib.Controllers.Screen
{
    public class RowDetailScreenController : DetailScreenController
    {
        #region | Overrides |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetTitle()
        {
            // Title is the location and the input/output value joined by "|", with repeated spaces
            // collapsed and outer spaces trimmed. Without a task the base title is used.
            var task = Session["Task"]?.Value<Task>();
            if (task != null)
                Title = $"{task.CurrentActivity.FileDefinition.Location}|{task.CurrentActivity.InputOutput.Value}".ReplaceRepeatedSpace().Trim(' ');
            else
                base.SetTitle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeforeViewDidLoad()
        {
            // Set before the view loads.
            base.BeforeViewDidLoad();
            ShouldPushViewController = false;
            ShowInputOutput = false;
            // Send shows the row's export menu (DetailToolbarDelegate.mail).
            ToolbarButtonsType = new[] { ButtonType.Save, ButtonType.Cancel, ButtonType.Send };
        }
        #endregion

        #region | Export |
        /// <summary>The grid the row is of: its requests and what it does on the device.</summary>
        public Requester Requester
        {
            get
            {
                Session.Requester.GridScreenController ??= CallingScreenController;
                return Session.Requester;
            }
        }

        /// <summary>The screen the detail was opened from: its grid.</summary>
        public GridScreenController LaunchingController => CallingScreenController;

        /// <summary>The row shown.</summary>
        public object MediatorObject => Data;

        /// <summary>The row's fields, each a property and its value.</summary>
        public List<PropertyPair> LocalProperties => EntryFields.Select(entry => new PropertyPair { Name = entry.Header, Value = entry.Value }).ToList();

        /// <summary>What the row is filtered by: its grid's set's file.</summary>
        public FilterAttributes FilterAttributes => new FilterAttributes { StoreFile = LaunchingController.Viewing.SetName };
        #endregion
    }
}
