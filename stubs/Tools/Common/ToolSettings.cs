// Plain stand-in for the suite's tools: where a tool keeps its settings. A tool reads its settings
// from the folder that its settings-path key in AppDomain data names, when that key is set (the
// CLT add-in's FramingSettingsPathsInjector sets it), and from its own folder otherwise. Settings
// are XML, saved and loaded through ApplicationData, and are created with their defaults when
// missing.
using System.IO;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.Tools.Common
{
    public static class ToolSettings
    {
        public const string SortMark = "SortMark";
        public const string Truss = "TrussRT";
        public const string SmartConnections = "SmartDetails";
        public const string SmartAssemblies = "SmartAssemblies";
        public const string SmartViews = "SmartViews";
        public const string SmartDimensions = "SmartDimensions";
        public const string SmartTags = "SmartTags";
        public const string Wall = "WallPlus";
        public const string Roof = "RoofPlus";
        public const string Floor = "FloorPlus";
        public const string Clt = "CLT";

        /// <summary>The AppDomain key that holds the tool's settings folder.</summary>
        public static string PathKey(string tool) => tool + ".SettingsPath";

        /// <summary>The tool's settings folder, created when missing.</summary>
        public static string Folder(string tool)
        {
            string folder = ConfigAppDomain.GetValue(PathKey(tool), ApplicationData.GetApplicationDataAndToolFolder(tool));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string FilePath<T>(string tool) => Path.Combine(Folder(tool), typeof(T).Name + ".xml");

        /// <summary>The tool's saved settings, or its defaults (saved) when there are none.</summary>
        public static T Load<T>(string tool) where T : class, new()
        {
            string path = FilePath<T>(tool);
            if (File.Exists(path) && ApplicationData.DeserializeXmlFromPath(typeof(T), path) is T settings)
            {
                return settings;
            }

            T defaults = new T();
            Save(tool, defaults);
            return defaults;
        }

        public static void Save<T>(string tool, T settings) => ApplicationData.SerializeXmlWithPath(settings, FilePath<T>(tool));
    }
}
