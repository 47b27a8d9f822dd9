using JalleZa.Revit.MenuBuilder.Ribbon;
using JalleZa.Revit.SmartViews.Commands;
using RibbonMenu = JalleZa.Revit.MenuBuilder.Ribbon.Menu;

namespace JalleZa.Revit.SmartViews.Menu
{
    /// <summary>
    /// The Smart Views panel's items. Each button's key is its command's class name, which names its
    /// caption and tooltip in the translations.
    /// </summary>
    public class CreateRibbon
    {
        public CreateRibbon(MenuBuilder.Ribbon.MenuBuilder menuBuilder)
        {
            Menu = new RibbonMenu(menuBuilder);
        }

        public RibbonMenu Menu { get; }

        public MenuItem CreateSmartViewsMenuItem() => Button(typeof(cSmartViews));

        public MenuItem CreateStackSmartViewsMenuItem() => Button(typeof(cSmartViewsForStackElements));

        public MenuItem CreateSmartViewsMenuItemUpdate() => Button(typeof(cSmartViewsUpdate));

        /// <summary>The stacked-elements update, with the delete beside it.</summary>
        public MenuItem UpdateStackSmartViewsMenuItem() => Menu.CreateStack(Button(typeof(cSmartViewsUpdateForStackElements)), Button(typeof(cDeleteViews)));

        public MenuItem PlaceSheet() => Button(typeof(cPlaceSheet));

        public MenuItem OpenSmartDimension() => Button(typeof(cSmartDimension));

        public MenuItem OpenSmartTags() => Button(typeof(cSmartTags));

        /// <summary>The settings windows, the configuration folders and the help.</summary>
        public MenuItem CreateConfigurationsStackMenuItem() => Menu.CreateStack(
            Menu.CreatePulldown("SmartViewsConfigurations", Button(typeof(cSmartViewsConfiguration)), Button(typeof(cSheetConfiguration)), Button(typeof(cSmartDimensionsConfiguration)), Button(typeof(cSmartTaggingConfiguration))),
            Menu.CreatePulldown("SmartViewsPaths", Button(typeof(cConfigurePaths)), Button(typeof(cDimensioningRuleConfigurePaths))),
            Button(typeof(cEHelp)));

        private MenuItem Button(System.Type command) => Menu.CreateButton(command.Name, command);
    }
}
