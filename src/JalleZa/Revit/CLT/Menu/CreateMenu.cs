using Ac.Mui;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Commands;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.CLT.Menu
{
    /// <summary>
    /// The CLT add-in's menu: the edition it runs as, and its ribbon of menu buttons.
    /// </summary>
    public class CreateMenu
    {
        /// <summary>True when the add-in runs as the OAK edition; otherwise it is CLT.</summary>
        public static bool IsOAK() => ConfigAppDomain.GetValue("ApplicationData_SubProductG26", "") == "OAK";

        /// <summary>
        /// One tab and one panel for the edition, with a button per menu: Document, Elements, Frame,
        /// Finishing and Truss. Captions are the menus' titles; tooltips their "...Tooltip" keys.
        /// </summary>
        public static void Create(UIControlledApplication application)
        {
            string edition = IsOAK() ? "OAK" : "CLT";
            string tab = "T4R " + edition;
            application.CreateRibbonTab(tab);
            RibbonPanel panel = application.CreateRibbonPanel(tab, edition);
            (string Key, Type Command)[] buttons =
            {
                ("cDocumentMainView", typeof(cDocumentMenu)),
                ("cElementsMainView", typeof(cElementsMenu)),
                ("CreateFrameMainView", typeof(cFrameMenu)),
                ("cFinishing", typeof(cFinishingMenu)),
                ("cTruss", typeof(cTrussMenu)),
            };
            foreach ((string key, Type command) in buttons)
            {
                panel.AddItem(new PushButtonData(command.Name, Localization.GetString(key), command.Assembly.Location, command.FullName) { ToolTip = Localization.GetString(key + "Tooltip") });
            }
        }
    }
}
