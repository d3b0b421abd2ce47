/*
 * Turns toolbar touches on an Access bridge table into state changes on the scroll-view
 * controller. Add clears the shown rows, sets the Adding state and asks for a new row. Delete
 * takes two touches: the first puts the selected row into the Deleting state, and the second
 * completes the delete.
 */
using ProgLib.Controllers.Data;
using ProgLib.Controls;
using Response = ProgLib.Model.BridgeResponse;
using System.Runtime.CompilerServices;


namespace ProgLib.Access
{
	public class AccessBridgeDataController : TableDataController
	{
		/// <summary>What a cipher's value shows as.</summary>
		public const string Mask = "******";

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void ScriptTouched()
        {
            RunScript();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddTouched()
        {
            this.ControllerWithScrollView.scrollView.RemoveAllRows();

            this.ControllerWithScrollView.ControllerState = ControllerState.Adding;
            
            this.ControllerWithScrollView.AddRow();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EditTouched()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteTouched()
        {
            // A touch while the state is already Deleting completes the delete: the data is
            // flagged modified, the local-change flag is cleared and the owner is told, and no new
            // state is set.
            if (this.ControllerWithScrollView.EditingControllerState() == ControllerState.Deleting)
            {
                this.IsModified = true;
                this.Controller.HasLocalChange = false;
                this.Controller.OnDeleteCompleted();
                return;
            }

            // SelectedIndex -1 means no row is selected, so the first touch then changes nothing.
            if (this.SelectedIndex == -1)
                return;

            this.ControllerWithScrollView.ControllerState = ControllerState.Deleting;
        }

        #region Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AccessBridgeDataController_FireCompleted(Response bridgeResponse)
        {
		
		}

        #endregion
	}
}
