namespace ProgLib.Controllers.Detail
{
    /// <summary>
    /// The task a row's detail is opened in (the screen's Session["Task"]): the activity it is at,
    /// the file's location and the value read or written.
    /// </summary>
    public class Task
    {
        public Activity CurrentActivity { get; set; }
    }

    public class Activity
    {
        public FileDefinition FileDefinition { get; set; }
        public InputOutput InputOutput { get; set; }
    }

    public class FileDefinition
    {
        public string Location { get; set; }
    }

    public class InputOutput
    {
        public string Value { get; set; }
    }
}
