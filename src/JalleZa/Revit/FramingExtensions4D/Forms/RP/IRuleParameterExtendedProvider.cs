using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// A rule tab of the framing settings tree: its tag, caption, group and the stud type it sets.
    /// </summary>
    public interface IRuleParameterExtendedProvider
    {
        string TAG { get; }

        string DisplayName { get; set; }

        string GroupName { get; }

        StudType StudsType { get; }
    }
}
