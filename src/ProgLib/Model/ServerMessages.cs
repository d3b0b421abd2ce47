using System;
using System.Collections;
using EvviVio.Enumeration;
using System.Collections.Generic;

namespace ProgLib.Model
{
	/// <summary>
	/// A data controller's requests to the server and its answers (BaseDataController.Search).
	/// </summary>
	public enum ResponseCode : byte { NoError, OldServer, NoData, CannotDoThat }

	public enum SearchTypeEnum { Equal }

	/// <summary>How long the server may take: the usual time.</summary>
	public enum DataTimer { Normal }

	/// <summary>What an answer is opened as: an extra file, a note or a chart.</summary>
	public enum ResponseTypeEnum { List, ExtraFile, OpenNote, OpenChart }

	public class SettingValue
	{
		public string Value { get; set; }
	}

	/// <summary>The names of the server's work files.</summary>
	public static class Controller
	{
		public static ControllerData Data { get; } = new ControllerData();
	}

	public class ControllerData
	{
		/// <summary>An event's work file in that folder: "Output/12.txt" for event 12.</summary>
		public string GetFileName(int eventId, string folder)
		{
			return folder + "/" + eventId + ".txt";
		}
	}

	public class ResponseHeader
	{
		/// <summary>The answer's code, a ResponseCode's value.</summary>
		public byte ResponseCode { get; set; }
	}

	public class ServerResponse : BridgeResponse
	{
		public ResponseHeader Header { get; set; }
		/// <summary>Why the server did not answer, when it did not.</summary>
		public string Message { get; set; }
	}

	public class ListResponse : ServerResponse
	{
		public IList List { get; set; }
	}

	/// <summary>A failed answer (BridgeDataController.GetToken); its message says why.</summary>
	public class ErrorResponse : ServerResponse
	{
	}

	/// <summary>Asks for the charts of a list.</summary>
	public class ChartRequest
	{
		public int ListId { get; set; }
	}

	public class ChartResponse : ServerResponse
	{
		public List<EvviVio.Model.Database.Chart> Chart { get; set; }
	}

	/// <summary>Asks the server to run the query of a list (MC).</summary>
	public class RemoteQuery
	{
		public int MC { get; set; }
	}

	public class SearchRequest
	{
		public object RequestHeader { get; set; }
		public SearchTypeEnum SearchType { get; set; }
		public string SearchString { get; set; }
		public DateTime LastEditDate { get; set; }
	}

	/// <summary>Asks the user to buy an item.</summary>
	public record PurchaseCommand(ItemTypeEnum ItemType, int Count);

	public record AlertCommand(byte ResponseCode)
	{
		/// <summary>An alert with its own title and message.</summary>
		public AlertCommand(string title, string message) : this((byte)Model.ResponseCode.NoError)
		{
			Title = title;
			Message = message;
		}

		/// <summary>An alert with its title and text; the action runs once it is closed.</summary>
		public AlertCommand(string title, string message, Action action) : this((byte)Model.ResponseCode.CannotDoThat)
		{
			Title = title;
			Message = message;
			Action = action;
		}

		public string Title { get; }

		public string Message { get; }

		public Action Action { get; }
	}

	public record EmailInfoCommand(int ChildId, int EventId, string Attachment);

	/// <summary>Runs a stat script on the server (ServerDataController.GetToken).</summary>
	public record RunStatCommand(string Text);

	public class LoadedParent
	{
		public object Parent { get; set; }
		public Identified Child { get; set; }
		public Identified Event { get; set; }
	}

	/// <summary>
	/// A child or an event of the parent: its ids, name and type, and an event's child, the
	/// event it depends on and its list (ChdId).
	/// </summary>
	public class Identified
	{
		public int Id { get; set; }
		public int TableId { get; set; }
		public string Name { get; set; }
		/// <summary>Its kind (ItemTypeEnum), its child's id, its child and the event it hangs on.</summary>
		public byte Type { get; set; }
		public int ChdId { get; set; }
		public Identified Child { get; set; }
		public Identified IndependentEvent { get; set; }
	}

	/// <summary>A query's result, an event of its own.</summary>
	public class R_Event : Identified
	{
	}

	/// <summary>A row of the metro screen: its name and whether it is on ("1").</summary>
	public class Metro
	{
		public string Name { get; set; }
		public string Flag { get; set; }
	}

	/// <summary>A server message that a refused request comes back with.</summary>
	public class Crt
	{
		public string Message { get; set; }
	}

	/// <summary>A script for the server (Text), its work file (Name) and the event it is for.</summary>
	public class MCMRequest
	{
		public string Text { get; set; }
		public string Name { get; set; }
		public int R_Event { get; set; }
		public object RequestHeader { get; set; }
	}

	/// <summary>Asks for an event's result rows.</summary>
	public class CommandRequest
	{
		public int R_Event { get; set; }
	}

	/// <summary>Asks for a chart of an event's result (Text) into its work file (Name).</summary>
	public class ChartCommandRequest
	{
		public int R_Event { get; set; }
		public string Text { get; set; }
		public string Name { get; set; }
	}

	/// <summary>A theory item: its exchange id goes into a stat script.</summary>
	public class Theory : Identified
	{
		public int XChgId { get; set; }
	}
}
