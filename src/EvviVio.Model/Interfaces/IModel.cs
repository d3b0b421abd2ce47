namespace EvviVio.Interfaces
{
    /// <summary>
    /// A row of a grid that has a detail of its own: a tap on it opens that detail.
    /// </summary>
    public interface IModel
    {
    }
}
