using System.IO;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;

namespace Program.Tests
{
    /// <summary>
    /// A CLT/OAK menu run on a stand-in model. The product folder is a fresh temp folder, so the
    /// edition's tool settings (which the menus' setters point at) start from their defaults; the
    /// edition, product folder and host kind are restored afterwards, and the temp folder deleted.
    /// </summary>
    internal sealed class Clt : IDisposable
    {
        private const string ProductKey = "ApplicationData_ProductG26", EditionKey = "ApplicationData_SubProductG26";
        private readonly string _product = ConfigAppDomain.GetValue(ProductKey, null), _edition = ConfigAppDomain.GetValue(EditionKey, null);
        private readonly FrameHostType _hostType = GLOBAL_STATE.FRAME_HOST_TYPE;
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "clt-" + Guid.NewGuid().ToString("N"))).FullName;

        public Clt(string edition, params string[] model)
        {
            ConfigAppDomain.SetValue(ProductKey, _folder);
            ConfigAppDomain.SetValue(EditionKey, edition);
            UiApp = TestModel.Open(model);
            UiApp.Application.DocumentChanged += (s, e) => Changes.AddRange(e.GetChangeDescriptions());
        }

        public UIApplication UiApp { get; }

        public Document Doc => UiApp.Doc();

        /// <summary>What the runs changed in the document, one line per change.</summary>
        public List<string> Changes { get; } = new List<string>();

        public static string Text(string key) => Localization.GetString(typeof(CreateMenu).Assembly, key, null, null, false, false);

        /// <summary>The menu view model (Document, Elements, Frame, Finishing or Truss), built as its ribbon command builds it.</summary>
        public static IMovableMenuViewMainVM Menu(string name, UIApplication uiApp)
        {
            string typeName = name == "Truss" ? "TrussViewModel" : name == "Finishing" ? "FinishingViewModel" : name + "AsyncMainViewVM";
            Type type = typeof(CreateMenu).Assembly.GetType("JalleZa.Revit.CLT.UI.ViewModels." + typeName);
            object[] args = type.GetConstructors()[0].GetParameters().Select(p => p.ParameterType == typeof(UIApplication) ? uiApp : p.HasDefaultValue ? p.DefaultValue : new FramingSettingsPathsInjector()).ToArray();
            return (IMovableMenuViewMainVM)Activator.CreateInstance(type, args);
        }

        /// <summary>Runs the menu's entry found by its translated label, then closes the menu; gives what it wrote (TaskDialogs).</summary>
        public string Run(string menu, string labelKey)
        {
            IMovableMenuViewMainVM vm = Menu(menu, UiApp);
            using ((IDisposable)vm)
            {
                TaskAction entry = vm.CreateTaskActions().Single(a => a.Label == Text(labelKey));
                return TestModel.Console(() => entry.Action(UiApp));
            }
        }

        public void Select(params long[] ids) => UiApp.ActiveUIDocument.Selection.SetElementIds(ids.Select(i => new ElementId(i)).ToList());

        public List<long> Selected() => UiApp.ActiveUIDocument.Selection.GetElementIds().Select(i => i.Value).OrderBy(i => i).ToList();

        public T Get<T>(long id) where T : Element => UiApp.Get<T>(id);

        public List<T> All<T>() where T : Element => new FilteredElementCollector(Doc).OfClass(typeof(T)).Cast<T>().ToList();

        /// <summary>Saves the tool's settings in the folder that the setter points the tool at.</summary>
        public static void Save<T>(Action<FramingSettingsPathsInjector> setter, string tool, T settings)
        {
            setter(new FramingSettingsPathsInjector());
            ToolSettings.Save(tool, settings);
        }

        public void Dispose()
        {
            ConfigAppDomain.SetValue(ProductKey, _product);
            ConfigAppDomain.SetValue(EditionKey, _edition);
            GLOBAL_STATE.FRAME_HOST_TYPE = _hostType;
            Directory.Delete(_folder, true);
        }
    }
}
