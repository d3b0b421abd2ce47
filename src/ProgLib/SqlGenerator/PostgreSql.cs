/*
 * Builds PostgreSQL record scripts with @-parameters, the table taken from the first field's
 * FieldType. Apart from the compact insert, each statement ends in RETURNING *, so the inserted,
 * updated or deleted row comes back as a result set. The create and update methods remove RID from
 * the caller's list first.
 */
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class PostgreSql
	{
		#region Record

		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			// SingleOrDefault throws if more than one field matches RID.
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			// The compact form has no RETURNING clause.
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

			string query = @"INSERT INTO {0} ({1}) VALUES({2}) RETURNING *";

			// The fields Name and Age give "INSERT INTO T (Name, Age) VALUES(@Name, @Age)
			// RETURNING *".
			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string UpdateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();
			
			if (rid != null)
				formFields.Remove (rid);
			
			// RETURNING * hands back each row as it is after the update. @RID comes from the
			// caller.
			string query = @"UPDATE {0} SET {1} WHERE RID = @RID RETURNING *";
			
			string field = formFields.Select (x => x.Name + "= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, field);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			string query = @"DELETE FROM {0} WHERE RID = @RID RETURNING *";

			// The list is left unchanged, and RETURNING * gives back the removed row.
			return string.Format (query, formFields.First ().FieldType);
		}

		#endregion
	}
}
