using System.Resources;

namespace JalleZa.Utilities.Properties
{
    /// <summary>
    /// The strings of Resources.resx: the default folder names under the application-data folder.
    /// </summary>
    internal class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("JalleZa.Utilities.Properties.Resources", typeof(Resources).Assembly);

        internal static string ApplicationData_ProductG26 => ResourceManager.GetString(nameof(ApplicationData_ProductG26));

        internal static string ApplicationData_SubProductG26 => ResourceManager.GetString(nameof(ApplicationData_SubProductG26));
    }
}
