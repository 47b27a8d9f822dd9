using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    /// <summary>
    /// The number format that the suite's forms parse and write numbers with.
    /// </summary>
    public static class Culture
    {
        /// <summary>Makes the current culture use '.' for decimals and ',' for groups, as English does.</summary>
        public static void SetEnglishDecimalNumberFormat()
        {
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = ",";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }
    }
}
