using System.IO;
using System.Linq;

namespace JalleZa.Utilities
{
    /// <summary>Helpers on strings.</summary>
    public static class StringUtils
    {
        /// <summary>
        /// Replaces the characters that a file name cannot hold with "_". Folder separators stay,
        /// because callers pass names with sub-folders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Where(c => c != '\\' && c != '/').ToArray();
            return new string(fileName.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>True when the value starts with the left part (ordinal, case-sensitive).</summary>
        public static bool CompareByLeft(string value, string leftPart)
            => value != null && leftPart != null && value.StartsWith(leftPart, System.StringComparison.Ordinal);
    }
}
