using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Where the framing tools keep their path settings: the user-specific folder of the suite.
    /// </summary>
    public static class FramingConfigurationPathConfigUtils
    {
        /// <summary>The AppDomain key of the suite's folder for user-specific files.</summary>
        public const string UserFolderKey = "PelreLiaRevitBidExtentionsG26.SpecialFolderForUserSpecificFiles";

        /// <summary>The user-specific folder that the key names; the common tool folder when it is not set.</summary>
        public static string GetPathSettings() => ConfigAppDomain.GetValue(UserFolderKey, ConfigurationRepositoryPathUtils.GetPathToCommonToolFolder());
    }
}
