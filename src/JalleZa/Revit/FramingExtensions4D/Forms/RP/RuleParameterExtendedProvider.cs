using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// A rule tab of the framing settings tree; its caption starts as its group name.
    /// </summary>
    public class RuleParameterExtendedProvider : IRuleParameterExtendedProvider
    {
        public RuleParameterExtendedProvider(string tag, string groupName, StudType studsType)
        {
            TAG = tag;
            GroupName = groupName;
            DisplayName = groupName;
            StudsType = studsType;
        }

        public string TAG { get; }

        public string DisplayName { get; set; }

        public string GroupName { get; }

        public StudType StudsType { get; }
    }
}
