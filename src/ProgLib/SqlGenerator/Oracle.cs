/*
 * Builds Oracle record scripts from form fields, with the table name taken from the first field's
 * FieldType and values as @-prefixed parameters. CreateRecordScript adds RETURNING RID INTO :RID,
 * so the new key comes back through a bind variable. CreateRecordScript2 returns every inserted
 * field into parameters. The create and update methods first remove RID from the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Generators;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class Oracle
	{
		#region Record

		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			// SingleOrDefault throws if more than one field matches RID.
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// The compact form has no RETURNING clause, so nothing comes back.
			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			// Aggregate throws when the list is empty after RID is removed.
			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// The key is returned into the bind variable :RID, not into an @ parameter.
			string query = @"INSERT INTO {0} ({1}) VALUES({2}) RETURNING RID INTO :RID";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript2 (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"INSERT INTO {0} ({1}) VALUES({2}) RETURNING {4} INTO {3}";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@".Vars (x.Name)).Aggregate ((i, j) => i + ", " + j);

			// The fields come back into their own parameters: {3} holds the parameters, {4} the
			// names.
			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols, cols, fieldsNames);
		}

		public static string UpdateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"UPDATE {0} SET {1} WHERE RID = @RID";

			// The fields A and B give "A= @A, B= @B". @RID must be supplied by the caller.
			string field = formFields.Select (x => x.Name + "= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, field);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			string query = @"DELETE FROM {0} WHERE RID = @RID";

			// First throws on an empty list, and the list is not changed.
			return string.Format (query, formFields.First ().FieldType);
		}

		#endregion
	}
}
