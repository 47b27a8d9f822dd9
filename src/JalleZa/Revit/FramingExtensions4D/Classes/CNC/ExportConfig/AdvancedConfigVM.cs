namespace JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// The advanced CNC export configuration.
    /// </summary>
    public class AdvancedConfigVM
    {
    }
}
