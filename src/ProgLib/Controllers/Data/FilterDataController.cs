using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Bridges;
using System.Runtime.CompilerServices;
using ProgLib.Model;
using ProgLib.Controls;
using ProgLib.Access;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Table of filter rows. Rows are read from the Entries of the owning
	/// AccessDetailScreenController and shown through DataBinder.
	/// </summary>
	public class FilterDataController : TableDataController
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadData(Parent parent)
		{
			this.BinderType = typeof(Filter);
            var controller = this.Controller as AccessDetailScreenController;
            var results = Serializer.DeserializeRecursively<IList<Filter>>(controller.Entries);
			// When nothing is stored, one blank Filter is shown so the table always has a row to
			// edit.
			this.DataBinder.DataCollection = results.Any() ? results : new List<Filter> { new Filter() };
		}

		public override List<string> ColumnHeaders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "Id", "Field", "Relation", "Value" }); }
		}

		public override List<int> ColumnWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<int>(new int[] { 140, 140, 140, 140 }); }
		}

		public override List<string> ColumnNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "dataBinder.Id", "dataBinder.Field", "dataBinder.Relation", "dataBinder.Value" }); }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddRow()
		{
            var controller = this.Controller as AccessDetailScreenController;
            var filters = Serializer.DeserializeRecursively<IList<Filter>>(controller.Entries);
            // The new row goes right after the active row, or at the end when no row (or the blank
            // row shown when nothing is stored) is active. With 5 filters and ActiveRow 2 it is
            // inserted at 3; with ActiveRow -1 it is inserted at 5.
            var index = this.ActiveRow >= 0 && this.ActiveRow < filters.Count ? this.ActiveRow + 1 : filters.Count;
			// The active row is the template passed to CreateDataBinder; it is null when no stored
			// row is active.
			var oldFilter = this.ActiveRow >= 0 && this.ActiveRow < filters.Count ? filters[this.ActiveRow] : null;
            filters.Insert(index, this.CreateDataBinder(oldFilter) as Filter);
            this.DataBinder.DataCollection = filters;
			this.DataBinder.ActiveRow = index;
			this.ActiveRow = index;
			// The change is flagged only after the new row is active in both the binder and this
			// controller.
			this.ShouldSave = true;
			this.Controller.OnLocalChange();
		}

		#region Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshParent()
		{
		}

		#endregion
		#region Actions

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchTouched(ToolbarButton button)
		{
		}

		#endregion
	}
}
