using System;
using System.Collections;
using System.Collections.Generic;

namespace ProgLib.Model
{
	/// <summary>
	/// A data controller's requests to the server and its answers (BaseDataController.Search).
	/// </summary>
	public enum ResponseCode { NoError, OldServer, NoData }

	public enum SearchTypeEnum { Equal }

	public enum ItemTypeEnum { Query, Theory }

	public class ResponseHeader
	{
		public ResponseCode ResponseCode { get; set; }
	}

	public class ServerResponse
	{
		public ResponseHeader Header { get; set; }
	}

	public class ListResponse : ServerResponse
	{
		public IList List { get; set; }
	}

	/// <summary>A failed answer (BridgeDataController.GetToken); its message says why.</summary>
	public class ErrorResponse : ServerResponse
	{
		public string Message { get; set; }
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

	public record AlertCommand(ResponseCode ResponseCode)
	{
		/// <summary>An alert with its own title and message.</summary>
		public AlertCommand(string title, string message) : this(ResponseCode.NoError)
		{
			Title = title;
			Message = message;
		}

		public string Title { get; }

		public string Message { get; }
	}

	public record EmailInfoCommand(int ChildId, int EventId, string Attachment);

	/// <summary>Runs a stat script on the server (ServerDataController.GetToken).</summary>
	public record RunStatCommand(string Text);

	public class LoadedParent
	{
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
		public byte Type { get; set; }
		public int ChdId { get; set; }
		public Identified Child { get; set; }
		public Identified IndependentEvent { get; set; }
	}

	/// <summary>A theory item: its exchange id goes into a stat script.</summary>
	public class Theory : Identified
	{
		public int XChgId { get; set; }
	}
}
