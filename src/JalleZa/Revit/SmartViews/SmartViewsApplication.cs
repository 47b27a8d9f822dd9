using Autodesk.Revit.UI;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.SmartViews.Menu;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.SmartViews
{
    /// <summary>
    /// The Smart Views add-in's own settings: the component it registers, which the licensing client
    /// reports, "SmartViews" (the default) or "SmartViewsSIP".
    /// </summary>
    public class SmartViewsAddinSettings
    {
        public string Component { get; set; } = "SmartViews";
    }

    /// <summary>
    /// The Smart Views add-in, as the host starts it from its .addin manifest: it sets the AppDomain
    /// values that the suite's code reads, registers the component its settings name, then builds
    /// its ribbon panel.
    /// </summary>
    public class SmartViewsApplication : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductG26", "JalleZa");
            // The values are shared by the suite's add-ins: one started before keeps its edition.
            if (!ConfigAppDomain.IsWoodFramingClt())
            {
                ConfigAppDomain.SetValue("ApplicationData_SubProductG26", "SmartViews");
            }

            ConfigAppDomain.SetValue(FramingConfigurationPathConfigUtils.UserFolderKey, ConfigurationRepositoryPathUtils.GetPathToCommonToolFolder());
            ConfigAppDomain.SetComponentName(ToolSettings.Load<SmartViewsAddinSettings>(ToolSettings.SmartViews).Component);
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application) => Result.Succeeded;
    }
}
