/*
 * Supplies a menu's finishing group: a localized title plus seven task actions. When the menu
 * invokes an action with the Revit UI application, the action builds a new FrameAsyncMainViewVM
 * from the injected settings-path injector and calls the matching operation on it. The menu reads
 * Title and enumerates CreateTaskActions to get these actions. A static flag, shared by every
 * instance, is cleared by the constructor and set by Dispose, so Disposed reflects whichever of
 * those two calls ran last.
 */
using System;
using System.Collections.Generic;
using Ac.Mui;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;
using RevitApplication = Autodesk.Revit.UI.UIApplication;

namespace JalleZa.Revit.CLT.UI.ViewModels
{
    internal class FinishingViewModel : IMovableMenuViewMainVM, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and handed unchanged to every FrameAsyncMainViewVM that the
        /// action handlers create.
        /// </summary>
        private readonly FramingSettingsPathsInjector _framingSettingsPathsInjectorCLT;
        /// <summary>
        /// Static, so one value is shared by all instances of this class; it reads true until the
        /// first instance is constructed.
        /// </summary>
        private static bool _disposed = true;

        public OpenAsyncCollapsableSubView MyOpenAsyncView { get; set; }
        public string Title { get; set; }

        public static bool Disposed => _disposed;

        public FinishingViewModel(FramingSettingsPathsInjector framingSettingsPathsInjectorCLT)
        {
            _framingSettingsPathsInjectorCLT = framingSettingsPathsInjectorCLT;
            // Removing CRLF pairs keeps the title on one line: a resource value "A\r\nB" becomes
            // "AB". A lone "\n" is not matched and stays in place.
            Title = Localization.GetString("cFinishing").Replace("\r\n", "");
            _disposed = false;
        }

         /// <summary>
         /// This is an explicit interface implementation, so callers can only reach it through
         /// IMovableMenuViewMainVM. Because it is an iterator, each enumeration builds fresh
         /// TaskAction objects, re-reads the localized strings and yields them in the order
         /// written. Each action pairs a handler with its label, a short numeric string, a tooltip
         /// built from the label and tooltip keys, an icon resource, and a size string that matches
         /// the icon's file-name suffix.
         /// </summary>
         IEnumerable<TaskAction> IMovableMenuViewMainVM.CreateTaskActions()
         {
            yield return new(AddsecondaryFrame, Localization.GetString("AddSecondaryFrame"), "0", new CustomTooltip(Localization.GetString("AddSecondaryFrame"), Localization.GetString("AddSecondaryFrameTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/1_Add_Secondary_Frame_16.png", "16");
            yield return new(AddNailers, Localization.GetString("AddNailers"), "0", new CustomTooltip(Localization.GetString("AddNailers"), Localization.GetString("AddNailersTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/2_Add_Nailers_16.png", "16");
            yield return new(AddFinish, Localization.GetString("AddFinish"), "0", new CustomTooltip(Localization.GetString("AddFinish"), Localization.GetString("AddFinishTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/3_Add_Finish_16.png", "16");
            yield return new(SplitParts, Localization.GetString("SplitParts"), "1", new CustomTooltip(Localization.GetString("SplitParts"), Localization.GetString("SplitPartsTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/4_Split_Parts_16.png", "16");
            yield return new(ModifyParts, Localization.GetString("ModifyParts"), "2", new CustomTooltip(Localization.GetString("ModifyParts"), Localization.GetString("ModifyPartsTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/5_Modify_Parts_16.png", "16");
            yield return new(UpdatePartParameters, Localization.GetString("UpdatePartParameters"), "2", new CustomTooltip(Localization.GetString("UpdatePartParameters"), Localization.GetString("UpdatePartParametersTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/6_Update_Part_Parameters_16.png", "16");
            yield return new(ResetParts, Localization.GetString("ResetParts"), "2", new CustomTooltip(Localization.GetString("ResetParts"), Localization.GetString("ResetPartsTooltip")), "pack://application:,,,/JalleZa.Revit.CLT;component/Resources/Icons/OAK/4Finishing/7_Reset_Parts_16.png", "16");
         }

        private void AddsecondaryFrame(RevitApplication uiApp)
        {
            // A new view model is created on every invocation, so nothing carries over from one
            // finishing action to the next; every handler below follows the same pattern.
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT,false);
            frameVm.AddSecondaryFrame(uiApp);
        }

        private void AddNailers(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.AddNailers(uiApp);
        }

        private void AddFinish(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.AddFinish(uiApp);
        }

        private void SplitParts(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.SplitParts(uiApp);
        }

        private void ModifyParts(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.ModifyParts(uiApp);
        }

        private void UpdatePartParameters(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.UpdatePartParameters(uiApp);
        }

        private void ResetParts(RevitApplication uiApp)
        {
            var frameVm = new FrameAsyncMainViewVM(uiApp, _framingSettingsPathsInjectorCLT, false);
            frameVm.ResetParts(uiApp);
        }

        /// <summary>
        /// Only flips the shared static flag; no per-instance resources are released. Disposed then
        /// reads true until another instance is constructed.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
        }
    }
}
