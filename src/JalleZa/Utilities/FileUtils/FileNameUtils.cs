using System.IO;

namespace JalleZa.Utilities.FileUtils
{
    /// <summary>Names of files.</summary>
    public static class FileNameUtils
    {
        /// <summary>A name beside the file for a temporary copy of it: "a.xml" gives "a.xml.tmp".</summary>
        public static string GetFileTempName(string fullPath) => fullPath + ".tmp";
    }

    /// <summary>Time stamps of files.</summary>
    public static class FileInfoUtils
    {
        public static System.DateTime GetLastWriteTime(string path) => File.GetLastWriteTime(path);

        public static System.DateTime GetCreationTime(string path) => File.GetCreationTime(path);

        public static void SetCreationTime(string path, System.DateTime time) => File.SetCreationTime(path, time);

        public static void SetLastWriteTime(string path, System.DateTime time) => File.SetLastWriteTime(path, time);
    }
}
