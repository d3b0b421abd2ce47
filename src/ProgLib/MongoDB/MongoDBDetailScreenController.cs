using ProgLib.Controllers.Screen;

namespace ProgLib.MongoDB
{
    /// <summary>
    /// Detail screen controller for MongoDB: it shows the documents of the collection its data
    /// controller's parent names (LoadTable).
    /// </summary>
    public class MongoDBDetailScreenController : DetailScreenController
    {
        public override void LoadData(object data)
        {
            LoadTable();
        }
    }
}
