/*
 * Collects a work item's fields as text: id, title, description, area and iteration paths, state,
 * reason, assignee, type and project. Each property is write-only and stores its value unchecked.
 * Even Id is a string, so it is kept exactly as given.
 */
namespace EvviVio.Model.Details
{
    public class WorkItem
    {
        private string _Id;
        private string _Title;
        private string _Description;
        private string _AreaPath;
        private string _IterationPath;
        private string _State;
        private string _Reason;
        private string _AssignedTo;
        private string _Type;
        private string _Project;
        public string Id { set => _Id = value; }
        public string Title { set => _Title = value; }
        public string Description { set => _Description = value; }
        public string AreaPath { set => _AreaPath = value; }
        public string IterationPath { set => _IterationPath = value; }
        public string State { set => _State = value; }
        public string Reason { set => _Reason = value; }
        public string AssignedTo { set => _AssignedTo = value; }
        public string Type { set => _Type = value; }
        public string Project { set => _Project = value; }
    }
}
