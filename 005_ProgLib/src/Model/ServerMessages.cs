using System;
using System.Collections;

namespace ProgLib.Model
{
	/// <summary>
	/// A data controller's requests to the server and its answers (BaseDataController.Search).
	/// </summary>
	public enum ResponseCode { NoError, OldServer, NoData }

	public enum SearchTypeEnum { Equal }

	public enum ItemTypeEnum { Query }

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

	public class SearchRequest
	{
		public object RequestHeader { get; set; }
		public SearchTypeEnum SearchType { get; set; }
		public string SearchString { get; set; }
		public DateTime LastEditDate { get; set; }
	}

	/// <summary>Asks the user to buy an item.</summary>
	public record PurchaseCommand(ItemTypeEnum ItemType, int Count);

	public record AlertCommand(ResponseCode ResponseCode);

	public record EmailInfoCommand(int ChildId, int EventId, string Attachment);

	/// <summary>Runs a stat script on the server (ServerDataController.GetToken).</summary>
	public record RunStatCommand(string Text);

	public class LoadedParent
	{
		public Identified Child { get; set; }
		public Identified Event { get; set; }
	}

	public class Identified
	{
		public int Id { get; set; }
		public int TableId { get; set; }
	}

	/// <summary>A theory item: its exchange id goes into a stat script.</summary>
	public class Theory : Identified
	{
		public int XChgId { get; set; }
	}
}
