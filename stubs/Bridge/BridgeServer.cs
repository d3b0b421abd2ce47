// Stand-in for the bridge server (evviVio.Bridge, Constants.BRIDGEEXE), which can't be had. It answers
// the requests of ProgLib's request path, BrideDex.Aura requests posted as JSON, from SQLite files
// (Microsoft.Data.Sqlite), one a database, in a folder given at its start.
//   single request: Parameters[0] names the database file; the method runs with the others:
//     FetchRows, Select (database, table)    the table's rows
//     Access (database, …)                   the database's tables [{Name, Type}]
//     Delete (database, table)               drops the table
//     Create (database, table, name, type…)  creates the table with its columns
//     ExecuteQuery (database, sql, values…)  the SQL text, its values bound to @p1, @p2…
//     InsertRow (database, table, row)       puts the row (JSON, its values by column) in the table;
//                                            the table's rows
//     GetDatabaseToken (…, server)           the tables of the database the server (JSON, the last
//                                            parameter) names in its "database" field, as [{Name}]
//     SendToServer (file)                    makes the file an empty database; its name
//     Command ()                             the server's databases (TableCommandMessage): a header
//                                            {CurrentServer, DatabaseType}, then the list of files
//                                            [{DatabaseName, Type}]
//     GetToken (user, password)              a new token for the login: [{Token}]
//     ChartRequest (database, list)          the rows of its charts table of that ListId
//     RemoteQuery (database, list)           the rows of its queries table of that MC
//     CommandRequest (database, event)       the rows of its results table of that R_Event
//     GetDirectoryCotents (folder)           the file manager's (BackOffice.Service.FileManager)
//                                            listing of that folder of the data folder: its
//                                            folders, then its files [{Name, IsDirectory, Size,
//                                            LastModified}]
//     UploadFile (folder, name, base64, replace)  the file manager writes the content as that
//                                            file of that folder of the data folder (an existing
//                                            file only when replace is true)
//     a server kind's message (Delegate.Apply): (database, {name: value…}), its values by name:
//     LoadServers (), LoadActive ()          the server: {Server, ConnectionMode, User, Password,
//                                            DatabaseCount}, its databases the files
//     ExecuteQuery, ExecuteScript (database, {query})  the text; with no database, the file the
//                                            connection's properties name
//     FetchRows ({schema, table})            the table's rows
//     Schema, LoadTables, Size               the schema; the tables {Schema, Name}; each
//                                            table's count of rows
//     LoadTableAddEdit, LoadTableCreateQuery, TypeSize ({table} / {type})  the table's columns
//                                            {Column, Type, Null}; its CREATE text; the types used
//     CreateJob, DropJob, DropColumn ({name} / {table, column})  a name free of tables; DROP TABLE;
//                                            ALTER TABLE … DROP COLUMN
//     StartJob, StopJob                      the database's quick check
//     ViewDependency, ViewReference ({name, schema})  what uses the table; its foreign keys
//     TestConnection ({connection_string})   the file the connection names
//   matrix request: Parameters[0] names the database file; for each table its page of rows in its
//     page size (else the request's), filtered and sorted, its columns and its page count.
// A failure is answered with Success false and the error's message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrideDex.Aura.Response;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Request = BrideDex.Aura.Request;
using Single = BrideDex.Aura.Response.Single;

namespace BridgeStandIn
{
	public static class BridgeServer
	{
		static readonly string[] Operators = { "=", "<>", "!=", "<", "<=", ">", ">=", "LIKE" };

		/// <summary>The single requests answered from a database file (Answer's switch).</summary>
		static readonly string[] DatabaseMethods = { "FetchRows", "Select", "Access", "Delete", "Create", "ExecuteQuery", "ChartRequest", "RemoteQuery", "CommandRequest", "InsertRow", "GetDatabaseToken", "SendToServer" };

		public static void Main (string[] args)
		{
			Start (args).WaitForShutdown ();
		}

		/// <summary>
		/// Starts the bridge on --urls (http://127.0.0.1:5080 when not given) with its databases in
		/// --data (the current folder when not given); app.Urls tells the address it took.
		/// </summary>
		public static WebApplication Start (params string[] args)
		{
			var builder = WebApplication.CreateBuilder (args);
			builder.WebHost.UseUrls (builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
			string folder = builder.Configuration["data"] ?? Directory.GetCurrentDirectory ();
			var app = builder.Build ();
			app.MapPost ("/{**path}", async (HttpContext context) => {
				string body = await new StreamReader (context.Request.Body).ReadToEndAsync ();
				return Results.Text (JsonConvert.SerializeObject (Answer (folder, JsonConvert.DeserializeObject<Request.Matrix> (body))), "application/json");
			});
			app.Start ();
			return app;
		}

		static Base Answer (string folder, Request.Matrix request)
		{
			try {
				if (request.Method == "GetDirectoryCotents")
					return new Single { Id = request.Id, Success = true, Rows = DirectoryContents (Path.Combine (folder, request.Parameters[0]?.ToString () ?? "")) };
				if (request.Method == "UploadFile")
					return UploadFile (Path.Combine (folder, request.Parameters[0]?.ToString () ?? ""), request);
				if (request.Method == "Command")
					return new Single { Id = request.Id, Success = true, Rows = Databases (folder) };
				if (request.Method == "GetToken")
					return new Single { Id = request.Id, Success = true, Rows = new List<object> { new Dictionary<string, object> { ["Token"] = Guid.NewGuid ().ToString ("N") } } };
				if (request.Method == "LoadServers" || request.Method == "LoadActive")
					return new Single { Id = request.Id, Success = true, Rows = Servers (folder) };
				var named = request.Parameters.Count > 1 ? request.Parameters[1] as JObject : null;
				if (request.Tables == null && named == null && !DatabaseMethods.Contains (request.Method))
					throw new NotSupportedException ("The bridge has no method " + request.Method + ".");
				string database = request.Method == "TestConnection" ? (string)named?["connection_string"]
					: request.Method == "GetDatabaseToken" ? Fields (request.Parameters.Last ())["database"]?.ToString () : null;
				string file = Path.Combine (folder, Path.GetFileName ((database ?? request.Parameters[0] ?? named?["properties"]).ToString ()));
				using var connection = new SqliteConnection (new SqliteConnectionStringBuilder { DataSource = file, Mode = request.Method == "SendToServer" ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite }.ToString ());
				connection.Open ();
				if (request.Tables != null)
					return new Matrix { Id = request.Id, Success = true, Tables = request.Tables.Select (t => Page (connection, t, request.PageSize)).ToList () };

				using var command = connection.CreateCommand ();
				if (named == null || !KindMethod (connection, command, request.Method, named)) switch (request.Method) {
				case "FetchRows":
				case "Select":
					command.CommandText = "SELECT * FROM " + Name (request.Parameters[1].ToString ());
					break;
				case "Access":
					command.CommandText = "SELECT name AS Name, type AS Type FROM sqlite_master WHERE type = 'table' ORDER BY name";
					break;
				case "Delete":
					command.CommandText = "DROP TABLE " + Name (request.Parameters[1].ToString ());
					break;
				case "Create":
					command.CommandText = "CREATE TABLE " + Name (request.Parameters[1].ToString ()) + " (" + string.Join (", ",
						request.Parameters.Skip (2).Chunk (2).Select (c => Name (c[0].ToString ()) + " " + Name (c[1].ToString ()))) + ")";
					break;
				case "ExecuteQuery":
					command.CommandText = named?["query"]?.ToString () ?? request.Parameters[1].ToString ();
					for (int i = 2; i < request.Parameters.Count; i++)
						command.Parameters.AddWithValue ("@p" + (i - 1), request.Parameters[i] ?? DBNull.Value);
					break;
				case "InsertRow":
					var row = Fields (request.Parameters[2]);
					command.CommandText = "INSERT INTO " + Name (request.Parameters[1].ToString ()) + " (" + string.Join (", ", row.Keys.Select (Name)) + ") VALUES ("
						+ string.Join (", ", row.Keys.Select ((k, i) => "@v" + i)) + "); SELECT * FROM " + Name (request.Parameters[1].ToString ());
					foreach (var (value, i) in row.Values.Select ((v, i) => (v, i)))
						command.Parameters.AddWithValue ("@v" + i, value ?? DBNull.Value);
					break;
				case "SendToServer":
					command.CommandText = "SELECT @file AS File";
					command.Parameters.AddWithValue ("@file", Path.GetFileName (file));
					break;
				case "GetDatabaseToken":
					command.CommandText = "SELECT name AS Name FROM sqlite_master WHERE type = 'table' ORDER BY name";
					break;
				case "ChartRequest":
					command.CommandText = "SELECT * FROM charts WHERE ListId = @p1";
					command.Parameters.AddWithValue ("@p1", request.Parameters[1]);
					break;
				case "RemoteQuery":
					command.CommandText = "SELECT * FROM queries WHERE MC = @p1";
					command.Parameters.AddWithValue ("@p1", request.Parameters[1]);
					break;
				case "CommandRequest":
					command.CommandText = "SELECT * FROM results WHERE R_Event = @p1";
					command.Parameters.AddWithValue ("@p1", request.Parameters[1]);
					break;
				default:
					throw new NotSupportedException ("The bridge has no method " + request.Method + ".");
				}
				using var reader = command.ExecuteReader ();
				var rows = new List<object> ();
				while (reader.Read ())
					rows.Add (Enumerable.Range (0, reader.FieldCount).ToDictionary (reader.GetName, i => Value (reader, i)));
				return new Single { Id = request.Id, Success = true, Rows = rows };
			} catch (Exception exception) {
				return new Single { Id = request?.Id, Success = false, Message = exception.Message };
			}
		}

		static Dictionary<string, object> Fields (object json)
		{
			return JsonConvert.DeserializeObject<Dictionary<string, object>> (json.ToString ());
		}

		static List<object> Databases (string folder)
		{
			var header = new Dictionary<string, object> { ["CurrentServer"] = Environment.MachineName, ["DatabaseType"] = "SQLite" };
			var files = Directory.GetFiles (folder).Select (f => new Dictionary<string, object> { ["DatabaseName"] = Path.GetFileName (f), ["Type"] = "SQLite" }).ToList ();
			return new List<object> { header, files };
		}

		/// <summary>
		/// A server kind's method, its values by name; a table may be named with its schema
		/// ("main.people"). False when the method is none of them.
		/// </summary>
		static bool KindMethod (SqliteConnection connection, SqliteCommand command, string method, JObject named)
		{
			string table = (string)named["table"] ?? (string)named["name"] ?? "";
			string schema = (string)named["schema"] ?? "main";
			int dot = table.IndexOf ('.');
			if (dot >= 0) {
				schema = table.Substring (0, dot);
				table = table.Substring (dot + 1);
			}
			command.Parameters.AddWithValue ("@table", table);
			command.Parameters.AddWithValue ("@schema", schema);
			switch (method) {
			case "ExecuteScript":
				command.CommandText = (string)named["query"];
				break;
			case "FetchRows":
				command.CommandText = "SELECT * FROM " + Name (schema) + "." + Name (table);
				break;
			case "Schema":
				command.CommandText = "SELECT name AS Schema FROM pragma_database_list WHERE seq = 0";
				break;
			case "LoadTables":
				command.CommandText = "SELECT d.name AS Schema, m.name AS Name FROM pragma_database_list d, sqlite_master m WHERE d.seq = 0 AND m.type = 'table' ORDER BY m.name";
				break;
			case "Size":
				var tables = new List<string> ();
				using (var list = connection.CreateCommand ()) {
					list.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name";
					using var names = list.ExecuteReader ();
					while (names.Read ())
						tables.Add (names.GetString (0));
				}
				for (int i = 0; i < tables.Count; i++)
					command.Parameters.AddWithValue ("@t" + i, tables[i]);
				command.CommandText = tables.Count == 0 ? "SELECT NULL AS Name, 0 AS Rows WHERE 0"
					: string.Join (" UNION ALL ", tables.Select ((t, i) => "SELECT @t" + i + " AS Name, COUNT(*) AS Rows FROM " + Name (t)));
				break;
			case "LoadTableAddEdit":
				command.CommandText = "SELECT name AS \"Column\", type AS Type, CASE \"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END AS \"Null\" FROM pragma_table_info(@table, @schema)";
				break;
			case "TypeSize":
				command.Parameters.AddWithValue ("@type", (string)named["type"] ?? "");
				command.CommandText = "SELECT DISTINCT p.type AS Type FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND p.type LIKE @type || '%'";
				break;
			case "LoadTableCreateQuery":
				command.CommandText = "SELECT sql AS Script FROM sqlite_master WHERE name = @table";
				break;
			case "CreateJob":
				command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE name = @table";
				if ((long)command.ExecuteScalar () > 0)
					throw new InvalidOperationException (table + " already exists.");
				command.CommandText = "SELECT @table AS Name";
				break;
			case "DropJob":
				command.CommandText = "DROP TABLE " + Name (schema) + "." + Name (table);
				break;
			case "DropColumn":
				command.CommandText = "ALTER TABLE " + Name (schema) + "." + Name (table) + " DROP COLUMN " + Name ((string)named["column"] ?? "");
				break;
			case "StartJob":
			case "StopJob":
				command.CommandText = "PRAGMA quick_check";
				break;
			case "ViewDependency":
				command.CommandText = "SELECT type AS Type, name AS Name FROM " + Name (schema) + ".sqlite_master WHERE name <> @table AND (tbl_name = @table OR sql LIKE '%' || @table || '%')";
				break;
			case "ViewReference":
				command.CommandText = "SELECT \"table\" AS Reference, \"from\" AS Column, \"to\" AS ReferencedColumn FROM pragma_foreign_key_list(@table, @schema)";
				break;
			case "TestConnection":
				command.CommandText = "SELECT file AS Message FROM pragma_database_list WHERE seq = 0";
				break;
			default:
				return false;
			}
			return true;
		}

		static List<object> Servers (string folder)
		{
			return new List<object> { new Dictionary<string, object> { ["Server"] = Environment.MachineName, ["ConnectionMode"] = "SQLite",
				["User"] = Environment.UserName, ["Password"] = "", ["DatabaseCount"] = Directory.GetFiles (folder).Length.ToString () } };
		}

		static List<object> DirectoryContents (string path)
		{
			var directory = new DirectoryInfo (path);
			return directory.GetDirectories ().OrderBy (d => d.Name).Cast<FileSystemInfo> ().Concat (directory.GetFiles ().OrderBy (f => f.Name))
				.Select (entry => (object)new Dictionary<string, object> {
					["Name"] = entry.Name,
					["IsDirectory"] = entry is DirectoryInfo,
					["Size"] = (entry as System.IO.FileInfo)?.Length ?? 0,
					["LastModified"] = entry.LastWriteTimeUtc
				}).ToList ();
		}

		static Single UploadFile (string folder, Request.Matrix request)
		{
			string file = Path.Combine (folder, Path.GetFileName (request.Parameters[1].ToString ()));
			if (File.Exists (file) && !Convert.ToBoolean (request.Parameters[3]))
				throw new IOException ("The file " + Path.GetFileName (file) + " is there already.");
			Directory.CreateDirectory (folder);
			File.WriteAllBytes (file, Convert.FromBase64String (request.Parameters[2].ToString ()));
			return new Single { Id = request.Id, Success = true };
		}

		static Table Page (SqliteConnection connection, Request.Table table, int pageSize)
		{
			using var command = connection.CreateCommand ();
			string from = " FROM " + Name (table.Name) + Where (command, table.Filters);
			command.CommandText = "SELECT COUNT(*)" + from;
			long count = (long)command.ExecuteScalar ();
			long size = table.PageSize > 0 ? table.PageSize : pageSize > 0 ? pageSize : Math.Max (count, 1);
			int page = Math.Max (table.Page, 1);
			string order = table.Sorts?.Count > 0 ? " ORDER BY " + string.Join (", ", table.Sorts.Select (s => Name (s.Column) + (s.Ascending ? " ASC" : " DESC"))) : "";
			command.CommandText = "SELECT *" + from + order + " LIMIT @size OFFSET @offset";
			command.Parameters.AddWithValue ("@size", size);
			command.Parameters.AddWithValue ("@offset", (page - 1) * size);
			using var reader = command.ExecuteReader ();
			var result = new Table { Name = table.Name, CurrentPage = page, TotalPages = (int)((count + size - 1) / size), Rows = new List<Row> () };
			result.Columns = Enumerable.Range (0, reader.FieldCount).Select (i => new Column { Name = reader.GetName (i), Header = reader.GetName (i), Type = reader.GetDataTypeName (i), Order = i }).ToList ();
			while (reader.Read ())
				result.Rows.Add (new Row { Order = (int)((page - 1) * size) + result.Rows.Count + 1, Columns = Enumerable.Range (0, reader.FieldCount).Select (i => new RowColumn { Column = i, Value = Value (reader, i) }).ToList () });
			return result;
		}

		/// <summary>
		/// Each filter joins those before it by its AndOr; its value goes in as a parameter.
		/// </summary>
		static string Where (SqliteCommand command, List<Request.Filter> filters)
		{
			if (filters == null || filters.Count == 0)
				return "";
			return " WHERE " + string.Concat (filters.Select ((f, i) => {
				string op = f.Operator?.Trim ().ToUpperInvariant ();
				if (!Operators.Contains (op))
					throw new NotSupportedException ("The bridge has no filter operator " + f.Operator + ".");
				command.Parameters.AddWithValue ("@f" + i, (object)f.Value ?? DBNull.Value);
				string join = i == 0 ? "" : string.Equals (f.AndOr?.Trim (), "OR", StringComparison.OrdinalIgnoreCase) ? " OR " : " AND ";
				return join + Name (f.Column) + " " + op + " @f" + i;
			}));
		}

		static string Name (string name)
		{
			return "\"" + name.Replace ("\"", "\"\"") + "\"";
		}

		static object Value (SqliteDataReader reader, int i)
		{
			return reader.IsDBNull (i) ? null : reader.GetValue (i);
		}
	}
}
