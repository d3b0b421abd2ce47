using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using EvviVio.Interfaces;
using EvviVio.Model.Gui;
using ProgLib.AppSync;
using ProgLib.Controls;
using ProgLib.Events;
using ProgLib.Generic;
using EvviVio.Instruments;
using CoreGraphics;
using System;
using EvviVio.Enumeration;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Table data source for the detail form; holds the detail screen weakly.
    /// </summary>
    public class DetailScreenDataSource : UITableViewDataSource
    {
        #region Private Methods/Constructor
        private const float titleMargin = 25;

        private readonly WeakReference<DetailScreenController> detailScreenControllerWeakReference;
        private Dictionary<int, List<int>> sectionFields;

        public DetailScreenDataSource(DetailScreenController callingScreenController)
        {
            detailScreenControllerWeakReference = new(callingScreenController);
        }

        #endregion
        #region Public Methods/Constructor
        public Dictionary<int, List<int>> SectionFields { set => sectionFields = value; }
        public List<EntryField> EntryFields { get; }
        public List<UIView> EntryFieldViews { get; }
        public UITableView TableView { get; }
        public List<UITextField> TextFields { get; }

        public DetailScreenController CallingScreenController
        {
            get
            {
                DetailScreenController detailScreenController;
                return detailScreenControllerWeakReference.TryGetTarget(out detailScreenController) ? detailScreenController : null;
            }
        }

        public override void MoveRow(UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
        {
            // Fields are located by TopPos, which is used directly as a list index. Each field's
            // TopPos must therefore equal its position in EntryFields.
            List<EntryField> fieldsUp = EntryFields.OrderByDescending(a => a.TopPos).Where(a => a.TopPos > destinationIndexPath.Row).ToList();
            List<EntryField> fieldsDown = EntryFields.OrderBy(a => a.TopPos).Where(a => a.TopPos <= destinationIndexPath.Row).ToList();

            EntryField sourceItem = EntryFields[(int)sourceIndexPath.Row];

            // Moving down shifts fields up one slot, and moving up shifts them down one. Each
            // shifted field's RowControl.Tag is kept equal to its new index.
            if (sourceIndexPath.Row < destinationIndexPath.Row)
            {
                foreach (EntryField field in fieldsDown)
                {
                    EntryFields[field.TopPos - 1] = EntryFields[field.TopPos];
                    EntryFields[field.TopPos - 1].RowControl.Tag = field.TopPos - 1;
                    EntryFieldViews[field.TopPos - 1] = EntryFieldViews[field.TopPos];
                }
            }
            else
            {
                foreach (EntryField field in fieldsUp)
                {
                    EntryFields[field.TopPos + 1] = EntryFields[field.TopPos];
                    EntryFields[field.TopPos + 1].RowControl.Tag = field.TopPos + 1;
                    EntryFieldViews[field.TopPos + 1] = EntryFieldViews[field.TopPos];
                }
            }

            // The moved field lands at the destination, with its Tag set to that row.
            EntryFields[(int)destinationIndexPath.Row] = sourceItem;
            EntryFields[(int)destinationIndexPath.Row].RowControl.Tag = destinationIndexPath.Row;
            // Shows the position over the text field count: row 3 with 12 text fields gives
            // "3/12".
            CallingScreenController.TitleSuffix = EntryFields[(int)destinationIndexPath.Row].RowControl.Tag.ToString() + "/" + TextFields.Count;

            // Views and text fields are swapped between the source and destination rows rather
            // than shifted.
            UIView v = EntryFieldViews[(int)destinationIndexPath.Row];
            EntryFieldViews[(int)destinationIndexPath.Row] = EntryFieldViews[(int)sourceIndexPath.Row];
            EntryFieldViews[(int)sourceIndexPath.Row] = v;

            UITextField t = TextFields[(int)destinationIndexPath.Row];
            TextFields[(int)destinationIndexPath.Row] = TextFields[(int)sourceIndexPath.Row];
            TextFields[(int)sourceIndexPath.Row] = t;
        }

        private void SetValue(string modelField, object value)
        {
            // Only Detail-part fields that have a model are searched. First throws if none has the
            // given model field.
            List<EntryField> passwordFields = EntryFields.Where((EntryField x) => x.Model != null).Where((EntryField x) => x.Part == "Detail").ToList();
            EntryField sourceField = passwordFields.Where((EntryField x) => x.ModelField == modelField).First();
            // The value goes to the toggle field's entry, not to the source field. Without a
            // toggle, nothing is written.
            if (sourceField.ToggleField != null)
            {
                Field toggleField = sourceField.ToggleField;
                passwordFields.Where((EntryField x) => x.ModelField == toggleField.Name).First().Value = value;
            }
        }
        #endregion
    }
}
