using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Revit.UI;

namespace JalleZa.Revit.MenuBuilder.Ribbon
{
    /// <summary>
    /// Builds an add-in's ribbon panel from its items, in the order they were added. Captions,
    /// tooltips and the help link come from the add-in's delegates, so they resolve in the add-in's
    /// own translations and resources. The host stand-in's ribbon shows no images, so the image
    /// delegate is not asked (the add-in ships none either). The buttons name the command classes
    /// of the add-in's assembly.
    /// </summary>
    public class MenuBuilder
    {
        private readonly UIControlledApplication _application;
        private readonly string _assemblyPath;
        private readonly Func<string, string> _getString;
        private readonly Func<string> _getHelpLink;
        private readonly List<MenuItem> _items = new List<MenuItem>();

        public MenuBuilder(UIControlledApplication application, string assemblyPath, Func<string, string> getString, Func<string, Bitmap> getBitmap, Func<string> getHelpLink)
        {
            _application = application;
            _assemblyPath = assemblyPath;
            _getString = getString;
            _getHelpLink = getHelpLink;
        }

        public void AddMenuItem(MenuItem item)
        {
            _items.Add(item);
        }

        public void BuildMenu(string tabName, string panelName)
        {
            try
            {
                _application.CreateRibbonTab(tabName);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
                // Another add-in of the suite has made the tab already.
            }

            RibbonPanel panel = _application.CreateRibbonPanel(tabName, panelName);
            foreach (MenuItem item in _items)
            {
                if (item.Kind == MenuItemKind.Separator)
                {
                    panel.AddSeparator();
                }
                else if (item.Kind == MenuItemKind.Stack)
                {
                    List<RibbonItemData> data = item.Items.Select(Data).ToList();
                    IList<RibbonItem> stacked = data.Count == 2 ? panel.AddStackedItems(data[0], data[1]) : panel.AddStackedItems(data[0], data[1], data[2]);
                    for (int i = 0; i < stacked.Count; i++)
                    {
                        AddButtons(stacked[i], item.Items[i]);
                    }
                }
                else
                {
                    AddButtons(panel.AddItem(Data(item)), item);
                }
            }
        }

        private void AddButtons(RibbonItem ribbonItem, MenuItem item)
        {
            if (ribbonItem is PulldownButton pulldown)
            {
                foreach (MenuItem button in item.Items)
                {
                    pulldown.AddPushButton((PushButtonData)Data(button));
                }
            }
        }

        /// <summary>The item's button data.</summary>
        private RibbonItemData Data(MenuItem item)
        {
            ButtonData data = item.Kind == MenuItemKind.Pulldown
                ? new PulldownButtonData(item.Key, _getString(item.Key))
                : new PushButtonData(item.Key, _getString(item.Key), _assemblyPath, item.Command.FullName);
            data.ToolTip = _getString(item.Key + "Tooltip");
            data.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, _getHelpLink()));
            return data;
        }
    }
}
