using Autodesk.Revit.UI;

namespace JalleZa.Revit.Extentions
{
    /// <summary>
    /// The UI document a tool works in.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIDocument uiDoc)
        {
            UiDoc = uiDoc;
        }

        public UIDocument UiDoc { get; }
    }
}
