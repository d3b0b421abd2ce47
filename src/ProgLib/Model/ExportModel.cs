using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using EvviVio.Model.Bridges;

namespace ProgLib.Model
{
	/// <summary>
	/// What a screen keeps for itself: values by key, the set it views and its requester.
	/// </summary>
	public class ScreenSession : JObject
	{
		public object Viewing { get; set; }
		public Requester Requester { get; } = new Requester();
	}

	/// <summary>
	/// A screen's requests: the errors they left and the properties of the last response; for a
	/// row's detail, the grid the row is of and what that grid does on the device.
	/// </summary>
	public class Requester
	{
		public Requester()
		{
		}

		/// <summary>The properties a request file's response gave, read from the download folder.</summary>
		public Requester(string requestFile, string directory)
		{
			var file = requestFile == null || directory == null ? null : System.IO.Path.Combine(directory, requestFile);
			ResponsePropertyDictionary = file != null && System.IO.File.Exists(file)
				? JObject.Parse(System.IO.File.ReadAllText(file)).ToObject<Dictionary<string, object>>()
				: new Dictionary<string, object>();
		}

		public Dictionary<string, object> ResponsePropertyDictionary { get; }
		public ProgLib.Controllers.Screen.GridScreenController GridScreenController { get; set; }
		public ProgLib.Controllers.Data.PlatformDataController PlatformDataController => GridScreenController?.PlatformDataController;
		public List<Exception> Exceptions { get; } = new List<Exception>();
		public Dictionary<string, object> Response { get; set; }
	}

	/// <summary>A set viewed by a grid, under its collection's and its own name.</summary>
	public class SetViewing
	{
		public Parent Viewing { get; set; }
		public string Collection { get; set; }
		public string SetName { get; set; }
	}

	/// <summary>The set a grid's chart shows.</summary>
	public class ChartViewing
	{
		public Parent Viewing { get; set; }
	}

	/// <summary>A table's columns, their mask (headers) and its rows.</summary>
	public interface IXmlTable
	{
		List<string> ColumnNames { get; }
		List<string> Mask { get; }
		List<List<string>> Data { get; }
	}

	/// <summary>Where a set is served: its address, and the part after the server's.</summary>
	public interface IServer
	{
		string URL { get; }
		string RelativeURL { get; }
	}

	/// <summary>An error a request answered with.</summary>
	public class DataExceptionResponse
	{
		public string Message { get; set; }
	}

	/// <summary>
	/// A query for a set: its sorts and filters, whether its custom columns come too, as a
	/// bridge request (PlainRequest) and its parameters.
	/// </summary>
	public class QueryRequest
	{
		public bool IncludesCustom { get; set; }
		public List<Sort> SortColumns { get; set; }
		public List<Filter> FilterRestrictions { get; set; }

		public Dictionary<string, object> ParameterDictionary => new Dictionary<string, object>
		{
			["IncludesCustom"] = IncludesCustom,
			["SortColumns"] = SortColumns,
			["FilterRestrictions"] = FilterRestrictions
		};

		/// <summary>The set's rows, asked of the bridge with the query's parameters.</summary>
		public BridgeRequest PlainRequest(ScreenSession session, Parent viewing) => new BridgeRequest
		{
			RequestType = EvviVio.Model.Bridges.RequestType.Single,
			BridgeMethod = "FetchRows",
			MethodParameters = new List<object> { viewing?.ParentName, viewing?.DisplayName },
			SingleRequest = new EvviVio.Model.Bridges.SingleRequest { Id = "1" },
			Parent = viewing
		};
	}

	/// <summary>Hands a response to its handler, for the address and name it was asked with.</summary>
	public class TableResponder
	{
		private readonly Action<BridgeResponse> handler;

		public TableResponder(Action<BridgeResponse> handler, string url, string name)
		{
			this.handler = handler;
			Url = url;
			Name = name;
		}

		public string Url { get; }
		public string Name { get; }

		public void Handle(BridgeResponse response) => handler?.Invoke(response);
	}

	/// <summary>The server's response to a request file (Requester).</summary>
	public class ServerRequester : Requester
	{
		public ServerRequester(string requestFile, string directory) : base(requestFile, directory)
		{
		}
	}

	/// <summary>A responder for a record's query (TableResponder).</summary>
	public class RecordResponder : TableResponder
	{
		public RecordResponder(Action<BridgeResponse> handler, string url, string name) : base(handler, url, name)
		{
		}
	}

	/// <summary>A table's row as a record: the control it is shown by and its parameters.</summary>
	public class Record : Table
	{
		public Parent ControlAttributes { get; set; } = new Parent();
		public Dictionary<string, object> ParameterDictionary { get; set; } = new Dictionary<string, object>();
	}

	/// <summary>A property of a row and its value.</summary>
	public class PropertyPair
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}

	/// <summary>A record's file to upload: where it is, its name and kind, where it goes, its checksum.</summary>
	public class Configuration
	{
		public string FilePath { get; set; }
		public string FileName { get; set; }
		public string Extension { get; set; }
		public string UploadUrl { get; set; }
		public string Checksum { get; set; }
	}

	/// <summary>What a detail's row is filtered by: the file it is stored in.</summary>
	public class FilterAttributes
	{
		public string StoreFile { get; set; }
	}

	/// <summary>The directives of a mail form, by kind.</summary>
	public enum DropFormDirective { CustomBody, Subject, EmailDevAddress, Recipients, UserName, Password, ReplyTo, BeforeFunction, CompletionFunction, FromAddress }

	public class DropFormUtil
	{
		public Dictionary<DropFormDirective, string> Directives { get; } = new Dictionary<DropFormDirective, string>();

		public void Clear() => Directives.Clear();

		public void AddDirective(DropFormDirective directive, string value) => Directives[directive] = value;
	}
}
