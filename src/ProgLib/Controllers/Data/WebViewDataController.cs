/*
 * Maps toolbar actions to web view navigation: refresh stops any load in progress before loading
 * again, next and previous move through history, and mail and check-in open their menus.
 */
using ProgLib.Controllers.Screen;using ProgLib.Instruments;
namespace ProgLib.Controllers.Data;

public class WebViewDataController : BaseDataController
{private WebViewScreenController WebViewScreenController => (WebViewScreenController) ScreenController;
    public override void RefreshTouched()
    {WebViewScreenController.StopLoading();
        WebViewScreenController.Load();}
    public override void NextTouched()
    {WebViewScreenController.GoForward();}
    public override void PreviousTouched()
    {WebViewScreenController.GoBack();}
    public override void MailTouched()
    {UIController.ShowWebExportMenu(this);}
    public override void CheckinTouched()
    {UIController.ShowCheckinMenu(this);}
}
