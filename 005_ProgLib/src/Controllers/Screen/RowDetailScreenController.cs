using System.Runtime.CompilerServices;
using ProgLib.Controllers.Detail;
using ProgLib.Enumerations;
using ProgLib.Extensions;
using Newtonsoft.Json.Linq;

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
        }
        #endregion
    }
}
