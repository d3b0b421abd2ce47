using System;
using UIKit;
using Foundation;
using EvviVio.Model.Details;
using ProgLib.Generic;
using EvviVio.Enumeration;
using BridgeResponse = ProgLib.Model.BridgeResponse;
using EvviVio.Model.Gui;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Screen;
using ProgLib.Interfaces;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Base controller for query screens. ExecuteQuery is the hook that backend subclasses
	/// override; here it does nothing.
	/// </summary>
	public class QueryDataController : BaseDataController
	{
		/// <summary>
		/// Both lookups use as-casts, so they are null when the owner is of another type.
		/// </summary>
		public MultiTabScreenController MultiTabScreenController => this.Controller
			.Controller as MultiTabScreenController;

		public QueryScreenController QueryScreenController => this.Controller as QueryScreenController;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ExecuteQuery(Query query, Action<BridgeResponse> handler)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SaveTouched()
		{
			// The query is saved under the name and path held by the filter controller's binder
			// before the owning controller is told.
			this.Save(new FileInfo
			{
				Name = this.QueryScreenController.filterController.DataBinder.Name,
				Path = this.QueryScreenController.filterController.DataBinder.Path
			});
            this.Controller.SaveTouched();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void OpenTouched()
		{
			// With unsaved changes and an active control, the change is raised again and nothing
			// is opened; the screen stays as it is.
			if (this.Controller.HasLocalChange && this.QueryScreenController.HasActiveControl)
			{
			    this.Controller.OnLocalChange();
			    return;
			}
		    // DetailData must be a FileInfo or the cast throws. Open runs before the screen
		    // closes.
		    this.Open((FileInfo)this.Controller.DetailData);
		    this.QueryScreenController.Close();
        }

		#region Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Save(FileInfo fileInfo)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Open(FileInfo fileInfo)
		{
			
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
			this.QueryScreenController.ToogleFilter();
		}
		
		#endregion	
	}
}
