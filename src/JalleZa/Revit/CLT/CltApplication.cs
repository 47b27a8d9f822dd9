using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.CLT
{
    /// <summary>
    /// The CLT add-in's own settings: the edition it runs as, "CLT" (the default) or "OAK".
    /// </summary>
    public class CltAddinSettings
    {
        public string Edition { get; set; } = "CLT";
    }

    /// <summary>
    /// The CLT/OAK add-in's start: it sets the edition from its settings and builds the ribbon of
    /// menus.
    /// </summary>
    public class CltApplication : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            string edition = ToolSettings.Load<CltAddinSettings>(ToolSettings.Clt).Edition == "OAK" ? "OAK" : "CLT";
            ConfigAppDomain.SetValue("ApplicationData_SubProductG26", edition);
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application) => Result.Succeeded;
    }
}
