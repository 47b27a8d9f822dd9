/*
 * Extends top cripple settings with a start offset and a virtual-header placement flag, and can
 * start from an existing top cripple settings object.
 */
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using JalleZa.Utilities;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.JoinedOpening;
public class JoinedCrippleSettings : TopCrippleSettings
{
    public double StartOffset { get; set; }

    public bool TopCripplesPlacingByVirtualHeader { get; set; }
    public JoinedCrippleSettings() { }
    public JoinedCrippleSettings(TopCrippleSettings settings)
    {
        // Copies the inherited values from the given settings into this instance; this constructor
        // leaves the two properties declared here at their defaults.
        ReflectionUtils.CopyBaseClassValuesToDerivedClass<TopCrippleSettings, JoinedCrippleSettings>(settings, this);
    }
}
