/*
 * Runs the Smart Views add-in end to end against in-memory models. Each test builds a model from
 * text lines and runs a command by its class name, as the host would. It then checks the views,
 * sheets, dimensions, tags, ribbon items, dialogs or settings files the command leaves behind. The
 * constructor points each tool's settings path and the user folder at a fresh temporary folder,
 * and Dispose deletes it, so saved settings never carry over between tests. A dimension or tag
 * panel a test opens stays open until a new view model is disposed, so those tests close it in
 * finally.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.SmartDimensions.Forms;
using JalleZa.Revit.SmartTags.QuickMenu;
using JalleZa.Revit.SmartViews;
using JalleZa.Revit.SmartViews.Commands;
using JalleZa.Revit.SmartViews.Menu;
using JalleZa.Revit.SmartViews.Starts;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities.AppDomainUtils;
using Result = Autodesk.Revit.UI.Result;
using View = Autodesk.Revit.DB.View;

namespace Program.Tests
{
    /// <summary>The Smart Views add-in, run as the host runs it.</summary>
    public class SmartViewsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty settings
        /// folder.
        /// </summary>
        private readonly string _settings = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sv-" + Guid.NewGuid().ToString("N"))).FullName;

        public SmartViewsTests()
        {
            // Each tool's path key gets a subfolder named after the tool; the ConfigurePaths tests
            // expect exactly these folders.
            foreach (string tool in new[] { ToolSettings.SmartViews, ToolSettings.SmartDimensions, ToolSettings.SmartTags })
            {
                ConfigAppDomain.SetValue(ToolSettings.PathKey(tool), Path.Combine(_settings, tool));
            }

            // As the add-in's start-up does; and no panel is open yet.
            ConfigAppDomain.SetValue(FramingConfigurationPathConfigUtils.UserFolderKey, _settings);
            new SmartDimensionsAsyncMainViewVM(null).Dispose();
            new SmartTagsAsyncMainViewVM(null).Dispose();
        }

        /// <summary>
        /// The recursive delete also removes folders the commands created.
        /// </summary>
        public void Dispose() => Directory.Delete(_settings, true);

        [Fact]
        public void Startup_BuildsThePanelWithEveryCommandInOrder()
        {
            UIControlledApplication ribbon = new UIControlledApplication(Model());
            // OnStartup registers its panels on the given application; the assertions below read
            // them back by tab name.
            Assert.Equal(Result.Succeeded, new SmartViewsApplication().OnStartup(ribbon));

            RibbonPanel panel = Assert.Single(ribbon.GetRibbonPanels("T4R Document"));
            Assert.Equal("Smart Views", panel.Name);
            // Pulldown buttons are flattened into their members so the order check sees every
            // command; any remaining item that is not a PushButton is written as (separator).
            List<RibbonItem> items = panel.GetItems().SelectMany(i => i is PulldownButton p ? p.GetItems().Cast<RibbonItem>() : new[] { i }).ToList();
            Assert.Equal(
                "cSmartViews cSmartViewsForStackElements (separator) cSmartViewsUpdate cSmartViewsUpdateForStackElements cDeleteViews (separator) cPlaceSheet (separator) " +
                "cSmartDimension (separator) cSmartTags (separator) cSmartViewsConfiguration cSheetConfiguration cSmartDimensionsConfiguration cSmartTaggingConfiguration " +
                "cConfigurePaths cDimensioningRuleConfigurePaths cEHelp",
                string.Join(" ", items.Select(i => (i as PushButton)?.ClassName.Split('.').Last() ?? "(separator)")));
            // Every button's class name must resolve to a type implementing IExternalCommand in
            // the assembly that holds cEHelp.
            Assert.All(items.OfType<PushButton>(), b => Assert.True(typeof(IExternalCommand).IsAssignableFrom(typeof(cEHelp).Assembly.GetType(b.ClassName))));
            Assert.Equal("Creates a section view around each selected element.", items[0].ToolTip);
        }

        [Fact]
        public void Startup_NamesTheSipPanelForTheComponentOfItsSettings()
        {
            UIControlledApplication ribbon = new UIControlledApplication(Model());
            // Saved before OnStartup because the panel name follows the saved Component:
            // SmartViewsSIP gives Smart Views SIP.
            ToolSettings.Save(ToolSettings.SmartViews, new SmartViewsAddinSettings { Component = "SmartViewsSIP" });
            new SmartViewsApplication().OnStartup(ribbon);

            Assert.Equal("Smart Views SIP", Assert.Single(ribbon.GetRibbonPanels("T4R Document")).Name);
        }

        [Fact]
        public void SmartViews_MakesOneNamedViewPerElementThatKeepsIt()
        {
            UIApplication uiApp = Model("select 1 2");
            Assert.Equal(Result.Succeeded, Run(uiApp, "cSmartViews"));

            List<View> views = Views(uiApp);
            Assert.Equal(new[] { "SV Walls 1", "SV Walls 2" }, views.Select(v => v.Name));
            // Each view stores its element's id in SmartViewElements; the Update and Delete tests
            // depend on this link.
            Assert.Equal(new[] { "1", "2" }, views.Select(v => v.LookupParameter("SmartViewElements").AsString()));
            Assert.Equal(-1.5, views[0].CropBox.Min.X, 6);
            Assert.Equal(11, views[0].CropBox.Max.Z, 6);
            // A second run over the same selection returns Cancelled and adds nothing, because
            // each element already keeps a view.
            Assert.Equal(Result.Cancelled, Run(uiApp, "cSmartViews"));
            Assert.Equal(2, Views(uiApp).Count);
        }

        [Fact]
        public void SmartViewsForStack_MakesOneViewOfTheElementsTogether()
        {
            // The selection is given as 2 then 1, yet the name and the parameter list the ids
            // ascending, as 1+2 and 1;2.
            UIApplication uiApp = Model("select 2 1");
            Assert.Equal(Result.Succeeded, Run(uiApp, "cSmartViewsForStackElements"));

            View view = Assert.Single(Views(uiApp));
            Assert.Equal("SV Walls 1+2", view.Name);
            Assert.Equal("1;2", view.LookupParameter("SmartViewElements").AsString());
            // The crop box spans both walls, so it reaches past wall 2's end at y 10.
            Assert.Equal(11.5, view.CropBox.Max.Y, 6);
        }

        [Theory]
        [InlineData("cSmartViewsUpdate", "New 1|SV Walls 2|SV Walls 1+2")]
        [InlineData("cSmartViewsUpdateForStackElements", "SV Walls 1|SV Walls 2|New 1+2")]
        public void Update_RefreshesTheSelectedElementsViewsOfItsKindOnly(string command, string names)
        {
            UIApplication uiApp = Model("select 1 2");
            // Element 1 now has two views: a single view from cSmartViews and the 1+2 stack view.
            Run(uiApp, "cSmartViews");
            Run(uiApp, "cSmartViewsForStackElements");
            // The pattern is saved after the views exist, so only views the update rebuilds take
            // the New prefix; {1} becomes the element list, 1 or 1+2.
            ToolSettings.Save(ToolSettings.SmartViews, new SmartViewsSettings { NamePattern = "New {1}" });
            // Wall 1 moves 5 in -Y in its own change, so a refreshed crop box must follow it; the
            // expected -6.5 is a Min.Y measured after this move.
            ToolCommand.Change(uiApp.Doc(), "move", () => ElementTransformUtils.MoveElement(uiApp.Doc(), new ElementId(1), new XYZ(0, -5, 0)));
            // Only element 1 is selected for the update, so the view of element 2 alone is never
            // touched.
            uiApp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(1) });
            List<string> changes = new List<string>();
            // Collection starts here, so only changes made by the update command itself are
            // checked.
            uiApp.Application.DocumentChanged += (sender, e) => changes.AddRange(e.GetChangeDescriptions());

            Assert.Equal(Result.Succeeded, Run(uiApp, command));
            Assert.Contains(changes, c => c.Contains("crop box = (-1.5, -6.5, -1)"));
            // Each command touches only its own kind of view: cSmartViewsUpdate renames only SV
            // Walls 1, the stack update only SV Walls 1+2.
            Assert.Equal(names.Split('|'), Views(uiApp).Select(v => v.Name));
            Assert.Equal(-6.5, Views(uiApp).Single(v => v.Name.StartsWith("New")).CropBox.Min.Y, 6);
        }

        [Fact]
        public void DeleteViews_DeletesTheSelectedElementsViews()
        {
            UIApplication uiApp = Model("select 1 2");
            Run(uiApp, "cSmartViews");
            // Narrowing to element 1 shows the command deletes only the views of the selected
            // elements.
            uiApp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(1) });

            Assert.Equal(Result.Succeeded, Run(uiApp, "cDeleteViews"));
            Assert.Equal(new[] { "SV Walls 2" }, Views(uiApp).Select(v => v.Name));
        }

        [Fact]
        public void PlaceSheet_NumbersANewSheetAfterTheHighestAndPlacesEachView()
        {
            // The sheets A010 and A009 are out of order, so the new number must come from the
            // highest: A010 gives A011.
            UIApplication uiApp = Model("sheet 50 number=A010", "sheet 51 number=A009", "select 1 2");
            Run(uiApp, "cSmartViews");

            Assert.Equal(Result.Succeeded, Run(uiApp, "cPlaceSheet"));
            // The new sheet is taken as the last ViewSheet the collector returns.
            ViewSheet sheet = new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(ViewSheet)).Cast<ViewSheet>().Last();
            Assert.Equal("A011", sheet.SheetNumber);
            // One viewport per smart view, in the same order as the views.
            Assert.Equal(Views(uiApp).Select(v => v.Id), new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(Viewport)).Cast<Viewport>().Select(p => p.ViewId));
            // Once the views are on a sheet, running again returns Cancelled.
            Assert.Equal(Result.Cancelled, Run(uiApp, "cPlaceSheet"));
        }

        [Fact]
        public void SmartDimension_OpensThePanelOnce_WhoseEntryDimensionsTheSelection()
        {
            UIApplication uiApp = Model("select 1 2");
            try
            {
                // The first run opens the menu, seen on the console, and succeeds; a second run
                // while it is open returns Cancelled.
                Assert.Contains("[Menu] Smart Dimensions", TestModel.Console(() => Assert.Equal(Result.Succeeded, Run(uiApp, "cSmartDimension"))));
                Assert.Equal(Result.Cancelled, Run(uiApp, "cSmartDimension"));

                // The entry is run directly on a view model built with the no-units settings path;
                // it dimensions each selected wall in the active view with the type named below.
                Entry(new SmartDimensionsAsyncMainViewVM(SmartViewsGenerate.GetSmartDimensionsAppSettingsPathNoUnits), "Dimension Elements").Action(uiApp);
                List<Dimension> dimensions = new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(Dimension)).Cast<Dimension>().ToList();
                Assert.Equal(new[] { 1L, 2L }, dimensions.Select(d => d.References.First().ElementId.Value));
                Assert.All(dimensions, d => Assert.Equal(uiApp.Doc().ActiveView.Id, d.OwnerViewId));
                Assert.All(dimensions, d => Assert.Equal("Linear - 3/32\" Arial", uiApp.Doc().GetElement(d.GetTypeId()).Name));
            }
            finally
            {
                // Disposing a view model closes the open panel, even when an assertion failed, so
                // later tests can open it again.
                new SmartDimensionsAsyncMainViewVM(null).Dispose();
            }
        }

        [Fact]
        public void SmartDimension_EveryOpenReadsTheSameFolder()
        {
            UIApplication uiApp = Model();
            List<string> folders = new List<string>();
            // Each cycle opens the panel, closes it and records the configuration folder; both
            // readings must match and the folder must exist.
            for (int open = 0; open < 2; open++)
            {
                Run(uiApp, "cSmartDimension");
                new SmartDimensionsAsyncMainViewVM(null).Dispose();
                folders.Add(FramingConfigurationPathConfigUtils.GetPathSettings());
            }

            // The folder lies under the user folder key set in the constructor.
            Assert.Equal(Path.Combine(_settings, "Dimensioning Rule Path Configurations"), folders[0]);
            Assert.Equal(folders[0], folders[1]);
            Assert.True(Directory.Exists(folders[0]));
        }

        [Fact]
        public void SmartTags_OpensThePanelOnce_WhoseEntryTagsTheSelection()
        {
            UIApplication uiApp = Model("select 1 2");
            try
            {
                Assert.Equal(Result.Succeeded, Run(uiApp, "cSmartTags"));
                Assert.Equal(Result.Cancelled, Run(uiApp, "cSmartTags"));

                // Built with uiApp rather than null, the view model's Tag Elements entry tags the
                // current selection.
                Entry(new SmartTagsAsyncMainViewVM(uiApp), "Tag Elements").Action(uiApp);
                List<IndependentTag> tags = new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();
                // Each tag sits at its wall's midpoint at half the height of 10, moved 1 in Y:
                // wall 1's (10, 0, 5) gives (10, 1, 5), wall 2's (20, 5, 5) gives (20, 6, 5).
                Assert.Equal("(10, 1, 5) (20, 6, 5)", string.Join(" ", tags.Select(t => ((LocationPoint)t.Location).Point)));
                Assert.All(tags, t => Assert.Equal(uiApp.Doc().ActiveView.Id, t.OwnerViewId));
            }
            finally
            {
                // Closes the tags panel for the next test.
                new SmartTagsAsyncMainViewVM(null).Dispose();
            }
        }

        [Theory]
        [InlineData("cSmartViewsConfiguration", "Smart Views Settings", "NamePattern", "Saved {1}")]
        [InlineData("cSheetConfiguration", "Sheet Settings", "SheetName", "Saved sheet")]
        [InlineData("cSmartDimensionsConfiguration", "Dimension Settings", "DimensionTypeName", "Saved type")]
        [InlineData("cSmartTaggingConfiguration", "Tag Settings", "HeadOffset", "2.5")]
        public void Configuration_OkSavesTheToolSettings(string command, string title, string property, string value)
        {
            UIApplication uiApp = Model();
            string shown = null;
            // The callback runs from the timer while the dialog is modal; it records the title and
            // edits one property of the object shown in the grid.
            Result result = Answer(DialogResult.OK, dialog =>
            {
                shown = dialog.Text;
                System.Reflection.PropertyInfo setting = dialog.Grid.SelectedObject.GetType().GetProperty(property);
                // ChangeType turns the text into the property's type; InvariantCulture keeps 2.5
                // parsing the same on any locale.
                setting.SetValue(dialog.Grid.SelectedObject, Convert.ChangeType(value, setting.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }, () => Run(uiApp, command));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(title, shown);
            // The file is found by content, not name: any XML file under the settings folder with
            // the new value in the property's element passes.
            Assert.Contains(Directory.GetFiles(_settings, "*.xml", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains($"<{property}>{value}</{property}>"));
        }

        [Fact]
        public void TagConfiguration_CancelGivesCancelledAndSavesNothing()
        {
            UIApplication uiApp = Model();
            // HeadOffset is set to 9 on the grid's object before Cancel is given.
            Result result = Answer(DialogResult.Cancel, dialog => ((SmartTagsSettings)dialog.Grid.SelectedObject).HeadOffset = 9, () => Run(uiApp, "cSmartTaggingConfiguration"));

            Assert.Equal(Result.Cancelled, result);
            // Nothing was saved, so loading gives the default 1.0.
            Assert.Equal(1.0, ToolSettings.Load<SmartTagsSettings>(ToolSettings.SmartTags).HeadOffset);
        }

        [Theory]
        [InlineData("cConfigurePaths", ToolSettings.SmartViews)]
        [InlineData("cDimensioningRuleConfigurePaths", ToolSettings.SmartDimensions)]
        public void ConfigurePaths_OpensTheToolsSettingsFolder_MadeWhenMissing(string command, string tool)
        {
            // On a fresh model the folder does not exist yet; the command must create it at the
            // path set for the tool in the constructor.
            Assert.Equal(Result.Succeeded, Run(Model(), command));
            Assert.True(Directory.Exists(Path.Combine(_settings, tool)));
        }

        [Fact]
        public void EHelp_OpensTheHelpUrl()
        {
            Assert.Equal(Result.Succeeded, Run(Model(), "cEHelp"));
            // The address itself is read back through cEHelp.GetHelpUrl.
            Assert.Equal("https://example.com/smart-views/help", cEHelp.GetHelpUrl());
        }

        [Fact]
        public void WallReferences_ListTheWallsEndFaceAndTheJoinedWallsOuterFace()
        {
            UIApplication uiApp = Model("select 1");
            // Built with the no-units settings path, as in the dimension test, and disposed in
            // finally so the panel does not stay open.
            SmartDimensionsAsyncMainViewVM panel = new SmartDimensionsAsyncMainViewVM(SmartViewsGenerate.GetSmartDimensionsAppSettingsPathNoUnits);
            try
            {
                Entry(panel, "Wall References").Action(uiApp);
                // The entry leaves a FormCategoryShowDataForm open; the test finds it among the
                // open forms and disposes it.
                using (FormCategoryShowDataForm form = Application.OpenForms.OfType<FormCategoryShowDataForm>().Single())
                {
                    ListView list = (ListView)form.Controls.Find("listViewReferences", true).Single();
                    // Wall 1's end face is at its start (0, 0, 0); wall 2 runs along x 20 with
                    // width 1, so its outer face is 0.5 further out, at x 20.5.
                    Assert.Equal(
                        new[] { "Wall 1 '' | End face | (0, 0, 0)", "Wall 2 '' | Outer face | (20.5, 0, 0)" },
                        list.Items.Cast<ListViewItem>().Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                    form.Close();
                }
            }
            finally
            {
                panel.Dispose();
            }
        }

        [Theory]
        [InlineData("cSmartViews")]
        [InlineData("cSmartViewsUpdate")]
        [InlineData("cPlaceSheet")]
        public void NothingSuitableSelected_GivesCancelledAndAMessageAndChangesNothing(string command)
        {
            UIApplication uiApp = Model();
            // All elements are counted before and after, so any element added or removed would
            // show.
            int before = new FilteredElementCollector(uiApp.Doc()).GetElementCount();

            // The model has no selection; each command reports through a TaskDialog, read back
            // from the console.
            string output = TestModel.Console(() => Assert.Equal(Result.Cancelled, Run(uiApp, command)));
            Assert.Contains("[TaskDialog] Smart Views: ", output);
            Assert.Equal(before, new FilteredElementCollector(uiApp.Doc()).GetElementCount());
        }

        [Fact]
        public void Core_TurnsAnExceptionIntoFailedAndAMessage()
        {
            // Built without Model's SmartViewElements parameter line, so the views have nowhere to
            // store their elements.
            UIApplication uiApp = TestModel.Open("wall 1 start=0,0,0 end=20,0,0 Height=10", "select 1");

            string output = TestModel.Console(() => Assert.Equal(Result.Failed, Run(uiApp, "cSmartViews")));
            Assert.Contains("[TaskDialog] Smart Views: The views have no 'SmartViewElements' parameter.", output);
            // No view is left after the failure.
            Assert.Empty(Views(uiApp));
        }

        /// <summary>
        /// Base model for most tests: the SmartViewElements parameter, wall type 5 of width 1, wall
        /// 1 along x from 0 to 20, and wall 2 from that end to y 10, both 10 high. Extra lines such
        /// as select are appended.
        /// </summary>
        private static UIApplication Model(params string[] lines)
            => TestModel.Open(new[] { "param SmartViewElements", "walltype 5 Width=1", "wall 1 type=5 start=0,0,0 end=20,0,0 Height=10", "wall 2 start=20,0,0 end=20,10,0 Height=10 Width=1" }.Concat(lines).ToArray());

        /// <summary>Runs the command as the host does: the user picks again from the selection.</summary>
        private static Result Run(UIApplication uiApp, string command)
        {
            // The selection is reset to its own ids before every run; the Update and Delete tests
            // narrow it between runs.
            uiApp.ActiveUIDocument.Selection.SetElementIds(uiApp.ActiveUIDocument.Selection.GetElementIds());
            // A fresh instance on each run, looked up by name in the assembly holding cEHelp; the
            // first true throws on an unknown name, the second allows a non-public constructor.
            IExternalCommand instance = (IExternalCommand)Activator.CreateInstance(typeof(cEHelp).Assembly.GetType("JalleZa.Revit.SmartViews.Commands." + command, true), true);
            string message = string.Empty;
            // The message and the element set are not checked; only the Result is.
            return instance.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
        }

        /// <summary>
        /// Only ViewSection elements count, so sheets and the model's other views are left out.
        /// </summary>
        private static List<View> Views(UIApplication uiApp)
            => new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(ViewSection)).Cast<View>().ToList();

        /// <summary>
        /// Single throws if the label is missing or appears more than once.
        /// </summary>
        private static TaskAction Entry(IMovableMenuViewMainVM panel, string label)
            => panel.CreateTaskActions().Single(a => a.Label == label);

        /// <summary>Runs the command while a timer answers its settings dialog, as the user would.</summary>
        internal static Result Answer(DialogResult answer, Action<SettingsDialog> change, Func<Result> run)
        {
            // Polls every 50 ms; the modal dialog blocks run(), but its message loop keeps the
            // WinForms timer ticking.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    SettingsDialog dialog = Application.OpenForms.OfType<SettingsDialog>().FirstOrDefault();
                    if (dialog != null)
                    {
                        // Stopped first, so the change is applied only once even if another tick
                        // comes before the dialog closes.
                        timer.Stop();
                        change(dialog);
                        // Setting DialogResult closes the modal dialog with this answer.
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                // Returned inside using, so the timer is disposed only after the command finishes.
                return run();
            }
        }
    }
}
