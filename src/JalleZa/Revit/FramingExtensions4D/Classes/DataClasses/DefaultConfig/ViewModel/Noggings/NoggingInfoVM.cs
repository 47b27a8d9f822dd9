using System.Text;
using JalleZa.Revit.FramingExtensions4D.Forms.RP;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The rule tab of one nogging row; Index counts the rows from 0.
    /// </summary>
    public class NoggingInfoVM : RuleParameterExtendedProvider
    {
        private static readonly int[] RomanValues = { 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] RomanNumerals = { "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        public NoggingInfoVM(string tag, string groupName, StudType studsType, int index)
            : base(tag, groupName, studsType)
        {
            Index = index;
        }

        public int Index { get; }

        /// <summary>
        /// The row's roman number after a space (index 1 gives " II"); the first row (index 0)
        /// gets none.
        /// </summary>
        public static string GetRomanNumberFromIndexSkipFirst(int index)
        {
            if (index <= 0)
            {
                return string.Empty;
            }

            int number = index + 1;
            StringBuilder roman = new StringBuilder(" ");
            for (int i = 0; i < RomanValues.Length; i++)
            {
                for (; number >= RomanValues[i]; number -= RomanValues[i])
                {
                    roman.Append(RomanNumerals[i]);
                }
            }

            return roman.ToString();
        }
    }
}
