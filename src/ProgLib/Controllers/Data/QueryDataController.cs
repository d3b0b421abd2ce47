using System;
using System.Collections.Generic;
using System.IO;
using EvviVio.Model.Details;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using BridgeResponse = ProgLib.Model.BridgeResponse;
using FileInfo = EvviVio.Model.Gui.FileInfo;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Screen;
using ProgLib.Model;
using ProgLib.Enumerations;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Base controller for query screens. ExecuteQuery is the hook that backend subclasses
	/// override; here it runs the text on the bridge.
	/// </summary>
	public class QueryDataController : BaseDataController
	{
		public QueryDataController()
		{
		}

		public QueryDataController(BaseScreenController screenController) : base(screenController)
		{
		}

		/// <summary>
		/// Both lookups use as-casts, so they are null when the owner is of another type.
		/// </summary>
		public MultiTabScreenController MultiTabScreenController => this.Controller
			.Controller as MultiTabScreenController;

		public QueryScreenController QueryScreenController => this.Controller as QueryScreenController;

		/// <summary>The query screen, under the name the server kinds' controllers use.</summary>
		public QueryScreenController QueryScreen => QueryScreenController;

		/// <summary>The table data whose last evaluation a server kind's query goes with.</summary>
		protected TableData tableData = new TableData();

		/// <summary>What a script run here gave, when no handler took it.</summary>
		public List<BDictionary> AllBridgeMethods { get; set; }

		public BDictionary ResultDictionary { get; set; }

		public TableType CurrentTableMode { get; set; }
		
		/// <summary>
		/// Sends the query's text (or its non-query's) to the bridge, for the database the query
		/// screen's session names; the screen is told when it starts and ends, and the handler gets
		/// the response.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ExecuteQuery(Query query, Action<BridgeResponse> handler)
		{
			this.MakeDatabaseCall(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = "ExecuteQuery",
				MethodParameters = new List<object> { this.QueryScreenController?.Session[BridgeSession.Key.DatabaseName.ToString()]?.ToString(), query.QueryText ?? query.NonQuery },
				SingleRequest = new SingleRequest { Id = "1" }
			}, handler);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SaveTouched()
		{
			// The query is saved under the file the user names.
			this.QueryScreenController.ShowFileBrowser(FileBrowserType.Save, this.QueryScreenController.Title, this.Save);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void OpenTouched()
		{
		    // The file the user picks is opened into the query screen.
		    this.QueryScreenController.ShowFileBrowser(FileBrowserType.Open, null, this.Open);
        }

		#region Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Save(FileInfo fileInfo)
		{
			File.WriteAllText(fileInfo.LocalFileName, this.QueryScreenController.QueryText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Open(FileInfo fileInfo)
		{
			this.QueryScreenController.QueryText = File.ReadAllText(fileInfo.LocalFileName);
		}
		
		#endregion
		#region Actions
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void MailTouched()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void HomeTouched()
		{
			this.QueryScreenController.PopScreen();
		}
		
		#endregion	
	}
}
