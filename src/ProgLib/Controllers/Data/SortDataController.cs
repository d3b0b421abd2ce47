using System;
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
	/// Table of sort rows. Rows are read from the Entries of the owning
	/// AccessDetailScreenController.
	/// </summary>
	public class SortDataController : TableDataController
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadData(Parent parent)
		{
			this.BinderType = typeof(Sort);
			var controller = this.Controller as AccessDetailScreenController;
			var results = Serializer.DeserializeRecursively<IList<Sort>>(controller.Entries);
			// When nothing is stored, one blank Sort is shown so the table always has a row to
			// edit.
			this.DataBinder.DataCollection = results.Any() ? results : new List<Sort> { new Sort() };
		}

		public override List<string> ColumnHeaders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "Id", "Field", "Order" }); }
		}

		public override List<int> ColumnWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<int>(new int[] { 210, 210, 210 }); }
		}

		public override List<string> ColumnNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "dataBinder.Id", "dataBinder.Field", "dataBinder.Order" }); }
        }

		public override Dictionary<string, Func<object, string>> FormatColumns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
                // Order is stored as a string. Only "0" shows as ASC; any other value, null
                // included, shows DESC. A non-string value throws on the cast.
                return new Dictionary<string, Func<object, string>>
			    {
                    { "dataBinder.Order", order =>  ((string)order == "0" ? "ASC" : "DESC") }
			    };    
            }
            
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddRow()
		{
			var controller = this.Controller as AccessDetailScreenController;
			// Null Entries start an empty list. ToList gives a List<Sort> that Insert can grow,
			// whatever list type the deserializer returns.
			var sorts = controller.Entries == null ? new List<Sort>() : Serializer.DeserializeRecursively<IList<Sort>>(controller.Entries).ToList();
            // Insert after the active row, or append when none (or the blank row shown when
            // nothing is stored) is active. With 3 sorts and ActiveRow 0 the new row lands at 1.
            var index = this.ActiveRow >= 0 && this.ActiveRow < sorts.Count ? this.ActiveRow + 1 : sorts.Count;
            var oldSort = this.ActiveRow >= 0 && this.ActiveRow < sorts.Count ? sorts[this.ActiveRow] : null;
            sorts.Insert(index, this.CreateDataBinder(oldSort) as Sort);
            this.DataBinder.DataCollection = sorts;
			this.DataBinder.ActiveRow = index;
			this.ActiveRow = index;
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
