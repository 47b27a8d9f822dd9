/*
 * Builds the captions, tree icons, visibility flags and preview-image keys for the nodes of a
 * framing settings tree, varied by frame host (wall, floor, roof) and by configuration type (wood,
 * log, siding, vertical siding, batten, nailer). Static factories start from a fresh instance and
 * overwrite node fields in place, and several chain: GetSidingInfo starts from GetLogInfo, while
 * GetVerticalSidingInfo and GetBattenInfo start from GetSidingInfo. SetTo either hands a built set
 * to another instance by sharing node references, or pushes captions, icons and visibility into
 * the UI tab collection by tab tag. GetPreviewImage and SetTabNames turn the configuration and
 * stud types into preview keys and tab captions.
 */
using System;
using System.Linq;
using System.Text;

using JalleZa.Wpf.Extensions.ObservableCollections;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.RP;

using static JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings.NoggingRuleParameterProvider;

using DefaultConfig = JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace JalleZa.Revit.FramingExtensions4D.Forms
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
    using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
    using JalleZa.Revit.FramingExtensions4D.Classes.Mark;


    /// <summary>
    /// Holds one TreeNodeInfoVM per tree node. Factories change these node objects in place, so
    /// within a factory the last assignment to a field is the value that stays. After
    /// SetTo(TreeNodesInfoVM) two instances point at the same node objects, so a change made
    /// through either instance shows in both.
    /// </summary>
    public class TreeNodesInfoVM
    {
        /// <summary>
        /// Starts as FloorFrame, so an instance made by the parameterless constructor reports
        /// FloorFrame until something sets it. GetPreviewImage reads it only when Ct is Wood, to
        /// choose between an empty prefix, "Roof" and "Floor".
        /// </summary>
        public FrameHostType Ft { get; set; } = FrameHostType.FloorFrame;

        /// <summary>
        /// Backing store for Ct. The class declares no change notification, so UI bindings are not
        /// told when Ct changes.
        /// </summary>
        private DefaultConfig.Config.ConfigurationType ct;
        /// <summary>
        /// Configuration type that picks the preview prefix in GetPreviewImage and is handed to
        /// StudTypeUtilities when SetTabNames builds captions. In chained factories each layer sets
        /// it again: GetLogInfo sets WoodLog, GetSidingInfo then sets Siding, and GetBattenInfo or
        /// GetVerticalSidingInfo set their own value last.
        /// </summary>
        public DefaultConfig.Config.ConfigurationType Ct
        {
            get
            {
                return ct;
            }
            set
            {
                ct = value;
            }
        }

        /// <summary>
        /// Each node takes a caption, an icon pack URI, a tag, and a preview image key. The preview
        /// key is not a URI; GetFloorInfo and GetRoofInfo prefix it with the host name, and SetTo
        /// matches tree tabs by tag.
        /// </summary>
        public TreeNodeInfoVM CommonSettings { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionCommonSettings", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "CommonSettings", "WallFrame");
        /// <summary>
        /// This English caption does not last. The constructor replaces it with the host string and
        /// the localized framing word, or with the roof caption when GLOBAL_STATE reports a roof.
        /// </summary>
        public TreeNodeInfoVM WallFraming { get; set; } = new TreeNodeInfoVM("Wall Framing", "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Common_Settings.png", "WallFraming", "OpeningFrame");
        public TreeNodeInfoVM WindowFraming { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionWindowFraming", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Window_Framing.png", "WindowFraming", "OpeningFrame");
        public TreeNodeInfoVM DoorFraming { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionDoorFraming", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Door_Framing.png", "DoorFraming", "DoorFraming");
        public TreeNodeInfoVM OpeningFraming { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionOpeningFraming", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Opening_Framing.png", "OpeningFraming", "OpeningFrame");
        /// <summary>
        /// The English captions of LConnection and TConnection, like those of FConnection and
        /// VConnection below, are reassigned from localized keys in the constructor.
        /// </summary>
        public TreeNodeInfoVM LConnection { get; set; } = new TreeNodeInfoVM("L Connection", "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\L_Connections.png", "LConnection", "OpeningFrame");
        public TreeNodeInfoVM TConnection { get; set; } = new TreeNodeInfoVM("T Connection", "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\T_Connections.png", "TConnection", "OpeningFrame");
        /// <summary>
        /// This is a verbatim string, so its single backslashes give the same path as the doubled
        /// backslashes in the other URIs. The constructor later swaps the caption for the string
        /// under globalCaptionFConnection, which is a different key from the one used here.
        /// </summary>
        public TreeNodeInfoVM FConnection { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionFreeEndConnection", ""), @"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\Forms\Resources\Images\Tree\Free_End_Connection.png", "FConnection", "OpeningFrame");
        public TreeNodeInfoVM VConnection { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\V_Connections.png", "VConnection", "OpeningFrame");
        public TreeNodeInfoVM Ridge { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionRidgeStud", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Ridge.png", "Ridge", "OpeningFrame");
        public TreeNodeInfoVM Nogging { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging1", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Nogging");
        /// <summary>
        /// Nogging2 has the same icon and the same "Nogging" tag as Nogging but the "Bridging"
        /// preview key. The floor and roof factories prefix that key, which gives "FloorBridging"
        /// or "RoofBridging".
        /// </summary>
        public TreeNodeInfoVM Nogging2 { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionNogging2", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png", "Nogging", "Bridging");
        /// <summary>
        /// When the floor or roof factory prefixes this preview key it becomes
        /// "FloorSecondaryNoggingNotAlternating" or "RoofSecondaryNoggingNotAlternating".
        /// </summary>
        public TreeNodeInfoVM VerticalNogging { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\SecondaryNoging.png", "Nogging", "SecondaryNoggingNotAlternating");
        /// <summary>
        /// Every node from CutOpenings down to VerAdditionalElements passes "Nogging" as its tag,
        /// so the tag does not tell them apart. SetTo(ObservableCollectionEx) pairs each tab with
        /// its property through a fixed tab tag instead.
        /// </summary>
        public TreeNodeInfoVM CutOpenings { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabHorizontalServiceHoles", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\CutOpenings.png", "Nogging", "HorizontalServiceHoles");
        public TreeNodeInfoVM HorAdditionalElements { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("treeHorizontalAdditionalElements", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddHor.png", "Nogging", "AddHorElement");
        public TreeNodeInfoVM VertHolesElements { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabVerticalServiceHoles", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddVerHoles");
        /// <summary>
        /// DetailsOnStud has the vertical-holes icon and the same preview key as
        /// DetailsOnHorElements. GetFloorInfo and GetRoofInfo later give both nodes the
        /// DetailsOnHorizontal icon of their host folder.
        /// </summary>
        public TreeNodeInfoVM DetailsOnStud { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnStud", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalHoles.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM DetailsOnHorElements { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("tabDetailsOnHorizontal", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\DetailsOnHorizontal.png", "Nogging", "AddDetailsonHorizontal");
        public TreeNodeInfoVM VerAdditionalElements { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\AddVer.png", "Nogging", "AddVerElement");
        /// <summary>
        /// No factory in this class changes Brace's preview key, so it stays "Bracing" for every
        /// host and configuration. Its visibility comes from IsBraceVisible in the siding chain and
        /// is set to false in GetLogInfo and GetNailerInfo.
        /// </summary>
        public TreeNodeInfoVM Brace { get; set; } = new TreeNodeInfoVM(FramingLocalizationUtils.GetString("globalCaptionBracing", ""), "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bracing.png", "Brace", "Bracing");
        /// <summary>
        /// Reads GLOBAL_STATE when the object is built, so these captions follow the host that
        /// global state reports at that moment, not the Ft set on this instance later. GetFloorInfo
        /// and GetRoofInfo both build through this constructor, so their WallFraming caption also
        /// follows global state.
        /// </summary>
        public TreeNodesInfoVM()
        {
            // The caption is the host string from GLOBAL_STATE, one space, then the localized
            // framing word.
            WallFraming.DisplayName = GLOBAL_STATE.GetFrameHostString() + " " + FramingLocalizationUtils.GetString("globalCaptionFraming", "");

            // This check runs after the joined caption is built, so for a roof the joined text is
            // thrown away and the dedicated roof caption is used.
            if (GLOBAL_STATE.IsRoof())
                WallFraming.DisplayName = FramingLocalizationUtils.GetString("globalCaptionStudTopBottomPlateTreeNodeTextRoof", "");

            // These localized captions replace the English literals from the property
            // initializers. FConnection gets a different key here from the one its initializer
            // used.
            LConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionLConnection", "");
            TConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionTConnection", "");
            VConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVConnectionTree", "");
            FConnection.DisplayName = FramingLocalizationUtils.GetString("globalCaptionFConnection", "");
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the localized captions exist before host
        /// data is copied in. For a floor or roof host a second instance is built by GetFloorInfo
        /// or GetRoofInfo and its node references are copied onto this one; that instance is then
        /// dropped and this object keeps its nodes. Any non-wall host other than RoofFrame takes
        /// the floor data. The order of the three blocks decides which icon and preview key each
        /// nogging node ends with.
        /// </summary>
        public TreeNodesInfoVM(FrameHostType ft, StructuralMaterialType mt = StructuralMaterialType.Wood) : this()
        {
            Ft = ft;

            // Wall hosts skip the copy and keep the initializer defaults for icons and preview
            // keys.
            if (ft != FrameHostType.WallFrame)
            {
                if (ft == FrameHostType.RoofFrame)
                    GetRoofInfo().SetTo(this);
                else
                    GetFloorInfo().SetTo(this);
            }

            // Runs after the host copy. For steel on a floor or roof the "Bridging" key therefore
            // replaces a prefixed key such as "FloorNogging", and both nogging nodes end with the
            // bridging preview.
            if (mt == StructuralMaterialType.Steel)
            {
                Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                Nogging.TAG = "Nogging";
                Nogging.PreviewResourceImage = "Bridging";

                Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Bridging.png";
                Nogging2.TAG = "Nogging";
                Nogging2.PreviewResourceImage = "Bridging";
            }

            // Runs last and only for non-wall hosts, so this host-folder icon replaces the steel
            // bridging icon while the steel preview key stays. For example, ft = RoofFrame gives
            // hostFolder "RoofFrame" from the enum name, and Nogging's icon becomes
            // ...\Tree\RoofFrame\Noging.png.
            if (ft != FrameHostType.WallFrame)
            {
                string hostFolder = ft.ToString();

                Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostFolder + "\\Noging.png";
                Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + hostFolder + "\\ContinuousNoging.png";
            }
        }

        #region FloorFrame
        /// <summary>
        /// Builds through the parameterless constructor and fixes Ft to FloorFrame and Ct to Wood.
        /// It points every node icon at the FloorFrame folder and swaps in the floor-specific
        /// captions. It shows the window and ridge nodes and hides the door, L, T and V connection
        /// nodes. It then prefixes most preview keys with "Floor", the same prefix GetPreviewImage
        /// builds for Wood floors.
        /// </summary>
        public static TreeNodesInfoVM GetFloorInfo()
        {
            TreeNodesInfoVM res = new TreeNodesInfoVM();

            res.Ft = FrameHostType.FloorFrame;
            res.Ct = DefaultConfig.Config.ConfigurationType.Wood;

            // The icon paths follow the initializers file for file inside the FloorFrame folder.
            // There are two exceptions: VerticalNogging gets ContinuousNoging.png instead of
            // SecondaryNoging.png, and DetailsOnStud gets the DetailsOnHorizontal icon.
            res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Common_Settings.png";
            res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Window_Framing.png";
            res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Door_Framing.png";
            res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Opening_Framing.png";
            res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\ContinuousNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\Bracing.png";
            res.HorAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddHor.png";
            res.VerAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\AddVer.png";
            res.CutOpenings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\CutOpenings.png";
            res.DetailsOnHorElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            res.DetailsOnStud.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\DetailsOnHorizontal.png";
            res.VertHolesElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\FloorFrame\\VerticalHoles.png";

            // This is set before the prefixing block and CommonSettings is not in that block, so
            // the key stays "FloorWallFrame" and is not prefixed a second time.
            res.CommonSettings.PreviewResourceImage = "FloorWallFrame";
            // Detail, hole and ridge captions switch to their floor localization keys. Every other
            // node keeps the caption it got in the constructor.
            res.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");
            res.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            res.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            res.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            res.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");
            // Only these six flags are set here. FConnection and the remaining nodes keep whatever
            // visibility TreeNodeInfoVM gave them when they were built.
            res.WindowFraming.IsVisible = true;
            res.DoorFraming.IsVisible = false;
            res.Ridge.IsVisible = true;
            res.LConnection.IsVisible = false;
            res.TConnection.IsVisible = false;
            res.VConnection.IsVisible = false;
            res.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // Prefixing keeps the stored keys in line with what GetPreviewImage returns for Wood
            // floors. For example, WallFraming starts as "OpeningFrame" and becomes
            // "FloorOpeningFrame", and Nogging becomes "FloorNogging". Nodes not in this list,
            // such as CutOpenings and HorAdditionalElements, keep their unprefixed keys.
            string frameHostPrefix = "Floor";

            res.WallFraming.PreviewResourceImage = frameHostPrefix + res.WallFraming.PreviewResourceImage;
            res.WindowFraming.PreviewResourceImage = frameHostPrefix + res.WindowFraming.PreviewResourceImage;
            res.DoorFraming.PreviewResourceImage = frameHostPrefix + res.DoorFraming.PreviewResourceImage;
            res.OpeningFraming.PreviewResourceImage = frameHostPrefix + res.OpeningFraming.PreviewResourceImage;
            res.LConnection.PreviewResourceImage = frameHostPrefix + res.LConnection.PreviewResourceImage;
            res.TConnection.PreviewResourceImage = frameHostPrefix + res.TConnection.PreviewResourceImage;
            res.FConnection.PreviewResourceImage = frameHostPrefix + res.FConnection.PreviewResourceImage;
            res.VConnection.PreviewResourceImage = frameHostPrefix + res.VConnection.PreviewResourceImage;
            res.Ridge.PreviewResourceImage = frameHostPrefix + res.Ridge.PreviewResourceImage;
            res.Nogging.PreviewResourceImage = frameHostPrefix + res.Nogging.PreviewResourceImage;
            res.Nogging2.PreviewResourceImage = frameHostPrefix + res.Nogging2.PreviewResourceImage;
            res.VerticalNogging.PreviewResourceImage = frameHostPrefix + res.VerticalNogging.PreviewResourceImage;
            res.Brace.PreviewResourceImage = res.Brace.PreviewResourceImage;

            return res;
        }
        #endregion

        #region Roof Frame


        /// <summary>
        /// Follows the same steps as GetFloorInfo, but uses the RoofFrame icon folder, the
        /// "RoofWallFrame" common preview and a "Roof" prefix. The captions for the detail, hole
        /// and ridge nodes come from the same floor localization keys that GetFloorInfo uses.
        /// </summary>
        public static TreeNodesInfoVM GetRoofInfo()
        {
            TreeNodesInfoVM res = new TreeNodesInfoVM();

            // The two-argument constructor copies this Ft through SetTo and then sets Ft again, so
            // a roof instance built there ends with RoofFrame either way.
            res.Ft = FrameHostType.RoofFrame;
            res.Ct = DefaultConfig.Config.ConfigurationType.Wood;

            res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Common_Settings.png";
            res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Wall_Framing.png";
            res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Window_Framing.png";
            res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Door_Framing.png";
            res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Opening_Framing.png";
            res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\ContinuousNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\Bracing.png";
            res.HorAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddHor.png";
            res.VerAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\AddVer.png";
            res.CutOpenings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\CutOpenings.png";
            res.DetailsOnHorElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            res.DetailsOnStud.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\DetailsOnHorizontal.png";
            res.VertHolesElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\RoofFrame\\VerticalHoles.png";

            res.CommonSettings.PreviewResourceImage = "RoofWallFrame";
            res.VerAdditionalElements.DisplayName = FramingLocalizationUtils.GetString("globalCaptionAdditionalStud", "");
            res.DetailsOnStud.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnStudFloor", "");
            res.DetailsOnHorElements.DisplayName = FramingLocalizationUtils.GetString("tabDetailsOnHorizontalFloor", "");
            res.CutOpenings.DisplayName = FramingLocalizationUtils.GetString("tabHorizontalServiceHolesFloor", "");
            res.VertHolesElements.DisplayName = FramingLocalizationUtils.GetString("tabVerticalServiceHolesFloor", "");
            res.WindowFraming.IsVisible = true;
            res.DoorFraming.IsVisible = false;
            res.Ridge.IsVisible = true;
            res.LConnection.IsVisible = false;
            res.TConnection.IsVisible = false;
            res.VConnection.IsVisible = false;
            res.Ridge.DisplayName = FramingLocalizationUtils.GetString("globalCaptionRidgeStudFloor", "");

            // For example, "DoorFraming" becomes "RoofDoorFraming" and VerticalNogging becomes
            // "RoofSecondaryNoggingNotAlternating". GetPreviewImage's default branch gives
            // "RoofOpeningFrame", the key WallFraming stores here.
            string frameHostPrefix = "Roof";

            res.WallFraming.PreviewResourceImage = frameHostPrefix + res.WallFraming.PreviewResourceImage;
            res.WindowFraming.PreviewResourceImage = frameHostPrefix + res.WindowFraming.PreviewResourceImage;
            res.DoorFraming.PreviewResourceImage = frameHostPrefix + res.DoorFraming.PreviewResourceImage;
            res.OpeningFraming.PreviewResourceImage = frameHostPrefix + res.OpeningFraming.PreviewResourceImage;
            res.LConnection.PreviewResourceImage = frameHostPrefix + res.LConnection.PreviewResourceImage;
            res.TConnection.PreviewResourceImage = frameHostPrefix + res.TConnection.PreviewResourceImage;
            res.FConnection.PreviewResourceImage = frameHostPrefix + res.FConnection.PreviewResourceImage;
            res.VConnection.PreviewResourceImage = frameHostPrefix + res.VConnection.PreviewResourceImage;
            res.Ridge.PreviewResourceImage = frameHostPrefix + res.Ridge.PreviewResourceImage;
            res.Nogging.PreviewResourceImage = frameHostPrefix + res.Nogging.PreviewResourceImage;
            res.Nogging2.PreviewResourceImage = frameHostPrefix + res.Nogging2.PreviewResourceImage;
            res.VerticalNogging.PreviewResourceImage = frameHostPrefix + res.VerticalNogging.PreviewResourceImage;
            res.Brace.PreviewResourceImage = res.Brace.PreviewResourceImage;

            return res;
        }

        #endregion


        #region Wood Log


        /// <summary>
        /// Builds with the WallFrame constructor, so the floor/roof copy and the host-folder icon
        /// step are skipped and Ft stays WallFrame. The material defaults to Wood, so the steel
        /// branch is skipped as well. The method then points icons at the Log folder, sets "Log"
        /// preview keys and shows the four connection nodes. It hides the brace, ridge,
        /// cut-opening, detail and hole nodes. GetSidingInfo starts from this result.
        /// </summary>
        public static TreeNodesInfoVM GetLogInfo(FrameHostType ft)
        {
            TreeNodesInfoVM res = new TreeNodesInfoVM(FrameHostType.WallFrame);

            // With WoodLog, GetPreviewImage uses the "Log" prefix, so keys it builds such as
            // "LogWallFraming_Top_Plate" line up with the "Log" keys stored here.
            res.Ct = DefaultConfig.Config.ConfigurationType.WoodLog;

            res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Common_Settings.png";
            res.CommonSettings.PreviewResourceImage = "LogWallFrame";

            res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Wall_Framing.png";

            res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Window_Framing.png";
            res.WindowFraming.PreviewResourceImage = "LogOpeningFrame";

            res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Door_Framing.png";
            res.DoorFraming.PreviewResourceImage = "LogOpeningFrame";

            res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Opening_Framing.png";
            res.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";

            res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Ridge.png";
            res.Nogging.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            res.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Noging.png";
            res.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

            // The caption is a literal, not a localization key. GetSidingInfo and GetBattenInfo
            // replace it when they build on this result.
            res.Nogging.DisplayName = "Wood Log";

            res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\Bracing.png";

            // Log trees show the horizontal and vertical additional-element nodes. They hide the
            // detail, hole and cut-opening nodes that wood trees keep.
            res.Brace.IsVisible = false;
            res.Ridge.IsVisible = false;
            res.LConnection.IsVisible = true;
            res.TConnection.IsVisible = true;
            res.VConnection.IsVisible = true;
            res.FConnection.IsVisible = true;
            res.CutOpenings.IsVisible = false;
            res.HorAdditionalElements.IsVisible = true;
            res.DetailsOnStud.IsVisible = false;
            res.VerAdditionalElements.IsVisible = true;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;
            res.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";

            // All four connection nodes share the Log opening preview key.
            res.LConnection.PreviewResourceImage = "LogOpeningFrame";
            res.TConnection.PreviewResourceImage = "LogOpeningFrame";
            res.FConnection.PreviewResourceImage = "LogOpeningFrame";
            res.VConnection.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

            return res;
        }

        #endregion




        #region Wood nailer


        /// <summary>
        /// Starts from a wall instance like GetLogInfo, so Ft is WallFrame on return. It stores the
        /// caller's configuration type cf in Ct and points icons at the Nail folder. Apart from
        /// CommonSettings, the preview keys keep their initializer values. GetPreviewImage builds
        /// its prefix from cf and returns an empty prefix for any cf it does not list.
        /// </summary>
        public static TreeNodesInfoVM GetNailerInfo(FrameHostType ft, DefaultConfig.Config.ConfigurationType cf)
        {
            TreeNodesInfoVM res = new TreeNodesInfoVM(FrameHostType.WallFrame);

            res.Ct = cf;

            res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Common_Settings.png";
            res.CommonSettings.PreviewResourceImage = "NailerWallFrame";

            res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Wall_Framing.png";

            res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Window_Framing.png";

            res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Door_Framing.png";

            res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Opening_Framing.png";

            res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\L_Connections.png";
            res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\T_Connections.png";
            res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Free_End_Connection.png";
            res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\V_Connections.png";
            res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Ridge.png";
            res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Noging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\SecondaryNoging.png";
            res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Nail\\Bracing.png";

            res.Brace.IsVisible = false;
            // Nogging shows only outside the concrete tool, or inside it when OPEN_ALL_TREE is
            // set. Nogging2 is always shown.
            res.Nogging.IsVisible = IsHorizontalNoggingVisible(res.Ct);
            res.Nogging2.IsVisible = true;
            res.TConnection.IsVisible = false;
            // The detail, cut-opening and hole nodes are hidden for nailer trees, while both
            // additional-element nodes are shown.
            res.DetailsOnStud.IsVisible = false;
            res.CutOpenings.IsVisible = false;
            res.HorAdditionalElements.IsVisible = true;
            res.VerAdditionalElements.IsVisible = true;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;
            res.TConnection.IsVisible = true;

            return res;
        }

        #endregion


        #region vertical siding
        /// <summary>
        /// Builds on GetSidingInfo for the same host, then sets Ct to VerticalSiding so
        /// GetPreviewImage uses the "VerticalSiding" prefix. It overrides the opening, connection
        /// and door preview keys and the icons of Nogging2, VerticalNogging and CommonSettings.
        /// Visibility and captions stay as GetSidingInfo chose them for the host.
        /// </summary>
        public static TreeNodesInfoVM GetVerticalSidingInfo(FrameHostType ft)
        {
            TreeNodesInfoVM res = GetSidingInfo(ft);
            res.Ct = DefaultConfig.Config.ConfigurationType.VerticalSiding;

            // These keys overwrite the "SidingWallFrame" or "FlooringWallFrame" and
            // "LogOpeningFrame" keys that GetSidingInfo set.
            res.CommonSettings.PreviewResourceImage = "VerticalSidingWallFrame";

            res.OpeningFraming.PreviewResourceImage = "VerticalSidingOpeningFrame";

            res.FConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            res.LConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            res.TConnection.PreviewResourceImage = "VerticalSidingOpeningFrame";
            // For example, a door on a vertical-siding wall previews as
            // "VerticalSidingWallFraming_Bottom_Plate_Cut". GetPreviewImage builds the same string
            // for a BottomStud with tag "Bottom_Plate_Cut".
            res.DoorFraming.PreviewResourceImage = "VerticalSidingWallFraming_Bottom_Plate_Cut";


            res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
            // Nogging and Nogging2 keep the Log opening key even though Ct is now VerticalSiding.
            res.Nogging.PreviewResourceImage = "LogOpeningFrame";
            res.Nogging2.PreviewResourceImage = "LogOpeningFrame";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
            res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";
            res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";


            return res;
        }
        #endregion

        #region Siding
        /// <summary>
        /// Starts from GetLogInfo, sets Ct to Siding and sets the siding captions, then splits by
        /// host. Walls keep the Log icon set with a few vertical-siding changes. Any other host
        /// moves to the Floor_Flooring or Roof_Flooring icon folders and gets flooring captions. A
        /// shared visibility block runs after the switch and wins over what either branch set for
        /// those nodes.
        /// </summary>
        public static TreeNodesInfoVM GetSidingInfo(FrameHostType ft)
        {
            TreeNodesInfoVM res = TreeNodesInfoVM.GetLogInfo(ft);
            res.Ct = DefaultConfig.Config.ConfigurationType.Siding;

            res.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            res.Nogging.DisplayName = FramingLocalizationUtils.GetString("enumFrameLayerTypeSiding", "Horizontal Siding");
            res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalSiding", "");

            // The default label comes first, but C# still matches case WallFrame, so only non-wall
            // hosts reach the flooring branch.
            switch (ft)
            {
                default:

                    // Any non-wall host other than RoofFrame, FloorFrame included, uses the Floor
                    // folder. For example, ft = RoofFrame gives
                    // ...\Tree\Roof_Flooring\Common_Settings.png for CommonSettings.
                    string frameHostPrefix = "Floor";
                    if (ft == FrameHostType.RoofFrame)
                        frameHostPrefix = "Roof";

                    res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Common_Settings.png";
                    res.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                    res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Wall_Framing.png";
                    res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Window_Framing.png";
                    res.WindowFraming.PreviewResourceImage = "LogOpeningFrame";
                    res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Door_Framing.png";
                    res.DoorFraming.PreviewResourceImage = "LogOpeningFrame";
                    res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Opening_Framing.png";
                    res.OpeningFraming.PreviewResourceImage = "LogOpeningFrame";
                    res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\L_Connections.png";
                    res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\T_Connections.png";
                    res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Free_End_Connection.png";
                    res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\V_Connections.png";
                    res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Ridge.png";
                    res.Nogging.PreviewResourceImage = "LogOpeningFrame";
                    // Nogging and Nogging2 take the flooring folder's Common_Settings icon, and
                    // VerticalNogging takes FLFlooring.png.
                    res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Common_Settings.png";
                    res.Nogging2.PreviewResourceImage = "LogOpeningFrame";
                    res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Common_Settings.png";
                    res.VerticalNogging.PreviewResourceImage = "LogOpeningFrame";
                    res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\FLFlooring.png";

                    // A literal caption that stays, since nothing later in this branch or in the
                    // shared block renames Nogging2.
                    res.Nogging2.DisplayName = "Flooring";
                    res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Flooring\\Bracing.png";

                    res.CommonSettings.PreviewResourceImage = "FlooringWallFrame";
                    // Flooring hides door, L, T and V connections and brace, and shows free ends
                    // and both nogging kinds. Ridge, brace and Nogging follow IsConcreteVisible,
                    // so they are hidden in the concrete tool unless OPEN_ALL_TREE is set.
                    res.WallFraming.IsVisible = true;
                    res.WindowFraming.IsVisible = true;
                    res.DoorFraming.IsVisible = false;
                    res.LConnection.IsVisible = false;
                    res.FConnection.IsVisible = true;
                    res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                    res.VConnection.IsVisible = false;
                    res.TConnection.IsVisible = false;
                    res.Nogging2.IsVisible = true;
                    res.Brace.IsVisible = false;
                    res.VerticalNogging.IsVisible = true;
                    res.Nogging.IsVisible = IsHorizontalNoggingVisible(res.Ct);


                    // These captions replace the ones set before the switch, so flooring hosts
                    // label VerticalNogging as longitudinal and Nogging as transverse.
                    res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionLongitudinalFlooring", "");
                    res.Nogging.DisplayName = FramingLocalizationUtils.GetString("glocalCaptionTransverseFlooring", "");
                    // These three icons come from the plain FloorFrame or RoofFrame folders, not
                    // from the _Flooring folders used above.
                    res.VerAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "Frame\\AddVer.png";
                    res.HorAdditionalElements.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "Frame\\AddHor.png";
                    res.CutOpenings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "Frame\\CutOpenings.png";
                    break;

                // Wall siding keeps the Log icons except for the nogging nodes. It shows L, F and
                // T connections, and VConnection keeps the visible flag GetLogInfo set.
                case FrameHostType.WallFrame:
                    res.VerticalNogging.PreviewResourceImage = "VerticalSidingOpeningFrame";
                    res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\Noging.png";
                    // Nogging2 gets an unprefixed "NoggingNotAlternating" key, while Nogging keeps
                    // "LogOpeningFrame" from GetLogInfo.
                    res.Nogging2.PreviewResourceImage = "NoggingNotAlternating";
                    res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                    res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\VerticalSiding\\VerticalNoging.png";


                    res.DoorFraming.PreviewResourceImage = "LogWallFraming_Bottom_Plate_Cut";

                    res.LConnection.PreviewResourceImage = "LogOpeningFrame";
                    res.TConnection.PreviewResourceImage = "LogOpeningFrame";
                    res.FConnection.PreviewResourceImage = "LogOpeningFrame";
                    res.VConnection.PreviewResourceImage = "LogOpeningFrame";


                    res.LConnection.IsVisible = true;
                    res.FConnection.IsVisible = true;
                    res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                    res.TConnection.IsVisible = true;
                    break;
            }
            // Runs for every host after the switch. Cut openings and both additional-element nodes
            // are shown; detail and hole nodes are hidden; ridge and brace follow
            // IsConcreteVisible, whatever either branch set.
            res.CutOpenings.IsVisible = true;
            res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
            res.HorAdditionalElements.IsVisible = true;
            res.VerAdditionalElements.IsVisible = true;
            res.Brace.IsVisible = IsBraceVisible(res.Ct);
            res.DetailsOnStud.IsVisible = false;
            res.VertHolesElements.IsVisible = false;
            res.DetailsOnHorElements.IsVisible = false;

            return res;
        }


        /// <summary>
        /// Returns IsConcreteVisible. IsBraceVisible and IsHorizontalNoggingVisible below do the
        /// same, so the ridge, brace and horizontal-nogging flags always agree.
        /// </summary>
        private static bool IsRidgeVisible(DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        private static bool IsBraceVisible(DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }
        private static bool IsHorizontalNoggingVisible(DefaultConfig.Config.ConfigurationType ct)
        {
            return IsConcreteVisible();
        }

        /// <summary>
        /// True outside the concrete tool, and true inside it when OPEN_ALL_TREE is set. In the
        /// concrete tool without that setting, every node tied to these helpers is hidden.
        /// </summary>
        public static bool IsConcreteVisible()
        {
            return !GLOBAL_STATE.IsConcreteTool() || GLOBAL_SETTINGS.OPEN_ALL_TREE;
        }

        #endregion

        #region Flooring
        /// <summary>
        /// Builds on GetSidingInfo and sets Ct to Batting so GetPreviewImage uses "Batten". It
        /// first points every opening, nogging and connection preview at "BattenOpeningFrame". The
        /// host switch then gives non-wall hosts Batten-folder icons and free-end previews, and
        /// gives walls horizontal-nailer captions and icons. Visibility from GetSidingInfo's shared
        /// block stays unless a branch here changes it.
        /// </summary>
        public static TreeNodesInfoVM GetBattenInfo(FrameHostType ft)
        {
            TreeNodesInfoVM res = TreeNodesInfoVM.GetSidingInfo(ft);
            res.Ct = DefaultConfig.Config.ConfigurationType.Batting;

            res.CommonSettings.PreviewResourceImage = "SidingWallFrame";
            res.Nogging.DisplayName = "Horizontal Siding";

            // This generic key is the fallback that GetPreviewImage returns for window, opening
            // and door stud types it does not list.
            res.WindowFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.DoorFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.OpeningFraming.PreviewResourceImage = "BattenOpeningFrame";
            res.Nogging.PreviewResourceImage = "BattenOpeningFrame";
            res.Nogging2.PreviewResourceImage = "BattenOpeningFrame";
            res.VerticalNogging.PreviewResourceImage = "BattenOpeningFrame";
            res.LConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.TConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.FConnection.PreviewResourceImage = "BattenOpeningFrame";
            res.VConnection.PreviewResourceImage = "BattenOpeningFrame";

            switch (ft)
            {
                default:

                    // For example, FloorFrame gives ...\Tree\Floor_Batten\Noging.png for both
                    // nogging nodes, while VerticalNogging uses ContinuousNoging.png from the
                    // plain FloorFrame folder.
                    string frameHostPrefix = "Floor";
                    if (ft == FrameHostType.RoofFrame)
                        frameHostPrefix = "Roof";

                    res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Common_Settings.png";
                    res.WallFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Wall_Framing.png";
                    res.WindowFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Window_Framing.png";
                    res.DoorFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Door_Framing.png";
                    res.OpeningFraming.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Opening_Framing.png";
                    res.LConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\L_Connections.png";
                    res.TConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\T_Connections.png";
                    res.FConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Free_End_Connection.png";
                    res.VConnection.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\V_Connections.png";
                    res.Ridge.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Ridge.png";
                    res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Noging.png";
                    res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Noging.png";
                    res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "Frame\\ContinuousNoging.png";

                    res.Brace.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\" + frameHostPrefix + "_Batten\\Bracing.png";


                    res.CommonSettings.PreviewResourceImage = "BattenWallFrame";
                    res.Nogging.DisplayName = "Batten";
                    // L, T and F connections share the "BattenFreeEnd" preview, while VConnection
                    // keeps "BattenOpeningFrame".
                    res.LConnection.PreviewResourceImage = "BattenFreeEnd";
                    res.TConnection.PreviewResourceImage = "BattenFreeEnd";
                    res.FConnection.PreviewResourceImage = "BattenFreeEnd";

                    res.WallFraming.IsVisible = true;
                    res.LConnection.IsVisible = false;
                    res.FConnection.IsVisible = true;
                    res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                    res.TConnection.IsVisible = false;
                    // Floor and roof battens hide Nogging2, though GetSidingInfo's flooring branch
                    // showed it, and keep the flooring VerticalNogging visible.
                    res.Nogging2.IsVisible = false;
                    res.VerticalNogging.IsVisible = true;
                    break;

                // Wall battens use Log secondary-nogging and horizontal-nailer icons and captions.
                // Nogging2 stays visible as GetSidingInfo left it, and L and F connections are
                // shown.
                case FrameHostType.WallFrame:
                    res.VerticalNogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Log\\SecondaryNoging.png";

                    res.Nogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer", "");
                    res.Nogging2.DisplayName = FramingLocalizationUtils.GetString("globalCaptionHorizontalNailer2", "");
                    res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";
                    res.Nogging.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                    res.CommonSettings.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\HorizontalNailer\\Noging.png";
                    res.Nogging2.ResourceImage = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\Tree\\Noging.png";

                    // The key is "HorizontalNailerWallFrame" for walls, while non-wall hosts end
                    // with "BattenWallFrame".
                    res.CommonSettings.PreviewResourceImage = "HorizontalNailerWallFrame";
                    res.LConnection.IsVisible = true;
                    res.FConnection.IsVisible = true;
                    res.Ridge.IsVisible = IsRidgeVisible(res.Ct);
                    break;
            }


            // Runs for both branches and replaces the longitudinal-flooring or vertical-siding
            // caption set by GetSidingInfo.
            res.VerticalNogging.DisplayName = FramingLocalizationUtils.GetString("globalCaptionVerticalNoggingTree", "");

            return res;
        }

        #endregion

        #region UI Methods

        /// <summary>
        /// Copies Ct, Ft and every node reference onto the target. Node objects are not cloned, so
        /// both instances then share them and later changes show in both. A null target does
        /// nothing. The two-argument constructor uses this to take over the floor or roof nodes.
        /// </summary>
        public void SetTo(TreeNodesInfoVM TreeInfo)
        {
            if (TreeInfo != null)
            {
                TreeInfo.Ct = this.Ct;
                TreeInfo.Ft = this.Ft;
                TreeInfo.CommonSettings = this.CommonSettings;
                TreeInfo.WallFraming = this.WallFraming;
                TreeInfo.WindowFraming = this.WindowFraming;
                TreeInfo.DoorFraming = this.DoorFraming;
                TreeInfo.OpeningFraming = this.OpeningFraming;
                TreeInfo.LConnection = this.LConnection;
                TreeInfo.TConnection = this.TConnection;
                TreeInfo.FConnection = this.FConnection;
                TreeInfo.VConnection = this.VConnection;
                TreeInfo.Ridge = this.Ridge;
                TreeInfo.Nogging = this.Nogging;
                TreeInfo.Nogging2 = this.Nogging2;
                TreeInfo.VerticalNogging = this.VerticalNogging;
                TreeInfo.Brace = this.Brace;
                TreeInfo.CutOpenings = this.CutOpenings;
                TreeInfo.HorAdditionalElements = this.HorAdditionalElements;
                TreeInfo.VerAdditionalElements = this.VerAdditionalElements;
                TreeInfo.VertHolesElements = this.VertHolesElements;
                TreeInfo.DetailsOnHorElements = this.DetailsOnHorElements;
                TreeInfo.DetailsOnStud = this.DetailsOnStud;
            }
        }


        /// <summary>
        /// Pushes caption, icon and visibility into the UI tabs. Each tab is the first entry whose
        /// TAG equals a fixed string, so only the first of any duplicate tags is updated. A missing
        /// tab gives null from FirstOrDefault, and the private overload skips it. Each lookup has
        /// its own try, so one failure does not stop the rest. A null collection makes every lookup
        /// throw, each throw is caught, and nothing changes.
        /// </summary>
        internal void SetTo(ObservableCollectionEx<NameIRuleParameterProviderExtended> TreeTabs)
        {
            try
            {
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CommonSettings"), this.CommonSettings);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WallFraming"), this.WallFraming);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "WindowFraming"), this.WindowFraming);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DoorFraming"), this.DoorFraming);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "OpeningFraming"), this.OpeningFraming);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "LConnection"), this.LConnection);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "TConnection"), this.TConnection);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "FConnection"), this.FConnection);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VConnection"), this.VConnection);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Ridge"), this.Ridge);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging"), this.Nogging);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Nogging2"), this.Nogging2);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerticalNogging"), this.VerticalNogging);
                }
                catch { }
                // Tabs tagged "Bridging" and "Bridging2" get the same Nogging and Nogging2 data as
                // the "Nogging" and "Nogging2" tabs, so the nodes are filled whichever of the two
                // tags a tree uses.
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging"), this.Nogging);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Bridging2"), this.Nogging2);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "CutOpenings"), this.CutOpenings);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "Brace"), this.Brace);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "HorAdditionalElements"), this.HorAdditionalElements);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerAdditionalElements"), this.VerAdditionalElements);
                }
                catch { }
                try
                {
                    // The tab tag here is "VerHoleElements", not the property name
                    // VertHolesElements. SetTabNames excludes the same tag.
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "VerHoleElements"), this.VertHolesElements);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnHorElements"), this.DetailsOnHorElements);
                }
                catch { }
                try
                {
                    SetTo(TreeTabs.FirstOrDefault(x => x.TAG == "DetailsOnStud"), this.DetailsOnStud);
                }
                catch { }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies caption and icon every time, but visibility only when OPEN_ALL_TREE is off. With
        /// that setting on, every tab keeps the visibility it already had. A null realNode is
        /// skipped. A null nodeInfo throws on the first read, the exception is caught, and the tab
        /// is left unchanged.
        /// </summary>
        private void SetTo(NameIRuleParameterProviderExtended realNode, TreeNodeInfoVM nodeInfo)
        {
            try
            {
                if (realNode != null)
                {
                    realNode.Name = nodeInfo.DisplayName;
                    realNode.ImageResourceName = nodeInfo.ResourceImage;
                    if (!GLOBAL_SETTINGS.OPEN_ALL_TREE)
                        realNode.IsVisible = nodeInfo.IsVisible;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a preview key from a configuration prefix and a stud-type suffix. Wood gives an
        /// empty prefix for walls and "Roof" or "Floor" otherwise. WoodLog and Siding give "Log",
        /// Batting gives "Batten", VerticalSiding gives "VerticalSiding", and any other
        /// configuration gives an empty prefix. The tag then selects window/opening, door or
        /// general keys. Stud types not listed fall back to the node's stored preview key, which
        /// already carries the factory's prefix.
        /// </summary>
        public string GetPreviewImage(string tag, StudType studType)
        {
            string prefix = "";

            switch (Ct)
            {
                case DefaultConfig.Config.ConfigurationType.Wood:
                    if (Ft != FrameHostType.WallFrame)
                    {
                        prefix = Ft == FrameHostType.RoofFrame ? "Roof" : "Floor";
                    }
                    break;

                case DefaultConfig.Config.ConfigurationType.WoodLog:
                case DefaultConfig.Config.ConfigurationType.Siding:
                    prefix = "Log";
                    break;
                case DefaultConfig.Config.ConfigurationType.Batting:
                    prefix = "Batten";
                    break;
                case DefaultConfig.Config.ConfigurationType.VerticalSiding:
                    prefix = "VerticalSiding";
                    break;
            }

            try
            {


                switch (tag)
                {
                    // OpeningFraming shares the window keys. For example, Ct = Batting, tag
                    // "WindowFraming" and KingStud return "BattenWindowFraming_King_Studs".
                    // TopSupportHeaderStud maps to the same header key as HeaderStud.
                    case "OpeningFraming":
                    case "WindowFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud: return prefix + "WindowFraming_Header";
                            case StudType.KingStud: return prefix + "WindowFraming_King_Studs";
                            case StudType.SillStud: return prefix + "WindowFraming_Sill";
                            case StudType.TrimmerStud: return prefix + "WindowFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud: return prefix + "WindowFraming_Top_Trimmer_Studs";
                            case StudType.BottomCripleStud: return prefix + "WindowFraming_Bottom_Cripple_Studs";
                            case StudType.TopCrippleStud: return prefix + "WindowFraming_Top_Cripple_Studs";
                            case StudType.BottomTrimmerStud: return prefix + "WindowFraming_Bottom_Trimmer_Studs";
                            case StudType.TopSupportHeaderStud: return prefix + "WindowFraming_Header";
                            // Stud types not listed return the stored WindowFraming preview, for
                            // example "FloorOpeningFrame" from GetFloorInfo or
                            // "BattenOpeningFrame" from GetBattenInfo, with no prefix added.
                            default:
                                return this.WindowFraming.PreviewResourceImage;
                        }

                    case "DoorFraming":
                        switch (studType)
                        {
                            case StudType.HeaderStud: return prefix + "DoorFraming_Header";
                            case StudType.KingStud: return prefix + "DoorFraming_King_Studs";
                            // A door sill returns the window sill key. The door switch has no
                            // BottomCripleStud or BottomTrimmerStud cases, so those return the
                            // stored DoorFraming key.
                            case StudType.SillStud: return prefix + "WindowFraming_Sill";
                            case StudType.TrimmerStud: return prefix + "DoorFraming_Trimmer_Studs";
                            case StudType.TopTrimmerStud: return prefix + "DoorFraming_Top_Trimmer_Studs";
                            case StudType.TopCrippleStud: return prefix + "DoorFraming_Top_Cripple_Studs";
                            case StudType.TopSupportHeaderStud: return prefix + "DoorFraming_Header";
                            default:
                                return this.DoorFraming.PreviewResourceImage;
                        }
                    // Any other tag, null included, ends up here. The stud type decides the key,
                    // and the tag matters only for bottom plates and nogging.
                    default:
                        switch (studType)
                        {
                            case StudType.TopStud:
                                return prefix + "WallFraming_Top_Plate";

                            case StudType.BottomStud:

                                // For example, Ct = WoodLog with tag "Bottom_Plate_Cut" gives
                                // "LogWallFraming_Bottom_Plate_Cut", the door preview key
                                // GetLogInfo stores. Any other tag gives the plain bottom-plate
                                // key.
                                switch (tag)
                                {
                                    case "Bottom_Plate_Cut":
                                        return prefix + "WallFraming_Bottom_Plate_Cut";

                                    case "Bottom_Plate__Not_Cut":
                                        return prefix + "WallFraming_Bottom_Plate__Not_Cut";

                                    default:
                                        return prefix + "WallFraming_Bottom_Plate";
                                }
                            // For example, Wood on a floor with tag "Nogging" gives
                            // "FloorNogging", the key GetFloorInfo stores on the Nogging node. A
                            // null tag joins as empty, which leaves just the prefix.
                            case StudType.NoggingStud:
                                return prefix + tag;

                            case StudType.VerticalStud:
                                return prefix + "WallFraming_Vertical_Stud";

                            // For example, this gives "LogOpeningFrame" for WoodLog, or plain
                            // "OpeningFrame" for Wood walls and unlisted configurations.
                            default:


                                return prefix + "OpeningFrame";
                        }
                }
            }
            catch
            {
            }

            // Reached only when the switch throws, for example because a node it reads is null. In
            // that case the stored OpeningFraming key is returned.
            return this.OpeningFraming.PreviewResourceImage;

        }

        /// <summary>
        /// Rewrites the captions of the rule-parameter providers under each tab, using this
        /// instance's Ct and the material mt. Tabs tagged DetailsOnHorElements, VerHoleElements,
        /// DetailsOnStud, AdditionalDetails or HorAdditionalElements are left alone, and so are
        /// providers tagged CustomDisplayName. Providers tagged CustomHeaderSill,
        /// JoinedOpeningBottomTrimmer or JoinedTrimmerCustomType keep their own caption, but their
        /// nested double-tab lists are still renamed. Each tab has its own try, so a failure in one
        /// leaves the others renamed.
        /// </summary>
        public void SetTabNames(ObservableCollectionEx<NameIRuleParameterProviderExtended> treeTabs, StructuralMaterialType mt)
        {
            try
            {
                if (treeTabs != null)
                {
                    foreach (var rp in treeTabs)
                    {
                        try
                        {
                            if (rp?.RuleParamProvider != null && rp.TAG != "DetailsOnHorElements" && rp.TAG != "VerHoleElements" && rp.TAG != "DetailsOnStud" && rp.TAG != "AdditionalDetails" && rp.TAG != "HorAdditionalElements")
                            {
                                foreach (IRuleParameterExtendedProvider prp in rp.RuleParamProvider)
                                {
                                    if (prp.TAG != "CustomDisplayName")
                                    {
                                        if (prp.TAG != "CustomHeaderSill" && prp.TAG != "JoinedOpeningBottomTrimmer" && prp.TAG != "JoinedTrimmerCustomType")
                                        {
                                            // GetTabName falls back to the provider's GroupName
                                            // when the stud type gives no name. The suffixes below
                                            // are appended to whichever text it returns.
                                            prp.DisplayName = GetTabName(this.Ct, prp.TAG, prp.GroupName, prp.StudsType, mt);

                                            if (prp is NoggingInfoVM)
                                            {
                                                // Adds a roman-number suffix from the nogging index;
                                                // the first index gets none.
                                                prp.DisplayName += NoggingInfoVM.GetRomanNumberFromIndexSkipFirst((prp as NoggingInfoVM).Index);
                                            }

                                            // NoggingBlockVm appends its own index string rather
                                            // than the roman-number suffix.
                                            if (prp is NoggingBlockVm)
                                            {
                                                prp.DisplayName += (prp as NoggingBlockVm).GetIndexString();
                                            }
                                        }

                                        // A double-tab provider keeps inner providers in rule
                                        // parameters whose ValueObject is a provider collection.
                                        // Only those collections are walked, and only one level
                                        // deep. Their items get the same naming and suffix rules,
                                        // with null items and the four special tags skipped.
                                        if (prp is DoubleTabOpeningRuleParameterProviderBase)
                                        {
                                            try
                                            {


                                                // A throw inside this loop ends only the nested
                                                // renaming for this provider. Its own caption was
                                                // already set above.
                                                foreach (var rpn in (prp as DoubleTabOpeningRuleParameterProviderBase).RuleParameters)
                                                {
                                                    if (rpn.ValueObject is ObservableCollectionEx<IRuleParameterExtendedProvider>)
                                                    {
                                                        ObservableCollectionEx<IRuleParameterExtendedProvider> rps = rpn.ValueObject as ObservableCollectionEx<IRuleParameterExtendedProvider>;
                                                        if (rps != null)
                                                        {
                                                            foreach (var item in rps)
                                                            {
                                                                if (item != null && item.TAG != "CustomHeaderSill" && item.TAG != "JoinedOpeningBottomTrimmer" && item.TAG != "JoinedTrimmerCustomType" && item.TAG != "CustomDisplayName")
                                                                {
                                                                    item.DisplayName = GetTabName(this.Ct, item.TAG, item.GroupName, item.StudsType, mt);

                                                                    if (item is NoggingInfoVM)
                                                                    {
                                                                        item.DisplayName += NoggingInfoVM.GetRomanNumberFromIndexSkipFirst((item as NoggingInfoVM).Index);
                                                                    }

                                                                    if (item is NoggingBlockVm)
                                                                    {
                                                                        item.DisplayName += (item as NoggingBlockVm).GetIndexString();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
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

        /// <summary>
        /// Asks StudTypeUtilities for a name only when the stud type is not INVALID, passing the
        /// configuration, material and tab tag. An INVALID stud type, a null, empty or whitespace
        /// answer, or an exception all return defaultValue, which callers fill with the provider's
        /// group name.
        /// </summary>
        private string GetTabName(DefaultConfig.Config.ConfigurationType ct, string tabTag, string defaultValue, StudType st, StructuralMaterialType mt)
        {
            try
            {

                if (st != StudType.INVALID)
                {
                    string res = StudTypeUtilities.GetEnumName(st, ct, mt, tabTag);

                    if (!string.IsNullOrWhiteSpace(res))
                    {
                        return res;
                    }
                }
            }
            catch
            {
            }

            return defaultValue;
        }
        #endregion
    }
}
