using System.IO;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartViews.Starts;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definitioncommand
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cSmartDimension : IExternalCommand
    {
        /// <summary>
        /// Method of IExternalCommand Interface.
        /// The method is called by Revit software once the command is started.
        /// </summary>
        /// <param name="commandData">An input argument of Revit application.</param>
        /// <param name="message">an output argument that represent a message if you want to show up if an error occurred.</param>
        /// <param name="elements">A set of elements which will be shown if an error occurred and you want to show it to the user.</param>
        /// <returns>The result of the process</returns>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // This runs through Core, and the panel start object decides whether anything opens. A
            // second press while the panel is alive comes back as Cancelled.
            Core.Core core = new Core.Core(commandData.Application, new ShowSmartDimensionsPanel());
            core.Start();
            return core.Result;
        }
    }

    public class ShowSmartDimensionsPanel : ICommandStart
    {
        public Result Start(UIApplication uiApp)
        {
            // Initialisation and display happen only when the previous view model has been
            // disposed. That keeps a single panel instance at a time.
            if (SmartDimensionsAsyncMainViewVM.Disposed)
            {
                string userFolder = JalleZa.Utilities.AppDomainUtils.ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsG26.SpecialFolderForUserSpecificFiles", null);
                userFolder = userFolder.EndsWith("Dimensioning Rule Path Configurations") ? userFolder : Path.Combine(userFolder, "Dimensioning Rule Path Configurations");
                // This overwrites the shared user-folder setting with the dimensioning subfolder,
                // and every later reader of that key sees the changed path. The subfolder is
                // appended only once, so every open of the panel reads the same folder.
                JalleZa.Utilities.AppDomainUtils.ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsG26.SpecialFolderForUserSpecificFiles", userFolder);
                string pathSettings = JalleZa.Revit.FramingExtensions4D.Classes.Utils.FramingConfigurationPathConfigUtils.GetPathSettings();
                // The dimensioning setup must run before the menu is shown, because the menu
                // relies on the settings loaded from pathSettings.
                SmartDimensionsCompositeRoot.InitSmartDimensions(uiApp, pathSettings);
                return SmartDimensionsAsyncMainViewVM.ShowSmartDimensionsMovableMenu(SmartViewsGenerate.GetSmartDimensionsAppSettingsPathNoUnits, uiApp);
            }
            return Result.Cancelled;
        }
    }
}
