// Plain stand-in for the suite's Smart Views tool: its configuration starts. The settings window is
// the shared settings dialog over the Smart Views settings (OK saves them). The file-location starts
// open, through the link launcher, the folder that holds the Smart Views settings or the Smart
// Dimensions (dimensioning rule) settings, created when missing.
using Ac.Gui.Controls;
using Ac.Mui;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartViews.Starts
{
    /// <summary>The Smart Views settings window: OK gives Succeeded, Cancel Cancelled.</summary>
    public class OpenSmartViewsConfigurationView : ICommandStart
    {
        public Result Start(UIApplication uiApp)
            => SettingsDialog.Edit<SmartViewsSettings>(ToolSettings.SmartViews, Localization.GetString("cSmartViewsConfiguration")) ? Result.Succeeded : Result.Cancelled;
    }

    /// <summary>Opens the folder of the Smart Views settings.</summary>
    public class OpenConfigurationFileLocation : ICommandStart
    {
        public Result Start(UIApplication uiApp) => OpenFolder(ToolSettings.SmartViews);

        internal static Result OpenFolder(string tool)
        {
            HttpLinkLauncher.OpenLink(ToolSettings.Folder(tool));
            return Result.Succeeded;
        }
    }

    /// <summary>Opens the folder of the Smart Dimensions (dimensioning rule) settings.</summary>
    public class OpenDimensionignRuleConfigurationFileLocation : ICommandStart
    {
        public Result Start(UIApplication uiApp) => OpenConfigurationFileLocation.OpenFolder(ToolSettings.SmartDimensions);
    }
}
