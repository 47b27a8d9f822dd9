namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Which pages of the sheathing configuration are in use, and which sheathing sides.
    /// </summary>
    public class SheathingVisibilitySettings : PartVisibilitySettings
    {
        public bool IsInnerSheathingVisible { get => Get(); set => Set(value); }
        public bool IsOuterSheathingVisible { get => Get(); set => Set(value); }
    }
}
