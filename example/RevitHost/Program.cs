// Plays the host's part for the add-ins (the host itself is not here): opens a model written in the
// host stand-in's text format, starts every add-in that the .addin manifests beside this program
// list and prints the ribbon each builds, then runs the commands named on the command line, by class
// name, as their ribbon buttons would. For each command it prints the Result, the TaskDialogs (the
// stand-in prints those) and what changed in the document.
//
// usage: RevitHost <model file> [Command ...]
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;

namespace RevitHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: RevitHost <model file> [Command ...]");
                return 2;
            }

            UIApplication uiApp = new UIApplication(new Application());
            UIDocument uiDoc = uiApp.OpenAndActivateDocument(args[0]);
            Console.WriteLine($"Model {args[0]}: {new FilteredElementCollector(uiDoc.Document).GetElementCount()} elements, {uiDoc.Selection.GetElementIds().Count} selected");

            List<Assembly> addInAssemblies = new List<Assembly>();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string manifest in Directory.GetFiles(folder, "*.addin").OrderBy(f => f))
            {
                foreach (XElement addIn in XDocument.Load(manifest).Root.Elements("AddIn").Where(a => (string)a.Attribute("Type") == "Application"))
                {
                    Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly")));
                    addInAssemblies.Add(assembly);
                    IExternalApplication application = (IExternalApplication)Activator.CreateInstance(assembly.GetType((string)addIn.Element("FullClassName"), true));
                    UIControlledApplication controlled = new UIControlledApplication(uiApp);
                    Console.WriteLine($"Add-in {(string)addIn.Element("Name")}: OnStartup {application.OnStartup(controlled)}");
                    PrintRibbon(controlled);
                }
            }

            uiApp.Application.DocumentChanged += (sender, e) => PrintChanges(e);
            int failures = 0;
            foreach (string name in args.Skip(1))
            {
                Console.WriteLine($"> {name}");
                // The name is tested first: testing the base types of a WPF type would load WPF, which Mono lacks.
                List<Type> commands = addInAssemblies.Distinct().SelectMany(LoadableTypes)
                    .Where(t => t.Name == name && typeof(IExternalCommand).IsAssignableFrom(t)).ToList();
                if (commands.Count != 1)
                {
                    Console.WriteLine($"  no single command named {name}");
                    failures++;
                    continue;
                }

                IExternalCommand command = (IExternalCommand)Activator.CreateInstance(commands[0], true);
                string message = string.Empty;
                Result result = command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
                Console.WriteLine($"  Result: {result}{(string.IsNullOrEmpty(message) ? "" : " - " + message)}");
            }

            return failures;
        }

        private static void PrintRibbon(UIControlledApplication controlled)
        {
            foreach (string tab in controlled.TabNames)
            {
                Console.WriteLine($"  Tab \"{tab}\"");
                foreach (RibbonPanel panel in controlled.GetRibbonPanels(tab))
                {
                    Console.WriteLine($"    Panel \"{panel.Name}\"");
                    foreach (RibbonItem item in panel.GetItems())
                    {
                        PrintItem(item, item.IsStacked ? "      [stacked] " : "      ");
                    }
                }
            }
        }

        private static void PrintItem(RibbonItem item, string indent)
        {
            switch (item)
            {
                case RibbonSeparator _:
                    Console.WriteLine(indent + "----");
                    break;
                case PulldownButton pulldown:
                    Console.WriteLine($"{indent}{item.ItemText} (pulldown) - {item.ToolTip}");
                    foreach (PushButton button in pulldown.GetItems())
                    {
                        PrintItem(button, new string(' ', indent.Length + 2));
                    }

                    break;
                default:
                    Console.WriteLine($"{indent}{item.ItemText} [{(item as PushButton)?.ClassName}] - {item.ToolTip}");
                    break;
            }
        }

        private static void PrintChanges(DocumentChangedEventArgs e)
        {
            string Ids(ICollection<ElementId> ids) => string.Join(", ", ids);
            Console.WriteLine($"  {string.Join(", ", e.GetTransactionNames())}: added [{Ids(e.GetAddedElementIds())}], deleted [{Ids(e.GetDeletedElementIds())}], modified [{Ids(e.GetModifiedElementIds())}]");
            foreach (string change in e.GetChangeDescriptions())
            {
                Console.WriteLine("    " + change);
            }
        }

        /// <summary>The types of the assembly that load here; types over a framework the host lacks (WPF under Mono) do not.</summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
