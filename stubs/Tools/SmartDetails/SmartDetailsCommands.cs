// Plain stand-in for the suite's SmartDetails tool: its commands. Each calls the settings setter
// first. The inserts put a detail where selected members meet (or, on hosts alone, at each host's
// middle); the update moves inserted details to their connection's current point; the modify gives
// them the configured detail; the deletes remove inserted details.
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Common.Excecutors.Implementations;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartDetails.Commands
{
    public class cInsertSpecificDetails
    {
        /// <summary>With atConnections, a detail where each two selected members meet; otherwise one at the middle of each selected host.</summary>
        public static Result Start(UIApplication uiApp, Action setSettingsPath, string detailName, bool atConnections = false)
        {
            setSettingsPath();
            List<Element> selection = ToolCommand.Selection(uiApp);
            var connections = atConnections
                ? InsertedDetails.Connections(selection)
                : selection.Where(e => ToolCommand.Point(e) != null).Select(e => (e, (Element)null, ToolCommand.Point(e))).ToList();
            return connections.Count == 0
                ? ToolCommand.Cancel(detailName, atConnections ? "members that meet" : "hosts")
                : InsertedDetails.Insert(uiApp, detailName, detailName, connections);
        }
    }

    /// <summary>Inserts the detail of the settings' first configuration, whose id it gives back.</summary>
    public class cInsertDetails
    {
        public static Result Start(UIApplication uiApp, ref string configId, ElementSet elements, Action setSettingsPath, bool atConnections)
        {
            setSettingsPath();
            DetailConfiguration configuration = SmartDetailsSettings.First();
            configId = configuration.Id;
            return cInsertSpecificDetails.Start(uiApp, setSettingsPath, configuration.DetailName, atConnections);
        }
    }

    /// <summary>The configured detail at every meeting point of framing members in the model that has no inserted detail yet.</summary>
    public class cAutoInsert
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
        {
            setSettingsPath();
            Document document = uiApp.ActiveUIDocument.Document;
            List<XYZ> done = InsertedDetails.All(document).Select(ToolCommand.Point).ToList();
            var connections = InsertedDetails.Connections(new FilteredElementCollector(document).WhereElementIsNotElementType().Where(ToolCommand.IsFraming).ToList())
                .Where(c => !done.Any(p => p.DistanceTo(c.Point) < ToolCommand.Tolerance)).ToList();
            if (connections.Count == 0)
            {
                TaskDialog.Show(nameof(cAutoInsert), "Every meeting point of framing members has its detail.");
                return Result.Cancelled;
            }

            return InsertedDetails.Insert(uiApp, nameof(cAutoInsert), SmartDetailsSettings.First().DetailName, connections);
        }
    }

    /// <summary>Moves the selection's inserted details to their connection's current point, and deletes those whose connection is gone.</summary>
    public class cUpdateByConfiguration
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
        {
            setSettingsPath();
            List<FamilyInstance> details = InsertedDetails.OfSelection(uiApp);
            return details.Count == 0 ? ToolCommand.Cancel(nameof(cUpdateByConfiguration), "inserted details or their hosts") : ToolCommand.Change(uiApp.ActiveUIDocument.Document, nameof(cUpdateByConfiguration), () =>
            {
                foreach (FamilyInstance detail in details)
                {
                    XYZ point = InsertedDetails.CurrentPoint(detail);
                    LocationPoint location = (LocationPoint)detail.Location;
                    if (point == null)
                    {
                        detail.Document.Delete(detail.Id);
                    }
                    else if (!point.IsAlmostEqualTo(location.Point, ToolCommand.Tolerance))
                    {
                        location.Point = point;
                    }
                }
            });
        }
    }

    /// <summary>Gives the selection's inserted details the configured detail, through the action executor.</summary>
    public class cModifyUpdate
    {
        public void Start(UIApplication uiApp, Action setSettingsPath, ActionExecutor actionExecutor, bool silent)
        {
            setSettingsPath();
            string detailName = SmartDetailsSettings.First().DetailName;
            actionExecutor.Execute(app =>
            {
                List<FamilyInstance> details = InsertedDetails.OfSelection(app);
                if (details.Count == 0)
                {
                    ToolCommand.Cancel(nameof(cModifyUpdate), "inserted details or their hosts");
                    return;
                }

                FamilySymbol symbol = InsertedDetails.Symbol(app.ActiveUIDocument.Document, detailName, nameof(cModifyUpdate));
                if (symbol != null)
                {
                    ToolCommand.Change(symbol.Document, nameof(cModifyUpdate), () => details.ForEach(d => d.ChangeTypeId(symbol.Id)));
                }
            });
        }
    }

    /// <summary>Deletes the inserted details that the command names; with none, tells the user.</summary>
    public abstract class DeleteDetails
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
        {
            setSettingsPath();
            Document document = uiApp.ActiveUIDocument.Document;
            ICollection<ElementId> selected = uiApp.ActiveUIDocument.Selection.GetElementIds();
            List<ElementId> ids = InsertedDetails.All(document).Where(d => Deletes(d, selected)).Select(d => d.Id).ToList();
            if (ids.Count == 0)
            {
                TaskDialog.Show(GetType().Name, "No inserted details to delete.");
                return Result.Cancelled;
            }

            return ToolCommand.Change(document, GetType().Name, () => document.Delete(ids));
        }

        protected abstract bool Deletes(FamilyInstance detail, ICollection<ElementId> selected);
    }

    /// <summary>Those on the selected hosts.</summary>
    public class cDeleteSmartDetails : DeleteDetails
    {
        protected override bool Deletes(FamilyInstance detail, ICollection<ElementId> selected) => detail.Host != null && selected.Contains(detail.Host.Id);
    }

    public class cDeleteBySelected : DeleteDetails
    {
        protected override bool Deletes(FamilyInstance detail, ICollection<ElementId> selected) => selected.Contains(detail.Id);
    }

    public class cDeleteAllInserted : DeleteDetails
    {
        protected override bool Deletes(FamilyInstance detail, ICollection<ElementId> selected) => true;
    }

    public class cDeleteAllDetailsWithoutHost : DeleteDetails
    {
        protected override bool Deletes(FamilyInstance detail, ICollection<ElementId> selected) => detail.Host == null;
    }
}
