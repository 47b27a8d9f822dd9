using JalleZa.Wpf.Extensions.ObservableCollections;

namespace JalleZa.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// A node of the framing settings tree: its tag, caption, icon, visibility and rule tabs.
    /// </summary>
    public class NameIRuleParameterProviderExtended
    {
        public NameIRuleParameterProviderExtended(string tag, ObservableCollectionEx<IRuleParameterExtendedProvider> ruleParamProvider)
        {
            TAG = tag;
            RuleParamProvider = ruleParamProvider;
        }

        public string TAG { get; }

        public string Name { get; set; }

        public string ImageResourceName { get; set; }

        public bool IsVisible { get; set; } = true;

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; }
    }
}
