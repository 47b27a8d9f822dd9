// Plain stand-in for the suite's Smart Tags tool: its settings, its movable menu, whose entry tags
// each selected element in the active view (one tag above the element's centre, by the settings'
// offset), the start that opens the menu once, and its configuration window (the shared settings
// dialog over its settings; OK saves them).
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Common.Excecutors.Implementations;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.SmartTags.QuickMenu;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartTags.QuickMenu
{
    /// <summary>The Smart Tags tool's settings.</summary>
    public class SmartTagsSettings
    {
        /// <summary>How far above the element's centre the tag head goes, in feet.</summary>
        public double HeadOffset { get; set; } = 1.0;
    }

    /// <summary>The Smart Tags menu.</summary>
    public class SmartTagsAsyncMainViewVM : SubMenuVM<SmartTagsAsyncMainViewVM>
    {
        public SmartTagsAsyncMainViewVM(UIApplication uiApp) : base("cSmartTags")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries()
        {
            yield return ("SmartTagsTag", "0", TagElements);
        }

        private void TagElements(UIApplication uiApp)
        {
            List<Element> elements = ToolCommand.ElementsWithExtents(uiApp);
            if (elements.Count == 0)
            {
                TaskDialog.Show(Title, Localization.GetString("SmartTagsNoElements"));
                return;
            }

            SmartTagsSettings settings = ToolSettings.Load<SmartTagsSettings>(ToolSettings.SmartTags);
            Document doc = uiApp.ActiveUIDocument.Document;
            ToolCommand.Change(doc, "Smart Tags", () =>
            {
                foreach (Element element in elements)
                {
                    BoundingBoxXYZ box = element.get_BoundingBox(null);
                    XYZ head = (box.Min + box.Max) / 2 + XYZ.BasisY * settings.HeadOffset;
                    IndependentTag.Create(doc, doc.ActiveView.Id, new Reference(element), false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, head);
                }
            });
        }
    }
}

namespace JalleZa.Revit.SmartTags.ConfigWindows
{
    /// <summary>Opens the Smart Tags menu; while one is open, another press gives Cancelled.</summary>
    public class ShowSmartTagsPanel : ICommandStart
    {
        public Result Start(UIApplication uiApp)
        {
            if (!SmartTagsAsyncMainViewVM.Disposed)
            {
                return Result.Cancelled;
            }

            new OpenAsyncCollapsableSubView(uiApp).Start(uiApp, new SmartTagsAsyncMainViewVM(uiApp));
            return Result.Succeeded;
        }
    }

    /// <summary>The Smart Tags settings window.</summary>
    public static class ShowTagsConfiguration
    {
        /// <summary>True when the user chose OK. The stand-in's window changes no model, so it
        /// runs nothing through the executor.</summary>
        public static bool Show(UIApplication uiApp, ActionExecutor actionExecutor, bool fromMenu)
            => SettingsDialog.Edit<SmartTagsSettings>(ToolSettings.SmartTags, Localization.GetString("cSmartTaggingConfiguration"));
    }
}
