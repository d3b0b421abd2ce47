namespace EvviVio.Model.Gui
{
    /// <summary>
    /// What a grid's menu may do: on a database's rows (Add, Edit, Delete) and on a table's
    /// (BridgeAdd, BridgeEdit, BridgeDelete, BridgeScript); CaptionType names what a screen it
    /// opens is for.
    /// </summary>
    public class ActionSet
    {
        public enum Caption { Add, Edit }

        public Caption CaptionType { get; set; }
        public bool Add { get; set; }
        public bool Edit { get; set; }
        public bool Delete { get; set; }
        public bool BridgeAdd { get; set; }
        public bool BridgeEdit { get; set; }
        public bool BridgeDelete { get; set; }
        public bool BridgeScript { get; set; }
    }
}
