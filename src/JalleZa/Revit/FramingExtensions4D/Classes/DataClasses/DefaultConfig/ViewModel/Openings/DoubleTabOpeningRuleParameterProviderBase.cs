using JalleZa.Revit.FramingExtensions4D.Forms.RP;
using JalleZa.Wpf.Extensions.ObservableCollections;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    /// <summary>
    /// An opening rule tab whose parameters may hold a nested list of rule tabs.
    /// </summary>
    public class DoubleTabOpeningRuleParameterProviderBase : RuleParameterExtendedProvider
    {
        public DoubleTabOpeningRuleParameterProviderBase(string tag, string groupName, StudType studsType)
            : base(tag, groupName, studsType)
        {
        }

        public ObservableCollectionEx<RuleParameter> RuleParameters { get; } = new ObservableCollectionEx<RuleParameter>();
    }
}
