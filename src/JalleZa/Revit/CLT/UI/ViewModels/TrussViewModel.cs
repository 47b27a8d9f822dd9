/*
 * Supplies a menu's truss group: a localized title plus ten task actions. Each action creates a
 * new truss command object and calls Start on it with the Revit UI application, the injector's
 * SetTrussToolSettingsPath and false. The menu reads Title and enumerates CreateTaskActions to get
 * these actions. A static disposed flag, shared by all instances, is cleared on construction and
 * set by Dispose, so it acts as a type-wide switch rather than per-object state.
 */
using System;
using System.Collections.Generic;
using Ac.Mui;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;
using JalleZa.Revit.TrussRT.Commands;
using RevitApplication = Autodesk.Revit.UI.UIApplication;

namespace JalleZa.Revit.CLT.UI.ViewModels
    {
        internal class TrussViewModel : IMovableMenuViewMainVM, IDisposable
        {
            /// <summary>
            /// Only its SetTrussToolSettingsPath member is read here, and it is passed to every
            /// command's Start call.
            /// </summary>
            private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
            /// <summary>
            /// Static, so one value is shared across all instances; it is true before any instance
            /// exists and after any instance's Dispose.
            /// </summary>
            private static bool _disposed = true;

            public OpenAsyncCollapsableSubView MyOpenAsyncView { get; set; }
            public string Title { get; set; }

            public static bool Disposed => _disposed;

            public TrussViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT)
            {
                _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;
                // Strips CRLF pairs so the title fits on one line, for example "A\r\nB" becomes
                // "AB"; bare "\n" characters are not removed.
                Title = Localization.GetString("cTruss").Replace("\r\n", "");
                _disposed = false;
            }


            /// <summary>
            /// This explicit interface implementation is only reachable through
            /// IMovableMenuViewMainVM. As an iterator, it re-creates the TaskAction objects and
            /// re-reads the localized strings on each enumeration, in the order written. The last
            /// argument repeats the icon file's size suffix: the first, third and fourth entries
            /// use "32" and the rest use "16".
            /// </summary>
            IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
            {
                yield return new(InsertTrussByModelLine, Localization.GetString("InsertTrussByModelLine"), "0", new CustomTooltip(Localization.GetString("InsertTrussByModelLine"), Localization.GetString("InsertTrussByModelLineTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/1_Insert_Truss_by_Model_Line_32.png", "32");
                yield return new(CreateSectionViewFromModelLine, Localization.GetString("CreateSectionViewFromModelLine"), "1", new CustomTooltip(Localization.GetString("CreateSectionViewFromModelLine"), Localization.GetString("CreateSectionViewFromModelLineTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/2_Create_Section_View_from_Model_Line_16.png", "16");
                yield return new(CreateTrussTypeByModelLine, Localization.GetString("CreateTrussTypeByModelLine"), "1", new CustomTooltip(Localization.GetString("CreateTrussTypeByModelLine"), Localization.GetString("CreateTrussTypeByModelLineTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/3_Insert_Truss_Type_by_Model_Line_32.png", "32");
                yield return new(ModifyTrussType, Localization.GetString("ModifyTrussType"), "1", new CustomTooltip(Localization.GetString("ModifyTrussType"), Localization.GetString("ModifyTrussTypeTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/4_Modify_Truss_Type_32.png", "32");
                yield return new(ReplaceTrussFromDatabase, Localization.GetString("ReplaceTrussFromDatabase"), "2", new CustomTooltip(Localization.GetString("ReplaceTrussFromDatabase"), Localization.GetString("ReplaceTrussFromDatabaseTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/5_Replace_Truss_from_Database_16.png", "16");
                yield return new(ReplaceTrussFromModelLine, Localization.GetString("ReplaceTrussFromModelLine"), "2", new CustomTooltip(Localization.GetString("ReplaceTrussFromModelLine"), Localization.GetString("ReplaceTrussFromModelLineTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/6_Replace_Truss_from_Project_16.png", "16");
                yield return new(TrimExtendTruss, Localization.GetString("TrimExtendTruss"), "3", new CustomTooltip(Localization.GetString("TrimExtendTruss"), Localization.GetString("TrimExtendTrussTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/7_Trim_Extend_Truss_16.png", "16");
                yield return new(UpdateTruss, Localization.GetString("UpdateTruss"), "3", new CustomTooltip(Localization.GetString("UpdateTruss"), Localization.GetString("UpdateTrussTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/8_Update_Truss_16.png", "16");
                yield return new(CopyArrayAutoArrayTruss, Localization.GetString("CopyArrayAutoArrayTruss"), "3", new CustomTooltip(Localization.GetString("CopyArrayAutoArrayTruss"), Localization.GetString("CopyArrayAutoArrayTrussTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/9_Copy_Array_Truss_16.png", "16");
                yield return new(AutoCopyTwoTrusses, Localization.GetString("AutoCopyTwoTrusses"), "3", new CustomTooltip(Localization.GetString("AutoCopyTwoTrusses"), Localization.GetString("AutoCopyTwoTrussesTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/2Truss/10_AutoCopy_Two_Trusses_16.png", "16");

            }
            private void InsertTrussByModelLine(RevitApplication uiApp)
            {
                // Each handler constructs its command and starts it at once, so no command object
                // outlives a single click. Every handler passes the same settings path and false.
                new InsertTruss().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void CreateSectionViewFromModelLine(RevitApplication uiApp)
            {

                new CreateSectionView().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void CreateTrussTypeByModelLine(RevitApplication uiApp)
            {

                new CreateTrussFromProfile().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void ModifyTrussType(RevitApplication uiApp)
            {

                new ModifyTrussReplaceWithNew().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void ReplaceTrussFromDatabase(RevitApplication uiApp)
            {
                // The label and tooltip come from the ReplaceTrussFromDatabase keys, but the
                // command started is ReplaceTrussWithTrussTypeFromProject; trace its behavior
                // through that type.
                new ReplaceTrussWithTrussTypeFromProject().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);

            }

            private void ReplaceTrussFromModelLine(RevitApplication uiApp)
            {
                // Labelled by the ReplaceTrussFromModelLine keys, this handler starts
                // ReplaceTrussWithTrussTypeFromOtherTrussType.
                new ReplaceTrussWithTrussTypeFromOtherTrussType().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);

            }

            private void TrimExtendTruss(RevitApplication uiApp)
            {

                // Inside this class the simple name TrimExtendTruss resolves to this method, so
                // the command type has to be written with its full namespace.
                new JalleZa.Revit.TrussRT.Commands.TrimExtendTruss().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void UpdateTruss(RevitApplication uiApp)
            {
                // The UpdateTruss label maps to the UpdateMultiPanelTruss command.
                new UpdateMultiPanelTruss().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void CopyArrayAutoArrayTruss(RevitApplication uiApp)
            {
                // The CopyArrayAutoArrayTruss label maps to the CopyTruss command.
                new CopyTruss().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void AutoCopyTwoTrusses(RevitApplication uiApp)
            {
                // The AutoCopyTwoTrusses label maps to the AutoCopyOnlyTwoTruss command.
                new AutoCopyOnlyTwoTruss().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            private void DeleteTruss(RevitApplication uiApp)
            {
                // Starts DeleteTrussesByGrid with the same settings path and flag as the other
                // handlers.
                new DeleteTrussesByGrid().Start(uiApp, _framingSettingsPathsInjectorCLT.SetTrussToolSettingsPath, false);
            }

            /// <summary>
            /// Sets only the shared static flag; Disposed then reads true until the next instance
            /// is constructed.
            /// </summary>
            public void Dispose()
            {
                _disposed = true;
            }
        }
    }
