/*
 * Builds the framing menu's list of task actions and holds the handlers those actions run.
 * CreateTaskActions picks one of two lazily built lists depending on CreateMenu.IsOAK(). Each
 * entry pairs a handler with a localized label, tooltip and pack-URI icon. Most handlers set the
 * process-wide GLOBAL_STATE.FRAME_HOST_TYPE to Hosting before they run. A handler then either
 * calls a command's static Start or Execute with a settings member from the injector, or uses a
 * FramingToolCommandExecutor that gathers the selection once and dispatches wall, roof and
 * floor/ceiling variants by category. Sub menus open through the shared collapsable sub view only
 * while that view model's static Disposed flag allows it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.BL;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.CLT.UI.ViewModelsOAK;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Selection;
using JalleZa.Revit.SortMark.Commands;
using JalleZa.Revit.WallPlus.Commands;
using JalleZa.Revit.WallPlus.Commands.AddAdditional;
using JalleZa.Revit.WallPlus.Commands.Sheathing;
using JalleZa.Revit.WallPlus.Commands.Studs;
using JalleZa.Utilities.Extensions;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;
using EditElementsVM = JalleZa.Revit.CLT.Commands.AddModifyElements.EditElementsVM;
using PluginLocalization = Ac.Mui.Localization;

namespace JalleZa.Revit.CLT.UI.ViewModels;

/// <summary>
/// Implements the movable-menu contract by handing out task actions whose handlers take the
/// UIApplication. Disposal only flips a static flag, so the class owns no resources that need
/// freeing.
/// </summary>
public class FrameAsyncMainViewVM : IMovableMenuViewMainVM, IDisposable
{
    #region Properties

    /// <summary>
    /// Assigned only when the constructor runs with createInsideNewCollapsableView true.
    /// AddModifyElements, EditElements, AddModifyMembers and EditMembers call Start on it, so those
    /// handlers need an instance built that way.
    /// </summary>
    private OpenAsyncCollapsableSubView _myOpenAsyncView;
    /// <summary>
    /// Supplies the settings member that each command receives. Each handler picks the wall, roof,
    /// floor, CLT or sort-mark variant, so swapping one changes which tool's settings that command
    /// uses.
    /// </summary>
    private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
    /// <summary>
    /// Static, so it is shared by every instance: it reads "disposed" until a menu's constructor runs, and
    /// any instance's Dispose sets it back for all of them.
    /// </summary>
    private static bool _disposed = true;
    /// <summary>
    /// Set once in the constructor from the "CreateFrameMainView" resource key. It is settable
    /// afterwards by any caller.
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// Read-only view of the shared static flag. AddModifyElementsVM, EditElementsVM and the two
    /// member view models are checked the same way before this class opens them.
    /// </summary>
    public static bool Disposed => _disposed;

    #endregion

    #region Methods

    /// <summary>
    /// Sets only the static flag back to true. The sub view, the injector and GLOBAL_STATE are left
    /// as they are, so any instance's Dispose marks the menu closed for every instance.
    /// </summary>
    public void Dispose()
    {
        _disposed = true;
    }

    /// <summary>
    /// Stores the injector and title and, when a collapsable view is requested, creates the sub
    /// view that the menu-opening handlers reuse. With the default argument true, constructing
    /// marks the menu open through the static flag.
    /// </summary>
    public FrameAsyncMainViewVM(UIApplication uiApp, FramingSettingsPathsInjector framingSettingsPathsInjectorCLT, bool createInsideNewCollapsableView = true)
    {
        _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

        // Resolved at construction time, so a later change of UI language does not update an
        // already built Title.
        Title = PluginLocalization.GetString("CreateFrameMainView");

        if (createInsideNewCollapsableView)
        {
            // Cleared before the sub view is built, so Disposed already reports an open menu while
            // the rest of construction runs. A view model built only to run an action (as the
            // Finishing menu does) leaves the flag alone.
            _disposed = false;
            _myOpenAsyncView = new OpenAsyncCollapsableSubView(uiApp);
        }

        // Every construction leaves the global host type at Hosting, whatever a previous command
        // set it to, including the Wall, Roof or Floor value that ModifyFrame can leave behind.
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
    }

    #endregion

    #region IMovableMenuViewMainVM Impl

    /// <summary>
    /// Returns a lazy sequence. The chosen list's TaskAction objects and localized strings are
    /// created only as the caller enumerates, and again on each new enumeration.
    /// </summary>
    public IEnumerable<TaskAction> CreateTaskActions()
    {
        // Runs immediately on the call, unlike the assignment inside CreateTaskActionsOAK, which
        // waits for enumeration to begin.
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;


        // The CLT and OAK lists share several handlers, such as NumberTypes, CreateFrame,
        // ModifyFrame, UpdateFrame, UpdateByLink, DeleteFrame and SplitUpdateRoof, but differ in
        // icons and in the middle group of tools.
        if (CreateMenu.IsOAK())
        {
            return CreateTaskActionsOAK();
        }


        return CreateTaskActionsCLT();
    }

    /// <summary>
    /// Each entry passes the handler, the label, a string group value, a tooltip, an icon URI and a
    /// size string. The size string repeats the pixel size in the icon's file name, for example
    /// "32" for 2_Create_Frame_32x32.png.
    /// </summary>
    private IEnumerable<TaskAction> CreateTaskActionsCLT()
    {
        // The pack URIs point to resources in the JalleZa.Revit.CLT assembly. If an icon file is
        // renamed, the matching string must change with it.
        yield return new(NumberTypes, PluginLocalization.GetString("NumberTypes"), "0",
            new CustomTooltip(PluginLocalization.GetString("NumberTypes"), PluginLocalization.GetString("NumberTypesTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/1_Number_Types_16.png", "16");
        // CreateFrame and SplitParts are the only CLT entries with 32-pixel icons; every other
        // entry in this list uses 16.
        yield return new(CreateFrame, PluginLocalization.GetString("CreateFrame"), "1",
            new CustomTooltip(PluginLocalization.GetString("CreateFrame"), PluginLocalization.GetString("CreateFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/2_Create_Frame_32x32.png", "32");
        yield return new(AddSecondaryFrame, PluginLocalization.GetString("AddSecondaryFrame"), "1",
            new CustomTooltip(PluginLocalization.GetString("AddSecondaryFrame"), PluginLocalization.GetString("AddSecondaryFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/3_Add_Secondary_Frame_3_16x16.png", "16");
        yield return new(AddNailers, PluginLocalization.GetString("AddNailers"), "1",
            new CustomTooltip(PluginLocalization.GetString("AddNailers"), PluginLocalization.GetString("AddNailersTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/4_Add_Nailers_3_16x16.png", "16");

        yield return new(AddFinish, PluginLocalization.GetString("AddFinish"), "1",
            new CustomTooltip(PluginLocalization.GetString("AddFinish"), PluginLocalization.GetString("AddFinishTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/5_Add_Siding_3_16x16.png", "16");

        // Unlike its neighbours, the tooltip uses the cShowAdditionalElementsFloatingMenu keys
        // rather than keys derived from the label. Renaming the label key therefore leaves the
        // tooltip untouched.
        yield return new(AddModifyElements, PluginLocalization.GetString("AddModifyElements"), "2",
            new CustomTooltip(PluginLocalization.GetString("cShowAdditionalElementsFloatingMenu"),
                PluginLocalization.GetString("cShowAdditionalElementsFloatingMenuTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/6_Add-Modify_Elements_1_16x16.png", "16");
        // EditElements and ModifyFrame are listed in that order, although their icon file names
        // are numbered 7a and 7.
        yield return new(EditElements, PluginLocalization.GetString("EditElements"), "2",
            new CustomTooltip(PluginLocalization.GetString("EditElements"), PluginLocalization.GetString("EditElementsTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/7a_Edit_Elements_2_16x16.png", "16");
        yield return new(ModifyFrame, PluginLocalization.GetString("ModifyFrame"), "2",
            new CustomTooltip(PluginLocalization.GetString("ModifyFrame"), PluginLocalization.GetString("ModifyFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/7_Modify_Frame_2_16x16.png", "16");
        yield return new(ModifyOpening, PluginLocalization.GetString("ModifyOpening"), "2",
            new CustomTooltip(PluginLocalization.GetString("ModifyOpening"), PluginLocalization.GetString("ModifyOpeningTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/8_Modify_Openings_3_16x16.png", "16");
        yield return new(UpdateFrame, PluginLocalization.GetString("UpdateFrame"), "2",
            new CustomTooltip(PluginLocalization.GetString("UpdateFrame"), PluginLocalization.GetString("UpdateFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/9__Update_Frame_1_16x16.png", "16");
        yield return new(UpdateByLink, PluginLocalization.GetString("UpdateByLink"), "2",
            new CustomTooltip(PluginLocalization.GetString("UpdateByLink"), PluginLocalization.GetString("UpdateByLinkTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/9a_update_by_link_16.png", "16");
        yield return new(DeleteFrame, PluginLocalization.GetString("DeleteFrame"), "2",
            new CustomTooltip(PluginLocalization.GetString("DeleteFrame"), PluginLocalization.GetString("DeleteFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/10_Delete_Frame_1_16x16.png", "16");

        // SplitUpdateRoof only ever runs the roof variant of its command, even though it shares
        // this list with tools that cover walls and floors.
        yield return new(SplitUpdateRoof, PluginLocalization.GetString("SplitUpdateRoof"), "3",
            new CustomTooltip(PluginLocalization.GetString("SplitUpdateRoof"), PluginLocalization.GetString("SplitUpdateRoofTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/11_Split-Update_Roof_1_16x16.png", "16");

        yield return new(SplitParts, PluginLocalization.GetString("SplitParts"), "4",
            new CustomTooltip(PluginLocalization.GetString("SplitParts"), PluginLocalization.GetString("SplitPartsTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/12_Split_Parts_32x32.png", "32");
        yield return new(ModifyParts, PluginLocalization.GetString("ModifyParts"), "4",
            new CustomTooltip(PluginLocalization.GetString("ModifyParts"), PluginLocalization.GetString("ModifyPartsTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/13_Modify_Parts_5_16x16.png", "16");
        yield return new(UpdatePartParameters, PluginLocalization.GetString("UpdatePartParameters"), "4",
            new CustomTooltip(PluginLocalization.GetString("UpdatePartParameters"), PluginLocalization.GetString("UpdatePartParametersTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/14_Update_Part_Parameters_3_16x16.png", "16");
        yield return new(ResetParts, PluginLocalization.GetString("ResetParts"), "4",
            new CustomTooltip(PluginLocalization.GetString("ResetParts"), PluginLocalization.GetString("ResetPartsTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Frame/15_Reset_Parts_3_16x16.png", "16");
    }

    /// <summary>
    /// Because this is an iterator, the assignment below runs only when a caller starts
    /// enumerating, not when CreateTaskActions returns. All icons here come from the OAK/1Frame
    /// folder of the CLT assembly.
    /// </summary>
    private IEnumerable<TaskAction> CreateTaskActionsOAK()
    {
        // Repeats the reset already done in CreateTaskActions. Its only effect is at the start of
        // enumeration, after any change made in between.
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        yield return new(NumberTypes, PluginLocalization.GetString("NumberTypes"), "0",
            new CustomTooltip(PluginLocalization.GetString("NumberTypes"), PluginLocalization.GetString("NumberTypesTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/1_Number_Types_16.png", "16");
        yield return new(CreateFrame, PluginLocalization.GetString("CreateFrame"), "1",
            new CustomTooltip(PluginLocalization.GetString("CreateFrame"), PluginLocalization.GetString("CreateFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/2_Create_Frame_32.png", "32");

        yield return new(AddAdditionalPost, PluginLocalization.GetString("AddAdditionalPost"), "2",
            new CustomTooltip(PluginLocalization.GetString("AddAdditionalPost"), PluginLocalization.GetString("AddAdditionalPostTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/3_Add_Additional_Post_16.png", "16");
        yield return new(AddAdditionalBeam, PluginLocalization.GetString("AddAdditionalBeam"), "2",
            new CustomTooltip(PluginLocalization.GetString("AddAdditionalBeam"), PluginLocalization.GetString("AddAdditionalBeamTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/4_Add_Additional_Beam_16.png", "16");
        yield return new(AddTopCornerBraces, PluginLocalization.GetString("AddTopCornerBraces"), "2",
            new CustomTooltip(PluginLocalization.GetString("AddTopCornerBraces"), PluginLocalization.GetString("AddTopCornerBracesTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/5_Add_Top_Corner_Braces_16.png", "16");
        yield return new(AddBracesToAdjacentFrame, PluginLocalization.GetString("AddBracesToAdjacentFrame"), "2",
            new CustomTooltip(PluginLocalization.GetString("AddBracesToAdjacentFrame"), PluginLocalization.GetString("AddBracesToAdjacentFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/6_Add_Braces_to_Adjacent_Frame_16.png", "16");
        yield return new(AddCopiedMemeber, PluginLocalization.GetString("AddCopiedMemeber"), "2",
            new CustomTooltip(PluginLocalization.GetString("AddCopiedMemeber"), PluginLocalization.GetString("AddCopiedMemeberTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/7_Add_Copied_Elements_16.png", "16");
        yield return new(CutMembersWithSolid, PluginLocalization.GetString("CutMembersWithSolid"), "2",
            new CustomTooltip(PluginLocalization.GetString("CutMembersWithSolid"), PluginLocalization.GetString("CutMembersWithSolidTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/8_Cut_Members_with_Solid_16.png", "16");
        yield return new(MovePost, PluginLocalization.GetString("MovePost"), "2",
            new CustomTooltip(PluginLocalization.GetString("MovePost"), PluginLocalization.GetString("MovePostTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/9_Move_16.png", "16");
        // The only entry that takes its strings from WallPlus's CreateMenu.GetLocalizedString
        // instead of PluginLocalization, and its icon from the WallPlus assembly. Its keys and
        // resources must be kept in step with that assembly.
        yield return new(FrameByLines, JalleZa.Revit.WallPlus.Menu.CreateMenu.GetLocalizedString("cFrameByLines"), "2",
            new CustomTooltip(JalleZa.Revit.WallPlus.Menu.CreateMenu.GetLocalizedString("cFrameByLines"), JalleZa.Revit.WallPlus.Menu.CreateMenu.GetLocalizedString("cFrameByLinesTooltip")),
            "pack://application:,,,/JalleZa.Revit.WallPlus;component/Resources/AddModifyElementsIcons/10_Frame_by_Line_16.png", "16");

        yield return new(ModifyAdditionalMember, PluginLocalization.GetString("ModifyAdditionalMember"), "3",
            new CustomTooltip(PluginLocalization.GetString("ModifyAdditionalMember"), PluginLocalization.GetString("ModifyAdditionalMemberTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/11_Modify_Additional_Member_16.png", "16");
        yield return new(DeleteSelected, PluginLocalization.GetString("DeleteSelected"), "4",
            new CustomTooltip(PluginLocalization.GetString("DeleteSelected"), PluginLocalization.GetString("DeleteSelectedTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/12_Delete_Selected_16.png", "16");
        yield return new(RestoreMovedPosts, PluginLocalization.GetString("RestoreMovedPosts"), "4",
            new CustomTooltip(PluginLocalization.GetString("RestoreMovedPosts"), PluginLocalization.GetString("RestoreMovedPostsTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/13_Restore_Moved_Posts_16.png", "16");
        yield return new(RestoreDeletedMembers, PluginLocalization.GetString("RestoreDeletedMembers"), "4",
            new CustomTooltip(PluginLocalization.GetString("RestoreDeletedMembers"), PluginLocalization.GetString("RestoreDeletedMembersTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/14_Restore_Deleted_Members_16.png", "16");

        // AddModifyMembers, EditMembers and ModifyFrame are the only OAK entries with 32-pixel
        // icons.
        yield return new(AddModifyMembers, PluginLocalization.GetString("AddModifyMembers"), "5",
            new CustomTooltip(PluginLocalization.GetString("AddModifyMembers"), PluginLocalization.GetString("AddModifyMembersTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/15_Add-Modify_Members_32.png", "32");
        yield return new(EditMembers, PluginLocalization.GetString("EditMembers"), "5",
            new CustomTooltip(PluginLocalization.GetString("EditMembers"), PluginLocalization.GetString("EditMembersTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/16_Edit_Members_32.png", "32");
        yield return new(ModifyFrame, PluginLocalization.GetString("ModifyFrame"), "5",
            new CustomTooltip(PluginLocalization.GetString("ModifyFrame"), PluginLocalization.GetString("ModifyFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/17_Modify_Frame_32.png", "32");

        yield return new(UpdateFrame, PluginLocalization.GetString("UpdateFrame"), "6",
            new CustomTooltip(PluginLocalization.GetString("UpdateFrame"), PluginLocalization.GetString("UpdateFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/18_Update_Frame_16.png", "16");
        yield return new(UpdateByLink, PluginLocalization.GetString("UpdateByLink"), "6",
            new CustomTooltip(PluginLocalization.GetString("UpdateByLink"), PluginLocalization.GetString("UpdateByLinkTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/19_Update_by_Link_16.png", "16");
        yield return new(DeleteFrame, PluginLocalization.GetString("DeleteFrame"), "6",
            new CustomTooltip(PluginLocalization.GetString("DeleteFrame"), PluginLocalization.GetString("DeleteFrameTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/20_Delete_Frame_16.png", "16");

        yield return new(SplitUpdateRoof, PluginLocalization.GetString("SplitUpdateRoof"), "7",
            new CustomTooltip(PluginLocalization.GetString("SplitUpdateRoof"), PluginLocalization.GetString("SplitUpdateRoofTooltip")),
            "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/1Frame/21_Split_Update_Roof_16.png", "16");
    }

    /// <summary>
    /// Sets the host type and starts the post command with wall tool settings and a false flag. The
    /// handlers from here down to FrameByLines follow the same shape with a different command.
    /// </summary>
    private void AddAdditionalPost(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cAddVerAditionalElement.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    private void AddAdditionalBeam(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cAddAditionalElement.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    /// <summary>
    /// Top corner braces and adjacent-frame braces go through Execute rather than Start. Both still
    /// receive wall settings and false.
    /// </summary>
    private void AddTopCornerBraces(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cAutoAddFrameSupport.Execute(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    private void AddBracesToAdjacentFrame(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cAddFrameSupport.Execute(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    private void AddCopiedMemeber(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cAddCopiedElementToFrame.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    private void CutMembersWithSolid(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cCutBeams.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    /// <summary>
    /// Builds a throwaway EditElementsVM only to call its cMoveStuds action. No sub view is opened,
    /// and this method itself does not reset the host type.
    /// </summary>
    private void MovePost(UIApplication uiApp)
    {
        var editElementsVM = new EditElementsVM(_framingSettingsPathsInjectorCLT);

        editElementsVM.cMoveStuds(uiApp);
    }

    private void FrameByLines(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;
        cFrameByLines.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    /// <summary>
    /// Unlike the neighbouring handlers, Execute here takes no trailing boolean.
    /// </summary>
    private void ModifyAdditionalMember(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        cModifyBraceOrAdditionalMember.Execute(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath);
    }

    /// <summary>
    /// Collects walls and their frames from the selection once, then calls the executor three
    /// times, each with a category filter. The walls call, then roofs, then floors plus ceilings
    /// share the same cDeleteElements.Start command.
    /// </summary>
    private void DeleteSelected(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        // Must run before the CallHostsAndFramesCommand calls, which work on what this step
        // gathered.
        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cDeleteElements.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(cDeleteElements.Start, [(long)BuiltInCategory.OST_Roofs]);
        // Floors and ceilings are grouped in one array, so both categories go through one call.
        frameToolCommand.CallHostsAndFramesCommand(cDeleteElements.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }


    /// <summary>
    /// Like MovePost, this uses a fresh EditElementsVM without showing it, and this method does not
    /// set the host type.
    /// </summary>
    private void RestoreMovedPosts(UIApplication uiApp)
    {
        var editElementsVM = new EditElementsVM(_framingSettingsPathsInjectorCLT);

        editElementsVM.cRestoreMovedStuds(uiApp);
    }

    /// <summary>
    /// Same gather-then-dispatch pattern as DeleteSelected. Here each category uses its own
    /// command, from WallPlus for walls, RoofPlus for roofs and FloorPlus for floors and ceilings.
    /// </summary>
    private void RestoreDeletedMembers(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cRestoreDeletedElements.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.RoofPlus.Commands.Studs.cRestoreDeletedElements.Start, [(long)BuiltInCategory.OST_Roofs]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.FloorPlus.Commands.Studs.cRestoreDeletedElements.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }

    /// <summary>
    /// When a members menu is already open, its static Disposed reads false and the click does
    /// nothing. This prevents a second instance.
    /// </summary>
    private void AddModifyMembers(UIApplication uiApp)
    {
        if (AddModifyMembersViewModel.Disposed)
        {
            var viewModel = new AddModifyMembersViewModel(_framingSettingsPathsInjectorCLT);
            _myOpenAsyncView.Start(uiApp, viewModel);
        }
    }

    /// <summary>
    /// Same single-instance guard as AddModifyMembers, using EditMembersViewModel's own static
    /// flag.
    /// </summary>
    private void EditMembers(UIApplication uiApp)
    {
        if (EditMembersViewModel.Disposed)
        {
            var viewModel = new EditMembersViewModel(_framingSettingsPathsInjectorCLT);
            _myOpenAsyncView.Start(uiApp, viewModel);
        }
    }

    #region CLT ACTIONS

    /// <summary>
    /// Number Types
    /// </summary>
    /// <param name="uiApp"></param>
    public void NumberTypes(UIApplication uiApp)
    {
        // The only handler that creates a command instance. It passes the sort-mark settings
        // member and the command's own type name as a string, and it does not touch the host type.
        new cElementsBatchNumberingExecCltTypes().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, nameof(cElementsBatchNumberingExecCltTypes));
    }

    /// <summary>
    /// Create Frame
    /// </summary>
    /// <param name="uiApp"></param>
    private void CreateFrame(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        // Gathers the hosts once. The three calls below each work only on hosts of the listed
        // categories, dispatched in the order walls, floors and ceilings, then roofs.
        frameToolCommand.SetSelectedHosts();
        frameToolCommand.CallHostsCommand(cFrameWallEnds.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.FloorPlus.Commands.cFrameWallEnds.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.RoofPlus.Commands.cFrameWallEnds.Start, [(long)BuiltInCategory.OST_Roofs]);
    }

    /// <summary>
    /// Add Secondary Frame
    /// </summary>
    /// <param name="uiApp"></param>
    public void AddSecondaryFrame(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetSelectedHosts();
        frameToolCommand.CallHostsCommand(cAddSecondaryFrame.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.FloorPlus.Commands.cAddSecondaryFrame.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.RoofPlus.Commands.cAddSecondaryFrame.Start, [(long)BuiltInCategory.OST_Roofs]);
    }

    /// <summary>
    /// Add Nailers
    /// </summary>
    /// <param name="uiApp"></param>
    public void AddNailers(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetSelectedHosts();
        frameToolCommand.CallHostsCommand(cFrameNailerLayers.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.FloorPlus.Commands.cFrameNailerLayers.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.RoofPlus.Commands.cFrameNailerLayers.Start, [(long)BuiltInCategory.OST_Roofs]);
    }

    /// <summary>
    /// Add Finish
    /// </summary>
    /// <param name="uiApp"></param>
    public void AddFinish(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetSelectedHosts();
        frameToolCommand.CallHostsCommand(cFrameSidingLayers.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.FloorPlus.Commands.cFrameSidingLayers.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
        frameToolCommand.CallHostsCommand(JalleZa.Revit.RoofPlus.Commands.cFrameSidingLayers.Start, [(long)BuiltInCategory.OST_Roofs]);
    }

    /// <summary>
    /// Add Modify Elements
    /// </summary>
    /// <param name="uiApp"></param>
    private void AddModifyElements(UIApplication uiApp)
    {
        if (AddModifyElementsVM.Disposed)
        {
            var viewModel = new AddModifyElementsVM(_framingSettingsPathsInjectorCLT);
            _myOpenAsyncView.Start(uiApp, viewModel);
        }
    }

    /// <summary>
    /// Modify Frame
    /// </summary>
    /// <param name="uiApp"></param>
    private void ModifyFrame(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        // The two true arguments are passed as given. A null result, for example when nothing
        // valid is picked, ends the handler with the host type still at Hosting.
        WallAndFrames? selectedWallAndFrame = WallStudSelectionManager.GetSingleFrameFromStud(uiApp.ActiveUIDocument, true, true);

        if (selectedWallAndFrame is null)
        {
            return;
        }

        // IntOrLong turns the category id into a number comparable with the long-cast
        // BuiltInCategory values. A stud in a ceiling, for example, matches OST_Ceilings, sets
        // Floor and uses the floor settings.
        switch (selectedWallAndFrame.FrameHost.DirectFrameHost.Category.Id.IntOrLong())
        {
            case (long)BuiltInCategory.OST_Walls:
                GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Wall;
                cModifyFrame.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
                break;

            case (long)BuiltInCategory.OST_Roofs:
                GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Roof;
                cModifyFrame.Start(uiApp, _framingSettingsPathsInjectorCLT.SetRoofToolSettingsPath, false);
                break;

            // Floors and ceilings share one branch. A host of any other category matches no case,
            // so no command runs and the host type stays Hosting.
            case (long)BuiltInCategory.OST_Floors:
            case (long)BuiltInCategory.OST_Ceilings:
                GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Floor;
                cModifyFrame.Start(uiApp, _framingSettingsPathsInjectorCLT.SetFloorToolSettingsPath, false);
                break;
        }
    }

    /// <summary>
    /// Same single-instance guard as AddModifyElements, using EditElementsVM's flag. The
    /// EditElementsVM alias at the top chooses the AddModifyElements namespace's class.
    /// </summary>
    private void EditElements(UIApplication uiApp)
    {
        if (EditElementsVM.Disposed)
        {
            var viewModel = new EditElementsVM(_framingSettingsPathsInjectorCLT);
            _myOpenAsyncView.Start(uiApp, viewModel);
        }
    }

    /// <summary>
    /// Always uses the wall tool settings, whatever host the opening belongs to.
    /// </summary>
    private void ModifyOpening(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        cChageOpeningParametersDEBUG.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
    }

    /// <summary>
    /// Update Frame
    /// </summary>
    /// <param name="uiApp"></param>
    private void UpdateFrame(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        // Needed before the dispatch calls below. They receive only frames whose host falls in
        // each call's categories.
        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cUpdateFrame.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.RoofPlus.Commands.cUpdateFrame.Start, [(long)BuiltInCategory.OST_Roofs]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.FloorPlus.Commands.cUpdateFrame.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }

    /// <summary>
    /// Update by Link
    /// </summary>
    private void UpdateByLink(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cChangeToDefaultWallFraming.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.RoofPlus.Commands.cChangeToDefaultWallFraming.Start, [(long)BuiltInCategory.OST_Roofs]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.FloorPlus.Commands.cChangeToDefaultWallFraming.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }

    /// <summary>
    /// Delete Frame
    /// </summary>
    private void DeleteFrame(UIApplication uiApp)
    {
        cDeleteFrame.Start(uiApp, _framingSettingsPathsInjectorCLT.SetCltToolSettings, false);
    }

    /// <summary>
    /// Split - Update Roof
    /// </summary>
    /// <param name="uiApp"></param>
    private void SplitUpdateRoof(UIApplication uiApp)
    {
        JalleZa.Revit.RoofPlus.Commands.cSplitRoofToPanels.Start(uiApp, _framingSettingsPathsInjectorCLT.SetRoofToolSettingsPath, false);
    }

    /// <summary>
    /// Split Parts
    /// </summary>
    /// <param name="uiApp"></param>
    public void SplitParts(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cSplitParts.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.RoofPlus.Commands.cSplitParts.Start, [(long)BuiltInCategory.OST_Roofs]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.FloorPlus.Commands.cSplitParts.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }

    /// <summary>
    /// Modify Parts
    /// </summary>
    /// <param name="uiApp"></param>
    public void ModifyParts(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        var frameToolCommand = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, _framingSettingsPathsInjectorCLT);

        frameToolCommand.SetWallAndFramesElements();

        frameToolCommand.CallHostsAndFramesCommand(cModifyPartSplit.Start, [(long)BuiltInCategory.OST_Walls]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.RoofPlus.Commands.Sheathing.cModifyPartSplit.Start, [(long)BuiltInCategory.OST_Roofs]);
        frameToolCommand.CallHostsAndFramesCommand(JalleZa.Revit.FloorPlus.Commands.Sheathing.cModifyPartSplit.Start, [(long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings]);
    }

    /// <summary>
    /// Update Part Parameters
    /// </summary>
    /// <param name="uiApp"></param>
    public void UpdatePartParameters(UIApplication uiApp)
    {
        cUpdatePartsParameters.Start(uiApp, _framingSettingsPathsInjectorCLT.SetWallToolSettingsPath, false);
        JalleZa.Revit.RoofPlus.Commands.cUpdatePartsParameters.Start(uiApp, _framingSettingsPathsInjectorCLT.SetRoofToolSettingsPath, false);
        JalleZa.Revit.FloorPlus.Commands.cUpdatePartsParameters.Start(uiApp, _framingSettingsPathsInjectorCLT.SetFloorToolSettingsPath, false);
    }

    /// <summary>
    /// Reset Parts
    /// </summary>
    /// <param name="uiApp"></param>
    public void ResetParts(UIApplication uiApp)
    {
        GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Hosting;

        cResetParts.Start(uiApp, _framingSettingsPathsInjectorCLT.SetCltToolSettings, false);
    }

    #endregion CLT Actions

    #endregion Methods
}
