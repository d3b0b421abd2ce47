/*
 * Describes the file columns for the Access screens and creates a file entry from the text being
 * edited. AddRow builds the entry, adds it to the scroll view's data and binder, sets the Add
 * state, and then passes it through Save to AddToServer. AddToServer sends it as a one-item list
 * through the detail screen's data controller, and the reply is only written to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Data;
using EvviVio.Model.Gui;
using ProgLib.Model;
using ProgLib.Controls;
using System.Runtime.CompilerServices;

namespace ProgLib.Access
{
    public class AccessDataController : ServerDataController
    {  
        public override List<string> ColumnHeaders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "Name", "File", "Folder", "Size", "Last Modified" }); }
        }

        public override List<string> ColumnNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<string>(new string[] { "Name" }); }
        }

        public override List<int> ColumnWidths
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new List<int>(new int[] { 250, 70, 150 }); }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadData(Parent parent)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddRow()
		{
            this.ControllerWithScrollView.ClearDataSource();
			// Name keeps the edited text as typed. File drops its spaces, lower-cases it and
			// appends .master, so "My Report" gives "myreport.master". Modified is the local time
			// of the add.
			FileInfo fileInfo = new FileInfo()
			{
				Modified = DateTime.Now,
				Name = this.ControllerWithScrollView.EditText,
				File = this.ControllerWithScrollView.EditText.Replace(" ", string.Empty).ToLower() + ".master"
			};
			this.ControllerWithScrollView.Data.Add(fileInfo);
            this.ControllerWithScrollView.dataBinder.DataCollection = this.ControllerWithScrollView.Data;
            this.ControllerWithScrollView.dataBinder.ActiveRow = this.ControllerWithScrollView.Data.Count();
            this.ControllerWithScrollView.dataBinder.GetValues(0);
            this.ControllerWithScrollView.ControllerState = ControllerState.Add;
			// The entry goes to the server only after it is bound and the state is Add.
			this.Save(fileInfo);
		}

        #region Utilities

        /// <summary>The new file is saved: it goes to the server (AddToServer).</summary>
        private void Save(FileInfo fileInfo)
        {
            AddToServer(fileInfo);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddToServer(FileInfo fileInfo)
		{
			// The reply is only printed, so nothing here reacts to success or failure.
			Action<BridgeResponse> localHandler = bridgeResponse => 
			{ 
			    Console.WriteLine(bridgeResponse); 
			};
		    var data = new List<FileInfo> { fileInfo };
			// The send uses the data controller of the detail screen reached through this
			// controller's owner, not this instance.
			var serverDataController = this.Controller.Controller.DetailScreenController.DataController;
			serverDataController.SendToServer(data, localHandler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FireCompleted(BridgeResponse bridgeResponse)
		{
			
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetToken(object data)
        {
          
        }

        #endregion
    }
}
