/*
 * Tests the framing configuration trees, tree node captions and icons, tab builders, the
 * visibility view model, element parameter marking and data class rules. Each case goes through
 * the public calls of those classes. The constructor puts three pieces of static state into a
 * known starting point: the host type in GLOBAL_STATE, the open-all-tree flag in GLOBAL_SETTINGS
 * and the sub-product held by ConfigAppDomain. Dispose sets them back after the case. Tests that
 * need a floor, roof or another sub-product overwrite this state before they build the view model
 * that reads it. One test writes parameters on a wall in a model opened through TestModel inside a
 * Revit transaction.
 */
using System.Reflection;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using JalleZa.Revit.FramingExtensions4D.Forms;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using JalleZa.Revit.FramingExtensions4D.Forms.RP;
using JalleZa.Utilities.AppDomainUtils;
using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;
using JalleZa.Wpf.Extensions.ObservableCollections;
using static JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using static JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType;

namespace Program.Tests
{
    /// <summary>The framing configuration library, through its callers' public calls.</summary>
    public class FramingConfigurationTests : IDisposable
    {
        /// <summary>
        /// Key under which ConfigAppDomain stores the sub-product. The constructor and Dispose
        /// write it, and ConcreteToolHidesHorizontalNogging sets it for each of its cases.
        /// </summary>
        private const string SubProduct = "ApplicationData_SubProductG26";
        /// <summary>
        /// Expected node tags in tree order, shared by the part tree and the sheathing tree.
        /// "LOutterCornerInner" appears at positions 5 and 6. The tests index those two nodes as
        /// the L node (5) and the V node (6).
        /// </summary>
        private static readonly string[] Tags = { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "LOutterCornerInner", "FConnection", "TConnection", "SheathingCncNailing" };
        /// <summary>
        /// A field initializer runs before the constructor body, so this holds the sub-product from
        /// before "CLT" is written (read with "" as the fallback argument). Dispose writes it back.
        /// </summary>
        private readonly string _subProduct = ConfigAppDomain.GetValue(SubProduct, "");

        /// <summary>
        /// xUnit makes a new instance for every test. Each test therefore starts with a Wall host,
        /// the tree not forced open and the "CLT" sub-product.
        /// </summary>
        public FramingConfigurationTests()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Wall;
            GLOBAL_SETTINGS.OPEN_ALL_TREE = false;
            ConfigAppDomain.SetValue(SubProduct, "CLT");
        }

        /// <summary>
        /// Puts the host type to Hosting, the tree flag to false and the sub-product to the value
        /// captured in _subProduct. The next test's constructor then sets its own values again.
        /// </summary>
        public void Dispose()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
            GLOBAL_SETTINGS.OPEN_ALL_TREE = false;
            ConfigAppDomain.SetValue(SubProduct, _subProduct);
        }

        /// <summary>
        /// Casts the tab to read DisplayName, IsVisible and TabInnerImage. A tab of another type
        /// throws InvalidCastException.
        /// </summary>
        private static MouseMoveChangeImageTabBase Tab(TreeViewNodeProvider node, int index) => (MouseMoveChangeImageTabBase)node.TabsProvider[index];

        /// <summary>
        /// Reads the data a tab is bound to. It takes an ITreeViewTabProvider, so it can be passed
        /// directly to Select over a node's TabsProvider.
        /// </summary>
        private static object Data(ITreeViewTabProvider tab) => ((TreeViewTabProviderBase)tab).Data;

        // The part tree, its nodes, tabs and data; the CNC node carries the layout settings and
        // shows only with the open-all-tree setting.
        [Fact]
        public void PartTreeIsBuiltFromTheConfiguration()
        {
            // A default part configuration. The tree built from it is checked against the
            // configuration's own setting objects with Assert.Same, so the tabs must hold
            // references, not copies.
            PartConfigurationVM cfg = new PartConfigurationVM();
            var nodes = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(cfg).TreeNodes;

            Assert.Equal(Tags, nodes.Select(n => n.TAG));
            // Tab count per node in Tags order. For example, FConnection (node 7) has 3 tabs, and
            // the two L corner nodes (5 and 6) have 2 each.
            Assert.Equal(new[] { 1, 2, 1, 1, 1, 2, 2, 3, 1, 1 }, nodes.Select(n => n.TabsProvider.Count));
            Assert.Equal("Part Dimensions", nodes[0].DisplayName);
            Assert.EndsWith(@"NonSheathingParts\Images\Tree\SheathingDimensionsTree.png", nodes[0].ImageResourceName);
            Assert.Same(cfg.SheatingDimensionSettings, Data(nodes[0].TabsProvider[0]));
            Assert.Same(cfg.SplitSettings, Data(nodes[1].TabsProvider[1]));
            Assert.NotNull(cfg.SplitSettings.SplitS);
            // The L node's two tabs carry the inner corner first, then the outer corner.
            Assert.Equal(new object[] { cfg.LConnectionSettings.InnerCorner, cfg.LConnectionSettings.OuterCorner }, nodes[5].TabsProvider.Select(Data));
            // On the FConnection node the vertical list items are the same sequence as its tabs.
            Assert.Equal(nodes[7].TabsProvider, nodes[7].VerticalListViewItems);
            Assert.Same(cfg.SheatingLayoutSettings, nodes[9].Data);
            Assert.Same(cfg.CncNailingSettings, Data(nodes[9].TabsProvider[0]));
            Assert.Equal("Part CNC Nailing", Tab(nodes[9], 0).DisplayName);
            // Only the CNC node (index 9) is hidden, because the constructor left OPEN_ALL_TREE
            // false.
            Assert.Equal(new[] { true, true, true, true, true, true, true, true, true, false }, nodes.Select(n => n.IsVisible));
        }

        // The sheathing tree on a floor: floor icons, and the L, V and T nodes and the start/end
        // tabs hidden.
        [Fact]
        public void SheathingTreeOnAFloorHidesTheWallConnections()
        {
            // Set before the view model and tree are built, so the floor host shapes the icons,
            // tab counts and visibility asserted below.
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Floor;
            SheathingConfigurationVM cfg = new SheathingConfigurationVM();
            var nodes = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(cfg).TreeNodes;

            Assert.Equal(Tags, nodes.Select(n => n.TAG));
            // The sheathing tree has more tabs than the part tree. The L, V and FConnection nodes
            // carry four each, one per corner and sheathing side.
            Assert.Equal(new[] { 1, 2, 2, 2, 2, 4, 4, 4, 1, 1 }, nodes.Select(n => n.TabsProvider.Count));
            // On a floor, the two L-tagged nodes (5 and 6), TConnection (8) and the CNC node (9)
            // are hidden.
            Assert.Equal(new[] { true, true, true, true, true, false, false, true, false, false }, nodes.Select(n => n.IsVisible));
            Assert.EndsWith(@"Resources\ImagesFloorWood\Tree\LConnectionTree.png", nodes[5].ImageResourceName);
            var l = cfg.LConnectionSettings;
            // The four L tabs alternate the corner within each sheathing side: outer then inner
            // corner for the inner sheathing, then the same for the outer sheathing.
            Assert.Equal(new object[] { l.OuterCornerInnerSheatingSettings, l.InnerCornerInnerSheatingSettings, l.OuterCornerOuterSheatingSettings, l.InnerCornerOuterSheatingSettings }, nodes[5].TabsProvider.Select(Data));
            Assert.Equal("Outer Corner - Inner Sheathing", Tab(nodes[5], 0).DisplayName);
            Assert.Same(cfg.SheatingLayoutSettings.InnerSheathing, Data(nodes[2].TabsProvider[0]));
            Assert.Same(cfg.TConnectionSettings.Settings, Data(nodes[8].TabsProvider[0]));
            // On the FConnection node, the first two tabs are hidden and the last two are shown.
            Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Tab(nodes[7], i).IsVisible));
        }

        // A visibility change hides nodes and corner tabs.
        [Fact]
        public void VisibilityChangeHidesNodesAndTabs()
        {
            PartConfigurationVM cfg = new PartConfigurationVM();
            var nodes = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(cfg).TreeNodes;

            // Both flags change after the tree is built. The asserts show that the tree follows
            // later changes to VisibilitySettings.
            cfg.VisibilitySettings.IsOpeningVisible = false;
            cfg.VisibilitySettings.IsLConnectionOuterCornerVisible = false;

            // The Opening node (index 4) goes hidden.
            Assert.False(nodes[4].IsVisible);
            Assert.True(nodes[5].IsVisible);
            // Hiding one corner hides only that tab: the outer corner tab (index 1) is hidden
            // while the L node itself stays visible.
            Assert.Equal(new[] { true, false }, new[] { Tab(nodes[5], 0).IsVisible, Tab(nodes[5], 1).IsVisible });
        }

        // A sheathing side switched off hides its tabs; on a floor the settings never show the
        // L node.
        [Fact]
        public void SheathingSideSwitchedOffHidesItsTabs()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Floor;
            SheathingConfigurationVM cfg = new SheathingConfigurationVM();
            var nodes = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(cfg).TreeNodes;

            // Switching off the inner sheathing side after the tree is built hides that side's
            // tabs across nodes.
            cfg.VisibilitySettings.IsInnerSheathingVisible = false;

            // On the SheathingLayout node, the inner sheathing tab (0) hides and the outer one (1)
            // stays shown.
            Assert.Equal(new[] { false, true }, new[] { Tab(nodes[1], 0).IsVisible, Tab(nodes[1], 1).IsVisible });
            // On the L node, the two inner sheathing tabs (0 and 1) hide. The outer ones stay
            // shown even though the node is hidden.
            Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Tab(nodes[5], i).IsVisible));
            // The L node stays hidden on a floor whatever the sheathing flags are.
            Assert.False(nodes[5].IsVisible);
        }

        // A property change of the configuration reaches the tabs' RefreshTabImages, which
        // brings a tab back to its default illustration.
        [Fact]
        public void PropertyChangeRefreshesTabImages()
        {
            SheathingConfigurationVM cfg = new SheathingConfigurationVM();
            var nodes = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(cfg).TreeNodes;
            // First tab of the V node (index 6). Its image is captured before it is overwritten.
            MouseMoveChangeImageTabBase vTab = Tab(nodes[6], 0);
            string image = vTab.TabInnerImage;
            vTab.TabInnerImage = "hover.png";

            // IsTConnectionVisible is used only to raise a property change on the configuration.
            // Any change reaches RefreshTabImages.
            cfg.VisibilitySettings.IsTConnectionVisible = false;

            Assert.EndsWith(@"Tabs\V\Outer-Corner-Inner-Sheating\LConnectionTree_Tab1_2D.png", image);
            // The hover image set above is replaced by the default captured in image.
            Assert.Equal(image, vTab.TabInnerImage);
        }

        // The wall tree's captions come from the host and the translations; on a roof host the
        // framing node takes the roof caption.
        [Fact]
        public void WallTreeTakesItsCaptionsFromTheHost()
        {
            // Constructed with an explicit WallFrame host, so GLOBAL_STATE does not decide these
            // captions.
            TreeNodesInfoVM info = new TreeNodesInfoVM(FrameHostType.WallFrame);
            Assert.Equal(new[] { "Wall Framing", "L Connection", "Free End Connection" }, new[] { info.WallFraming.DisplayName, info.LConnection.DisplayName, info.FConnection.DisplayName });
            // Door framing shows on a wall frame; on floor and roof trees it is hidden.
            Assert.True(info.DoorFraming.IsVisible);

            // The parameterless constructor takes its host from GLOBAL_STATE, so a Roof host gives
            // the framing node the roof caption.
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Roof;
            Assert.Equal("Rafters and Plates", new TreeNodesInfoVM().WallFraming.DisplayName);
        }

        // Floor and roof trees prefix their preview keys and icon folders and hide the wall
        // connections; steel ends with "Bridging" on both noggings.
        [Theory]
        [InlineData(FrameHostType.FloorFrame, "Floor")]
        [InlineData(FrameHostType.RoofFrame, "Roof")]
        public void FloorAndRoofTreesHaveTheirOwnKeysAndIcons(FrameHostType ft, string prefix)
        {
            // Steel is the material passed in, and it gives the "Bridging" key on both nogging
            // nodes.
            TreeNodesInfoVM info = new TreeNodesInfoVM(ft, StructuralMaterialType.Steel);

            Assert.Equal(ft, info.Ft);
            // The opening-frame and common-settings preview keys take the host prefix. For
            // FloorFrame these are "FloorOpeningFrame" and "FloorWallFrame". The nogging keys
            // depend on the material only.
            Assert.Equal(new[] { prefix + "OpeningFrame", prefix + "WallFrame", "Bridging", "Bridging" },
                new[] { info.OpeningFraming.PreviewResourceImage, info.CommonSettings.PreviewResourceImage, info.Nogging.PreviewResourceImage, info.Nogging2.PreviewResourceImage });
            // The icon folder is the host enum's name ("FloorFrame" or "RoofFrame") followed by
            // \Noging.png.
            Assert.EndsWith(ft + @"\Noging.png", info.Nogging.ResourceImage);
            Assert.Equal("Rim Board", info.Ridge.DisplayName);
            // Door framing and the L connection are both hidden on floor and roof hosts.
            Assert.False(info.DoorFraming.IsVisible || info.LConnection.IsVisible);
        }

        // The log, siding, vertical siding and batten trees build on each other.
        [Fact]
        public void LogSidingAndBattenTrees()
        {
            TreeNodesInfoVM log = TreeNodesInfoVM.GetLogInfo(FrameHostType.WallFrame);
            // Comparing one tuple checks the configuration type, the nogging caption and the brace
            // visibility together, and a failure shows all three.
            Assert.Equal((WoodLog, "Wood Log", false), (log.Ct, log.Nogging.DisplayName, log.Brace.IsVisible));

            TreeNodesInfoVM flooring = TreeNodesInfoVM.GetSidingInfo(FrameHostType.FloorFrame);
            // Siding on a floor frame becomes "Transverse Flooring": cut openings shown, details
            // on stud hidden.
            Assert.Equal((Siding, "Transverse Flooring", true, false), (flooring.Ct, flooring.Nogging.DisplayName, flooring.CutOpenings.IsVisible, flooring.DetailsOnStud.IsVisible));
            Assert.Contains(@"\Floor_Flooring\Wall_Framing.png", flooring.WallFraming.ResourceImage);

            TreeNodesInfoVM vertical = TreeNodesInfoVM.GetVerticalSidingInfo(FrameHostType.WallFrame);
            Assert.Equal((VerticalSiding, "VerticalSidingOpeningFrame"), (vertical.Ct, vertical.OpeningFraming.PreviewResourceImage));

            TreeNodesInfoVM batten = TreeNodesInfoVM.GetBattenInfo(FrameHostType.WallFrame);
            // For battens, the horizontal nogging is captioned "Horizontal Nailer" and the
            // vertical one "Vertical Nogging".
            Assert.Equal((Batting, "Horizontal Nailer", "Vertical Nogging"), (batten.Ct, batten.Nogging.DisplayName, batten.VerticalNogging.DisplayName));
        }

        // The concrete tool hides the nailers' horizontal nogging unless the whole tree is open.
        [Theory]
        [InlineData("CONCRETE", false, false)]
        [InlineData("CONCRETE", true, true)]
        [InlineData("CLT", false, true)]
        public void ConcreteToolHidesHorizontalNogging(string subProduct, bool openAllTree, bool visible)
        {
            // Of the three cases, only "CONCRETE" with the tree not forced open hides the nailers'
            // horizontal nogging. "CLT" shows it either way.
            ConfigAppDomain.SetValue(SubProduct, subProduct);
            GLOBAL_SETTINGS.OPEN_ALL_TREE = openAllTree;

            Assert.Equal(visible, TreeNodesInfoVM.GetNailerInfo(FrameHostType.WallFrame, Wood).Nogging.IsVisible);
        }

        // SetTo shares the nodes with another tree info, and pushes caption, icon and visibility
        // onto the tree tabs by tag (visibility stays as it is with the open-all-tree setting).
        [Fact]
        public void SetToSharesNodesAndFillsTheTreeTabs()
        {
            // GetFloorInfo gives a FloorFrame info, as the Ft check on the target shows after
            // SetTo.
            TreeNodesInfoVM floor = TreeNodesInfoVM.GetFloorInfo();
            TreeNodesInfoVM target = new TreeNodesInfoVM();
            floor.SetTo(target);
            // Assert.Same shows that SetTo hands over the same node objects, so later changes on
            // one info show on the other.
            Assert.Same(floor.Ridge, target.Ridge);
            Assert.Equal(FrameHostType.FloorFrame, target.Ft);

            // Tabs matched by tag; their tab lists are null because only caption, icon and
            // visibility are filled here.
            NameIRuleParameterProviderExtended door = new NameIRuleParameterProviderExtended("DoorFraming", null);
            NameIRuleParameterProviderExtended holes = new NameIRuleParameterProviderExtended("VerHoleElements", null);
            // The collection overload of SetTo is non-public, so reflection selects it by its
            // exact parameter type. If that signature changes, GetMethod returns null and Invoke
            // throws NullReferenceException.
            MethodInfo setTo = typeof(TreeNodesInfoVM).GetMethod("SetTo", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ObservableCollectionEx<NameIRuleParameterProviderExtended>) }, null);
            setTo.Invoke(floor, new object[] { new ObservableCollectionEx<NameIRuleParameterProviderExtended> { door, holes } });
            // The floor info hides door framing, so the door entry takes the floor node's caption
            // and icon with IsVisible false.
            Assert.Equal(("Door Framing", floor.DoorFraming.ResourceImage, false), (door.Name, door.ImageResourceName, door.IsVisible));
            Assert.Equal("Service Holes Along Joists", holes.Name);

            // With the whole tree open, SetTo keeps the IsVisible value that is already there. The
            // true set just before survives even though the floor hides door framing.
            GLOBAL_SETTINGS.OPEN_ALL_TREE = true;
            door.IsVisible = true;
            setTo.Invoke(floor, new object[] { new ObservableCollectionEx<NameIRuleParameterProviderExtended> { door } });
            Assert.True(door.IsVisible);
        }

        // Rule tabs are named by stud type and material, noggings get their numbers, nested
        // opening tabs are renamed one level deep, and custom or skipped tabs keep their names.
        [Fact]
        public void SetTabNamesNamesTheRuleTabs()
        {
            // Nested inside the opening's rule parameters. SetTabNames renames it ("King Studs"),
            // so renaming reaches one level down.
            RuleParameterExtendedProvider nested = new RuleParameterExtendedProvider("X", "Group", StudType.KingStud);
            DoubleTabOpeningRuleParameterProviderBase opening = new DoubleTabOpeningRuleParameterProviderBase("Opening", "Openings", StudType.HeaderStud);
            opening.RuleParameters.Add(new RuleParameter(new ObservableCollectionEx<IRuleParameterExtendedProvider> { nested }));
            var tabs = new ObservableCollectionEx<IRuleParameterExtendedProvider>
            {
                opening,
                new RuleParameterExtendedProvider("Top", "Plates", StudType.TopStud),
                new NoggingInfoVM("Nogging", "Noggings", StudType.NoggingStud, 2),
                new NoggingRuleParameterProvider.NoggingBlockVm("Block", "Blocks", StudType.NoggingStud, 0),
                new RuleParameterExtendedProvider("Y", "Own Name", StudType.INVALID),
                new RuleParameterExtendedProvider("CustomHeaderSill", "Custom", StudType.SillStud),
            };
            // Placed under the DetailsOnStud tag, where it keeps "Keep" although its KingStud type
            // would otherwise give "King Studs".
            RuleParameterExtendedProvider skipped = new RuleParameterExtendedProvider("Z", "Keep", StudType.KingStud);

            // Steel material is what turns the names into "Track" and "Bridging" wording.
            new TreeNodesInfoVM(FrameHostType.WallFrame).SetTabNames(new ObservableCollectionEx<NameIRuleParameterProviderExtended>
            {
                new NameIRuleParameterProviderExtended("WallFraming", tabs),
                new NameIRuleParameterProviderExtended("DetailsOnStud", new ObservableCollectionEx<IRuleParameterExtendedProvider> { skipped }),
            }, StructuralMaterialType.Steel);

            Assert.Equal(new[] { "Header", "Top Track", "Bridging III", "Bridging 1", "Own Name", "Custom" }, tabs.Select(t => t.DisplayName));
            Assert.Equal(("King Studs", "Keep"), (nested.DisplayName, skipped.DisplayName));
        }

        // The preview key from the configuration prefix, the tab and the stud type.
        [Theory]
        [InlineData(Batting, FrameHostType.WallFrame, "DoorFraming", StudType.KingStud, "BattenDoorFraming_King_Studs")]
        [InlineData(Wood, FrameHostType.FloorFrame, "WindowFraming", StudType.SillStud, "FloorWindowFraming_Sill")]
        [InlineData(Wood, FrameHostType.WallFrame, "DoorFraming", StudType.BottomCripleStud, "DoorFraming")]
        [InlineData(Siding, FrameHostType.WallFrame, "Bottom_Plate_Cut", StudType.BottomStud, "LogWallFraming_Bottom_Plate_Cut")]
        [InlineData(VerticalSiding, FrameHostType.WallFrame, "Bridging", StudType.NoggingStud, "VerticalSidingBridging")]
        [InlineData(Wood, FrameHostType.WallFrame, "CommonSettings", StudType.KingStud, "OpeningFrame")]
        public void GetPreviewImageGivesTheKey(ConfigurationType ct, FrameHostType ft, string tag, StudType studType, string key)
        {
            // Worked keys from the cases. Batten, DoorFraming and KingStud give
            // "BattenDoorFraming_King_Studs". A wood floor prefixes "Floor" and adds "_Sill".
            // BottomCripleStud adds no suffix. Siding on a wall uses the "LogWall" prefix.
            // VerticalSiding prefixes its own name. CommonSettings for wood on a wall gives
            // "OpeningFrame".
            Assert.Equal(key, new TreeNodesInfoVM { Ct = ct, Ft = ft }.GetPreviewImage(tag, studType));
        }

        // Front stays on and locked while side or back is on.
        [Fact]
        public void VisibilityVmKeepsFrontOnWhileSideOrBackIs()
        {
            // Starts with Front and Side off, so only Back decides below.
            VisibilityVM vm = new VisibilityVM { Front = false, Side = false };
            // The test wires the view model's SettingsChangeed handler to its own PropertyChanged
            // event, so that setting Back runs it.
            vm.PropertyChanged += vm.SettingsChangeed;

            vm.Back = true;
            // Turning Back on forces Front on and makes it read-only.
            Assert.True(vm.Front && vm.IsMainGeomentryFrontReadOnly);

            vm.Back = false;
            // With Back and Side both off, Front is no longer locked. Its value is not checked
            // here.
            Assert.False(vm.IsMainGeomentryFrontReadOnly);
        }

        // The tab builders: the image tab builder overwrites what the tab's constructor set; the
        // add/remove tab calls its actions. (SheathingTrimmingTreeNodeBuilder holds the WPF window
        // and cannot load under Mono.)
        [Fact]
        public void TabBuildersBuildTabsFromTheirSettings()
        {
            object data = new object();
            // The builder replaces what CncNailingTab's constructor set with the tag, caption,
            // base image and data given here.
            CncNailingTab cnc = new TreeConfigTabBuilder<CncNailingTab>().SetTagName("T").SetDisplayName("D").SetBaseImageName("Img").SetDataContext(data).Build();
            // GroupBoxDisplayName was not set, so it stays null.
            Assert.Equal(("T", "D", null, data), (cnc.TAG, cnc.DisplayName, cnc.GroupBoxDisplayName, cnc.Data));
            // The base image name "Img" becomes Tabs\CNC\Img_2D.png.
            Assert.EndsWith(@"Tabs\CNC\Img_2D.png", cnc.TabInnerImage);

            TreeViewTabProviderWithAddRemove added = null;
            TreeViewTabProviderWithAddRemove tab = AddRemoveConfigurationTabBuilder.InitNew().SetTagName("A")
                .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(t => added = t, true)).Build();
            // The add command passes the tab itself to the add action.
            tab.AddTabCommand.Execute(null);
            Assert.Same(tab, added);
            // With only an add action given, the remove command reports that it cannot execute.
            Assert.False(tab.RemoveTabCommand.CanExecute(null));
            // No base image was set, so the tab shows the siding nailing image.
            Assert.EndsWith(@"CNC\SidingNailing_Tab_2D.png", tab.TabInnerImage);
        }

        // The framing and layer parameters and the mark are written on the element; the wood
        // grade only when asked.
        [Theory]
        [InlineData(false, "old")]
        [InlineData(true, "C24")]
        public void MarkParametersWithFramingLayerWritesItsParameters(bool applyFmWoodGrade, string woodGrade)
        {
            // One wall with id 5 whose Framing, Framing Layer and FM Wood Grade parameters all
            // start as "old", so an unchanged parameter can be detected.
            var uiApp = TestModel.Open("wall 5 start=0,0,0 end=10,0,0 Height=10 Framing=old \"Framing Layer\"=old \"FM Wood Grade\"=old");
            Element member = uiApp.Get<Wall>(5);
            // Revit only allows parameter writes inside a started transaction.
            using (Transaction t = new Transaction(uiApp.Doc(), "Mark"))
            {
                t.Start();
                // The second argument decides whether FmWoodGrade is written. With false, the wood
                // grade stays "old".
                new MarkParametersWithFramingLayer { Framing = "Wall A", FramingLayer = "Studs", Mark = "S1", FmWoodGrade = "C24" }.Apply(member, applyFmWoodGrade);
                t.Commit();
            }

            Assert.Equal(new[] { "Wall A", "Studs", "S1", woodGrade }, new[] { "Framing", "Framing Layer", "Mark", "FM Wood Grade" }.Select(p => member.LookupParameter(p).AsString()));
        }

        // The data classes' rules: the "none" configuration, types matched without their size,
        // translated view positions.
        [Fact]
        public void DataClassRules()
        {
            FrameConfigurationBase none = FrameConfigurationBase.GetNone();
            // The none configuration is identified by Guid "-1" and the NONE configuration type,
            // with an undefined material.
            Assert.Equal(("<None>", "-1", NONE, StructuralMaterialType.Undefined), (none.DisplayName, none.Guid, none.Ct, none.StrMaterialType));

            var original = new OriginalTypeInfoNotFoundInCurrentProject("Stud", "2x6", "u1", 0.5, 1);
            // Family, type name and UID match while the widths differ (0.5 against 2), and the
            // types still count as equal.
            Assert.True(original.IsEqaulTo(new CommonTypeInfoBase { TypeFamilyName = "Stud", TypeName = "2x6", TypeUID = "u1", Width = 2 }));
            // A different type name with the same family and UID does not match.
            Assert.False(original.IsEqaulTo(new CommonTypeInfoBase { TypeFamilyName = "Stud", TypeName = "2x4", TypeUID = "u1" }));

            // The position enum becomes the translated name "Sides".
            Assert.Equal("Sides", new DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides }.Name);
        }
    }
}
