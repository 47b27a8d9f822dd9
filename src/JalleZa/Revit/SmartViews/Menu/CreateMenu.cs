using System.Drawing;
using Autodesk.Revit.UI;
using JalleZa.Revit.SmartViews.Commands;
using JalleZa.Revit.MenuBuilder.Ribbon;

namespace JalleZa.Revit.SmartViews.Menu
{
    using Ac.AppApi.License;
    using Ac.Mui;
    using Ac.Mui.Utils;
    using JalleZa.Revit.SmartViews.Starts;
    using System.Runtime.CompilerServices;


    public class CreateMenu
    {
        /// <summary>
        /// The builder is held statically because the ribbon delegates and CreateNewStyleMenu use
        /// it after Create returns. Create must run before any other use.
        /// </summary>
        private static MenuBuilder.Ribbon.MenuBuilder _menuBuilder;

        /// <summary>
        /// Method contains all the required calls to create the Ribbon Menu Items.
        /// </summary>
        /// <param name="application">Parameter identify the opened Revit application.</param>
        public static void Create(UIControlledApplication application)
        {
            // The Form is already opened in english so set the field separator in english to avoid any exception due to parsing number as strings.
            Culture.SetEnglishDecimalNumberFormat();
            // Debug mode is switched off here, before the builder starts resolving captions
            // through GetLocalizedString.
            Localization.DebugMode = false;
            // The callbacks are passed as delegates, so captions, images and the help link are
            // resolved by the builder whenever it needs them.
            _menuBuilder = new MenuBuilder.Ribbon.MenuBuilder(application, System.Reflection.Assembly.GetExecutingAssembly().Location, GetLocalizedString,
                GetLocalizedBitmap, GetEHelpLink);
            CreateNewStyleMenu(GetTabName(), GetPanelName());
        }

        /// <summary>
        /// Inlining is disabled, so this method stays a separate frame when the builder calls it
        /// through the delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLocalizedString(string key)
        {
            return Localization.GetString(key);
        }

        public static Bitmap GetLocalizedBitmap(string key)
        {
            return GetImageFromResource(key);
        }

        public static string GetEHelpLink()
        {
            return cEHelp.GetHelpUrl();
        }

        private static Bitmap GetImageFromResource(string name)
        {
            object nameResource = Properties.Resources.ResourceManager.GetObject(name);
            // A missing resource, or one that is not a Bitmap, yields null instead of throwing, so
            // the builder receives null for that key.
            return nameResource as Bitmap;
        }

        #region Tab And Panel Name

        /// <summary>
        /// Method to get the name of tab the will be prepared in the menu builder.
        /// </summary>
        /// <returns></returns>
        public static string GetTabName()
        {
            string tabName = "T4R Document";
            return tabName;
        }

        /// <summary>
        /// Method to get The Panel Name.
        /// </summary>
        /// <returns></returns>
        public static string GetPanelName()
        {
            string panelName = "Smart Views";
            return panelName;
        }

        #endregion

        /// <summary>
        /// Method to create the menu items of the ribbon panel.
        /// </summary>
        /// <param name="tabName">Parameter identify the tab name.</param>
        /// <param name="panelName">Parameter identify the panel name.</param>
        private static void CreateNewStyleMenu(string tabName, string panelName)
        {
            CreateRibbon createRibbon = new CreateRibbon(_menuBuilder);
            JalleZa.Revit.MenuBuilder.Ribbon.Menu menu = new JalleZa.Revit.MenuBuilder.Ribbon.Menu(_menuBuilder);

            // Items are added in display order, and the separators split the panel into groups:
            // generate, update, sheet, dimensions, tags and configuration.
            _menuBuilder.AddMenuItem(createRibbon.CreateSmartViewsMenuItem());
            _menuBuilder.AddMenuItem(createRibbon.CreateStackSmartViewsMenuItem());
            _menuBuilder.AddMenuItem(createRibbon.Menu.CreateSeparator());

            _menuBuilder.AddMenuItem(createRibbon.CreateSmartViewsMenuItemUpdate());
            _menuBuilder.AddMenuItem(createRibbon.UpdateStackSmartViewsMenuItem());
            _menuBuilder.AddMenuItem(createRibbon.Menu.CreateSeparator());

            _menuBuilder.AddMenuItem(createRibbon.PlaceSheet());
            _menuBuilder.AddMenuItem(createRibbon.Menu.CreateSeparator());

            _menuBuilder.AddMenuItem(createRibbon.OpenSmartDimension());
            _menuBuilder.AddMenuItem(createRibbon.Menu.CreateSeparator());

            _menuBuilder.AddMenuItem(createRibbon.OpenSmartTags());
            _menuBuilder.AddMenuItem(createRibbon.Menu.CreateSeparator());

            _menuBuilder.AddMenuItem(createRibbon.CreateConfigurationsStackMenuItem());


            // The panel name gets " SIP" appended only for that installed component, so the panel
            // label depends on which product variant is installed.
            if(CurrentComponent.InstalledComponent.Title == "SmartViewsSIP")
            {
                panelName = panelName + " SIP";
            }

            // Create To The menu.
            _menuBuilder.BuildMenu(tabName, panelName);
        }
    }
}
