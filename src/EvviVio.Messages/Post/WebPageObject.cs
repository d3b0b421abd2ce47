namespace EvviVio.Messages
{
    /// <summary>
    /// A web page, by its address, as a message carries it.
    /// </summary>
    public class WebPageObject
    {
        public WebPageObject(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
