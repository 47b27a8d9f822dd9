namespace JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// Which settings of the advanced CNC export the tree shows.
    /// </summary>
    public class AdvancedExportSettingsVisibility
    {
    }
}
