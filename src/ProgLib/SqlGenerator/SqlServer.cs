/*
 * Builds SQL Server record scripts from form fields, with the table taken from the first field's
 * FieldType and values as @-parameters. The create and update methods remove RID from the caller's
 * list first. Every statement except the compact insert has an OUTPUT clause: INSERTED for inserts
 * and updates, DELETED for deletes. CreateRecordScriptOff and CreateRowScript fill named
 * placeholders from an anonymous object through the Vars helper.
 */
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Generators;
using EvviVio.Model;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class SqlServer
	{
		#region Record

		/// <summary>
		/// SingleOrDefault throws if more than one field matches RID.
		/// </summary>
		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// The compact form has no OUTPUT clause.
			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// OUTPUT sits between the column list and VALUES, and INSERTED.* returns every column
			// of the new row.
			string query = @"INSERT INTO {0} ({1}) OUTPUT INSERTED.* VALUES({2})";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		/// <summary>
		/// Column names, VALUES and the OUTPUT columns come from the fields once RID is removed;
		/// the inserted fields come back as the statement's rows.
		/// </summary>
		public static string CreateRecordScriptOff (CompactTable table, List<FormField> formFields)
		{
			// Unlike the other methods, the predicate goes straight to SingleOrDefault, but it
			// still throws on two matches.
			FormField rid = formFields.SingleOrDefault (x => x.Name.ToUpper () == "RID");

			if (rid != null)
				formFields.Remove (rid);

			// Each placeholder name matches a property of the anonymous object built below.
			var query = "INSERT INTO {FieldType} ({FieldNames}) OUTPUT {Vars} VALUES({Values})";
			var format = "INSERTED.{0} AS {0}".BracketAliases ();
			// The fields Name and Age give FieldNames "Name, Age", Values "@Name, @Age" and one
			// formatted INSERTED item per field in Vars.
			var fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			var cols = formFields.Select (x => format.Vars (x.Name)).Aggregate ((i, j) => i + ", " + j);
			var values = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			var all = new
			{
				FieldType = formFields.First ().FieldType,
				FieldNames = fieldsNames,
				Values = values,
				Vars = cols
			};

			return query.Vars (all);
		}

		/// <summary>
		/// Works like CreateRecordScriptOff, but the statement starts with a DECLARE of a variable
		/// for each field, from its Name and DataType.
		/// </summary>
		public static string CreateRowScript (CompactTable table, List<FormField> formFields)
		{
			FormField rid = formFields.SingleOrDefault (x => x.Name.ToUpper () == "RID");
			
			if (rid != null)
				formFields.Remove (rid);

			// A semicolon separates the DECLARE, which lists one variable per field, from the
			// INSERT.
			var query = "DECLARE {Fields}; INSERT INTO {FieldType} ({FieldNames}) OUTPUT {Vars} VALUES({Values})";
			var format = "INSERTED.{0} AS {0}".BracketAliases ();
			var declarationFormat = "@{0} {1}".BracketAliases ();
			var fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			var cols = formFields.Select (x => declarationFormat.Vars (x.Name, x.DataType)).Aggregate ((i, j) => i + ", " + j);
			var vars = formFields.Select (x => format.Vars (x.Name)).Aggregate ((i, j) => i + ", " + j);
			var values = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			// Fields holds the variables' declarations, one a field, and Vars, as in
			// CreateRecordScriptOff, the OUTPUT columns.
			var all = new
			{
				Fields = cols,
				Vars = vars,
				FieldType = formFields.First ().FieldType,
				FieldNames = fieldsNames,
				Values = values
			};

			return query.Vars (all);
		}

		public static string UpdateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();
			
			if (rid != null)
				formFields.Remove (rid);
			
			// OUTPUT INSERTED.* returns each updated row with its new values.
			string query = @"UPDATE {0} SET {1} OUTPUT INSERTED.* WHERE RID = @RID";
			
			string field = formFields.Select (x => x.Name + "= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, field);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			// DELETED.* returns the removed rows. Only the first field is read, and the list is
			// not changed.
			string query = @"DELETE FROM {0} OUTPUT DELETED.* WHERE RID = @RID";

			return string.Format (query, formFields.First ().FieldType);
		}

		#endregion
	}
}
