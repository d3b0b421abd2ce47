/*
 * Builds MySQL record scripts with @-parameters, the table taken from the first field's FieldType.
 * Both create methods produce the same plain INSERT, which returns no row. The create and update
 * methods first remove RID from the caller's list, so it is neither inserted nor set.
 */
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class MySql
	{
		#region Record

		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			// SingleOrDefault throws when two fields match RID, whatever their case.
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			// Aggregate throws on no fields. The fields Name and City give "INSERT INTO T (Name,
			// City) VALUES(@Name, @City)", where T is the first field's FieldType.
			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);
			
			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);
			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);
			
			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string UpdateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"UPDATE {0} SET {1} WHERE RID = @RID";

			// RID is gone from the list, yet the WHERE clause needs an @RID parameter from the
			// caller.
			string field = formFields.Select (x => x.Name + "= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, field);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			string query = @"DELETE FROM {0} WHERE RID = @RID";

			// Delete reads only the first field's FieldType and leaves the list intact.
			return string.Format (query, formFields.First ().FieldType);
		}
		#endregion
	}
}
