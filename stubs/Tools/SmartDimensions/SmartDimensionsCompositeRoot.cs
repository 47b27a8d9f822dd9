// Plain stand-in for the suite's Smart Dimensions tool: its settings (the dimensioning rule: the
// dimension type, by name), its start-up (which makes the folder of its rule-path configurations)
// and its configuration window (the shared settings dialog over the settings file its caller names;
// OK saves them there).
using System.IO;
using Ac.Mui;
using Autodesk.Revit.UI;
using JalleZa.Common.Excecutors.Implementations;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Starts
{
    /// <summary>The Smart Dimensions tool's settings.</summary>
    public class SmartDimensionsSettings
    {
        /// <summary>The name of the dimension type that the rule places dimensions with.</summary>
        public string DimensionTypeName { get; set; } = "Linear - 3/32\" Arial";

        /// <summary>The settings saved at the path, or the defaults when there are none.</summary>
        public static SmartDimensionsSettings Load(string path) => ApplicationData.DeserializeXmlFromPath(typeof(SmartDimensionsSettings), path) as SmartDimensionsSettings ?? new SmartDimensionsSettings();
    }

    /// <summary>Sets the Smart Dimensions tool up.</summary>
    public static class SmartDimensionsCompositeRoot
    {
        /// <summary>Sets the tool up for the document: its rule-path configurations live in the folder given.</summary>
        public static void InitSmartDimensions(UIApplication uiApp, string pathSettings) => Directory.CreateDirectory(pathSettings);
    }

    /// <summary>The Smart Dimensions settings window over the settings file at the app-settings path
    /// its caller gives.</summary>
    public class OpenConfigurations : ICommandStart
    {
        private readonly string _appSettingsPath;

        public OpenConfigurations(string appSettingsPath)
        {
            _appSettingsPath = appSettingsPath;
        }

        /// <summary>The stand-in's window changes no model, so it runs nothing through the executor.</summary>
        public void SetActionExecutor(ActionExecutor actionExecutor)
        {
        }

        public Result Start(UIApplication uiApp)
            => SettingsDialog.Edit(SmartDimensionsSettings.Load(_appSettingsPath), Localization.GetString("cSmartDimensionsConfiguration"), s => ApplicationData.SerializeXmlWithPath(s, _appSettingsPath)) ? Result.Succeeded : Result.Cancelled;
    }
}
