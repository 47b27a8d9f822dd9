using System.ComponentModel;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// A framing configuration.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// What a framing configuration frames.
        /// </summary>
        public enum ConfigurationType
        {
            [Description("<None>")] NONE,
            Wood,
            WoodLog,
            Siding,
            VerticalSiding,
            Batting,
        }
    }
}
