// Plain stand-in for the host's UI API (Autodesk Revit): commands, applications, documents, task
// dialogs (printed to the console), external events (run at once), the selection, and pick-point
// prompts, which answer with the document's picked points.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum RegenerationOption
    {
        Manual = 1,
    }

    public enum TransactionMode
    {
        ReadOnly = 2,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public partial class ExternalCommandData
    {
        /// <summary>The host makes the command data for each command it runs.</summary>
        public ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; }
    }

    public partial class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
            Current = this;
        }

        /// <summary>The application that external events run their handlers with.</summary>
        internal static UIApplication Current { get; private set; }

        public Application Application { get; }

        public UIDocument ActiveUIDocument { get; private set; }

        public UIDocument OpenAndActivateDocument(string modelPath)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(modelPath));
            return ActiveUIDocument;
        }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }

        public Selection.Selection Selection { get; }

        public View ActiveView => Document.ActiveView;
    }

    public enum TaskDialogResult
    {
        Ok = 1,
    }

    /// <summary>Prints the dialog to the console and answers Ok.</summary>
    public partial class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            // Revit shows a modal dialog and waits for the user to close it, but this stub only
            // prints the line and never blocks.
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            return TaskDialogResult.Ok;
        }
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    public enum ExternalEventRequest
    {
        Accepted = 0,
    }

    /// <summary>Raise runs the handler at once, with the host's application.</summary>
    public partial class ExternalEvent
    {
        private readonly IExternalEventHandler _handler;

        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            // Revit only queues the request and calls the handler later, when it is idle. Here the
            // handler runs inside Raise, before it returns.
            _handler.Execute(UIApplication.Current);
            return ExternalEventRequest.Accepted;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);

        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        private readonly Document _document;

        internal Selection(Document document) { _document = document; }

        public ICollection<ElementId> GetElementIds() => _document.SelectedIds.Where(id => _document.GetElement(id) != null).ToList();

        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            _document.SelectedIds.Clear();
            _document.SelectedIds.AddRange(elementIds);
        }

        /// <summary>Answers with the next picked point of the document.</summary>
        public XYZ PickPoint(string statusPrompt)
            => _document.PickedPoints.Count > 0 ? _document.PickedPoints.Dequeue() : throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
    }
}
