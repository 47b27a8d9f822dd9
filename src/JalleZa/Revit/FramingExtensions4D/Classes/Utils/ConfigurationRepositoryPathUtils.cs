using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Where the tools of the suite keep their configuration repositories.
    /// </summary>
    public static class ConfigurationRepositoryPathUtils
    {
        /// <summary>The folder common to the tools: the product's and sub-product's application-data folder.</summary>
        public static string GetPathToCommonToolFolder() => ApplicationData.GetApplicationDataAndToolFolder();
    }
}
