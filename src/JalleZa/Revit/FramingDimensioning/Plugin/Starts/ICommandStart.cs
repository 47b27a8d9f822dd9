using Autodesk.Revit.UI;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Starts
{
    /// <summary>
    /// The start object of a command: what the command does, run by the command's Core.
    /// </summary>
    public interface ICommandStart
    {
        Result Start(UIApplication uiApp);
    }
}
