/*
 * Runs the Frame and Finishing menu entries, and the CLT and OAK sub-menus, on one model with a
 * wall, a floor and a roof. It checks the members, parts and parameters they leave. Each test gets
 * a new instance, whose constructor points the product folder at an unused temp path and sets the
 * CLT edition. Dispose restores both values and deletes the folder if it was created. Settings
 * writes a tool's settings into an edition subfolder and then points the tool elsewhere, so an
 * entry can read them only through its own setter. Run finds an entry by its English label and
 * returns what it printed.
 */
using System.IO;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Commands;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.UI.ViewModels;
using JalleZa.Revit.CLT.UI.ViewModelsOAK;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.Tools.Common;
using JalleZa.Revit.WallPlus;
using JalleZa.Utilities.AppDomainUtils;

namespace Program.Tests
{
    /// <summary>
    /// The Frame and Finishing menus' entries, run through the menus' own
    /// task actions on a model with a wall (5 ft), a floor (6 ft) and a roof (8 ft). The settings
    /// folders of both editions lie in a fresh temporary folder.
    /// </summary>
    public class FrameMenuTests : IDisposable
    {
        /// <summary>
        /// Symbols 20 to 27 are named after the role tests expect: Stud, Joist, Rafter and so on.
        /// The param lines declare the parameters that entries write. Wall 1 is 5 long and 10 high,
        /// floor 2 is 6 long at y=10, and roof 3 is 8 long at y=20, z=10.
        /// </summary>
        private static readonly string[] Model =
        {
            "symbol 20 category=StructuralFraming name=Stud", "symbol 21 category=StructuralFraming name=Joist",
            "symbol 22 category=StructuralFraming name=Rafter", "symbol 23 category=StructuralFraming name=Secondary",
            "symbol 24 category=StructuralFraming name=Nailer", "symbol 25 category=StructuralFraming name=Finish",
            "symbol 26 category=StructuralFraming name=Additional", "symbol 27 category=StructuralFraming name=Heavy",
            "param \"Framing Layer\"", "param \"Moved From\"", "param \"Deleted Members\"", "param \"Opening Framing\"",
            "param \"Part Length\"", "param \"Part Index\"",
            "wall 1 start=0,0,0 end=5,0,0 Height=10", "floor 2 start=0,10,0 end=6,10,0", "roof 3 start=0,20,10 end=8,20,10",
        };

        /// <summary>
        /// Only the path is built here; nothing creates the directory until settings are saved,
        /// which is why Dispose checks that it exists.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "frame-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The raw AppDomain values are kept so that Dispose can write back exactly what was there
        /// before.
        /// </summary>
        private readonly object _product = AppDomain.CurrentDomain.GetData("ApplicationData_ProductG26");
        private readonly object _edition = AppDomain.CurrentDomain.GetData("ApplicationData_SubProductG26");

        public FrameMenuTests()
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductG26", _folder);
            // Every test starts in CLT; OAK tests switch with Edition before opening their model.
            Edition("CLT");
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.SetData("ApplicationData_ProductG26", _product);
            AppDomain.CurrentDomain.SetData("ApplicationData_SubProductG26", _edition);
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        private static void Edition(string edition) => ConfigAppDomain.SetValue("ApplicationData_SubProductG26", edition);

        /// <summary>Saves a tool's settings in the edition's folder, where only its setter points.</summary>
        private void Settings(string tool, FramingSettings settings, string edition = "CLT")
        {
            // The tool's path key points at the edition's subfolder only while saving. Afterwards
            // it points at a different folder, so the saved settings are found later only if the
            // entry's own setter points the key back at the edition's folder.
            ConfigAppDomain.SetValue(ToolSettings.PathKey(tool), Path.Combine(_folder, edition, tool));
            ToolSettings.Save(tool, settings);
            ConfigAppDomain.SetValue(ToolSettings.PathKey(tool), Path.Combine(_folder, "elsewhere"));
        }

        private static UIApplication Open(params string[] lines) => TestModel.Open(Model.Concat(lines).ToArray());

        private static string Label(string key)
        {
            // Looks up the English text of a label key.
            string label = Localization.GetString(typeof(FrameAsyncMainViewVM).Assembly, key, null, "en", false, false);
            // A label equal to its key is rejected, so a key with no text fails here rather than
            // as a missing entry in Single.
            Assert.NotEqual(key, label);
            return label;
        }

        /// <summary>Runs the menu's entry with this label key; the output is what it printed.</summary>
        private static string Run(UIApplication uiApp, string key, IMovableMenuViewMainVM menu = null)
        {
            // With no menu given, each run builds a new Frame menu. Passing one in lets a test run
            // twice on the same instance, as the open-once checks need.
            menu ??= new FrameAsyncMainViewVM(uiApp, new FramingSettingsPathsInjector());
            string label = Label(key);
            // Single fails when no entry, or more than one, carries the label.
            return TestModel.Console(() => menu.CreateTaskActions().Single(a => a.Label == label).Action(uiApp));
        }

        /// <summary>
        /// The Finishing menu is built by reflection from its type name, with a settings injector
        /// as the only constructor argument.
        /// </summary>
        private static IMovableMenuViewMainVM Finishing()
            => (IMovableMenuViewMainVM)Activator.CreateInstance(typeof(FrameAsyncMainViewVM).Assembly.GetType("JalleZa.Revit.CLT.UI.ViewModels.FinishingViewModel"), new FramingSettingsPathsInjector());

        /// <summary>
        /// Members with no host drop out through the null-conditional. A null layer means members
        /// of any layer.
        /// </summary>
        private static IEnumerable<FamilyInstance> Members(UIApplication uiApp, long hostId, string layer = null)
            => new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(m => m.Host?.Id.Value == hostId && (layer == null || m.LookupParameter("Framing Layer").AsString() == layer));

        /// <summary>Every member and part: type, layer, host and line; parts with their parameters.</summary>
        private static string Describe(UIApplication uiApp)
            => string.Join("\n", new FilteredElementCollector(uiApp.Doc()).Where(e => (e is FamilyInstance || e is Part) && e.Location is LocationCurve)
                .Select(e => $"{(e as FamilyInstance)?.Symbol.Name}|{e.LookupParameter("Framing Layer")?.AsString()}|{(e as FamilyInstance)?.Host?.Id}|{((LocationCurve)e.Location).Curve}|{e.LookupParameter("Part Index")?.AsString()}|{e.LookupParameter("Part Length")?.AsString()}")
                .OrderBy(s => s));

        /// <summary>
        /// Gives the X of each curve's first end, sorted and joined with commas, for example
        /// '0,2,4,5' for the members on the 5-long wall.
        /// </summary>
        private static string Starts(IEnumerable<Element> elements) => string.Join(",", elements.Select(e => ((LocationCurve)e.Location).Curve.GetEndPoint(0).X).OrderBy(x => x));

        private static IEnumerable<Part> Parts(UIApplication uiApp) => new FilteredElementCollector(uiApp.Doc()).OfClass(typeof(Part)).Cast<Part>();

        /// <summary>
        /// Part lengths are listed longest first, for example '3,3,2' for the roof panels.
        /// </summary>
        private static string Lengths(UIApplication uiApp) => string.Join(",", Parts(uiApp).Select(p => ((LocationCurve)p.Location).Curve.Length).OrderByDescending(l => l));

        private static void Select(UIApplication uiApp, params long[] ids) => uiApp.ActiveUIDocument.Selection.SetElementIds(ids.Select(id => new ElementId(id)).ToList());

        // Each host kind goes through its own command with its own setter.
        [Fact]
        public void CreateFrameFramesEachHostWithItsKindsSettings()
        {
            // Floor and roof get their own frame types, while the wall keeps Stud.
            Settings(ToolSettings.Floor, new FramingSettings { FrameType = "Joist" });
            Settings(ToolSettings.Roof, new FramingSettings { FrameType = "Rafter" });
            UIApplication uiApp = Open("select 1 2 3");

            Run(uiApp, "CreateFrame");

            // Members sit 2 apart from each host's start, with one more at its end: 0,2,4,5 on the
            // 5-long wall, 0,2,4,6 on the 6-long floor and 0,2,4,6,8 on the 8-long roof.
            // Distinct().Single() requires one type per host.
            Assert.Equal("Stud:0,2,4,5 Joist:0,2,4,6 Rafter:0,2,4,6,8", string.Join(" ", new long[] { 1, 2, 3 }.Select(h => Members(uiApp, h, "Frame").Select(m => m.Symbol.Name).Distinct().Single() + ":" + Starts(Members(uiApp, h)))));
            // Floor members run across the floor in y, from y=10 to y=18.
            Assert.Equal("(0, 10, 0) - (0, 18, 0)", ((LocationCurve)Members(uiApp, 2).First().Location).Curve.ToString());
        }

        /// <summary>
        /// The secondary frame and the nailers repeat the frame's positions, while the finish is a
        /// single member starting at the wall's start.
        /// </summary>
        [Theory]
        [InlineData("AddSecondaryFrame", "Secondary", "0,2,4,5")]
        [InlineData("AddNailers", "Nailer", "0,2,4,5")]
        [InlineData("AddFinish", "Finish", "0")]
        public void AddLayerFramesTheLayer(string key, string layer, string starts)
        {
            UIApplication uiApp = Open("select 1");

            Run(uiApp, key);

            Assert.Equal(starts, Starts(Members(uiApp, 1, layer)));
            // Each layer's members must carry the symbol named after that layer.
            Assert.All(Members(uiApp, 1, layer), m => Assert.Equal(layer, m.Symbol.Name));
        }

        // Each sub-menu opens once and lists the add-member or edit-member entries.
        [Theory]
        [InlineData("CLT", "AddModifyElements", typeof(AddModifyElementsVM), "CutMembersWithSolid")]
        [InlineData("CLT", "EditElements", typeof(EditElementsVM), "RestoreDeletedMembers")]
        [InlineData("OAK", "AddModifyMembers", typeof(AddModifyMembersViewModel), "ModifyAdditionalMember")]
        [InlineData("OAK", "EditMembers", typeof(EditMembersViewModel), "MovePost")]
        public void SubMenuOpensOnce(string edition, string key, Type subMenu, string entryKey)
        {
            // The edition decides which sub-menu key the Frame menu offers. The sub-menu is
            // disposed first so it does not start out marked open.
            Edition(edition);
            ((IDisposable)Activator.CreateInstance(subMenu, new FramingSettingsPathsInjector())).Dispose();
            UIApplication uiApp = Open();
            FrameAsyncMainViewVM frame = new FrameAsyncMainViewVM(uiApp, new FramingSettingsPathsInjector());

            // The same frame instance runs the key both times.
            string first = Run(uiApp, key, frame);

            // The first run shows the sub-menu opening and lists one of its entries.
            Assert.Contains("[Menu] " + Label(key), first);
            Assert.Contains(Label(entryKey), first);
            // The sub-menu is still open, so the second run prints nothing.
            Assert.Equal(string.Empty, Run(uiApp, key, frame));
        }

        // The selected member's host picks the host kind and its settings.
        [Theory]
        [InlineData(1, FrameHostType.Wall, "Stud", "CLT")]
        [InlineData(2, FrameHostType.Floor, "Joist", "OAK")]
        [InlineData(3, FrameHostType.Roof, "Rafter", "CLT")]
        public void ModifyFrameReframesTheMembersHostWithItsKind(long hostId, FrameHostType kind, string type, string edition)
        {
            Edition(edition);
            Settings(ToolSettings.Floor, new FramingSettings { FrameType = "Joist" }, edition);
            Settings(ToolSettings.Roof, new FramingSettings { FrameType = "Rafter" }, edition);
            // Member 9 uses the Heavy symbol 27, lies in layer Frame, and is hosted by the host
            // under test.
            UIApplication uiApp = Open($"member 9 type=27 start=1,1,1 end=2,2,2 host={hostId} \"Framing Layer=Frame\"", "select 9");

            Run(uiApp, "ModifyFrame");

            // The kind of the member's host, wall, floor or roof, is stored in the global host
            // type.
            Assert.Equal(kind, GLOBAL_STATE.FRAME_HOST_TYPE);
            Assert.Equal(new[] { type }, Members(uiApp, hostId).Select(m => m.Symbol.Name).Distinct());
            // Member 9 does not survive the reframing; only members of the host kind's type
            // remain.
            Assert.Null(uiApp.Doc().GetElement(new ElementId(9)));
        }

        // The openings of walls only.
        [Fact]
        public void ModifyOpeningWritesItsFramingAndReframesTheWall()
        {
            // Opening 4 is in wall 1 and opening 5 is in floor 2. Each host has one member, at a
            // position the frame would not produce.
            UIApplication uiApp = Open("opening 4 host=1 point=2,0,3 Width=1 Height=2", "member 9 type=20 start=9,9,0 end=9,9,1 host=1 \"Framing Layer=Frame\"",
                "opening 5 host=2 point=2,10,0 Width=1 Height=1", "member 8 type=21 start=1,10,0 end=1,18,0 host=2 \"Framing Layer=Frame\"", "select 4 5");

            Run(uiApp, "ModifyOpening");

            // Only the wall opening gets its framing text, and wall 1 is reframed to 0,2,4,5,
            // which replaces member 9.
            Assert.Equal("King and jack studs", uiApp.Get<Opening>(4).LookupParameter("Opening Framing").AsString());
            Assert.Equal("0,2,4,5", Starts(Members(uiApp, 1)));
            // The floor opening's parameter stays null, and member 8 stays the floor's only
            // member.
            Assert.Null(uiApp.Get<Opening>(5).LookupParameter("Opening Framing").AsString());
            Assert.Equal("Joist", Assert.Single(Members(uiApp, 2)).Symbol.Name);
        }

        // Update follows a moved wall.
        [Fact]
        public void UpdateFrameFollowsAMovedWall()
        {
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "CreateFrame");
            // Moving the wall outside a menu entry needs its own transaction, as any Revit
            // document change does.
            using (Transaction t = new Transaction(uiApp.Doc(), "move"))
            {
                t.Start();
                ElementTransformUtils.MoveElement(uiApp.Doc(), new ElementId(1), new XYZ(10, 0, 0));
                t.Commit();
            }

            Run(uiApp, "UpdateFrame");

            // The same 0,2,4,5 spacing, shifted by the 10 the wall moved.
            Assert.Equal("10,12,14,15", Starts(Members(uiApp, 1)));
        }

        // The host's own framing choice goes back to the settings' default.
        [Fact]
        public void UpdateByLinkResetsTheFramingChoice()
        {
            // Take(14) keeps the 8 symbols and 6 params and drops the three hosts. Wall 1 can then
            // be declared again with Framing=Heavy, which CreateFrame uses for every member.
            UIApplication uiApp = TestModel.Open(Model.Take(14).Append("wall 1 start=0,0,0 end=5,0,0 Height=10 Framing=Heavy").Append("select 1").ToArray());
            Run(uiApp, "CreateFrame");
            Assert.All(Members(uiApp, 1), m => Assert.Equal("Heavy", m.Symbol.Name));

            Run(uiApp, "UpdateByLink");

            Assert.All(Members(uiApp, 1), m => Assert.Equal("Stud", m.Symbol.Name));
            // Four studs, at 0,2,4,5, the same count as the ordinary wall framing.
            Assert.Equal(4, Members(uiApp, 1).Count());
        }

        [Fact]
        public void DeleteFrameDeletesEveryMemberOfTheHost()
        {
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "CreateFrame");
            // A finish layer added from the Finishing menu shows that the delete removes every
            // layer on the host, not only the frame.
            Run(uiApp, "AddFinish", Finishing());

            Run(uiApp, "DeleteFrame");

            Assert.Empty(Members(uiApp, 1));
        }

        // The add-member entries (OAK Frame menu), with a saved wall setting (brace length 1).
        [Theory]
        [InlineData("AddAdditionalPost", "Additional|Additional|1|(2, 0, 0) - (2, 0, 10)", "select 1", "pick 2,0,0")]
        [InlineData("AddAdditionalBeam", "Additional|Additional|1|(1, 0, 3) - (4, 0, 3)", "select 1", "pick 1,0,3", "pick 4,0,5")]
        [InlineData("AddTopCornerBraces", "Additional|Additional|1|(4, 0, 10) - (5, 0, 9)", "select 1")]
        [InlineData("AddBracesToAdjacentFrame", "Additional|Additional|1|(2.5, 0, 10) - (3, 10, 7)", "select 1 2")]
        [InlineData("AddCopiedMemeber", "Stud|Frame|1|(1.5, 0, 0) - (1.5, 0, 10)", "member 9 type=20 start=1,0,0 end=1,0,10 host=1 \"Framing Layer=Frame\"", "select 9")]
        [InlineData("CutMembersWithSolid", "Stud|Frame|1|(1, 0, 0) - (1, 0, 6)", "member 9 type=20 start=1,0,0 end=1,0,10 host=1 \"Framing Layer=Frame\"", "instance 8 type=20 point=1,0,6 Width=2 Height=1", "select 8 9")]
        [InlineData("cFrameByLines", "Additional|Additional||(0, 5, 0) - (3, 5, 0)", "line 5 start=0,5,0 end=3,5,0", "select 5")]
        [InlineData("ModifyAdditionalMember", "Additional|Additional|1|(1, 0, 0) - (1, 0, 10)", "member 9 type=27 start=1,0,0 end=1,0,10 host=1 \"Framing Layer=Additional\"", "select 9")]
        public void AddMemberEntriesAddOrChangeTheMember(string key, string member, params string[] lines)
        {
            Edition("OAK");
            Settings(ToolSettings.Wall, new FramingSettings { BraceLength = 1 }, "OAK");
            UIApplication uiApp = Open(lines);

            Run(uiApp, key);

            // Describe ends each line with the part index and part length, which are empty for
            // members, so the member text plus '||' matches the whole line.
            Assert.Contains(member + "||", Describe(uiApp));
        }

        // Move a post and restore it.
        [Fact]
        public void MovePostMovesByTheOffsetAndRestoreMovedPostsPutsItBack()
        {
            Edition("OAK");
            UIApplication uiApp = Open("member 9 type=20 start=1,0,0 end=1,0,10 host=1 \"Framing Layer=Frame\"", "select 9");

            Run(uiApp, "MovePost");
            Run(uiApp, "MovePost");
            // Two runs take post 9 from x=1 to x=2.
            Assert.Equal("2", Starts(Members(uiApp, 1)));

            Run(uiApp, "RestoreMovedPosts");
            // Restore puts the post back at its starting x=1.
            Assert.Equal("1", Starts(Members(uiApp, 1)));
        }

        // Delete then restore gives back the members, from the OAK Frame menu or the CLT sub-menu.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeleteSelectedThenRestoreGivesBackTheMembers(bool fromEditElements)
        {
            // CLT reaches these entries through the EditElements sub-menu, and OAK through the
            // Frame menu itself when menu is null.
            Edition(fromEditElements ? "CLT" : "OAK");
            UIApplication uiApp = Open("select 1 2");
            Run(uiApp, "CreateFrame");
            string framed = Describe(uiApp);
            IMovableMenuViewMainVM menu = fromEditElements ? new EditElementsVM(new FramingSettingsPathsInjector()) : null;
            // Two wall members and one floor member are selected, out of 4 plus 4 framed.
            Select(uiApp, Members(uiApp, 1).Take(2).Concat(Members(uiApp, 2).Take(1)).Select(m => m.Id.Value).ToArray());

            Run(uiApp, "DeleteSelected", menu);
            // 8 framed minus 3 deleted leaves 5.
            Assert.Equal(5, Members(uiApp, 1).Count() + Members(uiApp, 2).Count());

            // Restore works from the selected hosts, not from the deleted members.
            Select(uiApp, 1, 2);
            Run(uiApp, "RestoreDeletedMembers", menu);
            // The result must match, line for line, the Describe text taken right after
            // CreateFrame.
            Assert.Equal(framed, Describe(uiApp));
        }

        // Roof panels of the settings width.
        [Fact]
        public void SplitUpdateRoofSplitsTheRoofIntoPanels()
        {
            Settings(ToolSettings.Roof, new FramingSettings { RoofPanelWidth = 3 });
            UIApplication uiApp = Open("select 3");

            Run(uiApp, "SplitUpdateRoof");
            // A second run must not split the existing panels again.
            Run(uiApp, "SplitUpdateRoof");

            // The 8-long roof at width 3 gives panels 3, 3 and the remaining 2.
            Assert.Equal("3,3,2", Lengths(uiApp));
        }

        // The finish is cut into parts of the settings width.
        [Fact]
        public void SplitPartsCutsTheFinishIntoPartsOfTheWidth()
        {
            Settings(ToolSettings.Wall, new FramingSettings { PartWidth = 1.5 });
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "AddFinish");

            Run(uiApp, "SplitParts");

            // The 5-long finish cut every 1.5 gives three 1.5 parts and 0.5 left over.
            Assert.Equal("1.5,1.5,1.5,0.5", Lengths(uiApp));
        }

        [Fact]
        public void ModifyPartsSplitsAgainWithTheNewWidth()
        {
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "AddFinish");
            Run(uiApp, "SplitParts");
            // The new width is saved only after the first split, so the entry must split again to
            // pick it up.
            Settings(ToolSettings.Wall, new FramingSettings { PartWidth = 3 });

            Run(uiApp, "ModifyParts");

            // With width 3, the 5-long finish becomes parts of 3 and 2.
            Assert.Equal("3,2", Lengths(uiApp));
        }

        [Fact]
        public void UpdatePartParametersWritesEachPartsIndexAndLength()
        {
            Settings(ToolSettings.Wall, new FramingSettings { PartWidth = 2 });
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "AddFinish");
            Run(uiApp, "SplitParts");

            // This entry prints nothing.
            Assert.Equal(string.Empty, Run(uiApp, "UpdatePartParameters"));

            // Width 2 on 5 gives parts 2, 2 and 1. Ordered by X, their indexes run 1, 2, 3.
            Assert.Equal("1:2 2:2 3:1", string.Join(" ", Parts(uiApp).OrderBy(p => ((LocationCurve)p.Location).Curve.GetEndPoint(0).X)
                .Select(p => p.LookupParameter("Part Index").AsString() + ":" + p.LookupParameter("Part Length").AsString())));
        }

        [Fact]
        public void ResetPartsRemovesTheParts()
        {
            UIApplication uiApp = Open("select 1");
            Run(uiApp, "AddFinish");
            Run(uiApp, "SplitParts");

            Run(uiApp, "ResetParts");

            Assert.Empty(Parts(uiApp));
            // The parts go, but the finish member they came from stays.
            Assert.Single(Members(uiApp, 1, "Finish"));
        }

        // A Finishing entry does not leave the Frame menu marked open.
        [Fact]
        public void AfterAFinishingEntryTheFrameButtonOpensTheFrameMenu()
        {
            UIApplication uiApp = Open("select 1");
            // The Frame menu is disposed so it starts closed; the nailers then run from the
            // Finishing menu.
            new FrameAsyncMainViewVM(uiApp, new FramingSettingsPathsInjector()).Dispose();
            Run(uiApp, "AddNailers", Finishing());
            string message = string.Empty;

            // cFrameMenu, the Frame ribbon command, must still print the Frame menu opening.
            Assert.Contains("[Menu] Frame", TestModel.Console(() => new cFrameMenu().Execute(new ExternalCommandData(uiApp), ref message, null)));
        }

        // Each Finishing entry does what the Frame entry of the same name does.
        [Theory]
        [InlineData("AddSecondaryFrame", false)]
        [InlineData("AddNailers", false)]
        [InlineData("AddFinish", false)]
        [InlineData("SplitParts", false)]
        [InlineData("ModifyParts", false)]
        [InlineData("UpdatePartParameters", true)]
        [InlineData("ResetParts", true)]
        public void FinishingEntryActsLikeTheFrameEntry(string key, bool splitFirst)
        {
            // Each call opens its own model, so both runs start from the same state: finish member
            // 9, from x=0 to 3, on wall 1.
            string Outcome(IMovableMenuViewMainVM menu)
            {
                UIApplication uiApp = Open("member 9 type=25 start=0,0,0 end=3,0,0 host=1 \"Framing Layer=Finish\"", "select 1");
                if (splitFirst)
                {
                    // The part entries need parts to act on, so the finish is split first.
                    Run(uiApp, "SplitParts");
                }

                string before = Describe(uiApp);
                Run(uiApp, key, menu ?? new FrameAsyncMainViewVM(uiApp, new FramingSettingsPathsInjector()));
                // Guards against both runs doing nothing, which would make the final equality pass
                // without testing anything.
                Assert.NotEqual(before, Describe(uiApp));
                return Describe(uiApp);
            }

            // A null menu means the Frame menu, so the Frame and Finishing outcomes must match
            // exactly.
            Assert.Equal(Outcome(null), Outcome(Finishing()));
        }
    }
}
