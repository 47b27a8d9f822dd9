// Plain stand-in for the suite's element selection sub-menu of the CLT/OAK Elements menu. Its
// entries select frame members, inserted details or hosts: those within the selected elements
// (the element, its host, or its host's host is selected), or in the whole model when nothing is
// selected.
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.SmartDetails.Commands;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.CLT.Commands.AddModifyElements
{
    public class SelectElementsVM : SubMenuVM<SelectElementsVM>
    {
        public SelectElementsVM(FramingSettingsPathsInjector framingSettingsPathsInjector) : base("SelectElements")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries()
        {
            yield return ("SelectFrameMembers", "0", app => Select(app, d => new FilteredElementCollector(d).WhereElementIsNotElementType().Where(ToolCommand.IsFraming)));
            yield return ("SelectInsertedDetails", "0", app => Select(app, InsertedDetails.All));
            yield return ("SelectHosts", "0", app => Select(app, d => new FilteredElementCollector(d).WhereElementIsNotElementType().Where(e => e is HostObject || e is Truss)));
        }

        private static void Select(UIApplication uiApp, Func<Document, IEnumerable<Element>> kind)
        {
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            ICollection<ElementId> scope = uiDoc.Selection.GetElementIds();
            List<ElementId> ids = kind(uiDoc.Document).Where(e => scope.Count == 0 || Within(e, scope)).Select(e => e.Id).ToList();
            if (ids.Count == 0)
            {
                TaskDialog.Show(Localization.GetString("SelectElements"), "Nothing of that kind is there.");
                return;
            }

            uiDoc.Selection.SetElementIds(ids);
        }

        private static bool Within(Element e, ICollection<ElementId> scope)
            => e != null && (scope.Contains(e.Id) || Within((e as FamilyInstance)?.Host, scope));
    }
}
