using System;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Data;
using EvviVio.Model.Screens;

namespace ProgLib.Model
{
    /// <summary>
    /// Context handed to LoadData. Screen data and data object are held strongly; the controller
    /// and the parent link are held weakly.
    /// </summary>
    public class Parent : IServer
    {
        WeakReference<Parent> parentParent;
        WeakReference<BaseDataController> baseDataController;

        ScreenData screenData;
        object dataObject;

        public string DisplayName { get; set; }

        /// <summary>
        /// As a set a grid views: its title, checksum, control, where it is served, and whether
        /// its custom columns come with it.
        /// </summary>
        public string Title { get; set; }
        public string Checksum { get; set; }
        public string ControlId { get; set; }
        public string URL { get; set; }
        public string RelativeURL { get; set; }
        public bool IncludesCustom { get; set; }

        public bool GridIncludesCustom() => IncludesCustom;

        /// <summary>The item the rows are of, and the event they hang on.</summary>
        public Identified Child { get; set; }

        public Identified Event { get; set; }

        public string ParentName { get; set; }

        /// <summary>The parent's name: the name it shows.</summary>
        public string Name => DisplayName;

        /// <summary>What else the parent names for its screen (a colour grid: its dictionary).</summary>
        public object Details { get; set; }

        public string ParentLabel { get; set; }

        /// <summary>The bridge method that opened the parent (ToGroupType tells its kind).</summary>
        public string Method { get; set; }

        public string KeyClause { get; set; }

        public string Script { get; set; }

        /// <summary>The parent is the result of a select, not a database's table.</summary>
        public bool IsSelectFrom { get; set; }

        public ScreenData Screen
        {
            get => screenData;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                screenData = value;
            }
        }

        public object Data
        {
            get => dataObject;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dataObject = value;
            }

        }

        public BaseDataController DataController
        {
            get => baseDataController != null && baseDataController.TryGetTarget(out var controller) ? controller : null;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Weak, so this object does not keep the data controller alive; a null value is
                // wrapped as a weak reference to null.
                baseDataController = new WeakReference<BaseDataController>(value);
            }
        }

        public Parent ParentParent
        {
            get => parentParent != null && parentParent.TryGetTarget(out var parent) ? parent : null;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Weak, so a child does not keep its parent alive.
                parentParent = new WeakReference<Parent>(value);
            }
        }
    }
}
