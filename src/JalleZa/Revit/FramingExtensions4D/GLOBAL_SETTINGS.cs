using JalleZa.Common.Model;

namespace JalleZa.Revit.FramingExtensions4D
{
    /// <summary>
    /// Process-wide settings of the framing tools.
    /// </summary>
    public static class GLOBAL_SETTINGS
    {
        /// <summary>
        /// Opens every page of the configuration trees, whatever the host and tool.
        /// </summary>
        public static bool OPEN_ALL_TREE;

        public static UserProficiencyLevel UserProficiencySmartDimensions { get; } = UserProficiencyLevel.UserClassic;
    }
}
