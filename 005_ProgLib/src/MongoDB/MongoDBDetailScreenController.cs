using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Enumeration;
using ProgLib.Instruments;
using ProgLib.Model;
using static ProgLib.Enumeration.Constants;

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
