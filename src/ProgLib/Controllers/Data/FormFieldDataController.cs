/*
 * LoadData turns the detail screen's entries into FormField rows bound to the DataBinder. AddRow
 * copies the bound list, inserts a new row after the active one, rebinds the copy and flags the
 * change. Entries itself is not changed in this class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ProgLib.Model;
using ProgLib.Access;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Table of form fields for the current parent screen, built from the owning detail screen's
	/// Entries.
	/// </summary>
	public class FormFieldDataController : TableDataController
	{
		public override List<string> ColumnHeaders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "Id", "Value", "Mask" }); }
		}

        public override List<int> ColumnWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<int>(new int[] { 140, 315, 140 }); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddRow()
		{
            var formFields = (this.DataBinder.DataCollection as List<FormField>).ToList();
            // ActiveRow is taken as -1 or a valid index. With 4 rows and ActiveRow 1 the new row
            // goes at 2; with -1 it goes at 4.
            var index = this.ActiveRow >= 0 ? this.ActiveRow + 1 : formFields.Count;
            var oldFormField = this.ActiveRow >= 0 ? formFields[this.ActiveRow] : null;
            formFields.Insert(index, this.CreateDataBinder(oldFormField) as FormField);
            this.DataBinder.DataCollection = formFields;
			this.DataBinder.ActiveRow = index;
			this.ActiveRow = index;
			this.ShouldSave = true;
			this.Controller.OnLocalChange();
		}

		public override List<string> ColumnNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "dataBinder.Id", "dataBinder.Value", "dataBinder.Mask" }); }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LoadData(Parent parent)
		{
			this.BinderType = typeof(FormField);
			var data = this.Controller.Data as AccessDetailScreenController;
			// The match is a substring test, so a parent named "Main" also picks keys such as
			// "MainMenu.Title".
			var formFields = (from field in data.Entries
                              where field.Key.Contains(this.DetailScreenController.Parent.Name)
			                  select new FormField 
                              { 
                                  // Value is wrapped in single quotes, so abc shows as 'abc'. Mask
                                  // holds the Mask constant for cipher entries and is empty
                                  // otherwise.
                                  Id = field.Key, 
                                  Value = "'" + field.Value + "'",  
                                  Mask = field.IsCipher ? AccessBridgeDataController.Mask : string.Empty 
                              }).ToList();
			// No match binds an empty list, with no blank placeholder row.
			this.DataBinder.DataCollection = formFields.Any() ? formFields : new List<FormField>();				
		}
	}
}
