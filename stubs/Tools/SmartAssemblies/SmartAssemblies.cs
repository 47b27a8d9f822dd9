// Plain stand-in for the suite's SmartAssemblies tool (and the assembly part of the TrussRT tool).
// Create makes an assembly of the selected elements and the elements hosted by them, named from
// the settings' prefix and its first member. Update gives the selected assemblies their name from
// the current settings and adds the elements now hosted by their members. Disassemble removes the
// selected assemblies and keeps their members.
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartAssemblies.Commands
{
    public class SmartAssembliesSettings
    {
        public string NamePrefix { get; set; } = "ASM-";
    }

    public class cCreateAssembly
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath)
        {
            setSettingsPath();
            List<Element> elements = ToolCommand.Selection(uiApp).Where(e => !(e is AssemblyInstance) && e.AssemblyInstanceId == ElementId.InvalidElementId).ToList();
            return Assemblies.Create(uiApp, nameof(cCreateAssembly), Settings().NamePrefix, elements.Count == 0 ? new List<List<Element>>() : new List<List<Element>> { elements });
        }

        internal static SmartAssembliesSettings Settings() => ToolSettings.Load<SmartAssembliesSettings>(ToolSettings.SmartAssemblies);
    }

    public class cUpdateAssembly
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath)
        {
            setSettingsPath();
            return Assemblies.Update(uiApp, nameof(cUpdateAssembly), cCreateAssembly.Settings().NamePrefix);
        }
    }

    public class cDissasemble
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath)
        {
            setSettingsPath();
            return Assemblies.Disassemble(uiApp, nameof(cDissasemble));
        }
    }

    /// <summary>What the assembly commands of SmartAssemblies and TrussRT share.</summary>
    public static class Assemblies
    {
        public static Result Create(UIApplication uiApp, string title, string prefix, List<List<Element>> groups)
        {
            if (groups.Count == 0)
            {
                return ToolCommand.Cancel(title, "elements that are in no assembly");
            }

            Document document = uiApp.ActiveUIDocument.Document;
            return ToolCommand.Change(document, title, () =>
            {
                foreach (List<Element> group in groups)
                {
                    AssemblyInstance assembly = AssemblyInstance.Create(document, WithHosted(document, group.Select(e => e.Id).ToList()), group[0].Category?.Id ?? ElementId.InvalidElementId);
                    assembly.Name = prefix + group[0].Id;
                }
            });
        }

        public static Result Update(UIApplication uiApp, string title, string prefix)
        {
            List<AssemblyInstance> assemblies = Selected(uiApp);
            if (assemblies.Count == 0)
            {
                return ToolCommand.Cancel(title, "assemblies");
            }

            return ToolCommand.Change(uiApp.ActiveUIDocument.Document, title, () =>
            {
                foreach (AssemblyInstance assembly in assemblies)
                {
                    List<ElementId> members = assembly.GetMemberIds().ToList();
                    assembly.AddMemberIds(WithHosted(assembly.Document, members).Except(members).ToList());
                    assembly.Name = prefix + members.FirstOrDefault();
                }
            });
        }

        public static Result Disassemble(UIApplication uiApp, string title)
        {
            List<AssemblyInstance> assemblies = Selected(uiApp);
            return assemblies.Count == 0
                ? ToolCommand.Cancel(title, "assemblies")
                : ToolCommand.Change(uiApp.ActiveUIDocument.Document, title, () => assemblies.ForEach(a => a.Disassemble()));
        }

        /// <summary>The selected assemblies, and the assemblies of the selected members.</summary>
        private static List<AssemblyInstance> Selected(UIApplication uiApp)
            => ToolCommand.Selection(uiApp).Select(e => e as AssemblyInstance ?? e.Document.GetElement(e.AssemblyInstanceId) as AssemblyInstance)
                .Where(a => a != null).Distinct().ToList();

        /// <summary>The elements and, level by level, the instances they host that are in no assembly.</summary>
        private static List<ElementId> WithHosted(Document document, List<ElementId> ids)
        {
            List<FamilyInstance> free = new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(f => f.AssemblyInstanceId == ElementId.InvalidElementId).ToList();
            List<ElementId> result = ids.ToList();
            for (int i = 0; i < result.Count; i++)
            {
                result.AddRange(free.Where(f => f.Host?.Id == result[i] && !result.Contains(f.Id)).Select(f => f.Id));
            }

            return result;
        }
    }
}
