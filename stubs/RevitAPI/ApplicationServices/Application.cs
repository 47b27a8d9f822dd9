// Plain stand-in for the host's API (Autodesk Revit): the application, which opens documents from
// the stand-in's text model format, and the controlled application of an add-in's start-up.
//
// Model format: one element per line, "kind id key=value ...". '#' starts a comment. Values with
// spaces go in double quotes; points are x,y,z in feet.
//   walltype 10 name="Generic 6in" Width=0.5
//   symbol 20 category=StructuralFraming family="Stud" name="2x6"   (a loaded family type;
//          category is a BuiltInCategory name without "OST_"; kind trusstype makes a truss type)
//   wall 100 type=10 start=0,0,0 end=20,0,0 Height=10   (also floor, ceiling, roof, line)
//   member 500 type=20 start=0,0,0 end=0,0,10 host=100  (structural framing along a line)
//   instance 600 type=21 point=1,0,0 host=100            (a family instance at a point)
//   truss 700 type=30 start=0,0,10 end=20,0,10           (its members are members with host=700)
//   opening 800 host=100 point=5,0,3 Width=3 Height=4
//   view 900 kind=Section name="Section 1"               (a section; without kind a floor plan,
//                                                         the first of which is active)
//   sheet 950 number=A101 name="Sheet 1"
//   param "Sort Number"          a project parameter that every instance has, empty at first
//   select 100 500               the current selection, in pick order
//   pick 5,0,0                   a point that the next pick-point prompt answers with
// Any other key=value becomes a parameter of the element: a number gives a Double parameter,
// anything else a String parameter. Every instance also has empty "Mark" and "Comments".
// A floor plan view is made when the file has none; a section view type and a dimension type
// always exist.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        public Document OpenDocumentFile(string modelPath)
            => ModelLoader.Load(this, modelPath);

        internal void RaiseDocumentChanged(DocumentChangedEventArgs args) => DocumentChanged?.Invoke(this, args);
    }

    public partial class ControlledApplication
    {
        private IDictionary<string, string> _libraryPaths = new Dictionary<string, string>();

        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(_libraryPaths);

        public void SetLibraryPaths(IDictionary<string, string> paths) => _libraryPaths = new Dictionary<string, string>(paths);
    }

    internal static class ModelLoader
    {
        private static readonly string[] ReservedKeys = { "type", "start", "end", "point", "host", "name", "category", "family", "kind", "number" };

        internal static Document Load(Application application, string path)
        {
            Document document = new Document(application);
            int lineNumber = 0;
            foreach (string raw in System.IO.File.ReadAllLines(path))
            {
                lineNumber++;
                List<string> tokens = Tokenize(raw.Split('#')[0]);
                if (tokens.Count == 0)
                {
                    continue;
                }

                try
                {
                    Read(document, tokens);
                }
                catch (Exception e) when (!(e is FormatException))
                {
                    throw new FormatException($"{path}({lineNumber}): {e.Message}", e);
                }
            }

            AddDefaults(document);
            return document;
        }

        private static void Read(Document document, List<string> tokens)
        {
            string kind = tokens[0];
            switch (kind)
            {
                case "param":
                    document.AddProjectParameter(tokens[1]);
                    return;
                case "select":
                    document.SelectedIds.AddRange(tokens.Skip(1).Select(t => new ElementId(long.Parse(t))));
                    return;
                case "pick":
                    document.PickedPoints.Enqueue(Point(tokens[1]));
                    return;
            }

            long id = long.Parse(tokens[1]);
            Dictionary<string, string> values = tokens.Skip(2).Select(t => t.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : string.Empty);
            Element element = Create(document, kind, values);
            if (values.TryGetValue("name", out string name))
            {
                element.Name = name;
            }

            if (values.TryGetValue("type", out string type))
            {
                element.TypeId = new ElementId(long.Parse(type));
                element.Category ??= document.GetElement(element.TypeId)?.Category;
            }

            if (!(element is ElementType) && !(element is View))
            {
                element.AddParameter("Mark", StorageType.String, string.Empty);
                element.AddParameter("Comments", StorageType.String, string.Empty);
            }

            foreach (KeyValuePair<string, string> pair in values.Where(p => !ReservedKeys.Contains(p.Key)))
            {
                bool isNumber = double.TryParse(pair.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number);
                Parameter existing = element.Parameters.FirstOrDefault(p => p.Name == pair.Key);
                if (existing != null)
                {
                    existing.Set(pair.Value);
                }
                else
                {
                    element.AddParameter(pair.Key, isNumber ? StorageType.Double : StorageType.String, isNumber ? number : (object)pair.Value);
                }
            }

            document.AddLoaded(element, id);
            if (element is ViewPlan plan && document.ActiveView == null)
            {
                document.ActiveView = plan;
            }
        }

        private static Element Create(Document document, string kind, Dictionary<string, string> values)
        {
            Category Cat(BuiltInCategory c) => Category.GetCategory(document, c);
            Location Line() => new LocationCurve(DB.Line.CreateBound(Point(values["start"]), Point(values["end"])));
            ElementId Host() => values.TryGetValue("host", out string host) ? new ElementId(long.Parse(host)) : ElementId.InvalidElementId;
            switch (kind)
            {
                case "walltype":
                    return new WallType { Category = Cat(BuiltInCategory.OST_Walls) };
                case "symbol":
                case "trusstype":
                    FamilySymbol symbol = kind == "symbol" ? new FamilySymbol() : new TrussType();
                    symbol.Category = Cat(kind == "symbol" ? (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), "OST_" + values["category"]) : BuiltInCategory.OST_StructuralTruss);
                    symbol.Family = new Family { Name = values.TryGetValue("family", out string family) ? family : values["name"] };
                    return symbol;
                case "wall":
                    return new Wall { Category = Cat(BuiltInCategory.OST_Walls), Location = Line() };
                case "floor":
                    return new Floor { Category = Cat(BuiltInCategory.OST_Floors), Location = Line() };
                case "ceiling":
                    return new Ceiling { Category = Cat(BuiltInCategory.OST_Ceilings), Location = Line() };
                case "roof":
                    return new FootPrintRoof { Category = Cat(BuiltInCategory.OST_Roofs), Location = Line() };
                case "line":
                    return new ModelLine { Category = Cat(BuiltInCategory.OST_Lines), Location = Line() };
                case "member":
                    return new FamilyInstance { Location = Line(), HostId = Host() };
                case "instance":
                    return new FamilyInstance { Location = new LocationPoint(Point(values["point"])), HostId = Host() };
                case "truss":
                    return new Truss { Category = Cat(BuiltInCategory.OST_StructuralTruss), Location = Line() };
                case "opening":
                    return new Opening { Category = Cat(BuiltInCategory.OST_SWallRectOpening), Location = new LocationPoint(Point(values["point"])), HostId = Host() };
                case "view":
                    string viewKind = values.TryGetValue("kind", out string k) ? k : "FloorPlan";
                    View view = viewKind == "Section" ? new ViewSection() : viewKind == "FloorPlan" ? new ViewPlan() : throw new FormatException($"unknown view kind '{viewKind}'");
                    view.Category = Cat(BuiltInCategory.OST_Views);
                    return view;
                case "sheet":
                    ViewSheet sheet = new ViewSheet { Category = Cat(BuiltInCategory.OST_Sheets) };
                    sheet.AddParameter("Sheet Number", StorageType.String, values.TryGetValue("number", out string n) ? n : string.Empty);
                    return sheet;
                default:
                    throw new FormatException($"unknown element kind '{kind}'");
            }
        }

        private static void AddDefaults(Document document)
        {
            long next = document.Elements.Select(e => e.Id.Value).DefaultIfEmpty(0).Max() + 1;
            if (document.ActiveView == null)
            {
                ViewPlan plan = new ViewPlan { Category = Category.GetCategory(document, BuiltInCategory.OST_Views), Name = "Level 1" };
                document.ActiveView = document.AddLoaded(plan, next++);
            }

            document.AddLoaded(new ViewFamilyType { Name = "Building Section", ViewFamily = ViewFamily.Section }, next++);
            document.AddLoaded(new DimensionType { Name = "Linear - 3/32\" Arial", Category = Category.GetCategory(document, BuiltInCategory.OST_Dimensions) }, next);
        }

        private static XYZ Point(string text)
        {
            double[] c = text.Split(',').Select(Number).ToArray();
            return new XYZ(c[0], c[1], c[2]);
        }

        private static double Number(string text) => double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);

        private static List<string> Tokenize(string line)
        {
            List<string> tokens = new List<string>();
            System.Text.StringBuilder current = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (current.Length > 0)
                    {
                        tokens.Add(current.ToString());
                        current.Clear();
                    }
                }
                else
                {
                    current.Append(c);
                }
            }

            if (current.Length > 0)
            {
                tokens.Add(current.ToString());
            }

            return tokens;
        }
    }
}
