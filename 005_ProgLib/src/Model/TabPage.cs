using System.Runtime.CompilerServices;
using ProgLib.Controllers.Screen;

namespace ProgLib.Model
{
    /// <summary>
    /// Tab entry with title, key and its tab screen controller; the properties are write-only.
    /// </summary>
    public class TabPage
    {

        string title, key;
        TabScreenController tabScreenController;

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                title = value;
            }
        }

        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                key = value;
            }

        }

        public TabScreenController TabScreenController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tabScreenController = value;
            }

        }
    }
}
