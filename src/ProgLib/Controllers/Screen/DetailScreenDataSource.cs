/*
 * Supplies a detail screen's table with one row per entry field and builds each row's cell: the
 * field's header, a label with its value and, for text and memo fields, an input whose edits are
 * written back into the field. Row order is kept in two places, the EntryFields list and each
 * field's TopPos. GetCell sets TopPos from the row index, and MoveRow keeps the two in step when a
 * row is dragged. The calling DetailScreenController is held weakly, and MoveRow reorders the cell
 * views and text fields that come from it.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using EvviVio.Model.Gui;
using ProgLib.Controls;
using ProgLib.Controllers.View;
using EvviVio.Extensions;
using System;
using EvviVio.Enumeration;

namespace ProgLib.Controllers.Screen
{
    public class DetailScreenDataSource : UITableViewDataSource
    {
        #region Private Methods/Constructor
        private const float titleMargin = 25;

        /// <summary>
        /// Weak, so the data source does not keep its controller alive; CallingScreenController
        /// returns null once the controller has been collected.
        /// </summary>
        private readonly WeakReference<DetailScreenController> detailScreenControllerWeakReference;
        private Dictionary<int, List<int>> sectionFields;

        public DetailScreenDataSource(DetailScreenController callingScreenController)
        {
            detailScreenControllerWeakReference = new(callingScreenController);
        }

        public override nint RowsInSection(UITableView tableView, nint section)
        {
            // A null EntryFields gives an empty table rather than an exception.
            return EntryFields?.Count ?? 0;
        }

        /// <summary>
        /// A field's cell: its header, its value's label first in the content view, then the input
        /// of its kind: a text field for text, a text view for a memo; a check box, combo or colour
        /// is changed by a tap on its row (DetailScreenDelegate).
        /// </summary>
        public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
        {
            var field = EntryFields[(int)indexPath.Row];
            var cell = (DetailScreenCell)tableView.DequeueReusableCell(DetailScreenCell.Key, indexPath);
            cell.EntryField = field;
            // TopPos is reset to the row index each time a cell is built, so it matches the
            // field's position in EntryFields, which MoveRow relies on.
            field.TopPos = (int)indexPath.Row;
            cell.TextLabel.Text = field.Header;
            // The tag is the row plus one, so the first row's label gets 1 rather than 0, UIView's
            // default tag.
            cell.ContentView.AddSubview(new UILabel { Text = field.Value ?? string.Empty, Tag = indexPath.Row + 1 });
            if (field.EntryFieldType == EntryFieldType.Text)
            {
                var textField = new TextField { Text = field.Value, Enabled = field.Editable };
                // Each edit is written straight into the EntryField held in the list, so
                // EntryFields and ModelData see the value as it is typed.
                textField.EditingChanged += (sender, e) => field.Value = textField.Text;
                cell.ContentView.AddSubview(textField);
            }
            else if (field.EntryFieldType == EntryFieldType.Memo)
            {
                var textView = new UITextView { Text = field.Value, Editable = field.Editable };
                textView.Changed += (sender, e) => field.Value = textView.Text;
                cell.ContentView.AddSubview(textView);
            }
            return cell;
        }

        #endregion
        #region Public Methods/Constructor
        public Dictionary<int, List<int>> SectionFields { set => sectionFields = value; }
        public List<EntryField> EntryFields { get; set; }

        /// <summary>
        /// The same list as EntryFields, not a copy.
        /// </summary>
        public List<EntryField> ModelData => EntryFields;
        /// <summary>
        /// Rebuilt from the controller's cells on each read, which is why MoveRow reads it once
        /// into a local.
        /// </summary>
        public List<UIView> EntryFieldViews => CallingScreenController.DetailScreenCells().Select(c => (UIView)c).ToList();
        public UITableView TableView => CallingScreenController.TableView;
        public List<UIView> TextFields => CallingScreenController.TextFields;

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
            // TopPos must therefore equal its position in EntryFields. Only the fields between the
            // source and the destination shift.
            List<EntryField> fieldsUp = EntryFields.OrderByDescending(a => a.TopPos).Where(a => a.TopPos >= destinationIndexPath.Row && a.TopPos < sourceIndexPath.Row).ToList();
            // Example, row 1 moved to 3: fieldsDown holds TopPos 2 then 3. The field at 2 goes to
            // slot 1 with TopPos 1, the field at 3 goes to slot 2 with TopPos 2, and slot 3 then
            // takes the source. Ascending order here, and descending order for upward moves,
            // copies each slot before it is overwritten.
            List<EntryField> fieldsDown = EntryFields.OrderBy(a => a.TopPos).Where(a => a.TopPos > sourceIndexPath.Row && a.TopPos <= destinationIndexPath.Row).ToList();
            var entryFieldViews = this.EntryFieldViews;
            var textFields = this.TextFields;

            // The source field and view are read before the shifts overwrite their slot.
            EntryField sourceItem = EntryFields[(int)sourceIndexPath.Row];
            UIView sourceView = entryFieldViews[(int)sourceIndexPath.Row];

            if (sourceIndexPath.Row < destinationIndexPath.Row)
            {
                foreach (EntryField field in fieldsDown)
                {
                    // The view moves first, while field.TopPos still holds the old position. The
                    // next two lines then move the field and lower its TopPos by one.
                    entryFieldViews[field.TopPos - 1] = entryFieldViews[field.TopPos];
                    EntryFields[field.TopPos - 1] = EntryFields[field.TopPos];
                    EntryFields[field.TopPos - 1].TopPos = field.TopPos - 1;
                }
            }
            else
            {
                foreach (EntryField field in fieldsUp)
                {
                    entryFieldViews[field.TopPos + 1] = entryFieldViews[field.TopPos];
                    EntryFields[field.TopPos + 1] = EntryFields[field.TopPos];
                    EntryFields[field.TopPos + 1].TopPos = field.TopPos + 1;
                }
            }

            EntryFields[(int)destinationIndexPath.Row] = sourceItem;
            EntryFields[(int)destinationIndexPath.Row].TopPos = (int)destinationIndexPath.Row;
            // The destination row over the number of text fields, for example "3/5".
            CallingScreenController.TitleSuffix = EntryFields[(int)destinationIndexPath.Row].TopPos.ToString() + "/" + textFields.Count;

            // The moved field's view lands at the destination too, and the text fields follow
            // their views' new order.
            entryFieldViews[(int)destinationIndexPath.Row] = sourceView;
            textFields = entryFieldViews.OfType<DetailScreenCell>().ToList().ToTextFields();
        }
        #endregion
    }
}
