using System.Resources;

namespace JalleZa.Revit.SmartViews.Properties
{
    /// <summary>
    /// The resources of Resources.resx: the help link and the ribbon images (by key; none ship, so a
    /// key gives null).
    /// </summary>
    internal class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("JalleZa.Revit.SmartViews.Properties.Resources", typeof(Resources).Assembly);

        internal static string EHelpUrl => ResourceManager.GetString(nameof(EHelpUrl));
    }
}
