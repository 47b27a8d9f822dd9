/*
 * Checks how the CLT add-in starts for each edition, and one rule that the menus share. With
 * nothing selected, an entry reports through a TaskDialog and leaves the document and the
 * selection untouched. The startup test saves the edition in Clt's settings folder and runs
 * OnStartup. It then executes each ribbon button's command twice, to see its menu open once and
 * then refuse to open again.
 */
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.Tools.Common;

namespace Program.Tests
{
    /// <summary>The CLT add-in's start and the rules its menus' tools share.</summary>
    public class CltMenuTests
    {
        /// <summary>
        /// These are the five names that Clt.Menu maps to view model types.
        /// </summary>
        private static readonly string[] Menus = { "Document", "Elements", "Frame", "Finishing", "Truss" };

        [Theory]
        [InlineData("CLT", new[] { "Insert tags", "Insert elements", "Add/modify elements", "Insert truss by model line" })]
        [InlineData("OAK", new[] { "Number types", "Post - Beam", "Additional post", "Add nailers", "Insert truss by model line" })]
        public void The_start_builds_the_editions_ribbon_whose_buttons_open_their_menu_once(string edition, string[] labels)
        {
            using Clt clt = new Clt("");
            // Each menu is disposed first to clear any open mark left by earlier tests, so that
            // each button's first Execute can open its menu.
            Menus.ToList().ForEach(m => ((IDisposable)Clt.Menu(m, clt.UiApp)).Dispose());
            // The Clt is built with an empty edition. The edition that IsOAK and the panel name
            // 'T4R ' plus edition reflect comes from these saved add-in settings.
            ToolSettings.Save(ToolSettings.Clt, new CltAddinSettings { Edition = edition });
            UIControlledApplication application = new UIControlledApplication(clt.UiApp);
            Assert.Equal(Result.Succeeded, new CltApplication().OnStartup(application));
            Assert.Equal(edition == "OAK", CreateMenu.IsOAK());
            List<PushButton> buttons = application.GetRibbonPanels("T4R " + edition).Single().GetItems().Cast<PushButton>().ToList();
            // All five buttons must appear in this order on the edition's single panel.
            Assert.Equal(new[] { "Document", "Elements", "Frame", "Finishing", "Truss" }, buttons.Select(b => b.ItemText));
            string output = "";
            foreach (PushButton button in buttons)
            {
                IExternalCommand command = (IExternalCommand)Activator.CreateInstance(typeof(CreateMenu).Assembly.GetType(button.ClassName));
                string message = "";
                // Console captures what the first Execute printed, including the '[Menu] ' line of
                // the menu it opens.
                output += TestModel.Console(() => Assert.Equal(Result.Succeeded, command.Execute(new ExternalCommandData(clt.UiApp), ref message, null)));
                // The menu opened by the first Execute is still open, so a second Execute returns
                // Cancelled.
                Assert.Equal(Result.Cancelled, command.Execute(new ExternalCommandData(clt.UiApp), ref message, null));
            }

            // The menus the buttons opened are closed here, before new ones are built only to read
            // their titles.
            Menus.ToList().ForEach(m => ((IDisposable)Clt.Menu(m, clt.UiApp)).Dispose());
            // The output must hold every menu's '[Menu] ' title line and each label listed for the
            // edition; for example, 'Post - Beam' appears only for OAK.
            Assert.All(Menus.Select(m => "[Menu] " + Clt.Menu(m, clt.UiApp).Title).Concat(labels), text => Assert.Contains(text, output));
        }

        [Theory]
        [InlineData("CLT", "Document", "NumberElements")]
        [InlineData("OAK", "Document", "CalculateTrussVolume")]
        [InlineData("CLT", "Document", "CreateAssembly")]
        [InlineData("CLT", "Document", "InsertTags")]
        [InlineData("CLT", "Elements", "UpdateElements")]
        [InlineData("OAK", "Elements", "PostBeam")]
        [InlineData("OAK", "Truss", "UpdateTruss")]
        [InlineData("CLT", "Frame", "CreateFrame")]
        public void With_nothing_selected_an_entry_tells_the_user_and_changes_nothing(string edition, string menu, string label)
        {
            using Clt clt = new Clt(edition, "symbol 41 category=StructuralFramingTags family=\"Post - Beam\" name=\"Post - Beam\"", "trusstype 30 name=Truss", "wall 100 start=0,0,0 end=20,0,0");
            // The model holds a detail symbol, a truss type and a wall, but the model lines select
            // nothing, so each entry must stop at a TaskDialog.
            Assert.Contains("[TaskDialog]", clt.Run(menu, label));
            // Changes is filled by the DocumentChanged handler, so an empty list means no change
            // was recorded.
            Assert.Empty(clt.Changes);
            Assert.Empty(clt.Selected());
        }
    }
}
