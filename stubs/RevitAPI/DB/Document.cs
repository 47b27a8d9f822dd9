// Plain stand-in for the host's API (Autodesk Revit): an in-memory document with transactions,
// undo on roll-back and a DocumentChanged event on commit. ModelLoader reads it from a text file.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private readonly List<string> _projectParameters = new List<string>();
        private long _nextId = 1;
        private Transaction _transaction;

        internal Document(Application application)
        {
            Application = application;
            Create = new Creation.Document(this);
        }

        public Application Application { get; }

        public View ActiveView { get; internal set; }

        public Creation.Document Create { get; }

        internal IEnumerable<Element> Elements => _elements.Values.ToList();

        /// <summary>The document's selection; the UI documents over it share it.</summary>
        internal List<ElementId> SelectedIds { get; } = new List<ElementId>();

        /// <summary>Points that pick-point prompts answer with, in order.</summary>
        internal Queue<XYZ> PickedPoints { get; } = new Queue<XYZ>();

        public Element GetElement(ElementId id) => id != null && _elements.TryGetValue(id, out Element e) ? e : null;

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        /// <summary>Deletes the elements and what depends on them: hosted instances, openings,
        /// viewports, and dimensions and tags that refer to them.</summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            List<ElementId> deleted = new List<ElementId>();
            Queue<ElementId> pending = new Queue<ElementId>(elementIds);
            while (pending.Count > 0)
            {
                ElementId id = pending.Dequeue();
                if (!_elements.TryGetValue(id, out Element element))
                {
                    continue;
                }

                Change(element, "deleted", () => _elements[id] = element, isDeletion: true);
                _elements.Remove(id);
                SelectedIds.Remove(id);
                deleted.Add(id);
                foreach (Element dependent in _elements.Values.Where(e => e.DependsOn(id)))
                {
                    pending.Enqueue(dependent.Id);
                }
            }

            return deleted;
        }

        /// <summary>Adds a new element to the document and gives it an id.</summary>
        internal T Add<T>(T element) where T : Element
        {
            element.Id = new ElementId(_nextId++);
            element.Document = this;
            ElementId id = element.Id;
            Change(element, "added", () => _elements.Remove(id), isAddition: true);
            _elements[id] = element;
            return element;
        }

        /// <summary>Adds an element read from a model file, keeping the file's id.</summary>
        internal T AddLoaded<T>(T element, long id) where T : Element
        {
            element.Id = new ElementId(id);
            element.Document = this;
            _elements[element.Id] = element;
            _nextId = Math.Max(_nextId, id + 1);
            return element;
        }

        /// <summary>Records a change of the element: it needs an open transaction, and the undo action
        /// runs when that transaction is rolled back.</summary>
        internal void Change(Element element, string description, Action undo, bool isAddition = false, bool isDeletion = false)
        {
            // A change to an element that is not in this document, such as one already deleted, is
            // dropped here without the transaction check, unlike Revit, which throws
            // InvalidObjectException when a deleted element is used.
            if (element.Document != this || (!isAddition && GetElement(element.Id) != element))
            {
                return;
            }

            if (_transaction == null)
            {
                throw new Exceptions.ModificationOutsideTransactionException();
            }

            _transaction.Record(element, description, undo, isAddition, isDeletion);
        }

        internal void AddProjectParameter(string name) => _projectParameters.Add(name);

        /// <summary>A project parameter is bound to every instance: the element gets it, empty, when first asked.</summary>
        internal Parameter ProjectParameterFor(Element element, string name)
            => element is ElementType || !_projectParameters.Contains(name) ? null : element.AddParameter(name, StorageType.String, null);

        internal void Open(Transaction transaction)
        {
            if (_transaction != null)
            {
                throw new Exceptions.InvalidOperationException("A transaction is already open in this document.");
            }

            _transaction = transaction;
        }

        internal void Close(DocumentChangedEventArgs changes)
        {
            _transaction = null;
            if (changes != null)
            {
                Application?.RaiseDocumentChanged(changes);
            }
        }
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
    }

    public partial class Transaction : IDisposable
    {
        private readonly Document _document;
        private readonly List<(Element Element, string Description, Action Undo, bool Added, bool Deleted)> _changes = new List<(Element, string, Action, bool, bool)>();
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private readonly string _name;

        public Transaction(Document document, string name)
        {
            _document = document;
            _name = name;
        }

        public TransactionStatus Start()
        {
            _document.Open(this);
            _status = TransactionStatus.Started;
            return _status;
        }

        public TransactionStatus Commit()
        {
            EnsureStarted();
            _status = TransactionStatus.Committed;
            _document.Close(_changes.Count == 0 ? null : new DocumentChangedEventArgs(_name, _changes.Select(c => (c.Element, c.Description, c.Added, c.Deleted)).ToList()));
            return _status;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            for (int i = _changes.Count - 1; i >= 0; i--)
            {
                _changes[i].Undo();
            }

            _status = TransactionStatus.RolledBack;
            _document.Close(null);
            return _status;
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started)
            {
                RollBack();
            }
        }

        internal void Record(Element element, string description, Action undo, bool added, bool deleted)
            => _changes.Add((element, description, undo, added, deleted));

        private void EnsureStarted()
        {
            if (_status != TransactionStatus.Started)
            {
                throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            }
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs : EventArgs
    {
        private readonly List<(Element Element, string Description, bool Added, bool Deleted)> _changes;
        private readonly string _transactionName;

        internal DocumentChangedEventArgs(string transactionName, List<(Element, string, bool, bool)> changes)
        {
            _changes = changes;
            _transactionName = transactionName;
        }

        public ICollection<string> GetTransactionNames() => new List<string> { _transactionName };

        public ICollection<ElementId> GetAddedElementIds() => _changes.Where(c => c.Added).Select(c => c.Element.Id).Distinct().ToList();

        public ICollection<ElementId> GetDeletedElementIds() => _changes.Where(c => c.Deleted).Select(c => c.Element.Id).Distinct().ToList();

        public ICollection<ElementId> GetModifiedElementIds()
            => _changes.Where(c => !c.Added && !c.Deleted).Select(c => c.Element.Id).Distinct()
                .Except(GetAddedElementIds()).Except(GetDeletedElementIds()).ToList();

        /// <summary>Stand-in only: one line per change of the transaction, for the example host to print.</summary>
        public IList<string> GetChangeDescriptions()
            => _changes.Select(c => $"{c.Element}: {c.Description}").ToList();
    }
}
