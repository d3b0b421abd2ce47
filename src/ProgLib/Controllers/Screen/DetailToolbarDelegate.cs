using System;
using ProgLib.Generic;
using ProgLib.Controls;
using EvviVio.Enumeration;
using ProgLib.Instruments;

namespace ProgLib.Controllers.Screen
{

    /// <summary>
    /// Toolbar actions for the detail screen, which is held weakly.
    /// </summary>
    public class DetailToolbarDelegate : ToolbarDelegate
    {
        private readonly WeakReference<DetailScreenController> detailScreenControllerWeakReference;
        public DetailScreenController DetailScreenController
        {
            get
            {
                DetailScreenController detailScreenController;
                return detailScreenControllerWeakReference.TryGetTarget(out detailScreenController) ? detailScreenController : null;
            }
        }

        public DetailToolbarDelegate(DetailScreenController detailScreenController)
        {
            detailScreenControllerWeakReference = new WeakReference<DetailScreenController>(detailScreenController);
        }

        public override void save(ToolbarButton button)
        {
            // The edited values go back to the calling grid. Add mode does nothing more here. In any
            // other mode, the calling grid's collection view is refreshed.
            DetailScreenController.Save();
            if (DetailScreenController.ScreenMode == ScreenMode.Add)
            {
            }
            else
                DetailScreenController.CallingScreenController.GridView.RefreshCollectionView();
        }

        /// <summary>A row's detail shows its export menu (ExportRowDetailDataController).</summary>
        public override void mail(ToolbarButton button)
        {
            if (DetailScreenController is RowDetailScreenController rowDetail)
                new ProgLib.Controllers.Data.ExportRowDetailDataController(rowDetail).ShowMenu();
        }

        /// <summary>Cancel closes the detail and leaves the row as it was.</summary>
        public override void undo(ToolbarButton button)
        {
            DetailScreenController.PopScreen();
        }

        public override void home(ToolbarButton button)
        {
            DetailScreenController.PopScreen();
        }

        public override void checkin(ToolbarButton button)
        {
                              
        }

        #region OnSaveSucceeded
        private void OnSaveSucceeded()
        {
            MessageHelper.ShowMessage("保存成功");
            // If the calling screen is gone, only the alert is shown.
            var screen = DetailScreenController.CallingScreenController;
            if (screen == null) return;
           
            //Must do - otherwise when we use the collection view we do not get updated.
            screen.GridView.Refresh();
        }
        #endregion

        #region OnSaveFailed
        private void OnSaveFailed()
        {
            // A failed save only shows an alert; the grid is left unchanged.
            MessageHelper.ShowMessage("保存失败", true);
        }
        #endregion
    }
}
