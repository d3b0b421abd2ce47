namespace EvviVio.Messages
{
    /// <summary>
    /// The messages that the app's parts post to one another through MessageToPost.
    /// </summary>
    public enum ProgMessages
    {
        /// <summary>A file is to be created; the message carries its FileInfo.</summary>
        CreateFile,
        /// <summary>The screen's home action: the test run is to be started.</summary>
        ExecuteTest,
        /// <summary>A page or table is to be exported; the message carries what (a WebPageObject).</summary>
        TableExport,
        /// <summary>Records of the local database changed; the message carries the DatabaseChangesPackage.</summary>
        DatabaseChanges
    }
}
