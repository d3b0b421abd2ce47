/*
 * Builds parameterized INSERT, UPDATE and DELETE text for Access from form fields. The table name
 * is the first field's FieldType, and each value is an @-prefixed parameter named after its field.
 * The create and update methods first remove the RID field, matched by upper-casing its name, from
 * the caller's own list.
 */
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Database;

namespace ProgLib.SqlGenerator
{
	public static class Access
	{
		#region Record

		public static string CreateRecordScriptCompact (List<FormField> formFields)
		{
			// SingleOrDefault throws if two fields name RID in any case. CreateRecordScript's
			// FirstOrDefault takes the first instead.
			FormField rid = formFields.Where (x => x.Name.ToUpper () == "RID").SingleOrDefault ();

			if (rid != null)
				formFields.Remove (rid);

			string query = @"INSERT INTO {0} ({1}) VALUES({2})";

			// Aggregate throws on an empty list, so a list holding only RID fails here. The fields
			// Name and Age give "Name, Age" and "@Name, @Age".
			string fieldsNames = formFields.Select (x => x.Name).Aggregate ((i, j) => i + ", " + j);

			string cols = formFields.Select (x => "@" + x.Name).Aggregate ((i, j) => i + ", " + j);

			return string.Format (query, formFields.First ().FieldType, fieldsNames, cols);
		}

		public static string CreateRecordScript (List<FormField> formFields)
		{
			FormField rid = formFields.FirstOrDefault (x => x.Name.ToUpper () == "RID");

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
			
			// Column names are bracketed here, so Name gives "[Name]= @Name". The WHERE still
			// needs an @RID parameter, though RID has left the list.
			string field = formFields.Select (x => "[" + x.Name + "]= " + "@" + x.Name).Aggregate ((i, j) => i + ", " + j);
			
			return string.Format (query, formFields.First ().FieldType, field);
		}

		public static string DeleteRecordScript (List<FormField> formFields)
		{
			string query = @"DELETE FROM {0} WHERE RID = @RID";

			// First throws on an empty list, and the list is left unchanged.
			return string.Format (query, formFields.First ().FieldType);
		}

		#endregion
	}
}
