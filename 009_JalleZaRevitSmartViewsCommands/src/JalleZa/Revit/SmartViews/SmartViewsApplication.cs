using Autodesk.Revit.UI;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.SmartViews.Menu;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.SmartViews
{
    /// <summary>
    /// The Smart Views add-in, as the host starts it from its .addin manifest: it sets the AppDomain
    /// values that the suite's code reads, then builds its ribbon panel.
    /// </summary>
    public class SmartViewsApplication : IExternalApplication
    {
        /// <summary>The component that the add-in registers; the licensing client reports it.</summary>
        public const string ComponentName = "SmartViews";

        public Result OnStartup(UIControlledApplication application)
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductG26", "JalleZa");
            // The values are shared by the suite's add-ins: one started before keeps its edition.
            if (!ConfigAppDomain.IsWoodFramingClt())
            {
                ConfigAppDomain.SetValue("ApplicationData_SubProductG26", "SmartViews");
            }

            ConfigAppDomain.SetValue(FramingConfigurationPathConfigUtils.UserFolderKey, ConfigurationRepositoryPathUtils.GetPathToCommonToolFolder());
            ConfigAppDomain.SetComponentName(ComponentName);
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application) => Result.Succeeded;
    }
}
