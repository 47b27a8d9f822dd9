// Plain stand-in for the host's API (Autodesk Revit): elements, categories and parameters, only as
// far as the suite calls them. Every change goes through Document.Change, so that it needs an open
// Transaction and can be rolled back.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        OST_Walls = -2000011,
        OST_Floors = -2000032,
        OST_Roofs = -2000035,
        OST_Ceilings = -2000038,
        OST_Lines = -2000051,
        OST_Dimensions = -2000260,
        OST_Assemblies = -2000267,
        OST_Views = -2000279,
        OST_TitleBlocks = -2000280,
        OST_Viewports = -2000510,
        OST_SWallRectOpening = -2000999,
        OST_Parts = -2002001,
        OST_Sheets = -2003100,
        OST_StructuralFramingTags = -2005015,
        OST_StructuralFraming = -2001320,
        OST_StructuralTruss = -2001336,
    }

    public enum StorageType
    {
        Integer = 1,
        Double = 2,
        String = 3,
    }

    public partial class Category
    {
        private static readonly Dictionary<BuiltInCategory, Category> Categories = new Dictionary<BuiltInCategory, Category>();

        private Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId(builtInCategory);
            string name = builtInCategory.ToString().Replace("OST_", "");
            Name = System.Text.RegularExpressions.Regex.Replace(name, "([a-z])([A-Z])", "$1 $2");
        }

        public ElementId Id { get; }

        public string Name { get; }

        public BuiltInCategory BuiltInCategory { get; }

        /// <summary>
        /// The document argument is ignored here: one Category per built-in category is cached for
        /// all documents, and its Name comes from the enum name (OST_Walls gives "Walls"). Revit
        /// returns the category of the given document, with the host's own category name.
        /// </summary>
        public static Category GetCategory(Document document, BuiltInCategory builtInCategory)
        {
            lock (Categories)
            {
                if (!Categories.TryGetValue(builtInCategory, out Category category))
                {
                    category = new Category(builtInCategory);
                    Categories[builtInCategory] = category;
                }

                return category;
            }
        }
    }

    public partial class Parameter
    {
        private object _value;

        internal Parameter(Element element, string name, StorageType storageType, object value)
        {
            Element = element;
            Name = name;
            StorageType = storageType;
            _value = value;
        }

        public Element Element { get; }

        /// <summary>The name of the parameter's definition.</summary>
        internal string Name { get; }

        public StorageType StorageType { get; }

        internal object Value => _value;

        public string AsString() => StorageType == StorageType.String ? (string)_value : null;

        public double AsDouble() => _value is double d ? d : 0;

        /// <summary>
        /// A double gives its raw internal value in invariant form here (a width of 0.5 gives
        /// "0.5"), unlike Revit, which formats the value in the document's display units.
        /// </summary>
        public string AsValueString() => _value is double d ? d.ToString(System.Globalization.CultureInfo.InvariantCulture) : _value?.ToString();

        public bool Set(string value) => StorageType == StorageType.String && SetValue(value);

        public bool Set(double value) => StorageType == StorageType.Double && SetValue(value);

        private bool SetValue(object value)
        {
            object old = _value;
            Element.Document?.Change(Element, $"{Name} = {Format(value)}", () => _value = old);
            _value = value;
            return true;
        }

        private static string Format(object value) => value is double d ? d.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) : value?.ToString();
    }

    public partial class Element
    {
        private List<Parameter> _parameters = new List<Parameter>();
        private string _name;
        private Location _location;
        private ElementId _assemblyInstanceId = ElementId.InvalidElementId;

        protected Element() { }

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;

        public Document Document { get; internal set; }

        /// <summary>
        /// Built from the id here ("stub-12" for id 12), unlike Revit, whose UniqueId is a
        /// GUID-based string that stays the same across sessions.
        /// </summary>
        public string UniqueId => $"stub-{Id}";

        public virtual string Name
        {
            get => _name ?? string.Empty;
            set
            {
                string old = _name;
                Document?.Change(this, $"name = {value}", () => _name = old);
                _name = value;
            }
        }

        public Category Category { get; internal set; }

        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;

        public ElementId AssemblyInstanceId
        {
            get => _assemblyInstanceId;
            internal set
            {
                ElementId old = _assemblyInstanceId;
                Document?.Change(this, $"assembly = {value}", () => _assemblyInstanceId = old);
                _assemblyInstanceId = value;
            }
        }

        public Location Location
        {
            get => _location;
            internal set
            {
                _location = value;
                if (value != null)
                {
                    value.Owner = this;
                }
            }
        }

        internal ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public ElementId GetTypeId() => TypeId;

        internal IEnumerable<Parameter> Parameters => _parameters;

        public Parameter LookupParameter(string name)
            => _parameters.FirstOrDefault(p => p.Name == name)
            ?? Document?.ProjectParameterFor(this, name);

        /// <summary>Adds a parameter to this element; the loader and the element classes use it.</summary>
        internal Parameter AddParameter(string name, StorageType storageType, object value)
        {
            Parameter parameter = new Parameter(this, name, storageType, value);
            _parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Worked out here from the location's points, widened by half the Width and raised by
        /// Height, and the view is ignored. Revit takes the box from the element's actual geometry.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            List<XYZ> points = new List<XYZ>();
            if (Location is LocationCurve lc)
            {
                points.Add(lc.Curve.GetEndPoint(0));
                points.Add(lc.Curve.GetEndPoint(1));
            }
            else if (Location is LocationPoint lp)
            {
                points.Add(lp.Point);
            }

            if (points.Count == 0)
            {
                return null;
            }

            double half = (this is Wall wall ? wall.Width : LookupParameter("Width")?.AsDouble() ?? 0) / 2;
            double height = LookupParameter("Height")?.AsDouble() ?? 0;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X) - half, points.Min(p => p.Y) - half, points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X) + half, points.Max(p => p.Y) + half, points.Max(p => p.Z) + height),
            };
        }

        /// <summary>A copy with its own parameters and location, added to the document.</summary>
        internal Element CopyTo(Document document)
        {
            Element copy = (Element)MemberwiseClone();
            copy.Id = ElementId.InvalidElementId;
            copy._parameters = _parameters.Select(p => new Parameter(copy, p.Name, p.StorageType, p.Value)).ToList();
            copy.Location = Location switch
            {
                LocationCurve lc => new LocationCurve(lc.Curve),
                LocationPoint lp => new LocationPoint(lp.Point),
                _ => null,
            };
            copy.OnCopied();
            return document.Add(copy);
        }

        /// <summary>True when deleting the element with this id deletes this element too.</summary>
        internal virtual bool DependsOn(ElementId id) => false;

        /// <summary>Lets an element class give its copy its own state.</summary>
        internal virtual void OnCopied()
        {
        }

        public override string ToString() => $"{GetType().Name} {Id} '{Name}'";
    }

    public partial class ElementSet
    {
    }

    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            _elements = document.Elements;
        }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);

        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.Category?.BuiltInCategory == category);

        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));

        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);

        public ElementId FirstElementId() => _elements.FirstOrDefault()?.Id ?? ElementId.InvalidElementId;

        public int GetElementCount() => _elements.Count();

        /// <summary>
        /// Enumerating with no filter applied gives every element here, unlike Revit, which throws
        /// when a collector without a filter is iterated.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        private FilteredElementCollector Where(Func<Element, bool> predicate)
        {
            _elements = _elements.Where(predicate);
            return this;
        }
    }

    public static partial class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
            => document.GetElement(elementId).Location.Move(translation);

        /// <summary>Copies the element, its parameters and its host, moved by the translation.</summary>
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementId, XYZ translation)
        {
            Element copy = document.GetElement(elementId).CopyTo(document);
            copy.Location?.Move(translation);
            return new List<ElementId> { copy.Id };
        }
    }
}
