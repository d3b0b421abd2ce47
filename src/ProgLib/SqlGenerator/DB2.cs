/*
 * Builds DB2 record scripts from form fields. The table name is the first field's FieldType, and
 * RID is removed from the caller's list before create and update. CreateRecordScript and
 * CreateRecordScript2 wrap the INSERT in SELECT ... FROM FINAL TABLE, so the inserted row comes
 * back as a result. CreateRecordScript2 selects one aliased item per field instead of *.
 */
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Generators;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class DB2
	{
		#region Record

		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			// The compact form is a plain INSERT that returns no rows. SingleOrDefault throws if
			// more than one field matches RID.
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			// Aggregate throws when no fields remain. The fields A and B give "A, B" and "@A, @B".
			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// SELECT * FROM FINAL TABLE returns every column of the row just inserted.
			string query = @"SELECT * FROM FINAL TABLE (INSERT INTO {0} ({1}) VALUES({2}))";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript2 (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// Each select item is built from this format, after BracketAliases, with the field
			// name in both places.
			string format = "@{0} AS {0}".BracketAliases ();

			string query = @"SELECT " + "{0}" + " FROM FINAL TABLE (INSERT INTO {1} ({2}) VALUES({3}))";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			string cols = formFields.Select (x => format.Vars (x.Name)).Aggregate ((i, j) => i + ", " + j);
			string values = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			// The arguments follow placeholder order: {0} the select items, {1} the table, {2} the
			// column names and {3} the parameters.
			query = query.Vars (cols, formFields.First ().FieldType, fieldsNames, values);

			return query;
		}

		public static string UpdateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"UPDATE {0} SET {1} WHERE RID = @RID";

			// Unlike Access, the names are not bracketed, so Name gives "Name= @Name". The WHERE
			// still needs @RID supplied by the caller.
			string cols = formFields.Select (x => x.Name + "= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, cols);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			string query = @"DELETE FROM {0} WHERE RID = @RID";

			// Only the first field is read, and the list is not changed.
			return string.Format (query, formFields.First ().FieldType);
		}

		#endregion
	}
}
