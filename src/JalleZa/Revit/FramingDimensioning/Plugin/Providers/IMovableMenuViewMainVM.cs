using System.Collections.Generic;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// The view model of a movable menu: its title and its entries.
    /// </summary>
    public interface IMovableMenuViewMainVM
    {
        string Title { get; set; }

        IEnumerable<TaskAction> CreateTaskActions();
    }
}
