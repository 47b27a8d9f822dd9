// Plain stand-in for the suite's TrussRT tool: what its commands share. Each command calls the
// settings setter, reads the truss settings and works on the current selection.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.TrussRT.Commands
{
    public class TrussSettings
    {
        public string TrussTypeName { get; set; } = "Truss";

        public string TypePrefix { get; set; } = "Truss ";

        public double Spacing { get; set; } = 2;

        public int Copies { get; set; } = 3;

        public double SectionHeight { get; set; } = 10;

        public string SortParameter { get; set; } = "Sort Number";

        public string VolumeParameter { get; set; } = "Volume";

        public string AssemblyPrefix { get; set; } = "TRUSS-";
    }

    public abstract class TrussCommand
    {
        protected TrussSettings Settings { get; private set; }

        protected UIApplication UiApp { get; private set; }

        protected bool Auto { get; private set; }

        protected Document Doc => UiApp.ActiveUIDocument.Document;

        protected string Title => GetType().Name;

        public Result Start(UIApplication uiApp, Action setSettingsPath, bool auto = false)
        {
            setSettingsPath();
            Settings = ToolSettings.Load<TrussSettings>(ToolSettings.Truss);
            UiApp = uiApp;
            Auto = auto;
            List<Element> selection = ToolCommand.Selection(uiApp);
            return Run(selection.OfType<Truss>().ToList(), selection);
        }

        protected abstract Result Run(List<Truss> trusses, List<Element> selection);

        protected Result Cancel(string what) => ToolCommand.Cancel(Title, what);

        protected Result Change(Action work) => ToolCommand.Change(Doc, Title, work);

        /// <summary>Writes 1, 2, 3 ... on the settings' sort parameter, in the given order.</summary>
        protected Result Number(IEnumerable<Element> ordered) => Change(() => ToolCommand.Number(ordered.Select(e => new[] { e }), Settings.SortParameter, "", 1));

        protected static List<Line> Lines(List<Element> selection) => selection.OfType<ModelCurve>().Select(ToolCommand.LineOf).Where(l => l != null).ToList();

        /// <summary>The horizontal direction across the truss.</summary>
        protected static XYZ Across(Truss truss) => ((Line)truss.Curve).Direction.CrossProduct(XYZ.BasisZ).Normalize();

        /// <summary>The settings' truss type, from the project; null (and a message) when it is not there.</summary>
        protected TrussType ProjectType()
        {
            TrussType type = new FilteredElementCollector(Doc).OfClass(typeof(TrussType)).Cast<TrussType>().FirstOrDefault(t => t.Name == Settings.TrussTypeName);
            if (type == null)
            {
                TaskDialog.Show(Title, $"The truss type '{Settings.TrussTypeName}' is not in the project.");
            }

            return type;
        }

        /// <summary>Copies the truss with its members.</summary>
        protected void Copy(Truss truss, XYZ offset) => ElementTransformUtils.CopyElements(Doc, truss.Members.Append(truss.Id).ToList(), offset);
    }
}
