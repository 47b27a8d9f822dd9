using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.CLT.Menu
{
    /// <summary>
    /// The CLT add-in's menu: the edition it runs as.
    /// </summary>
    public class CreateMenu
    {
        /// <summary>True when the add-in runs as the OAK edition; otherwise it is CLT.</summary>
        public static bool IsOAK() => ConfigAppDomain.GetValue("ApplicationData_SubProductG26", "") == "OAK";
    }
}
