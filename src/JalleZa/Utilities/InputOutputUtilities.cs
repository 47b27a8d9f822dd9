/*
 * Thin static wrappers over System.IO that check for and create folders, delete a file only when
 * it exists, and copy a file over any existing target.
 */
using System.IO;

namespace JalleZa.Utilities
{
    /// <summary>Folder and file operations.</summary>
    public static class InputOutputUtilities
    {
        public static bool DirectoryExists(string path) => Directory.Exists(path);

        /// <summary>
        /// Directory.CreateDirectory also makes any missing parent folders and does nothing when
        /// the folder already exists.
        /// </summary>
        public static void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>Copies the file, overwriting the target.</summary>
        public static void CopyFile(string source, string target) => File.Copy(source, target, true);
    }
}
