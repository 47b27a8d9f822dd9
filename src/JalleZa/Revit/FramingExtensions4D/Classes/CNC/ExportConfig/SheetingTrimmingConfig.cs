namespace JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// One sheathing trimming item and the sheathing layers it applies to.
    /// </summary>
    public class SheetingTrimmingConfig
    {
        public string Uid { get; set; }

        public SheathingLayers ValidForLayers { get; set; } = new SheathingLayers();
    }
}
