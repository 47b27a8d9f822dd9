using JalleZa.Revit.FramingExtensions4D.Forms.RP;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The nogging rules, made of nogging blocks.
    /// </summary>
    public class NoggingRuleParameterProvider
    {
        /// <summary>
        /// The rule tab of one nogging block; Index counts the blocks from 0.
        /// </summary>
        public class NoggingBlockVm : RuleParameterExtendedProvider
        {
            public NoggingBlockVm(string tag, string groupName, StudType studsType, int index)
                : base(tag, groupName, studsType)
            {
                Index = index;
            }

            public int Index { get; }

            /// <summary>
            /// The block's number after a space, counting from 1.
            /// </summary>
            public string GetIndexString() => " " + (Index + 1);
        }
    }
}
