namespace ProgLib.Controllers.Data;

public class LocalFileBrowserDataController : FileBrowserDataController
{
    /// <summary>
    /// Opens the local-file detail for the tapped row: the row's detail, as the grid opens it.
    /// </summary>
    public override void TapOnDisclosure(int index)
    {
        base.TapOnDisclosure(index);}
}
