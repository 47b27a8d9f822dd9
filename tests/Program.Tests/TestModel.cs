/*
 * Opens a model from text lines by writing them to a temporary file, opening it as the active
 * document and deleting the file. Further helpers return the active document, look up an element
 * by id and type, and capture console output. Tests run one at a time because they share AppDomain
 * data, Console.Out and open panels.
 */
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// Opens a model, written in the host stand-in's text format, as the example host does.
    /// </summary>
    internal static class TestModel
    {
        public static UIApplication Open(params string[] modelLines)
        {
            string path = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, modelLines);
            // A new application on each call, so models from different tests never share state.
            UIApplication uiApp = new UIApplication(new Application());
            uiApp.OpenAndActivateDocument(path);
            File.Delete(path);
            return uiApp;
        }

        public static Document Doc(this UIApplication uiApp) => uiApp.ActiveUIDocument.Document;

        /// <summary>
        /// The cast throws if the element is of another type.
        /// </summary>
        public static T Get<T>(this UIApplication uiApp, long id) where T : Element => (T)uiApp.Doc().GetElement(new ElementId(id));

        /// <summary>What the action writes to the console, TaskDialogs included.</summary>
        public static string Console(Action action)
        {
            TextWriter old = System.Console.Out;
            StringWriter writer = new StringWriter();
            System.Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failing action does not leave later output going into
                // this writer.
                System.Console.SetOut(old);
            }

            return writer.ToString();
        }
    }
}
