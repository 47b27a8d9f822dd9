/*
 * Supplies the Elements menu panel as a lazily built list of TaskAction buttons. It builds one
 * list when CreateMenu.IsOAK() reports true and another otherwise. Each entry pairs a localized
 * label, tooltip and embedded icon with a private handler. Every handler takes the UIApplication
 * from its caller and forwards it to a command's Start method, together with a settings-path
 * member of the FramingSettingsPathsInjector given at construction. A static flag is false while
 * an instance is live and true before the first construction or after Dispose, and is exposed
 * through the public Disposed property.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Common.Excecutors.Implementations;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.Menu;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.SmartDetails.Commands;
using JalleZa.Revit.SortMark.Commands;
using JalleZa.Revit.TrussRT.Commands;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;
using Ac.Mui;

namespace JalleZa.Revit.CLT.UI.ViewModels
{
    /// <summary>
    /// CreateTaskActions is implemented explicitly, so callers reach it only through an
    /// IMovableMenuViewMainVM reference, never through this class type.
    /// </summary>
    public class ElementsAsyncMainViewVM : IMovableMenuViewMainVM, IDisposable
    {
        /// <summary>
        /// Set once in the constructor from the localized "cElementsMainView" string; the public
        /// setter lets other code replace it.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Declared nullable but always assigned in the constructor, which is why SelectElements
        /// dereferences it with the null-forgiving operator.
        /// </summary>
        private OpenAsyncCollapsableSubView? _myOpenAsyncView;
        /// <summary>
        /// Every handler forwards one member of this injector: the sort-mark path goes to
        /// NumberMembers, the truss path to SelectWebsAndChords, and the smart-connections path to
        /// all the rest.
        /// </summary>
        FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
        /// <summary>
        /// Built per instance from the constructor's UIApplication and handed only to the modify
        /// command in ModifyElements.
        /// </summary>
        private ActionExecutor _actionExecutor;
        /// <summary>
        /// Static, so the value is shared by all instances rather than tracking any single one.
        /// </summary>
        public static bool Disposed => _disposed;
        /// <summary>
        /// Starts true so Disposed reads true before any instance exists; each constructor clears
        /// it and any instance's Dispose sets it again for everyone.
        /// </summary>
        private static bool _disposed = true;
        /// <summary>
        /// Only flips the shared flag; the sub-view helper and executor fields are left as they
        /// are.
        /// </summary>
        public void Dispose() => _disposed = true;
        /// <summary>
        /// Clearing _disposed is the last step, so if any earlier call throws, the flag keeps its
        /// previous value.
        /// </summary>
        public ElementsAsyncMainViewVM(UIApplication uiApp, FramingSettingsPathsInjector framingSettingsPathsInjectorCLT)
        {
            _actionExecutor = new ActionExecutor(uiApp);
            _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;
            Title = Localization.GetString("cElementsMainView");
            #region Open async Subview helpers
            // Helper that hosts the selection view opened in SelectElements; no other handler uses
            // it.
            _myOpenAsyncView = new OpenAsyncCollapsableSubView(uiApp);
            #endregion
            _disposed = false;
        }

        /// <summary>
        /// Top Panel: Buttons that belongs to Element Related Command.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<TaskAction> CreateTaskActionsCLT()
        {
            // As an iterator, this creates no TaskAction and looks up no string until the caller
            // enumerates it, and each enumeration builds fresh objects in this order. The third
            // argument runs 1 to 5 for the first five entries, then all four delete buttons share
            // "6". The last argument repeats the pixel size in the icon file name.
            yield return new TaskAction(
                SelectElements,
                Localization.GetString("SelectElements"),
                "1",
                new CustomTooltip(Localization.GetString("SelectElements"), Localization.GetString("SelectElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/1_Select_Elements_2_32x32.png", "32");
            yield return new TaskAction(
                InsertElements,
                Localization.GetString("InsertElements"),
                "2",
                new CustomTooltip(Localization.GetString("InsertElements"), Localization.GetString("InsertElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/2_Insert_Elements_32x32.png", "32");
            yield return new TaskAction(
                 AutoInsert,
                 Localization.GetString("AutoInsert"),
                 "3",
                 new CustomTooltip(Localization.GetString("AutoInsert"), Localization.GetString("AutoInsertTooltip")),
                 "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/3_Auto_Insert_32x32.png", "32");
            yield return new TaskAction(
                UpdateElements,
                Localization.GetString("UpdateElements"),
                "4",
                new CustomTooltip(Localization.GetString("UpdateElements"), Localization.GetString("UpdateElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/4_Update_Elements_32x32.png", "32");
            yield return new TaskAction(
                ModifyElements,
                Localization.GetString("ModifyElements"),
                "5",
                new CustomTooltip(Localization.GetString("ModifyElements"), Localization.GetString("ModifyElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/5_Modify_Elements_32x32.png", "32");
            yield return new TaskAction(
                DeleteElements,
                Localization.GetString("DeleteElements"),
                "6",
                new CustomTooltip(Localization.GetString("DeleteElements"), Localization.GetString("DeleteElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/6_Delete_Elements_32x32.png", "32");
            // This entry and the two after it use 16-pixel icons and share the "6" value with
            // DeleteElements, unlike the 32-pixel buttons above.
            yield return new TaskAction(
                 DeleteSelected,
                 Localization.GetString("DeleteSelected"),
                 "6",
                 new CustomTooltip(Localization.GetString("DeleteSelected"), Localization.GetString("DeleteSelectedTooltip")),
                 "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/7_Delete_Selected_16x16.png", "16");
            yield return new TaskAction(
                 DeleteAll,
                 Localization.GetString("DeleteAll"),
                 "6",
                 new CustomTooltip(Localization.GetString("DeleteAll"), Localization.GetString("DeleteAllTooltip")),
                 "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/8_Delete_All_16x16.png", "16");
            yield return new TaskAction(
                DeleteWoHost,
                Localization.GetString("DeleteWoHost"),
                "6",
                new CustomTooltip(Localization.GetString("DeleteWoHost"), Localization.GetString("DeleteWoHostTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/Elements/9_Delete_Without_Host_16x16.png", "16");
        }

        /// <summary>
        /// OAK variant with 24 entries. It reuses eight of the CLT handlers (all but
        /// InsertElements) but with different third-argument values: "0" for numbering, "1" for
        /// both selections, "2" for the detail-library block, "3" for automation and "4" for
        /// deletion. So the values are not shared between the two lists.
        /// </summary>
        private IEnumerable<TaskAction> CreateTaskActionsOAK()
        {
            //############################################################
            // Optimized Associative Process Elements
            //############################################################
            // Number Members
            yield return new TaskAction(
                NumberMembers,
                Localization.GetString("NumberMembers"),
                "0",
                new CustomTooltip(Localization.GetString("NumberMembers"), Localization.GetString("NumberMembersTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/1_Number_Members_16.png", "16");

            // Select Element
            yield return new TaskAction(
                SelectElements,
                Localization.GetString("SelectElements"),
                "1",
                new CustomTooltip(Localization.GetString("SelectElements"), Localization.GetString("SelectElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/2_Select_Elements_16.png", "16");

            // Shares the "1" value with SelectElements but calls the truss chord-selection command
            // instead of opening the selection view.
            yield return new TaskAction(
                SelectWebsAndChords,
                Localization.GetString("SelectWebsAndChords"),
                "1",
                new CustomTooltip(Localization.GetString("SelectWebsAndChords"), Localization.GetString("SelectWebsAndChordsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/3_Select_Webs_and_Chords_16.png", "16");

            // Detail Library Quick Access

            yield return new TaskAction(
                PostBeam,
                Localization.GetString("PostBeam"),
                "2",
                new CustomTooltip(Localization.GetString("PostBeam"), Localization.GetString("PostBeamTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/4_Post_Beam_16.png", "16");

            // This and the following detail-library entries up to AnyElement all pass "2" and
            // 16-pixel icons; each maps to a handler that differs only in the detail name it
            // sends.
            yield return new TaskAction(
                PostBrace,
                Localization.GetString("PostBrace"),
                "2",
                new CustomTooltip(Localization.GetString("PostBrace"), Localization.GetString("PostBraceTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/5_Post_Brace_16.png", "16");

            yield return new TaskAction(
                PostBase,
                Localization.GetString("PostBase"),
                "2",
                new CustomTooltip(Localization.GetString("PostBase"), Localization.GetString("PostBaseTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/6_Post_Base_16.png", "16");

            yield return new TaskAction(
                PostTop,
                Localization.GetString("PostTop"),
                "2",
                new CustomTooltip(Localization.GetString("PostTop"), Localization.GetString("PostTopTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/7_Post_Top_16.png", "16");

            yield return new TaskAction(
                BeamPost,
                Localization.GetString("BeamPost"),
                "2",
                new CustomTooltip(Localization.GetString("BeamPost"), Localization.GetString("BeamPostTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/7a_Beam_Post_16.png", "16");

            yield return new TaskAction(
                BeamBeam,
                Localization.GetString("BeamBeam"),
                "2",
                new CustomTooltip(Localization.GetString("BeamBeam"), Localization.GetString("BeamBeamTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/8_Beam_Beam_16.png", "16");

            yield return new TaskAction(
                BeamBrace,
                Localization.GetString("BeamBrace"),
                "2",
                new CustomTooltip(Localization.GetString("BeamBrace"), Localization.GetString("BeamBraceTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/9_Beam_Brace_16.png", "16");
            
            yield return new TaskAction(
                BeamSplit,
                Localization.GetString("BeamSplit"),
                "2",
                new CustomTooltip(Localization.GetString("BeamSplit"), Localization.GetString("BeamSplitTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/10_Beam_Split_16.png", "16");

            yield return new TaskAction(
                TopChord,
                Localization.GetString("TopChord"),
                "2",
                new CustomTooltip(Localization.GetString("TopChord"), Localization.GetString("TopChordTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/11_Top_Chord_16.png", "16");

            yield return new TaskAction(
                BottomChord,
                Localization.GetString("BottomChord"),
                "2",
                new CustomTooltip(Localization.GetString("BottomChord"), Localization.GetString("BottomChordTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/12_Bottom_Chord_16.png", "16");

            yield return new TaskAction(
                VerticalWeb,
                Localization.GetString("VerticalWeb"),
                "2",
                new CustomTooltip(Localization.GetString("VerticalWeb"), Localization.GetString("VerticalWebTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/13_Vertical_Web_16.png", "16");

            yield return new TaskAction(
                DiagonalWeb,
                Localization.GetString("DiagonalWeb"),
                "2",
                new CustomTooltip(Localization.GetString("DiagonalWeb"), Localization.GetString("DiagonalWebTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/14_Diagonal_Web_16.png", "16");

            yield return new TaskAction(
                Decor,
                Localization.GetString("Decor"),
                "2",
                new CustomTooltip(Localization.GetString("Decor"), Localization.GetString("DecorTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/15_Decor_16.png", "16");

            // Ends the "2" block; its handler calls cInsertDetails exactly as InsertElements does,
            // rather than cInsertSpecificDetails with a fixed name.
            yield return new TaskAction(
                AnyElement,
                Localization.GetString("AnyElement"),
                "2",
                new CustomTooltip(Localization.GetString("AnyElement"), Localization.GetString("AnyElementTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/16_Any_Elements_16.png", "16");

            // Automation
            yield return new TaskAction(
                 AutoInsert,
                 Localization.GetString("AutoInsert"),
                 "3",
                 new CustomTooltip(Localization.GetString("AutoInsert"), Localization.GetString("AutoInsertTooltip")),
                 "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/17_Auto_Insert_32.png", "32");                        
            
            // AutoInsert, UpdateElements and ModifyElements share "3" here, whereas the CLT list
            // gives them 3, 4 and 5.
            yield return new TaskAction(

                UpdateElements,
                Localization.GetString("UpdateElements"),
                "3",
                new CustomTooltip(Localization.GetString("UpdateElements"), Localization.GetString("UpdateElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/18_Update_Elements_32.png", "32");

            yield return new TaskAction(
                ModifyElements, 
                Localization.GetString("ModifyElements"),
                "3",
                new CustomTooltip(Localization.GetString("ModifyElements"), Localization.GetString("ModifyElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/19_Modify_Elements_32.png", "32");

            // The four delete entries share "4" in this list, where the CLT list uses "6".
            yield return new TaskAction(
                DeleteElements,
                 Localization.GetString("DeleteElements"),
                 "4",
                 new CustomTooltip(Localization.GetString("DeleteElements"), Localization.GetString("DeleteElementsTooltip")),
                 "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/20_Delete_Elements_32.png", "32");
            
            yield return new TaskAction(
                DeleteSelected,
                Localization.GetString("DeleteSelected"),
                "4",
                new CustomTooltip(Localization.GetString("DeleteSelected"), Localization.GetString("DeleteSelectedElementsTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/21_Delete_Selected_16.png", "16");
            
            yield return new TaskAction(
                DeleteAll,
                Localization.GetString("DeleteAll"),
                "4",
                new CustomTooltip(Localization.GetString("DeleteAll"), Localization.GetString("DeleteAllTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/22_Delete_All_16.png", "16");
            
            yield return new TaskAction(
                DeleteWoHost,
                Localization.GetString("DeleteWoHost"),
                "4",
                new CustomTooltip(Localization.GetString("DeleteWoHost"), Localization.GetString("DeleteWoHostTooltip")),
                "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/3Elements/23_Delete_Without_Host_16.png", "16");
        }
        /// <summary>
        /// Only handler that uses the sort-mark settings path; it also passes the fixed string
        /// "cElementsBatchNumberingExecCltMembers" as the last argument.
        /// </summary>
        private void NumberMembers(UIApplication uiApp)
        {
            new cElementsBatchNumberingExecCltTypes().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSortMarkToolSettingsPath, "cElementsBatchNumberingExecCltMembers");
        }

        /// <summary>
        /// Only handler that uses the truss settings path.
        /// </summary>
        private void SelectWebsAndChords(UIApplication uiApp)
        {
            new cSelectChords().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
        }

        /// <summary>
        /// This and the handlers through Decor each make the static cInsertSpecificDetails.Start
        /// call with a literal detail name and true. Adding another named detail means a handler
        /// like these plus a matching TaskAction in CreateTaskActionsOAK.
        /// </summary>
        private void PostBeam(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Post - Beam", true);
        }

        private void PostBrace(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Post - Brace", true);
        }

        private void PostBase(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Post Base", true);
        }

        private void PostTop(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Post Top", true);
        }

        /// <summary>
        /// Same call pattern as PostBeam; only the name literal "Beam - Post" differs.
        /// </summary>
        private void BeamPost(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Beam - Post", true);
        }
        private void BeamBeam(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Beam - Beam", true);
        }
        private void BeamBrace(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Beam - Brace", true);
        }
        /// <summary>
        /// Same call pattern; the literal here is "Beam Split", written without the " - " separator
        /// used by the joint names above.
        /// </summary>
        private void BeamSplit(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Beam Split", true);
        }
        /// <summary>
        /// Same call pattern as the beam and post handlers; the truss-member names follow.
        /// </summary>
        private void TopChord(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Top Chord", true);
        }
        private void BottomChord(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Bottom Chord", true);
        }
        private void VerticalWeb(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Vertical Web", true);
        }
        private void DiagonalWeb(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Diagonal Web", true);
        }
        /// <summary>
        /// Last of the fixed-name handlers; AnyElement below uses a different command.
        /// </summary>
        private void Decor(UIApplication uiApp)
        {
            cInsertSpecificDetails.Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, "Decor", true);
        }
        /// <summary>
        /// Performs the same call as InsertElements, so the OAK list gets that behaviour under a
        /// different label and icon.
        /// </summary>
        private void AnyElement(UIApplication uiApp)
        {
            // A fresh local is needed because Start takes it by ref; whatever the command writes
            // back is dropped when this method returns.
            var configId = "";
            // A new, empty ElementSet is passed on each call, so no elements are pre-supplied from
            // this menu.
            cInsertDetails.Start(uiApp, ref configId, new ElementSet(), _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, true);
        }

        /// <summary>
        /// Implements <see cref="IMovableMenuViewMainVM"/> by returning the OAK or the CLT task actions.
        /// </summary>
        /// <returns></returns>
        IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
        {
            // IsOAK is checked on every call, so the list returned follows its current result; the
            // returned iterator has not yet been enumerated.
            if (CreateMenu.IsOAK())
            {
                return CreateTaskActionsOAK();
            }
            return CreateTaskActionsCLT();
        }

        /// <summary>
        /// Opens the selection view through the sub-view helper, but only when no SelectElementsVM
        /// is marked live.
        /// </summary>
        private void SelectElements(UIApplication uiApp)
        {
            // While SelectElementsVM.Disposed is false the click does nothing, so this path does
            // not open a second selection view on top of a live one.
            if (SelectElementsVM.Disposed)
            {
                // The new view model gets the same injector, so its commands read the same
                // settings paths as this menu.
                var view = new SelectElementsVM(_framingSettingsPathsInjectorCLT);
                _myOpenAsyncView!.Start(uiApp, view, false, 0d);
            }
        }
        /// <summary>
        /// Identical to AnyElement: an empty ElementSet plus a discarded ref config id, with true
        /// as the final argument.
        /// </summary>
        private void InsertElements(UIApplication uiApp)
        {
            var configId = "";
            cInsertDetails.Start(uiApp, ref configId, new ElementSet(), _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, true);
        }
        /// <summary>
        /// The automation and delete handlers below each create a new command instance per click
        /// and pass false, whereas the detail-library handlers pass true.
        /// </summary>
        private void AutoInsert(UIApplication uiApp)
        {
            new cAutoInsert().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
        private void UpdateElements(UIApplication uiApp)
        {
            new cUpdateByConfiguration().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
        /// <summary>
        /// Only handler that passes the shared ActionExecutor; all commands it starts from this
        /// menu therefore use one executor per view model.
        /// </summary>
        private void ModifyElements(UIApplication uiApp)
        {
            new cModifyUpdate().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, _actionExecutor, false);
        }
        /// <summary>
        /// Handlers from here to the end all use the smart-connections settings path and differ
        /// only in which delete command they create.
        /// </summary>
        private void DeleteElements(UIApplication uiApp)
        {
            new cDeleteSmartDetails().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
        private void DeleteSelected(UIApplication uiApp)
        {
            new cDeleteBySelected().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
        /// <summary>
        /// Creates cDeleteAllInserted; the click acts immediately, with no selection or check in
        /// this class before Start is called.
        /// </summary>
        private void DeleteAll(UIApplication uiApp)
        {
            new cDeleteAllInserted().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
        /// <summary>
        /// Creates cDeleteAllDetailsWithoutHost; like the other delete handlers, it adds no
        /// filtering of its own before Start is called.
        /// </summary>
        private void DeleteWoHost(UIApplication uiApp)
        {
            new cDeleteAllDetailsWithoutHost().Start(uiApp, _framingSettingsPathsInjectorCLT.SetSmartConnectionsToolSettingsPath, false);
        }
    }
}
