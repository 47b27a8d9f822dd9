/*
 * Stores one tool's edition-specific settings folder under that tool's app-domain path key. A tool
 * started afterwards then reads and writes the CLT or OAK copy. Each public method wraps
 * SetToolSettingsPath with one ToolSettings constant, and the class holds no state.
 */
using System.IO;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.CLT.Core
{
    /// <summary>
    /// Points a tool's settings-path key at the edition's folder for that tool, so that the tool
    /// reads and saves the CLT or OAK settings.
    /// </summary>
    public class FramingSettingsPathsInjector
    {
        public void SetSortMarkToolSettingsPath() => SetToolSettingsPath(ToolSettings.SortMark);

        public void SetTrussToolSettingsPath() => SetToolSettingsPath(ToolSettings.Truss);

        public void SetSmartConnectionsToolSettingsPath() => SetToolSettingsPath(ToolSettings.SmartConnections);

        public void SetSmartAssembliesToolSettingsPath() => SetToolSettingsPath(ToolSettings.SmartAssemblies);

        public void SetSmartViewsToolSettingsPath() => SetToolSettingsPath(ToolSettings.SmartViews);

        public void SetSmartDimensionsToolSettingsPath() => SetToolSettingsPath(ToolSettings.SmartDimensions);

        public void SetWallToolSettingsPath() => SetToolSettingsPath(ToolSettings.Wall);

        public void SetRoofToolSettingsPath() => SetToolSettingsPath(ToolSettings.Roof);

        public void SetFloorToolSettingsPath() => SetToolSettingsPath(ToolSettings.Floor);

        public void SetCltToolSettings() => SetToolSettingsPath(ToolSettings.Clt);

        private static void SetToolSettingsPath(string tool)
        {
            // The edition is the app-domain value that OnStartup set, and any value other than
            // "OAK" gives "CLT".
            string edition = Menu.CreateMenu.IsOAK() ? "OAK" : "CLT";
            // For tool constant T, the stored folder is the tool folder of Path.Combine(edition,
            // T), for example "OAK\T" on Windows. A later call for the same tool overwrites the
            // key.
            ConfigAppDomain.SetValue(ToolSettings.PathKey(tool), ApplicationData.GetApplicationDataAndToolFolder(Path.Combine(edition, tool)));
        }
    }
}
