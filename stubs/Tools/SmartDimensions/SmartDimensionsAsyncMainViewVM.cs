// Plain stand-in for the suite's Smart Dimensions tool: its movable menu. One entry dimensions each
// selected element in the active view through SingleElementMeasurerGeneric, with the rule
// from the tool's settings (read from the settings path given); the other shows, for the selected
// wall, the dimension references that FormCategoryShowDataForm collects. One menu is open at a time (Disposed).
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.Extentions;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalleZa.Revit.FramingDimensioning.DataAccess.Repositories;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.SmartDimensions.Forms;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>The Smart Dimensions menu.</summary>
    public class SmartDimensionsAsyncMainViewVM : SubMenuVM<SmartDimensionsAsyncMainViewVM>
    {
        private readonly Func<string> _settingsPath;

        public SmartDimensionsAsyncMainViewVM(Func<string> settingsPath) : base("cSmartDimension")
        {
            _settingsPath = settingsPath;
        }

        /// <summary>Opens the menu over the settings at the path given.</summary>
        public static Result ShowSmartDimensionsMovableMenu(Func<string> settingsPath, UIApplication uiApp)
        {
            new OpenAsyncCollapsableSubView(uiApp).Start(uiApp, new SmartDimensionsAsyncMainViewVM(settingsPath));
            return Result.Succeeded;
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries()
        {
            yield return ("SmartDimensionsDimension", "0", DimensionElements);
            yield return ("SmartDimensionsWallReferences", "0", ShowWallReferences);
        }

        private void DimensionElements(UIApplication uiApp)
        {
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Document doc = uiDoc.Document;
            List<Element> elements = ToolCommand.ElementsWithExtents(uiApp).Where(e => e.Location is LocationCurve).ToList();
            if (elements.Count == 0)
            {
                TaskDialog.Show(Title, Localization.GetString("SmartDimensionsNoElements"));
                return;
            }

            SmartDimensionsSettings settings = SmartDimensionsSettings.Load(_settingsPath());
            Element type = new FilteredElementCollector(doc).OfClass(typeof(DimensionType)).FirstOrDefault(t => t.Name == settings.DimensionTypeName);
            ElementMeasureRule rule = new ElementMeasureRule { DimensionType = { Id = type?.Id.Value ?? -1 } };
            SingleElementMeasurerGeneric measurer = new SingleElementMeasurerGeneric(new DocumentContainer(uiDoc), rule, new DimensionTypesRepository(doc), uiDoc.ActiveView);
            ToolCommand.Change(doc, "Smart Dimensions", () => elements.ForEach(e => measurer.Measure(e)));
        }

        private void ShowWallReferences(UIApplication uiApp)
        {
            Wall wall = ToolCommand.ElementsWithExtents(uiApp).OfType<Wall>().FirstOrDefault();
            if (wall == null)
            {
                TaskDialog.Show(Title, Localization.GetString("SmartDimensionsNoWall"));
                return;
            }

            new FormCategoryShowDataForm(wall).Show();
        }
    }
}
