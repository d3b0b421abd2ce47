using ProgLib.Mediator;using EvviVio.Model;
namespace ProgLib.Controllers.Data;

public class LocalFileBrowserDataController : FileBrowserDataController
{
    /// <summary>
    /// Opens the local-file detail for the tapped row instead of the general file detail.
    /// </summary>
    public override void TapOnDisclosure(int index)
    {
        MediatorFactory.ShowLocalFileBrowserDetail(index);}
}
