namespace JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// The sheathing layers an item applies to: the inner one by default.
    /// </summary>
    public class SheathingLayers
    {
        public bool Inner { get; set; } = true;

        public bool Outer { get; set; }

        /// <summary>
        /// Swaps to the layers not used so far.
        /// </summary>
        public void InverseUtilizedLayers()
        {
            Inner = !Inner;
            Outer = !Outer;
        }
    }
}
