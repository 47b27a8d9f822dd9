namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// What identifies a type in a saved configuration: its name, family, unique id and size.
    /// </summary>
    public class CommonTypeInfoBase
    {
        public string TypeName { get; set; }

        public string TypeFamilyName { get; set; }

        public string TypeUID { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }
    }
}
