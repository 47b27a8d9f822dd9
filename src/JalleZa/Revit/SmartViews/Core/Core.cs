using System;
using Ac.Mui;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;

namespace JalleZa.Revit.SmartViews.Core
{
    /// <summary>
    /// Runs a command's start object and keeps its Result for the host. An exception from the start
    /// object gives Failed, and its message is shown in a TaskDialog.
    /// </summary>
    public class Core
    {
        private readonly UIApplication _uiApp;
        private readonly ICommandStart _start;

        public Core(UIApplication uiApp, ICommandStart start)
        {
            _uiApp = uiApp;
            _start = start;
        }

        public Result Result { get; private set; } = Result.Failed;

        public void Start()
        {
            try
            {
                Result = _start.Start(_uiApp);
            }
            catch (Exception e)
            {
                Result = Result.Failed;
                TaskDialog.Show(Localization.GetString("SmartViewsTitle"), e.Message);
            }
        }
    }
}
