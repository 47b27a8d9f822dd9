/*
 * Builds the navigation tree for a window that edits either a part configuration or a sheathing
 * configuration. Each tree node groups one or more tabs, and every node and tab is bound through
 * Data to a settings object held by the edited configuration. The constructor stores the
 * configuration and subscribes to its property changes when it implements INotifyPropertyChanged.
 * It then builds the tree once, and the runtime type of the configuration decides which builder
 * runs. Each builder hooks the configuration's VisibilityChanged event, so nodes and tabs are
 * later shown or hidden from its visibility settings, combined with a gate fixed at build time. On
 * every property change, SettingsChanged calls a RefreshTabImages method found by reflection on
 * the tabs that have one.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using JalleZa.CollectionExtensions;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using JalleZa.Repository.Configuration;
using JalleZa.Utilities.ErrorLogUtils;
using JalleZa.Wpf.Extensions.ObservableCollections;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;
using Ac.Mui;


namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

/// <summary>
/// Generic over the configuration type: T must be a reference type with a parameterless constructor
/// implementing both configuration interfaces. Only PartConfigurationVM and
/// SheathingConfigurationVM instances produce tree nodes or image refreshes in this class.
/// </summary>
public class PartOrSheathingConfigurationTreeWindowVM<T> : TreeWindowVM where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
{
    /// <summary>
    /// Konstruktor VM komponenty
    /// </summary>
    /// <param name="effectiveConfigurationVm">VM nebo objekt VM, kter? se m? v dan?m okn? m?nit</param>
    public PartOrSheathingConfigurationTreeWindowVM(T effectiveConfigurationVm = null) : base(effectiveConfigurationVm)
    {
        // The same instance is read by InitTabs to pick the builder and is passed as the argument
        // to every RefreshTabImages call.
        this.EffectiveConfigurationVm = effectiveConfigurationVm;
        // Subscription happens before InitTabs, so a PropertyChanged raised while the tree is
        // being built reaches SettingsChanged, which then sees only the nodes added so far. With a
        // null configuration the pattern does not match and nothing is subscribed.
        if (this.EffectiveConfigurationVm is INotifyPropertyChanged vm)
        {
            vm.PropertyChanged += this.SettingsChanged;
        }

        // Nothing in this class rebuilds the tree afterwards; later changes only toggle IsVisible
        // and refresh tab images.
        InitTabs();
    }

    /// <summary>
    /// VM objekt,kter? se m? v dan?m okn? m?nit
    /// </summary>
    public T EffectiveConfigurationVm { get; }


    /// <summary>
    /// Tree icon folder for part-configuration nodes, recomputed from global state on each read.
    /// Non-wall hosts use the floor folders and wall hosts the plain ones, and the steel tool picks
    /// the metal variant. Example: a wall host with the steel tool gives ImagesM\Tree\, while a
    /// floor host without it gives ImagesFloorWood\Tree\. The path ends in a backslash, so callers
    /// append only a file name.
    /// </summary>
    private static string TreeImagesBasePathPartConf => GLOBAL_STATE.FRAME_HOST_TYPE != RHOST_TYPE.Wall
        ? GLOBAL_STATE.IsSteelTool()
            ? @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesFloorMetal\Tree\"
            : @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesFloorWood\Tree\"
        : GLOBAL_STATE.IsSteelTool()
            ? @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\ImagesM\Tree\"
            : @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tree\";


    /// <summary>
    /// Same four-way choice as TreeImagesBasePathPartConf, but under the sheathing resource folders
    /// without the NonSheathingParts segment; only InitTabsSheathingConfiguration reads it.
    /// </summary>
    private static string TreeImagesBasePathSheathingConf => GLOBAL_STATE.FRAME_HOST_TYPE != RHOST_TYPE.Wall
        ? GLOBAL_STATE.IsSteelTool()
            ? @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\ImagesFloorMetal\Tree\"
            : @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\ImagesFloorWood\Tree\"
        : GLOBAL_STATE.IsSteelTool()
            ? @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\ImagesM\Tree\"
            : @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tree\";
    /// <summary>
    /// Initializace okn?
    /// </summary>
    private void InitTabs()
    {
        // Gate for the L, V and T connection nodes and the start/end connection tabs. It is
        // captured by the VisibilityChanged handlers and ANDed with their flags, so once it is
        // false those items stay hidden whatever the configuration reports.
        bool isVisibleTreeOrTab = true;

        try
        {
            // Example: a floor host with OPEN_ALL_TREE off gives false; a wall host gives true
            // regardless of OPEN_ALL_TREE.
            if (GLOBAL_STATE.FRAME_HOST_TYPE != RHOST_TYPE.Wall && !GLOBAL_SETTINGS.OPEN_ALL_TREE)
                isVisibleTreeOrTab = false;

            // Dispatch on runtime type; any other configuration type, or null, matches no case and
            // this class adds no nodes.
            switch (EffectiveConfigurationVm)
            {
                case PartConfigurationVM partConfigurationVm:
                    InitTabsPartConfiguration(partConfigurationVm, isVisibleTreeOrTab);
                    break;
                case SheathingConfigurationVM sheathingConfigVm:
                    InitTabsSheathingConfiguration(sheathingConfigVm, isVisibleTreeOrTab);
                    break;
            }

            // Runs the refresh once with null arguments so tab images match the initial
            // configuration; SettingsChanged reads neither sender nor e.
            SettingsChanged(null, null);
        }
        catch (Exception e)
        {
            // Any exception during building is logged and not rethrown, so construction still
            // completes, possibly with only the nodes added before the failure.
            ErrorLogger.LogError(e);
        }
    }

    /// <summary>
    /// Adds the part-configuration nodes in this order: dimensions, layout, division profile, mark,
    /// opening, L, V, free end, T and CNC nailing, then wires their visibility to
    /// partConfigurationVm.VisibilityChanged. Each generic image tab is built from a key, a
    /// caption, a pack URI image folder and a second key. Node and tab Data point at the same
    /// settings objects the configuration holds, so edits through either act on one object.
    /// </summary>
    private void InitTabsPartConfiguration(PartConfigurationVM partConfigurationVm, bool isVisibleTreeOrTab)
    {
        #region init Bool - QuestionPopup
        // Runs before any tab or node is bound to the configuration's settings.
        partConfigurationVm.InitDisplayAttributes();
        #endregion

        #region Init Dimensions

        // Tab image folders are fixed pack URIs under the NonSheathingParts resources; only the
        // tree icons vary with host type and steel tool.
        var sheathingTabProvider = new GenericMouseMoveChangeImageTabProviderBase("SheathingDimensionsTree_Tab1",
            Localization.GetString("globalCaptionPartDimensions"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheatingDimensions\",
            "SheathingDimensionsTree_Tab1")
        {
            Data = partConfigurationVm.SheatingDimensionSettings
        };

        // The caption is fetched again for the node, using the same resource key as the tab.
        var dimensionString = Localization.GetString("globalCaptionPartDimensions");

        // A node takes its caption, its tab collection and a key string; its icon and Data are
        // assigned afterwards.
        var sheathingDimensions = new TreeViewNodeProvider(dimensionString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingTabProvider }, "SheatingDimensions");
        sheathingDimensions.ImageResourceName = TreeImagesBasePathPartConf + "SheathingDimensionsTree.png";
        sheathingDimensions.Data = partConfigurationVm.SheatingDimensionSettings;
        // Each node is added to TreeNodes as soon as it is complete, so the add order in this
        // method is the order of the part nodes in TreeNodes.
        this.TreeNodes.Add(sheathingDimensions);
        #endregion

        #region Init SHeathings
        // The layout node carries two tabs, this image tab and the split-settings tab.
        var sheathingLayoutTabProvider = new GenericMouseMoveChangeImageTabProviderBase("SheathingLayoutTabSingleLayer",
            FramingLocalizationUtils.GetString("globalCaptionPartLayout"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheathingLayout\", "Sheathing_LayoutTree_Tab1")
        {
            Data = partConfigurationVm.SheatingLayoutSettings
        };

        var layoutSplit = new SplitSettingsTabProvider();

        // A missing SplitS is replaced by a fresh default before binding, so the split tab never
        // receives null split settings; this writes into the configuration itself.
        if (partConfigurationVm.SplitSettings.SplitS == null)
            partConfigurationVm.SplitSettings.SplitS = new SplitExtentions.SplitSettings();
        layoutSplit.Data = partConfigurationVm.SplitSettings;

        var layoutString = Localization.GetString("globalCaptionPartLayout");

        // The node's Data is the layout settings, while the split tab's Data is SplitSettings.
        var sheathingsNode = new TreeViewNodeProvider(layoutString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingLayoutTabProvider, layoutSplit }, "SheathingLayout");
        sheathingsNode.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
        sheathingsNode.Data = partConfigurationVm.SheatingLayoutSettings;
        this.TreeNodes.Add(sheathingsNode);
        #endregion

        #region Init DivisionProfile
        // The division profile tab and node reuse SheatingLayoutSettings as Data, so they edit the
        // same object as the layout node.
        var divisonProfileTabProvider = new GenericMouseMoveChangeImageTabProviderBase("DivisionProfileSingleLayerTab",
            FramingLocalizationUtils.GetString("globalCaptionPartLayout"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\SheathingLayout\", "Sheathing_LayoutTree_Tab1")
        {
            Data = partConfigurationVm.SheatingLayoutSettings
        };
        var divisionProfileString = Localization.GetString("globalCaptionDivisionProfile");

        var divisionProfileNode = new TreeViewNodeProvider(divisionProfileString, new ObservableCollectionEx<ITreeViewTabProvider> { divisonProfileTabProvider }, "DivisionProfile");
        divisionProfileNode.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
        divisionProfileNode.Data = partConfigurationVm.SheatingLayoutSettings;
        this.TreeNodes.Add(divisionProfileNode);

        #endregion


        #region Init Mark

        // The mark tab and node share SheatingMarkSettings.
        var markSheathingTabProvider = new GenericMouseMoveChangeImageTabProviderBase("SheatingMarkTabSingleLayer",
            FramingLocalizationUtils.GetString("globalCaptionSheathingMark"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\Mark\", "Sheathing_MarkTree_Tab1") { Data = partConfigurationVm.SheatingMarkSettings };

        var markString = Localization.GetString("globalCaptionSheathingMark");

        var markNode = new TreeViewNodeProvider(markString, new ObservableCollectionEx<ITreeViewTabProvider> { markSheathingTabProvider }, "SheathingMark");
        markNode.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
        markNode.Data = partConfigurationVm.SheatingMarkSettings;
        this.TreeNodes.Add(markNode);
        #endregion


        #region Init Opening
        // The opening tab and node share OpeningsSettings.
        var openingTabProvider = new GenericMouseMoveChangeImageTabProviderBase("AdditionalOpeningOffsetTabTabSingleLayer",
                FramingLocalizationUtils.GetString("globalCaptionOpening"),
                @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\Opening\",
                "Sheathing_OpeningTree_Tab1")
        {
            Data = partConfigurationVm.OpeningsSettings
        };

        var openingString = Localization.GetString("globalCaptionOpening");

        var openingNode = new TreeViewNodeProvider(openingString, new ObservableCollectionEx<ITreeViewTabProvider> { openingTabProvider }, "Opening");
        openingNode.ImageResourceName = TreeImagesBasePathPartConf + "OpeningTree.png";
        openingNode.Data = partConfigurationVm.OpeningsSettings;
        this.TreeNodes.Add(openingNode);

        #endregion


        #region Init PartConfiguration

        #region 1 -Horni deska - L Connection

        // L connection gets one tab per corner, each bound to that corner's settings, while the
        // node binds the whole LConnectionSettings.
        var lConnectionTabProviderOuterCorner = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionOuterCorner"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\L\Outer-Corner-Inner-Sheating\",
            "LConnectionTree_Tab1")
        {
            Data = partConfigurationVm.LConnectionSettings.OuterCorner
        };

        var lConnectionTabProviderInnerCorner = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionInnerInnerCorner"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\L\Inner-Corner-Inner-Sheating\",
            "LConnectionTree_Tab2")
        {
            Data = partConfigurationVm.LConnectionSettings.InnerCorner
        };

        var lConnectionString = Localization.GetString("globalCaptionLConnection");

        // Tabs are listed inner corner first, then outer corner; the collection order is the tab
        // order the node holds.
        var lConnectionNode = new TreeViewNodeProvider(lConnectionString, new ObservableCollectionEx<ITreeViewTabProvider>
            { lConnectionTabProviderInnerCorner, lConnectionTabProviderOuterCorner }, "LOutterCornerInner")
        {
            // IsVisible starts at the gate, so on a non-wall host without OPEN_ALL_TREE the node
            // is hidden from the start.
            ImageResourceName = TreeImagesBasePathPartConf + "LConnectionTree.png",
            Data = partConfigurationVm.LConnectionSettings,
            IsVisible = isVisibleTreeOrTab
        };
        this.TreeNodes.Add(lConnectionNode);

        #endregion

        #region 2 -Horni deska - V Connection

        // The V connection mirrors the L block, using the V image folders and VConnectionSettings.
        var vConnectionTabProviderOuterCorner = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionOuterCorner"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\V\Outer-Corner-Inner-Sheating\",
            "LConnectionTree_Tab1")
        {
            Data = partConfigurationVm.VConnectionSettings.OuterCorner
        };

        var vConnectionTabProviderInnerCorner = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionInnerInnerCorner"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\V\Inner-Corner-Inner-Sheating\",
            "LConnectionTree_Tab2")
        {
            Data = partConfigurationVm.VConnectionSettings.InnerCorner
        };

        var vConnectionString = Localization.GetString("globalCaptionVConnectionTree");

        var vConnectionNode = new TreeViewNodeProvider(vConnectionString, new ObservableCollectionEx<ITreeViewTabProvider> { vConnectionTabProviderInnerCorner, vConnectionTabProviderOuterCorner }, "LOutterCornerInner")
        {
            ImageResourceName = TreeImagesBasePathPartConf + "VConnectionTree.png",
            Data = partConfigurationVm.VConnectionSettings,
            IsVisible = isVisibleTreeOrTab
        };
        this.TreeNodes.Add(vConnectionNode);

        #endregion


        #region 3 -Horni deska Ukoncovaci na konci/zacatku FreeEndConnection

        // The start/end connection tab starts gated by isVisibleTreeOrTab; the two free-end tabs
        // below start with their default visibility.
        var freeEndConnectionInnerTabProvider = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionStartEndConnection"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Start-End-Connection-Inner\",
            "EndConnectionTree_Tab1")
        {
            Data = partConfigurationVm.FreeEndConnectionSettings.StartEndConnectionSheatingSettings,
            IsVisible = isVisibleTreeOrTab
        };

        // Free start and free end bind to separate settings objects of FreeEndConnectionSettings
        // and use a different first key from the connection tabs.
        var totallyFreeStartTabProvider = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSingleSettingsTabSingleLayer",
            FramingLocalizationUtils.GetString("globalCaptionFreeEndStart"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Free-End-Outer-Inner\",
            "EndConnectionTree_Tab3")
        {
            Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings,
        };


        var totallyFreeEndTabProvider = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSingleSettingsTabSingleLayer",
            Localization.GetString("globalCaptionFreeEndEnd"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\EndConnection\Free-End-End-Outer-Inner\",
            "EndConnectionTree_Tab4")
        {
            Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings,
        };


        var freeEndConnectionString = Localization.GetString("globalCaptionFreeEndConnection");

        // The free-end node itself is not gated and keeps its default visibility; only its
        // start/end tab carries the gate.
        var freeConnectionNode = new TreeViewNodeProvider(freeEndConnectionString, new ObservableCollectionEx<ITreeViewTabProvider>
            { freeEndConnectionInnerTabProvider, totallyFreeStartTabProvider, totallyFreeEndTabProvider }, "FConnection")
        {
            ImageResourceName = TreeImagesBasePathPartConf + "EndConnectionTree.png",
            Data = partConfigurationVm.FreeEndConnectionSettings
        };
        this.TreeNodes.Add(freeConnectionNode);

        #endregion


        #region 4 -Horni deska T Connection

        // The T connection node has a single tab bound to TConnectionSettings and is gated like L
        // and V.
        var tConnectionTabProvider = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTabSingleLayer",
            Localization.GetString("globalCaptionTConnection"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\NonSheathingParts\Images\Tabs\T\", "TConnectionTree_Tab1")
        {
            Data = partConfigurationVm.TConnectionSettings
        };

        var tConnectionString = Localization.GetString("globalCaptionTConnection");

        var tConnectionNode = new TreeViewNodeProvider(tConnectionString, new ObservableCollectionEx<ITreeViewTabProvider> { tConnectionTabProvider }, "TConnection")
        {
            ImageResourceName = TreeImagesBasePathPartConf + "TConnectionTree.png",
            Data = partConfigurationVm.TConnectionSettings,
            IsVisible = isVisibleTreeOrTab
        };
        this.TreeNodes.Add(tConnectionNode);


        #endregion

        #region 5 - Sheating CNC Nailing
        // CNC nailing uses its own tab type; its caption is set explicitly and it is bound to
        // CncNailingSettings.
        var sheathingCncNailingTabProvider = new CncNailingTab();
        sheathingCncNailingTabProvider.DisplayName = Localization.GetString("globalCaptionPartCncNailing");
        sheathingCncNailingTabProvider.Data = partConfigurationVm.CncNailingSettings;

        var sheathingCNCString = Localization.GetString("globalCaptionPartCncNailing");

        var sheathingCncNode = new TreeViewNodeProvider(sheathingCNCString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingCncNailingTabProvider }, "SheathingCncNailing");
        sheathingCncNode.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
        sheathingCncNode.Data = partConfigurationVm.SheatingLayoutSettings;
        // Shown only when OPEN_ALL_TREE is on; the VisibilityChanged handler below never touches
        // this node, so this value stays.
        sheathingCncNode.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
        this.TreeNodes.Add(sheathingCncNode);

        #endregion

        #endregion

        // Called once on every node in TreeNodes after all nodes are added, including any nodes
        // TreeNodes held before this method ran.
        this.TreeNodes.ForEachExt(x => x.SetVerticalListViewItems());

        // The anonymous handler captures the local nodes and tabs, so every later
        // VisibilityChanged sets them directly from args.VisibilitySettings.
        partConfigurationVm.VisibilityChanged +=
            delegate (object sender, PartConfigurationVM.VisibilityChangedEventArgs args)
            {
                var visibilitySettings = args.VisibilitySettings;
                sheathingDimensions.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                sheathingsNode.IsVisible = visibilitySettings.IsSheathingLayoutVisible;
                divisionProfileNode.IsVisible = visibilitySettings.IsDivisionProfileVisible;
                markNode.IsVisible = visibilitySettings.IsMarkSettingsVisible;
                openingNode.IsVisible = visibilitySettings.IsOpeningVisible;
                // Gated nodes combine the build-time gate with the flag. Example: on a wall host
                // (gate true), IsLConnectionVisible false hides the node. On a floor host without
                // OPEN_ALL_TREE, the node stays hidden even when the flag is true.
                lConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsLConnectionVisible;
                // Corner tabs follow only their own flags, so a tab can be marked visible inside a
                // hidden node.
                lConnectionTabProviderOuterCorner.IsVisible =
                    visibilitySettings.IsLConnectionOuterCornerVisible;
                lConnectionTabProviderInnerCorner.IsVisible =
                    visibilitySettings.IsLConnectionInnerCornerVisible;
                vConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsVConnectionVisible;
                vConnectionTabProviderOuterCorner.IsVisible =
                    visibilitySettings.IsVConnectionOuterCornerVisible;
                vConnectionTabProviderInnerCorner.IsVisible =
                    visibilitySettings.IsVConnectionInnerCornerVisible;
                tConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsTConnectionVisible;
                // The free-end node ignores the gate, but its start/end tab keeps it.
                freeConnectionNode.IsVisible = visibilitySettings.IsEndConnectionVisible;
                freeEndConnectionInnerTabProvider.IsVisible =
                    isVisibleTreeOrTab && visibilitySettings.IsStartEndConnectionVisible;
                totallyFreeStartTabProvider.IsVisible =
                    visibilitySettings.IsFreeStartConnectionVisible;
                totallyFreeEndTabProvider.IsVisible =
                    visibilitySettings.IsFreeEndConnectionVisible;
            };

    }

    /// <summary>
    /// Initializace karet sheatingConfigVm pro kontrolu z?kladn?ch nastaven?
    /// </summary>
    /// <param name="sheathingConfigVm">VM pro kontrolu</param>
    /// <param name="isVisibleTreeOrTab">Spr?va TreeView pro v?t?? stromu</param>
    private void InitTabsSheathingConfiguration(SheathingConfigurationVM sheathingConfigVm, bool isVisibleTreeOrTab)
    {
        #region Init Proper

        // Prepares the sub-settings before tabs bind to them. Dimensions and L pass false, V
        // passes true, and the rest are called without arguments.
        sheathingConfigVm.SheatingDimensionSettings.InitDisplayAttributes(false);
        sheathingConfigVm.LConnectionSettings.InitDisplayAttributes(false);
        sheathingConfigVm.VConnectionSettings.InitDisplayAttributes(true);
        sheathingConfigVm.TConnectionSettings.InitDisplayAttributes();
        sheathingConfigVm.FreeEndConnectionSettings.InitDisplayAttributes();
        sheathingConfigVm.SheatingLayoutSettings.InitDisplayAttributes();
        sheathingConfigVm.SheatingMarkSettings.InitDisplayAttributes();
        sheathingConfigVm.AdditionalOpeningOffsets.InitDisplayAttributes();

        #endregion

        #region Init Sheatings Dimension

        // The sheathing tree uses dedicated tab types for most nodes. Each tab's Data is either
        // the whole settings group or its InnerSheathing or OuterSheathing part.
        var sheathingTabProvider = new SheatingDimensionsTabProvider();
        sheathingTabProvider.Data = sheathingConfigVm.SheatingDimensionSettings;

        var dimensionString = Localization.GetString("globalCaptionSheatingDimensions");

        var sheathingDimensions = new TreeViewNodeProvider(dimensionString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingTabProvider }, "SheatingDimensions");
        sheathingDimensions.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingDimensionsTree.png";
        sheathingDimensions.Data = sheathingConfigVm.SheatingDimensionSettings;
        this.TreeNodes.Add(sheathingDimensions);
        #endregion

        #region Init SHeathings Layout

        // Layout and division profile tabs bind to the same InnerSheathing and OuterSheathing
        // objects, so both nodes edit the same data.
        var sheathingLayoutInnerTabProvider = new SheatingLayoutInnerTabProvider();
        sheathingLayoutInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;

        var sheathingLayoutOuterTabProvider = new SheatingLayoutOuterTabProvider();
        sheathingLayoutOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;

        var divisionProfileInnerTabProvider = new DivisionProfileInnerTabProvider();
        divisionProfileInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;

        var divisionProfileOuterTabProvider = new DivisionProfileOuterTabProvider();
        divisionProfileOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;



        var layoutString = Localization.GetString("globalCaptionSheathingLayout");

        // The layout node gets the layout tabs and the division profile node gets the division
        // tabs; both nodes have Data on the whole SheatingLayoutSettings.
        var layoutNode = new TreeViewNodeProvider(layoutString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingLayoutInnerTabProvider, sheathingLayoutOuterTabProvider }, "SheathingLayout");
        layoutNode.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
        layoutNode.Data = sheathingConfigVm.SheatingLayoutSettings;
        this.TreeNodes.Add(layoutNode);

        var divisionProfileString = Localization.GetString("globalCaptionDivisionProfile");

        var divisionProfileNode = new TreeViewNodeProvider(divisionProfileString, new ObservableCollectionEx<ITreeViewTabProvider> { divisionProfileInnerTabProvider, divisionProfileOuterTabProvider }, "DivisionProfile");
        divisionProfileNode.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
        divisionProfileNode.Data = sheathingConfigVm.SheatingLayoutSettings;
        this.TreeNodes.Add(divisionProfileNode);

        #endregion

        #region Init Mark

        // Mark and opening nodes each split into an inner and an outer sheathing tab, bound to the
        // matching part of their settings group.
        var markInnerTab = new SheatingMarkInnerTabProvider();
        markInnerTab.Data = sheathingConfigVm.SheatingMarkSettings.InnerSheathing;

        var markOuterTab = new SheatingMarkOuterTabProvider();
        markOuterTab.Data = sheathingConfigVm.SheatingMarkSettings.OuterSheathing;


        var markString = Localization.GetString("globalCaptionSheathingMark");

        var markNode = new TreeViewNodeProvider(markString, new ObservableCollectionEx<ITreeViewTabProvider> { markInnerTab, markOuterTab }, "SheathingMark");
        markNode.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
        markNode.Data = sheathingConfigVm.SheatingMarkSettings;
        this.TreeNodes.Add(markNode);

        #endregion

        #region Init Openings

        var openingInnerTab = new AdditionalOpeningOffsetInnerTabProvider();
        openingInnerTab.Data = sheathingConfigVm.AdditionalOpeningOffsets.InnerSheathing;


        var openingOuterTab = new AdditionalOpeningOffsetOutterTabProvider();
        openingOuterTab.Data = sheathingConfigVm.AdditionalOpeningOffsets.OuterSheathing;

        var openingString = Localization.GetString("globalCaptionOpening");

        var openingNode = new TreeViewNodeProvider(openingString, new ObservableCollectionEx<ITreeViewTabProvider> { openingInnerTab, openingOuterTab }, "Opening");
        openingNode.ImageResourceName = TreeImagesBasePathSheathingConf + "OpeningTree.png";
        openingNode.Data = sheathingConfigVm.AdditionalOpeningOffsets;
        this.TreeNodes.Add(openingNode);

        #endregion


        #region Init Sheathing

        #region L Connection

        #region OuterCorner

        // L connection has four tabs: the corner (outer or inner) crossed with the sheathing side
        // (inner or outer).
        var lOuterCornerInnerTab = new LOutterCornerInnerTabProvider();
        lOuterCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerInnerSheatingSettings;
        var lOuterCornerOuterTab = new LOuterCornerOuterTabProvider();
        lOuterCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerOuterSheatingSettings;
        #endregion

        #region InnerCorner

        var lInnerCornerOuterTab = new LInnerCornerOuterTabProvider();
        lInnerCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerOuterSheatingSettings;


        var lInnerCornerInnerTab = new LInnerCornerInnerTabProvider();
        lInnerCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerInnerSheatingSettings;
        #endregion

        // Created here but used only by the T connection node further down. It is bound to
        // TConnectionSettings.Settings, while the node's Data is the whole group.
        var tConnectionTabProvider = new ConnectionTabProvider();
        tConnectionTabProvider.Data = sheathingConfigVm.TConnectionSettings.Settings;

        var lConnectionString = Localization.GetString("globalCaptionLConnection");

        // Tab order puts the inner-sheathing tabs first (outer corner, then inner corner), then
        // the outer-sheathing tabs in the same corner order.
        var lConnectionNode = new TreeViewNodeProvider(lConnectionString, new ObservableCollectionEx<ITreeViewTabProvider>
            { lOuterCornerInnerTab, lInnerCornerInnerTab, lOuterCornerOuterTab, lInnerCornerOuterTab }, "LOutterCornerInner");
        lConnectionNode.ImageResourceName = TreeImagesBasePathSheathingConf + "LConnectionTree.png";
        lConnectionNode.Data = sheathingConfigVm.LConnectionSettings;
        // Gated like the part tree's L node; the handler later ANDs the gate with
        // IsLConnectionVisible.
        lConnectionNode.IsVisible = isVisibleTreeOrTab;
        this.TreeNodes.Add(lConnectionNode);

        #endregion

        #region V Connection
        #region OuterCorner

        // V connection uses generic image tabs from the sheathing tab folders, in the same
        // four-tab layout as L.
        var vOuterCornerInnerTab = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTab",
            Localization.GetString("globalCaptionOuterInnerSheating"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Outer-Corner-Inner-Sheating\",
            "LConnectionTree_Tab1")
        {
            Data = sheathingConfigVm.VConnectionSettings.OuterCornerInnerSheatingSettings
        };

        var vOuterCornerOuterTab = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTab",
            Localization.GetString("globalCaptionOuterOutterSheating"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Outer-Corner-Outer-Sheating\",
            "LConnectionTree_Tab3")
        {
            Data = sheathingConfigVm.VConnectionSettings.OuterCornerOuterSheatingSettings
        };
        #endregion

        #region InnerCorner

        var vInnerConerOuterTab = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTab",
            Localization.GetString("globalCaptionInnerOuterSheating"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Outer-Sheating\",
            "LConnectionTree_Tab4")
        {
            Data = sheathingConfigVm.VConnectionSettings.InnerCornerOuterSheatingSettings
        };


        var vInnerCornerInnerTab = new GenericMouseMoveChangeImageTabProviderBase("PartConnectionSettingsTab",
            Localization.GetString("globalCaptionInnerInnerSheating"), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\V\Inner-Corner-Inner-Sheating\",
            "LConnectionTree_Tab2")
        {
            Data = sheathingConfigVm.VConnectionSettings.InnerCornerInnerSheatingSettings
        };
        #endregion

        var vConnectionString = Localization.GetString("globalCaptionVConnectionTree");

        // Same inner-then-outer ordering as the L node, and gated by isVisibleTreeOrTab.
        var vConnectionNode = new TreeViewNodeProvider(vConnectionString, new ObservableCollectionEx<ITreeViewTabProvider>
            { vOuterCornerInnerTab, vInnerCornerInnerTab, vOuterCornerOuterTab, vInnerConerOuterTab }, "LOutterCornerInner")
        {
            ImageResourceName = TreeImagesBasePathSheathingConf + "VConnectionTree.png",
            Data = sheathingConfigVm.VConnectionSettings,
            IsVisible = isVisibleTreeOrTab
        };
        this.TreeNodes.Add(vConnectionNode);

        #endregion

        #region FreeEnd Connection
        #region StartEnd

        // Start/end tabs exist per sheathing side and start gated; the free start and free end
        // tabs that follow are not split by side.
        var freeStartEndInnerTab = new FreeStartEndInner();
        freeStartEndInnerTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionInnerSheatingSettings;
        freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab;

        var freeStartEndOuterTab = new FreeStartEndOuter();
        freeStartEndOuterTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionOuterSheatingSettings;
        freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab;

        #endregion

        #region Free Inner/Outer

        var totallyFreeStartTabProvider = new FreeEndStartTabProvider();
        totallyFreeStartTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;
        var totallyFreeEndTabProvider = new FreeEndEndTabProvider();
        totallyFreeEndTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;


        var freeEndConnectionString = Localization.GetString("globalCaptionFreeEndConnection");

        // The node is not gated. Its four tabs are start/end inner, start/end outer, free start
        // and free end.
        var freeConnectionNode = new TreeViewNodeProvider(freeEndConnectionString, new ObservableCollectionEx<ITreeViewTabProvider>
            { freeStartEndInnerTab, freeStartEndOuterTab, totallyFreeStartTabProvider, totallyFreeEndTabProvider }, "FConnection")
        {
            ImageResourceName = TreeImagesBasePathSheathingConf + "EndConnectionTree.png",
            Data = sheathingConfigVm.FreeEndConnectionSettings
        };
        this.TreeNodes.Add(freeConnectionNode);

        #endregion

        #endregion

        #region T Connection   

        var tConnectionString = Localization.GetString("globalCaptionTConnection");

        // Added after the free-end node, so in this tree T follows F, while L and V come before
        // it.
        var tConnectionNode = new TreeViewNodeProvider(tConnectionString, new ObservableCollectionEx<ITreeViewTabProvider> { tConnectionTabProvider }, "TConnection")
        {
            ImageResourceName = TreeImagesBasePathSheathingConf + "TConnectionTree.png",
            Data = sheathingConfigVm.TConnectionSettings,
            IsVisible = isVisibleTreeOrTab
        };
        this.TreeNodes.Add(tConnectionNode);
        #endregion

        #region CNC

        // Unlike in the part tree, this CNC tab gets no explicit DisplayName, and its node caption
        // uses a sheathing-specific string.
        var sheathingCncNailingTabProvider = new CncNailingTab();
        sheathingCncNailingTabProvider.Data = sheathingConfigVm.CncNailingSettings;

        var sheathingCNCString = Localization.GetString("globalCaptionSheathingCncNailing");

        var sheathingCncNode = new TreeViewNodeProvider(sheathingCNCString, new ObservableCollectionEx<ITreeViewTabProvider> { sheathingCncNailingTabProvider }, "SheathingCncNailing");
        sheathingCncNode.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
        sheathingCncNode.Data = sheathingConfigVm.SheatingLayoutSettings;
        // Shown only with OPEN_ALL_TREE and not touched by the handler below.
        sheathingCncNode.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
        this.TreeNodes.Add(sheathingCncNode);

        #endregion




        #endregion

        // Same final pass as in the part tree, over every node then in TreeNodes.
        this.TreeNodes.ForEachExt(x => x.SetVerticalListViewItems());

        // Every side-specific tab also requires its side flag. Example: inner visible, outer
        // hidden, L outer corner visible and L inner corner hidden leaves lOuterCornerInnerTab as
        // the only visible L tab.
        sheathingConfigVm.VisibilityChanged +=
            delegate (object sender, SheathingConfigurationVM.VisibilityChangedEventArgs args)
            {
                var visibilitySettings = args.VisibilitySettings;
                // Here the dimensions tab and its node follow the same flag, whereas the part tree
                // toggles only the node.
                sheathingTabProvider.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                sheathingDimensions.IsVisible = visibilitySettings.IsSheathingDimensionsVisible;
                layoutNode.IsVisible = visibilitySettings.IsSheathingLayoutVisible;
                // Layout, division, mark and opening tabs depend only on the side flag, not on
                // their node's flag.
                sheathingLayoutInnerTabProvider.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                sheathingLayoutOuterTabProvider.IsVisible = visibilitySettings.IsOuterSheathingVisible;

                divisionProfileNode.IsVisible = visibilitySettings.IsDivisionProfileVisible;
                divisionProfileInnerTabProvider.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                divisionProfileOuterTabProvider.IsVisible = visibilitySettings.IsOuterSheathingVisible;

                markNode.IsVisible = visibilitySettings.IsMarkSettingsVisible;
                markInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                markOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                openingNode.IsVisible = visibilitySettings.IsOpeningVisible;
                openingInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible;
                openingOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible;
                lConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsLConnectionVisible;
                // Each L and V tab needs both its side flag and its corner flag to be visible.
                lOuterCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible &&
                                                 visibilitySettings.IsLConnectionOuterCornerVisible;
                lInnerCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible &&
                                                 visibilitySettings.IsLConnectionInnerCornerVisible;
                lOuterCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible &&
                                                 visibilitySettings.IsLConnectionOuterCornerVisible;
                lInnerCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible &&
                                                 visibilitySettings.IsLConnectionInnerCornerVisible;
                vConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsVConnectionVisible;
                vOuterCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible &&
                                                 visibilitySettings.IsVConnectionOuterCornerVisible;
                vInnerCornerInnerTab.IsVisible = visibilitySettings.IsInnerSheathingVisible &&
                                                 visibilitySettings.IsVConnectionInnerCornerVisible;
                vOuterCornerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible &&
                                                 visibilitySettings.IsVConnectionOuterCornerVisible;
                vInnerConerOuterTab.IsVisible = visibilitySettings.IsOuterSheathingVisible &&
                                                visibilitySettings.IsVConnectionInnerCornerVisible;
                freeConnectionNode.IsVisible = visibilitySettings.IsEndConnectionVisible;
                // Three conditions apply: the gate, the start/end flag and the side flag; any one
                // false hides the tab.
                freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab &&
                                                 visibilitySettings.IsStartEndConnectionVisible && visibilitySettings.IsInnerSheathingVisible;
                freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab &&
                                                 visibilitySettings.IsStartEndConnectionVisible && visibilitySettings.IsOuterSheathingVisible;
                totallyFreeStartTabProvider.IsVisible =
                    visibilitySettings.IsFreeStartConnectionVisible;
                totallyFreeEndTabProvider.IsVisible =
                    visibilitySettings.IsFreeEndConnectionVisible;
                // Each assignment reads only the event args and the gate, so the order of
                // assignments in the handler does not change the result.
                tConnectionNode.IsVisible = isVisibleTreeOrTab && visibilitySettings.IsTConnectionVisible;
            };
    }

    /// <summary>
    /// Obnova b?hem editaces p?es okna, kdy se zm?n? vach slo?it? konstukce u parta nebo plo?ky
    /// </summary>
    private void SettingsChanged(object sender, PropertyChangedEventArgs e)
    {
        // Serves as the configuration's PropertyChanged handler and is also called once at the end
        // of InitTabs.
        try
        {
            // Walks all nodes currently in TreeNodes, hidden ones included, and every tab in each.
            foreach (var nodes in this.TreeNodes)
            {
                foreach (var tabProvider in nodes.TabsProvider)
                {
                    // Per-tab try: an exception from the lookup or the invocation is caught and
                    // ignored, and the loop moves on to the next tab.
                    try
                    {
                        // Looks up a public method by name on the tab's runtime type. If that type
                        // has several overloads of the name, GetMethod throws
                        // AmbiguousMatchException, which the per-tab catch absorbs.
                        var method = tabProvider.GetType().GetMethod("RefreshTabImages");

                        // Tabs without such a method are skipped silently.
                        if (method != null)
                        {
                            // Only the two known configuration types are passed on; for any other
                            // configuration no tab is refreshed, even one that has the method.
                            if (EffectiveConfigurationVm is PartConfigurationVM ||
                                EffectiveConfigurationVm is SheathingConfigurationVM) //Sheathing or Part configuration
                            {
                                // The configuration is the single argument. A method expecting a
                                // different parameter count or type makes Invoke throw, and
                                // exceptions thrown inside it arrive wrapped in
                                // TargetInvocationException; the per-tab catch absorbs both.
                                method.Invoke(tabProvider, new object[] { EffectiveConfigurationVm });
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch
        {
        }
    }
}
