// Plain stand-in for the host's UI API (Autodesk Revit): commands, applications, documents, task
// dialogs (printed to the console), external events (run at once), and selection prompts, which
// answer from the document's current selection and picked points.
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
        Automatic = 0,
        Manual = 1,
        ReadOnly = 2,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }

        public RegenerationOption Option { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }

        public TransactionMode Mode { get; }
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

        public IDictionary<string, string> JournalData { get; } = new Dictionary<string, string>();

        public View View => Application.ActiveUIDocument?.ActiveView;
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

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }

        public void RefreshActiveView()
        {
        }

        public void ShowElements(ICollection<ElementId> elementIds)
        {
        }
    }

    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8,
    }

    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32,
    }

    /// <summary>Prints the dialog to the console and answers with its first button (Ok when it has one).</summary>
    public partial class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }

        public string Title { get; }

        public string MainInstruction { get; set; }

        public string MainContent { get; set; }

        public TaskDialogCommonButtons CommonButtons { get; set; } = TaskDialogCommonButtons.Ok;

        public TaskDialogResult Show()
        {
            Console.WriteLine($"[TaskDialog] {Title}: {MainInstruction}{(string.IsNullOrEmpty(MainContent) ? "" : " " + MainContent)}");
            if (CommonButtons == TaskDialogCommonButtons.None || CommonButtons.HasFlag(TaskDialogCommonButtons.Ok))
            {
                return TaskDialogResult.Ok;
            }

            return CommonButtons.HasFlag(TaskDialogCommonButtons.Yes) ? TaskDialogResult.Yes : TaskDialogResult.Cancel;
        }

        public static TaskDialogResult Show(string title, string mainInstruction)
            => new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
            => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    public enum ExternalEventRequest
    {
        Accepted = 0,
        Pending = 1,
        Denied = 2,
        TimedOut = 3,
    }

    /// <summary>Raise runs the handler at once, with the host's application.</summary>
    public partial class ExternalEvent : IDisposable
    {
        private readonly IExternalEventHandler _handler;

        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            _handler.Execute(UIApplication.Current);
            return ExternalEventRequest.Accepted;
        }

        public void Dispose()
        {
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Nothing = 0,
        Element = 1,
        PointOnElement = 2,
        Edge = 3,
        Face = 4,
        LinkedElement = 5,
        Subelement = 6,
    }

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

        /// <summary>Sets the selection; the pick prompts start again from its first element.</summary>
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            _document.SelectedIds.Clear();
            _document.SelectedIds.AddRange(elementIds);
            _document.PickedIds.Clear();
        }

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, string.Empty);

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) => PickObject(objectType, selectionFilter, string.Empty);

        /// <summary>Answers with the next selected element that the filter allows and no prompt has had yet.</summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            Element element = Candidates(selectionFilter).FirstOrDefault(e => !_document.PickedIds.Contains(e.Id))
                ?? throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            _document.PickedIds.Add(element.Id);
            return new Reference(element) { GlobalPoint = Center(element) };
        }

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, null, string.Empty);

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter) => PickObjects(objectType, selectionFilter, string.Empty);

        /// <summary>Answers with every selected element that the filter allows.</summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
            => Candidates(selectionFilter).Select(e => new Reference(e) { GlobalPoint = Center(e) }).ToList();

        public XYZ PickPoint() => PickPoint(string.Empty);

        /// <summary>Answers with the next picked point of the document.</summary>
        public XYZ PickPoint(string statusPrompt)
            => _document.PickedPoints.Count > 0 ? _document.PickedPoints.Dequeue() : throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");

        private IEnumerable<Element> Candidates(ISelectionFilter filter)
            => GetElementIds().Select(_document.GetElement).Where(e => filter == null || filter.AllowElement(e));

        private static XYZ Center(Element element)
        {
            BoundingBoxXYZ box = element.get_BoundingBox(null);
            return box == null ? XYZ.Zero : (box.Min + box.Max) / 2;
        }
    }
}
