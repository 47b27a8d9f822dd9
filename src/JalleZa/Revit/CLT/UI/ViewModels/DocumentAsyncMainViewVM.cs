/*
 * Builds the document menu's task actions and runs the tool behind each one. The interface's
 * CreateTaskActions call picks one of two action lists, depending on CreateMenu.IsOAK(). Each
 * action passes a handler that receives the UIApplication. That handler either hands the injected
 * settings-path helper's member to a tool's Start, or calls a Set...Path method on the helper
 * before starting the tool. The static _disposed flag is shared by every instance. The constructor
 * clears it and Dispose sets it. The sub-view opener built in the constructor is reused to open
 * the Smart Dimensions and Smart Tags windows.
 */
using Ac.Mui;
using JalleZa.ElementUtils;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.SmartDetails.SelectionFilters;
using JalleZa.Revit.SmartAssemblies.Commands;
using JalleZa.Revit.SmartDetails.Commands;
using JalleZa.Revit.SmartTags.QuickMenu;
using JalleZa.Revit.SmartViews.Starts;
using JalleZa.Revit.SortMark.Commands;
using JalleZa.Revit.TrussRT.Commands;
using JalleZa.Wpf.Controls;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleZa.Revit.CLT.UI.ViewModels;

/// <summary>
/// The menu reaches this class only through the IMovableMenuViewMainVM interface, because
/// CreateTaskActions is implemented explicitly and every other member except Title, Disposed and
/// Dispose is private.
/// </summary>
internal class DocumentAsyncMainViewVM : IMovableMenuViewMainVM, IDisposable
{
    /// <summary>
    /// The flag is static, so it describes the class rather than one instance. It starts true, so
    /// Disposed reports true until the first constructor runs. Disposing any instance sets it true
    /// for all. Constructing a new instance sets it back to false, even if an older instance is
    /// still in use.
    /// </summary>
    private static bool _disposed = true;
    /// <summary>
    /// This is the only source of settings paths here. Every handler except PlaceOnSheet and
    /// SmartTags reaches one of its Set...Path members before or while starting its tool.
    /// </summary>
    private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;

    /// <summary>
    /// The constructor creates this once from its uiApp argument. Only SmartDimensions and
    /// SmartTags use it, to open their view models with a final argument of false.
    /// </summary>
    private OpenAsyncCollapsableSubView _openAsyncView { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// This is a static read of the shared flag. It is the same pattern that SmartTags checks on
    /// SmartTagsAsyncMainViewVM.Disposed.
    /// </summary>
    public static bool Disposed => _disposed;

    /// <summary>
    /// Dispose releases nothing and only sets the shared flag, so calling it more than once has no
    /// further effect.
    /// </summary>
    public void Dispose()
    {
        _disposed = true;
    }

    /// <summary>
    ///		The constructor.
    /// </summary>
    /// <param name="uiApp"></param>
    public DocumentAsyncMainViewVM(UIApplication uiApp, FramingSettingsPathsInjector framingSettingsPathsInjectorCLT)
    {
        _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;

        Title = Localization.GetString("cDocumentMainView");

        // Clearing the static flag here marks the class as live. Dispose is the only place in this
        // class that sets the flag to true again.
        _disposed = false;

        // Only the work the Preload constructor does takes effect.
        new Preload();

        // The sub-view opener keeps the UIApplication given at construction. The handlers still
        // receive their own uiApp argument when they call Start on it.
        _openAsyncView = new OpenAsyncCollapsableSubView(uiApp);
    }

    /// <summary>
    /// Yields 22 actions through an iterator. Each enumeration therefore creates new TaskAction and
    /// CustomTooltip objects and calls Localization again. Each action's third argument runs from
    /// "0" to "5", and actions that share a value are listed together. The last argument, 16 or 32,
    /// matches the size suffix in the icon file name.
    /// </summary>
    private IEnumerable<TaskAction> CreateTaskActionsOAK()
    {
        // Icons are WPF pack URIs into the JalleZa.Revit.CLT assembly's
        // Resources/Icons/OAK/5Document folder. Renaming or moving an icon file breaks only that
        // image, not the action.
        yield return new TaskAction(NumberTypes, Localization.GetString("NumberTypes"), "0", new CustomTooltip(Localization.GetString("NumberTypes"), Localization.GetString("NumberTypesDocumentTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/1_Number_Types_16.png", "16");

        yield return new TaskAction(NumberMembers, Localization.GetString("NumberMembers"), "0", new CustomTooltip(Localization.GetString("NumberMembers"), Localization.GetString("NumberMembersDocumentTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/2_Number_Members_16.png", "16");

        yield return new TaskAction(NumberElements, Localization.GetString("NumberElements"), "0", new CustomTooltip(Localization.GetString("NumberElements"), Localization.GetString("NumberElementsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/3_Number_Elements_16.png", "16");

        yield return new TaskAction(NumberingRules, Localization.GetString("NumberingRules"), "0", new CustomTooltip(Localization.GetString("NumberingRules"), Localization.GetString("NumberingRulesTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/4_Number_Rules_16.png", "16");

        // From here to DisassembleTrussAssembly, the handlers use the truss tool settings path
        // rather than the numbering or assemblies paths.
        yield return new TaskAction(CalculateTrussVolume, Localization.GetString("CalculateTrussVolume"), "1", new CustomTooltip(Localization.GetString("CalculateTrussVolume"), Localization.GetString("CalculateTrussVolumeTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/5_Calculate_Truss_Volume_16.png", "16");

        yield return new TaskAction(SortTrusses, Localization.GetString("SortTrusses"), "1", new CustomTooltip(Localization.GetString("SortTrusses"), Localization.GetString("SortTrussesTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/6_Sort_Trusses_16.png", "16");

        yield return new TaskAction(SortStructuralFramingByID, Localization.GetString("SortStructuralFramingByID"), "1", new CustomTooltip(Localization.GetString("SortStructuralFramingByID"), Localization.GetString("SortStructuralFramingByIDTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/7_Sort_Structural_ID_16.png", "16");

        yield return new TaskAction(SortStructuralFramingByMark, Localization.GetString("SortStructuralFramingByMark"), "1", new CustomTooltip(Localization.GetString("SortStructuralFramingByMark"), Localization.GetString("SortStructuralFramingByMarkTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/8_Sort_Structural_Mark_16.png", "16");

        yield return new TaskAction(SortStructuralFramingFromStartToEnd, Localization.GetString("SortStructuralFramingFromStartToEnd"), "1", new CustomTooltip(Localization.GetString("SortStructuralFramingFromStartToEnd"), Localization.GetString("SortStructuralFramingFromStartToEndTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/9_Sort_Structural_STart_to_End_16.png", "16");

        // CreateAssembly is the 32-pixel entry in the "2" group; its sibling update and
        // disassemble actions use 16-pixel icons.
        yield return new TaskAction(CreateAssembly, Localization.GetString("CreateAssembly"), "2", new CustomTooltip(Localization.GetString("CreateAssembly"), Localization.GetString("CreateAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/10_Create_Assembly_32.png", "32");

        yield return new TaskAction(UpdateAssembly, Localization.GetString("UpdateAssembly"), "2", new CustomTooltip(Localization.GetString("UpdateAssembly"), Localization.GetString("UpdateAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/11_Update_Assembly_16.png", "16");

        yield return new TaskAction(DisassembleAssembly, Localization.GetString("DisassembleAssembly"), "2", new CustomTooltip(Localization.GetString("DisassembleAssembly"), Localization.GetString("DisassembleAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/12_Disassemble_Assembly_16.png", "16");

        yield return new TaskAction(CreateAssemblyFromTruss, Localization.GetString("CreateAssemblyFromTruss"), "3", new CustomTooltip(Localization.GetString("CreateAssemblyFromTruss"), Localization.GetString("CreateAssemblyFromTrussTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/13_Create_Assembly_from_Truss_32.png", "32");

        yield return new TaskAction(UpdateTrussAssembly, Localization.GetString("UpdateTrussAssembly"), "3", new CustomTooltip(Localization.GetString("UpdateTrussAssembly"), Localization.GetString("UpdateTrussAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/14_Update_Truss_Assembly_16.png", "16");

        yield return new TaskAction(DisassembleTrussAssembly, Localization.GetString("DisassembleTrussAssembly"), "3", new CustomTooltip(Localization.GetString("DisassembleTrussAssembly"), Localization.GetString("DisassembleTrussAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/15_Delete_Truss_Assembly_16.png", "16");

        yield return new TaskAction(CreateViews, Localization.GetString("CreateViews"), "4", new CustomTooltip(Localization.GetString("CreateViews"), Localization.GetString("CreateViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/16_Create_Views_32.png", "32");

        yield return new TaskAction(CreateViewsForMultipleElements, Localization.GetString("CreateViewsForMultipleElements"), "4", new CustomTooltip(Localization.GetString("CreateViewsForMultipleElements"), Localization.GetString("CreateViewsForMultipleElementsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/17_Create_Views_for_Multiple_Elements_16.png", "16");

        yield return new TaskAction(UpdateViews, Localization.GetString("UpdateViews"), "4", new CustomTooltip(Localization.GetString("UpdateViews"), Localization.GetString("UpdateViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/18_Update_Views_16.png", "16");

        yield return new TaskAction(DeleteViews, Localization.GetString("DeleteViews"), "4", new CustomTooltip(Localization.GetString("DeleteViews"), Localization.GetString("DeleteViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/19_Delete_Views_16.png", "16");

        yield return new TaskAction(PlaceOnSheet, Localization.GetString("PlaceOnSheet"), "4", new CustomTooltip(Localization.GetString("PlaceOnSheet"), Localization.GetString("PlaceOnSheetTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/20_Place_on_Sheets_16.png", "16");

        yield return new TaskAction(SmartDimensions, Localization.GetString("SmartDimensions"), "5", new CustomTooltip(Localization.GetString("SmartDimensions"), Localization.GetString("SmartDimensionsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/21_Smart_Dimensions_16.png", "16");

        yield return new TaskAction(SmartTags, Localization.GetString("SmartTags"), "5", new CustomTooltip(Localization.GetString("SmartTags"), Localization.GetString("SmartTagsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/5Document/22_Smart_Tags_16.png", "16");
    }

    /// <summary>
    /// NumberTypes, NumberElements and NumberMembers all start cElementsBatchNumberingExecCltTypes
    /// and differ only in the third string. This handler passes
    /// "cElementsBatchNumberingExecCltTypes", NumberElements passes
    /// "cElementsBatchNumberingExecCltElements" and NumberMembers passes
    /// "cElementsBatchNumberingExecCltMembers". The settings-path member is passed to Start
    /// unevaluated rather than invoked here.
    /// </summary>
    private void NumberTypes(UIApplication uiApp)
    {
        new cElementsBatchNumberingExecCltTypes().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, "cElementsBatchNumberingExecCltTypes");
    }

    /// <summary>
    /// Inside new, CalculateTrussVolume names the imported type, not this method with the same
    /// name. C# looks only for types in that position, so the handler does not call itself.
    /// </summary>
    private void CalculateTrussVolume(UIApplication uiApp)
    {
        new CalculateTrussVolume().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    /// <summary>
    /// In the same way, new SortTrusses() builds the imported SortTrusses type, not this private
    /// method.
    /// </summary>
    private void SortTrusses(UIApplication uiApp)
    {
        new SortTrusses().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    private void SortStructuralFramingByID(UIApplication uiApp)
    {
        new SortTrussElementsById().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    private void SortStructuralFramingByMark(UIApplication uiApp)
    {
        new SortTrussElementsByMark().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    private void SortStructuralFramingFromStartToEnd(UIApplication uiApp)
    {
        new SortStrFramingStartToEnd().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    /// <summary>
    /// new CreateAssembly() here is the imported truss command type. It is not the CreateAssembly
    /// method of this class, which starts cCreateAssembly with the assemblies settings path
    /// instead.
    /// </summary>
    private void CreateAssemblyFromTruss(UIApplication uiApp)
    {
        new CreateAssembly().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    /// <summary>
    /// new UpdateAssembly() here is likewise the imported type, not the UpdateAssembly method of
    /// this class, which starts cUpdateAssembly.
    /// </summary>
    private void UpdateTrussAssembly(UIApplication uiApp)
    {
        new UpdateAssembly().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    private void DisassembleTrussAssembly(UIApplication uiApp)
    {
        // DisAssembleAssembly, with a capital A, is a type and is separate from this class's
        // DisassembleAssembly method.
        new DisAssembleAssembly().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath);
    }

    /// <summary>
    /// The choice is made again on every call. If IsOAK() changes between calls, the menu receives
    /// the other list the next time it asks.
    /// </summary>
    IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
    {
        if (CreateMenu.IsOAK())
        {
            return CreateTaskActionsOAK();
        }

        return CreateTaskActionsCLT();
    }

    /// <summary>
    /// Yields 13 actions, with third-argument values from "1" to "4" and icons from the
    /// Resources/Icons/Docs folder. Unlike the OAK list, it has InsertTags and lacks NumberTypes,
    /// NumberMembers and the truss tools. The two lists share NumberingRules, NumberElements, the
    /// assembly actions, the view actions, PlaceOnSheet, SmartDimensions and SmartTags.
    /// </summary>
    private IEnumerable<TaskAction> CreateTaskActionsCLT()
    {
        yield return new TaskAction(NumberingRules, Localization.GetString("NumberingRules"), "1", new CustomTooltip(Localization.GetString("NumberingRules"), Localization.GetString("NumberingRulesTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/1_Number_Types.png", "16");

        yield return new TaskAction(NumberElements, Localization.GetString("NumberElements"), "1", new CustomTooltip(Localization.GetString("NumberElements"), Localization.GetString("NumberElementsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/2_Number_Types_4.png", "16");

        yield return new TaskAction(InsertTags, Localization.GetString("InsertTags"), "1", new CustomTooltip(Localization.GetString("InsertTags"), Localization.GetString("InsertTagsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/3_Insert_Tags_1_16x16.png", "16");

        yield return new TaskAction(CreateAssembly, Localization.GetString("CreateAssembly"), "2", new CustomTooltip(Localization.GetString("CreateAssembly"), Localization.GetString("CreateAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/4_Create_Assembly_32x32.png", "32");

        yield return new TaskAction(UpdateAssembly, Localization.GetString("UpdateAssembly"), "2", new CustomTooltip(Localization.GetString("UpdateAssembly"), Localization.GetString("UpdateAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/5_Update_Assembly_1_16x16.png", "16");

        yield return new TaskAction(DisassembleAssembly, Localization.GetString("DisassembleAssembly"), "2", new CustomTooltip(Localization.GetString("DisassembleAssembly"), Localization.GetString("DisassembleAssemblyTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/6_Disassemble_Assembly_1_16x16.png", "16");

        yield return new TaskAction(CreateViews, Localization.GetString("CreateViews"), "3", new CustomTooltip(Localization.GetString("CreateViews"), Localization.GetString("CreateViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/7_Create_Views_32x32.png", "32");

        yield return new TaskAction(CreateViewsForMultipleElements, Localization.GetString("CreateViewsForMultipleElements"), "3", new CustomTooltip(Localization.GetString("CreateViewsForMultipleElements"), Localization.GetString("CreateViewsForMultipleElementsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/8_Create_Views_for_Multiple_Elements_16x16.png", "16");

        yield return new TaskAction(UpdateViews, Localization.GetString("UpdateViews"), "3", new CustomTooltip(Localization.GetString("UpdateViews"), Localization.GetString("UpdateViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/9_Update_Views_16x16.png", "16");

        yield return new TaskAction(DeleteViews, Localization.GetString("DeleteViews"), "3", new CustomTooltip(Localization.GetString("DeleteViews"), Localization.GetString("DeleteViewsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/10_Delete__Views_16x16.png", "16");

        yield return new TaskAction(PlaceOnSheet, Localization.GetString("PlaceOnSheet"), "3", new CustomTooltip(Localization.GetString("PlaceOnSheet"), Localization.GetString("PlaceOnSheetTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/11_Distribute_on_Sheet_1_16x16.png", "16");

        yield return new TaskAction(SmartDimensions, Localization.GetString("SmartDimensions"), "4", new CustomTooltip(Localization.GetString("SmartDimensions"), Localization.GetString("SmartDimensionsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/12_Smart_Dimensions_1_16x16.png", "16");

        yield return new TaskAction(SmartTags, Localization.GetString("SmartTags"), "4", new CustomTooltip(Localization.GetString("SmartTags"), Localization.GetString("SmartTagsTooltip")), @"pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Docs/13_Smart_Tags_1_16x16.png", "16");
    }

    /// <summary>
    /// The argument order differs from the other numbering handlers: the key
    /// "cElementsBatchNumberingSetupClt" comes before the settings-path member, followed by a true
    /// flag.
    /// </summary>
    private void NumberingRules(UIApplication uiApp)
    {
        new cElementsBatchNumberingSetup().Start(uiApp, "cElementsBatchNumberingSetupClt", _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, true);
    }

    private void NumberElements(UIApplication uiApp)
    {
        new cElementsBatchNumberingExecCltTypes().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, "cElementsBatchNumberingExecCltElements");
    }
    private void NumberMembers(UIApplication uiApp)
    {
        new cElementsBatchNumberingExecCltTypes().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, "cElementsBatchNumberingExecCltMembers");
    }

    /// <summary>
    /// The steps must run in this order. The global host type is set to Trusses before the filter
    /// is created and the user picks elements. The picked hosts then replace the document selection
    /// before cInsertSpecificDetails starts with the "CLT Tags" label. GLOBAL_STATE is static and
    /// is not restored afterwards, so the Trusses host type stays in effect for later code. If the
    /// pick returns an empty list, SetElementIds clears the selection.
    /// </summary>
    private void InsertTags(UIApplication uiApp)
    {
        UIDocument uiDocument = uiApp.ActiveUIDocument;
        GLOBAL_STATE.FRAME_HOST_TYPE = FramingExtensions4D.Classes.DataClasses.FrameHostType.Trusses;

        AvailableHostsFilter hostsFilter = new AvailableHostsFilter();

        List<Element> hostsFromSelect = uiApp.ActiveUIDocument.GetElementsFromSelection(hostsFilter);

        // The picked elements are turned into their ElementIds so that the selection held in Revit
        // equals exactly the picked hosts when the insert tool starts.
        uiDocument.Selection.SetElementIds(hostsFromSelect.Select(x => x.Id).ToArray());

        cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "CLT Tags");
    }

    /// <summary>
    /// The three assembly handlers share SetSmartAssembliesToolSettingsPath and pass it to Start
    /// unevaluated.
    /// </summary>
    private void CreateAssembly(UIApplication uiApp)
    {
        new cCreateAssembly().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath);
    }

    private void UpdateAssembly(UIApplication uiApp)
    {
        new cUpdateAssembly().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath);
    }

    private void DisassembleAssembly(UIApplication uiApp)
    {
        new cDissasemble().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartAssembliesToolSettingsPath);
    }

    /// <summary>
    /// Each view handler calls SetSmartViewsToolSettingsPath itself before constructing the tool.
    /// Moving that call after Start would let the tool run with whatever path the injector last
    /// had.
    /// </summary>
    private void CreateViews(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
        // The constructor argument is the only difference from CreateViewsForMultipleElements:
        // false here, true there.
        new SmartViewsGenerate(false).Start(uiApp);
    }

    private void CreateViewsForMultipleElements(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
        new SmartViewsGenerate(true).Start(uiApp);
    }

    private void UpdateViews(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
        // Update and Delete also pass false, so neither uses the multiple-element mode that
        // CreateViewsForMultipleElements enables.
        new SmartViewsUpdate(false).Start(uiApp);
    }

    private void DeleteViews(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartViewsToolSettingsPath();
        new SmartViewsDelete(false).Start(uiApp);
    }

    /// <summary>
    /// Unlike the neighbouring view handlers, this one sets no settings path and passes only uiApp
    /// to PlaceSheet.
    /// </summary>
    private void PlaceOnSheet(UIApplication uiApp)
    {
        new PlaceSheet().Start(uiApp);
    }

    /// <summary>
    /// The order is fixed: set the dimensions settings path, resolve the common tool folder,
    /// initialise the composite root with that folder, then build and open the view model. Each
    /// click builds a new view model, with no Disposed check of the kind SmartTags makes.
    /// </summary>
    private void SmartDimensions(UIApplication uiApp)
    {
        _framingSettingsPathsInjectorCLT.SetSmartDimensionsToolSettingsPath();

        string commonToolFolder = ConfigurationRepositoryPathUtils.GetPathToCommonToolFolder();

        SmartDimensionsCompositeRoot.InitSmartDimensions(uiApp, commonToolFolder);

        // The view model receives SmartViewsGenerate.GetSmartDimensionsAppSettingsPathNoUnits from
        // the Smart Views command type. The dimensions settings source is therefore tied to that
        // class.
        SmartDimensionsAsyncMainViewVM asyncMainViewVM = new SmartDimensionsAsyncMainViewVM(SmartViewsGenerate.GetSmartDimensionsAppSettingsPathNoUnits);
        asyncMainViewVM.Title = Localization.GetString("SmartDimensions");

        // The final false matches the call in SmartTags. Both windows open through the same
        // sub-view opener created in the constructor.
        _openAsyncView.Start(uiApp, asyncMainViewVM, false);
    }

    /// <summary>
    /// A new Smart Tags view model is created only while SmartTagsAsyncMainViewVM.Disposed is true.
    /// When the flag is false, the click does nothing and nothing is opened.
    /// </summary>
    private void SmartTags(UIApplication uiApp)
    {
        if (SmartTagsAsyncMainViewVM.Disposed)
        {
            SmartTagsAsyncMainViewVM asyncMainViewVM = new SmartTagsAsyncMainViewVM(uiApp);
            _openAsyncView.Start(uiApp, asyncMainViewVM, false);
        }
    }
}
